using System.Collections.Generic;

/// <summary>
/// Loading icons on the screen, each shown by a tag at a location until the same tag ends it.
/// </summary>
public class LoadingManager
{
	/// <summary>
	/// The icons shown now, as "location:tag".
	/// </summary>
	public readonly List<string> icons = new List<string>();

	public void StartIconLoading(StateModule.IconLoadingLocation location, string tag)
	{
		icons.Add(location + ":" + tag);
	}

	public void EndIconLoading(StateModule.IconLoadingLocation location, string tag)
	{
		icons.Remove(location + ":" + tag);
	}

	public void StartIconLoadingCenterBottom(string tag)
	{
		StartIconLoading(StateModule.IconLoadingLocation.CenterBottom, tag);
	}

	public void EndIconLoadingCenterBottom(string tag)
	{
		EndIconLoading(StateModule.IconLoadingLocation.CenterBottom, tag);
	}
}
