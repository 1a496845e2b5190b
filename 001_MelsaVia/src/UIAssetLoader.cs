/// <summary>
/// UIアセットローダ
/// </summary>
public class UIAssetLoader : AssetsLoader
{
	#region メソッド

	public UIAssetLoader() : base( string.Empty )
	{
	}

	/// <summary>
	/// UI名からパスを作って読み込む。
	/// </summary>
	/// <param name="loadPath">UI名。</param>
	public override void LoadFromPath( string loadPath )
	{
		// The caller passes a bare UI name; the prefix is added here, so callers must not add it
		// themselves.
		base.LoadFromPath( GetLoadPath( loadPath ) );
	}

	/// <summary>
	/// UI名から読み込みパスを返す。
	/// </summary>
	/// <param name="uiName">UI名。</param>
	/// <returns>読み込みパス。</returns>
	public static string GetLoadPath( string uiName )
	{
		// For example, "Menu" becomes "UI_Menu".
		return string.Format( "UI_{0}", uiName );
	}

	#endregion
}
