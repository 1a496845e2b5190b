/// <summary>
/// The characters' talk on a quest select screen, for the state that shows it; Dispose ends it with
/// the state.
/// </summary>
public class BattleSelectQuestTalkSessionModule
{
	private MagicStateBehaviour owner;

	public BattleSelectQuestTalkSessionModule(MagicStateBehaviour owner)
	{
		this.owner = owner;
	}

	public void Dispose()
	{
		owner = null;
	}
}
