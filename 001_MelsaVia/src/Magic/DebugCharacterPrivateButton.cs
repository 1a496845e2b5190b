/*
 * Empty MonoBehaviour with no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;

namespace Magic
{
    public class DebugCharacterPrivateButton : MonoBehaviour
    {
        
    }
}
