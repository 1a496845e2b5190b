/*
 * An Arbor state that waits until the parent PartyState reports its UI loaded, then adds a
 * UITeamSort view set up with the parent's current priority and order. Choosing a sort writes both
 * values back to the parent and re-sorts its list. After asset loading, it follows the back link.
 * Leaving the state removes the view.
 */
using UnityEngine;
using Arbor;
using Magic;

[AddBehaviourMenu("Magic/Party/PartySortState")]
public class PartySortState : GenericMagicStateBehaviour<PartyState>
{
	[SerializeField]
	private StateLink _backStateLink;

	private UITeamSort uiTeamSort;

	public override void OnStateBegin ()
	{
		StartCoroutine (Initialize ());
		base.OnStateBegin ();
	}
	
	private System.Collections.IEnumerator Initialize()
	{
		while( !parent.isUILoaded)
			yield return null;

		InitializeData ();
	}

	public override void OnStateEnd ()
	{
		base.OnStateEnd ();

		if (uiTeamSort != null) {
			uiTeamSort.Remove ();
			uiTeamSort = null;
		}
	}

	private void InitializeData ()
	{
		// The null check stops a second view from being added while one is still present.
		if (uiTeamSort == null) {
			uiTeamSort = MagicViewManager.Instance.AddView<UITeamSort> (parent.getViewObjectTag (), true, null);
			uiTeamSort.Initialize (parent.numPriority, parent.numOrder, TransitionBack, TransitionSort);
		}
	}

	public void TransitionBack()
	{
		Transition (_backStateLink);
	}

	public void TransitionSort(int numPriority, int numOrder)
	{
		parent.numPriority = numPriority;
		parent.numOrder = numOrder;

		parent.SortUIDataMdList ();

		module.WaitForAssetLoad (TransitionBack);
	}
}
