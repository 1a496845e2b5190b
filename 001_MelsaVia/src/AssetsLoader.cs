using UnityEngine;

/// <summary>
/// Loads one asset from Resources, under a folder given at construction.
/// </summary>
public class AssetsLoader
{
	private readonly string rootPath;

	public AssetsLoader(string rootPath)
	{
		this.rootPath = rootPath;
	}

	/// <summary>
	/// The asset loaded, or null when there is none at that path.
	/// </summary>
	public Object asset { get; private set; }

	public virtual void LoadFromPath(string loadPath)
	{
		asset = Resources.Load(rootPath + loadPath);
		if (asset == null)
		{
			Debug.LogError("no asset " + rootPath + loadPath);
		}
	}

	public void Unload()
	{
		Resources.UnloadAsset(asset);
		asset = null;
	}
}
