using System;
using System.Collections.Generic;
using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// A row of tabs, its children in order. A tap on a cell (its UIButton calls OnTapCell with the
	/// cell) selects it and runs onSelect (wired in the prefab).
	/// </summary>
	public class MagicUITab : MonoBehaviour
	{
		[Serializable]
		public class CellData
		{
			public bool isLimitedMission;
		}

		public List<EventDelegate> onSelect = new List<EventDelegate>();

		[SerializeField] private int selectedIndex;

		public int SelectedIndex
		{
			get { return selectedIndex; }
		}

		/// <summary>
		/// Shows one cell per entry, with its limited-mission mark (child "iconLimitedMission"), and
		/// selects selectedIndex.
		/// </summary>
		public void SetCells(List<CellData> cellDatas, int selectedIndex)
		{
			int i = 0;
			foreach (Transform cell in transform)
			{
				cell.gameObject.SetActive(i < cellDatas.Count);
				Transform mark = cell.Find("iconLimitedMission");
				if (mark != null)
				{
					mark.gameObject.SetActive(i < cellDatas.Count && cellDatas[i].isLimitedMission);
				}
				i++;
			}
			this.selectedIndex = selectedIndex;
		}

		public void OnTapCell(GameObject cell)
		{
			selectedIndex = cell.transform.GetSiblingIndex();
			EventDelegate.Execute(onSelect);
		}
	}
}
