/*
 * Wraps a list of MagicUIGroupEv002RaidListTab entries; the list field stays null until something
 * assigns it.
 */
using NGUIComponents;
using System.Collections.Generic;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002RaidListTabList : XIUIData
	{
		public List<MagicUIGroupEv002RaidListTab> list;
	}
}
