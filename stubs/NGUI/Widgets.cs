// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UIPanel, UIGrid, UITable, UIScrollView, UIProgressBar) and UIButton:
// state kept in serialized fields so Instantiate copies it; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[SerializeField] protected float mAlpha = 1f;

	public float alpha { get { return mAlpha; } set { mAlpha = value; } }

	/// <summary>The stand-in's own: false when the object or one above it holds a rect faded to alpha 0, as NGUI multiplies them.</summary>
	public static bool IsSeen(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			foreach (var rect in t.GetComponents<UIRect>()) if (rect.alpha == 0f) return false;
		}
		return true;
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text;
	public Color effectColor = Color.black;

	/// <summary>The stand-in's screen: the path and text of each active label with text that is not faded out, scene roots in order, depth first.</summary>
	public static List<string> ScreenLines()
	{
		var lines = new List<string>();
		foreach (var root in Host.Roots)
		{
			foreach (var label in root.GetComponentsInChildren<UILabel>())
			{
				if (label.isActiveAndEnabled && !string.IsNullOrEmpty(label.text) && IsSeen(label.transform)) lines.Add(PathOf(label.transform) + ": " + label.text);
			}
		}
		return lines;
	}

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	public Type type;
}

[Serializable]
public class UISpriteData
{
	public string name;
	public int borderLeft;
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
	/// <summary>What the atlas holds for this sprite (set in the prefab).</summary>
	[SerializeField] UISpriteData atlasSprite = new UISpriteData();

	public UISpriteData GetAtlasSprite() { return atlasSprite; }
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset;
	public int depth;
	public int sortingOrder;

	/// <summary>Sets the clipped region's centre and size (nothing is drawn here).</summary>
	public void SetRect(float x, float y, float width, float height) { }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Vertical;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		foreach (Transform child in transform) list.Add(child);
		return list;
	}

	/// <summary>Lays the children out in one row or column, cellWidth or cellHeight apart.</summary>
	public void Reposition()
	{
		var children = GetChildList();
		for (int i = 0; i < children.Count; i++)
		{
			children[i].localPosition = arrangement == Arrangement.Horizontal ? new Vector3(i * cellWidth, 0f, 0f) : new Vector3(0f, -i * cellHeight, 0f);
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
}

public class UITable : MonoBehaviour
{
	/// <summary>Lays the active children out in a column, each below the last by its widget's height.</summary>
	public void Reposition()
	{
		float y = 0f;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(0f, y, 0f);
			UIWidget widget = child.GetComponent<UIWidget>();
			y -= widget != null ? widget.height : 0f;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public UIProgressBar verticalScrollBar;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// <summary>Scrolls back to the top.</summary>
	public void ResetPosition()
	{
		if (verticalScrollBar != null) verticalScrollBar.value = 0f;
		if (panel != null) panel.clipOffset = Vector2.zero;
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>A tap: runs the onClick delegates set in the prefab, unless the object's own collider is disabled.</summary>
	void OnClick()
	{
		Collider collider = GetComponent<Collider>();
		if (enabled && (collider == null || collider.enabled)) EventDelegate.Execute(onClick);
	}
}
