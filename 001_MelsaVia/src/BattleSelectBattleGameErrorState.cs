/*
 * When the state begins, this shows an error dialog whose title and note come from the serialized
 * dialogString array, indexed by the parent's startBattleError. Closing the dialog asks the
 * grandparent to load common resources, and only once that load calls back does the parent move to
 * its next state.
 */
using UnityEngine;
using System;
using Arbor;

[AddBehaviourMenu("Magic/Battle/Select/BattleSelectBattleGameErrorState")]
public class BattleSelectBattleGameErrorState : GenericMagicStateBehaviour<BattleSelectBattleGameState>
{
    [SerializeField]
    DialogString[] dialogString;

    public override void OnStateBegin()
    {
        int errorIndex = parent.startBattleError;
        MagicViewManager.Instance.dialogManager.ShowError(dialogString[errorIndex].title, dialogString[errorIndex].note, () =>
        {
            parent.parent.LoadCommon(delegate ()
            {
                parent.NextState();
            });
        });
    }

    [System.Serializable]
    class DialogString
    {
        [SerializeField]
        public string title;
        [Multiline]
        [SerializeField]
        public string note;
    }

}
