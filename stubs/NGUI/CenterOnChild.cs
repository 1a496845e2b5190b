// Stand-in for NGUI's UICenterOnChild and NGUITools.DestroyChildren: centring is immediate (no spring), and onCenter
// is told of the centred child, as at the end of a drag.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	/// <summary>Centres the child (of this object) and tells onCenter.</summary>
	public void CenterOn(Transform target)
	{
		if (onCenter != null) onCenter(target.gameObject);
	}
}

public static class NGUITools
{
	public static void DestroyChildren(Transform t)
	{
		foreach (Transform child in t) Object.Destroy(child.gameObject);
	}
}
