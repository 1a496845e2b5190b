/*
 * Exercises UIIsDialog with inspector data. Start builds it from numMyHc and itemList, every
 * callback just logs, and the return callback also calls Hide. TestUpdateAll rebuilds from
 * itemList2 after adding one to numMyHc2, while TestUpdateHc only adds one to numMyHc2 and updates
 * the shown count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIIsDialogTestController : UITestControllerBase
{
	[SerializeField] private UIIsDialog view;
	[SerializeField] private int numMyHc;
	[SerializeField] private bool isTradeShop;
	[SerializeField] private List<UIIsDialog.Item> itemList;
	[SerializeField] private int numMyHc2;
	[SerializeField] private List<UIIsDialog.Item> itemList2;

	private void Start()
	{
		// The zero scroll values make ResetScrview skip restoring a saved position.
		view.Initialize(numMyHc, isTradeShop, itemList, TestOnBtnItem, TestOnBtnUpdate, TestOnBtnLaw, TestOnBtnRule, TestOnBtnReturn, TestOnHide, Vector3.zero, Vector2.zero);
	}

	private void TestOnBtnItem(int num)
	{
		Debug.Log("「商品情報リスト番号 = " + num + "」の商品ボタンが押下されました");
	}

	private void TestOnBtnUpdate()
	{
		Debug.Log("「らら石残高更新」ボタンが押下されました");
	}

	private void TestOnBtnLaw()
	{
		Debug.Log("「特商法/資金決済法」ボタンが押下されました");
	}

	private void TestOnBtnRule()
	{
		Debug.Log("「規約」ボタンが押下されました");
	}

	private void TestOnBtnReturn()
	{
		Debug.Log("「もどる」ボタンが押下されました");

		view.Hide();
	}

	private void TestOnHide()
	{
		Debug.Log("ダイアログを隠しました");
	}

	public void TestUpdateAll()
	{
		numMyHc2++;
		view.Initialize(numMyHc2, isTradeShop, itemList2, TestOnBtnItem, TestOnBtnUpdate, TestOnBtnLaw, TestOnBtnRule, TestOnBtnReturn, TestOnHide, Vector3.zero, Vector2.zero);
	}

	public void TestUpdateHc()
	{
		numMyHc2++;
		view.SetMyHc(numMyHc2);
	}
}
