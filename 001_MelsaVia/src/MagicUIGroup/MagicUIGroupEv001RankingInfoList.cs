using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// Holds the ranking rows of the ranking view; no member of it is used.
	/// </summary>
	public class MagicUIGroupEv001RankingInfoList : XIUIData
	{
	}
}
