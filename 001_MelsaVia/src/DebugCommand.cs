using UnityEngine;
using LANVETIALib;

/// <summary>
/// デバッグコマンド
/// </summary>
public class DebugCommand : StaticMonoBehaviour<DebugCommand>
{
    #region メソッド

	/// <summary> 現在のState. </summary>
    public enum State
    {
        /// <summary>
        /// None is the first member and therefore the default value of a new State.
        /// </summary>
        None,
        Battle,
        Home,
    }

    #endregion
}
