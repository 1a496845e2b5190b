using System;
using System.Collections;
using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// Image of asset assetId. No image assets are bundled here, so it stays blank and reports
	/// loaded a frame after the id is set.
	/// </summary>
	public class MagicUIImg : MonoBehaviour
	{
		public Action onLoaded;

		[SerializeField] private int id;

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

		private IEnumerator Load()
		{
			yield return null;
			if (onLoaded != null)
			{
				onLoaded();
			}
		}
	}
}
