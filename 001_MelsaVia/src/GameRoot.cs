using LANVETIALib;

/// <summary>
/// The game's state across scenes: the adventure the ADV scene is to play.
/// </summary>
public class GameRoot : StaticMonoBehaviour<GameRoot>
{
	public int masterAdventureId;
}
