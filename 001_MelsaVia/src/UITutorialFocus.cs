using UnityEngine;
using NGUIComponents;

/// <summary>
/// Tutorial focus: a mask over the screen with the objects set kept in focus above it.
/// </summary>
public class UITutorialFocus : UIClassBase
{
	[SerializeField] private XIUIVisible mask;

	private Transform[] objects = new Transform[0];

	public void Initalize()
	{
		mask.IsVisible = true;
	}

	public void SetObjects(Transform[] objects)
	{
		this.objects = objects;
	}

	public void RemoveObjects()
	{
		objects = new Transform[0];
		mask.IsVisible = false;
	}
}
