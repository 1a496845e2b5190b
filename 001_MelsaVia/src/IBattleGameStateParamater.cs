/*
 * Read-only view of the battle choices: talk-session skip, world, party number, event life count
 * and helper user.
 */
using Magic;
using LANVETIALib;

public interface IBattleGameStateParamater
{
    bool selectedTalksessionSkip { get; }
    MasterWorld.Param selectedMasterWorld { get; }
    int selectedPartyNo { get; }
    int selectedEventLifeCount { get; }
    UserData selectedHelperUserData { get; }

}
