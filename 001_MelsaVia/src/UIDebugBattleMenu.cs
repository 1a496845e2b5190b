using UnityEngine;
using TouchScrollByUU;
using Magic;
using NGUIComponents;
using Aries.Unit;

/// <summary>
/// Debug screen with no members of its own; all behaviour comes from UIClassBase.
/// </summary>
public class UIDebugBattleMenu : UIClassBase
{
	
}
