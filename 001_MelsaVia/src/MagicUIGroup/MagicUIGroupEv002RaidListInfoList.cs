/*
 * Wraps a list of MagicUIGroupEv002RaidListInfo entries; the list field stays null until something
 * assigns it.
 */
using NGUIComponents;
using System.Collections.Generic;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002RaidListInfoList : XIUIData
	{
		public List<MagicUIGroupEv002RaidListInfo> list;
	}
}
