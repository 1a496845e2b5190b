using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A ranking bonus row of the raid result; no member of it is used.
	/// </summary>
	public class MagicUIGroupRankingResultBonus : XIUIData
	{
	}
}
