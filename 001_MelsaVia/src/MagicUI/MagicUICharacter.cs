using System;
using System.Collections;
using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// Live2D character of asset assetId playing motionName. No Live2D models are bundled here, so it
	/// stays blank and reports loaded a frame after the id is set.
	/// </summary>
	public class MagicUICharacter : MonoBehaviour
	{
		public Action<MagicUICharacter> onLoaded;

		/// <summary>
		/// Run with the motion's name when a motion ends.
		/// </summary>
		public Action<MagicUICharacter, string> onEndAnimation;

		[SerializeField] private int id;

		[SerializeField] private string motion;

		public int assetId
		{
			get { return id; }
			set
			{
				id = value;
				if (gameObject.activeInHierarchy)
				{
					StartCoroutine(Load());
				}
			}
		}

		public string motionName
		{
			get { return motion; }
			set { motion = value; }
		}

		private IEnumerator Load()
		{
			yield return null;
			if (onLoaded != null)
			{
				onLoaded(this);
			}
		}
	}
}
