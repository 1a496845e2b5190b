using UnityEngine;

/// <summary>
/// Base of the test controllers that drive one view in a test scene with inspector data.
/// </summary>
public class UITestControllerBase : MonoBehaviour
{
}
