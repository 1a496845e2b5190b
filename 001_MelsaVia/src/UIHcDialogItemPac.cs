using NGUIComponents;

/// <summary>
/// らら石パックの商品ダイアログ: loaded with the shop's views; the shop only removes it.
/// </summary>
public class UIHcDialogItemPac : UIClassBase
{
}
