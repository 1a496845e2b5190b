using UnityEngine;

#pragma warning disable 0414

namespace Magic
{
    /// <summary>
    /// Empty component kept so scenes that reference it still load.
    /// </summary>
    public class DebugCharacterPrivateController : MonoBehaviour
    {
        
    }
}
