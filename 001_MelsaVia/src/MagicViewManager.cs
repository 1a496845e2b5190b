using NGUIComponents;
using UnityEngine;

/// <summary>
/// The view root, on the scene's GameUIRoot object: under it one object per layer (named after
/// the layer, with a UIPanel of the layer's depth), and under each layer the views added to it.
/// </summary>
public class MagicViewManager : LANVETIALib.StaticMonoBehaviour<MagicViewManager>
{
	public enum Layer
	{
		Main,
	}

	private const string BackgroundLayerName = "Background";

	public readonly DialogManager dialogManager = new DialogManager();
	public readonly HeaderFooterManager headerFooterManager = new HeaderFooterManager();
	public readonly LoadingManager loadingManager = new LoadingManager();

	/// <summary>
	/// The view shown as the screen's background; null for the default one.
	/// </summary>
	public UIClassBase background { get; private set; }

	public void CreateLayerInfo(Layer layer)
	{
		CreateLayerInfo(layer.ToString(), (int)layer);
	}

	/// <summary>
	/// Makes sure the layer exists, drawn at depth (and sortingOrder); calling it again only sets
	/// them.
	/// </summary>
	public void CreateLayerInfo(string layerName, int depth, int sortingOrder = 0)
	{
		UIPanel panel = GetLayer(layerName).GetComponent<UIPanel>();
		panel.depth = depth;
		panel.sortingOrder = sortingOrder;
	}

	/// <summary>
	/// Adds the view T from its prefab (UIAssetLoader's path) under the layer, Main by default,
	/// made when missing; under parent instead when one is given.
	/// </summary>
	public T AddView<T>(string layerName = null, bool isActive = true, Transform parent = null) where T : UIClassBase
	{
		UIAssetLoader loader = new UIAssetLoader();
		loader.LoadFromPath(typeof(T).Name);
		GameObject view = Instantiate((GameObject)loader.asset, parent ?? GetLayer(layerName ?? Layer.Main.ToString()));
		view.SetActive(isActive);
		return view.GetComponent<T>();
	}

	/// <summary>
	/// Shows view as the screen's background, on the background layer at depth; null goes back to
	/// the default background.
	/// </summary>
	public void ChangeBackground(UIClassBase view, int depth = 0)
	{
		background = view;
		if (view != null)
		{
			CreateLayerInfo(BackgroundLayerName, depth);
			view.transform.SetParent(GetLayer(BackgroundLayerName), false);
		}
	}

	private Transform GetLayer(string layerName)
	{
		Transform layer = transform.Find(layerName);
		if (layer == null)
		{
			layer = new GameObject(layerName).transform;
			layer.SetParent(transform, false);
			layer.gameObject.AddComponent<UIPanel>();
		}
		return layer;
	}
}
