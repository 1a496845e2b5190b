/// <summary>
/// The summon screen, as a state: loads its common views; its nested states show a summoned
/// dress and the reward a summon carries.
/// </summary>
public class SummonsState : MagicStateBehaviour
{
	/// <summary>
	/// The master id of the summoned dress whose detail is shown.
	/// </summary>
	public int _detailMasterDressId;

	public override string[] uiList
	{
		get { return new string[] { "UISummonsDressDetail", "UIDressZoom" }; }
	}

	/// <summary>
	/// The reward the last summon carries; null for none.
	/// </summary>
	public string masterRewardId { get; set; }

	public bool isUILoaded
	{
		get { return module.isCommonLoaded; }
	}

	public override void OnStateBegin()
	{
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		module.UnloadCommon();
	}
}
