using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// Holds one ranking row of the ranking view; no member of it is used.
	/// </summary>
	public class MagicUIGroupEv001RankingInfo : XIUIData
	{
	}
}
