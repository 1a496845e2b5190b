/*
 * Empty UIClassBase subclass that declares no members of its own.
 */
using UnityEngine;
using Magic;
using NGUIComponents;

public class UIDebugBattleMenu : UIClassBase
{
	
}
