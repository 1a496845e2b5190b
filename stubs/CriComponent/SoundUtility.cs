// Stand-in for CRI sound's helpers (CriComponent.SoundUtility): the sound table, read on first use from the resource master/MasterSound.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace CriComponent
{
	public static class SoundUtility
	{
		static Dictionary<string, MasterSound.Param> table;

		static SoundUtility() { Host.onReset += () => table = null; }

		/// <summary>Rows by soundKey; empty when there is no table file.</summary>
		public static IDictionary<string, MasterSound.Param> masterSound
		{
			get
			{
				if (table == null)
				{
					table = new Dictionary<string, MasterSound.Param>();
					var text = (TextAsset)Resources.Load("master/MasterSound", typeof(TextAsset));
					if (text != null)
					{
						foreach (var row in JsonSerializer.Deserialize<MasterSound.Param[]>(text.text, new JsonSerializerOptions { IncludeFields = true }))
						{
							table[row.soundKey] = row;
						}
					}
				}
				return table;
			}
		}
	}
}
