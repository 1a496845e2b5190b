using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// Holds the ranking tabs of the ranking view; no member of it is used.
	/// </summary>
	public class MagicUIGroupEv001RankingTabList : XIUIData
	{
	}
}
