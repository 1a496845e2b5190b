using System;
using System.Collections.Generic;
using Aries.Common;
using Magic;

/// <summary>
/// The party screen, as a state: the player's dresses from the dress list in the store, sorted by
/// numPriority (level, rarity, HP, attack, defense: the sort dialog's buttons in order) with
/// numOrder 0 descending and 1 ascending; its nested states edit and sort the party.
/// </summary>
public class PartyState : MagicStateBehaviour
{
	private const string viewObjectTag = "popup";

	private static readonly Func<DressData, int>[] sortKeys =
	{
		x => x.dataDress.dressLevel,
		x => x.masterDress.rarity,
		x => x.totalDressHp,
		x => x.totalDressAttack,
		x => x.totalDressDefense,
	};

	public override string[] uiList
	{
		get { return new string[] { "UITeamSort" }; }
	}

	public int numPriority { get; set; }

	public int numOrder { get; set; }

	public List<DressData> uiDataMdList { get; private set; }

	public bool isUILoaded
	{
		get { return module.isCommonLoaded; }
	}

	public string getViewObjectTag()
	{
		return viewObjectTag;
	}

	public override void OnStateBegin()
	{
		uiDataMdList = new List<DressData>();
		foreach (var dataDress in SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataDressAll[]>() ?? new DataDressAll[0])
		{
			uiDataMdList.Add(new DressData(dataDress));
		}
		SortUIDataMdList();
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		module.UnloadCommon();
	}

	public void SortUIDataMdList()
	{
		Func<DressData, int> key = sortKeys[numPriority];
		uiDataMdList.Sort((a, b) => numOrder == 0 ? key(b).CompareTo(key(a)) : key(a).CompareTo(key(b)));
	}
}
