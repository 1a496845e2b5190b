using System;
using System.Collections.Generic;
using Aries.Common;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Shop
{
	public class ItemShopTests : ShopTest
	{
		/// <summary>
		/// Whole days from now until the Unix time 4102444800, put in the same pattern the limit
		/// label uses. It is computed once, when the class is first used.
		/// </summary>
		static readonly string daysLeft = string.Format("あと{0}日", (ScheduleUtility.FromUnixTime(4102444800) - DateTime.UtcNow).Days);

		/// <summary>A store the player is not logged in to: restore and balance fail.</summary>
		class LoggedOutStore
		{
			/// <summary>
			/// Both calls answer with a failure instead of a result, so restoring or reading the
			/// balance fails with code 17214.
			/// </summary>
			public void restoreOrder() { Fail("restoreOrder"); }
			public void queryBalance(int days) { Fail("queryBalance"); }

			static void Fail(string name)
			{
				// Posting the message defers it to a later frame, so the failure arrives after the
				// call returns, the same way a plugin reply would.
				Host.Post(() => UnityPlayer.UnitySendMessage("GGLReceiver", name, """{"RESULT":"FAILED","DATA":{"code":"17214","description":""}}"""));
			}
		}

		[Fact]
		public void OpeningRestoresReadsTheBalanceAndListsTheItemsWithTheirLimits()
		{
			Open("ItemShop");

			Assert.Equal("Main", StateOf("ShopFlow"));
			Assert.Equal("0", Text("UIIsDialog(Clone)/textMyHc"));
			Assert.Equal(new[] { "スタミナ回復薬", "ガチャチケット", "強化素材" }, new[] { Text("item0/textName"), Text("item1/textName"), Text("item2/textName") });
			Assert.Equal("残り3回", Text("item1/textTag"));
			Assert.Equal(daysLeft, Text("item1/textLimit"));
			Assert.Equal("300 (500)", Text("item1/textPrice"));
			Assert.Equal("5 (12)", Text("item2/textPrice"));
			// Three items are listed, but only two shop-limit rows come back from the server and
			// are stored.
			Assert.Equal(2, Store.GetModel<DataItemShop[]>().Length);
		}

		[Fact]
		public void AFailedRestoreShowsItsErrorAndGoesBack()
		{
			AndroidJavaObject.Register(Billing.PaymentPlugin.CLASS_NAME, new LoggedOutStore());
			Open("ItemShop");
			Assert.Equal("Google Playにログインしていません。(17214)", Text("UIDialogClose(Clone)/textMessage"));

			Tap("btnOk");
			Assert.Equal("TradeShop", StateOf("Flow"));
			Assert.Null(Text("UIDialogClose(Clone)/textMessage"));
		}

		[Fact]
		public void ATapRoutesByTheScheduleThePriceAndTheBalance()
		{
			// With riff at 100, the 300-riff item1 is short by 300 − 100 = 200. Item2 is
			// affordable and opens the confirm dialog instead.
			Store.GetModel<DataUserGame>().riff = 100;
			Open("ItemShop");

			Tap("item2");
			Assert.Equal("5 (12)", Text("UIIsDialogItem(Clone)/useItemPrice"));
			Tap("btnNo");
			Assert.Null(Text("UIIsDialogItem(Clone)/useItemPrice"));

			Tap("item1");
			Assert.Equal("200リフ足りません。", Text("UIDialogClose(Clone)/textMessage"));
			Tap("btnOk");

			// The sale ends while the list is shown.
			typeof(MasterSchedule.Param).GetProperty("closeAt").SetValue(LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[1], "1");
			// After the schedule's close time changes, the tap shows the end-of-sale dialog. OK
			// rebuilds the list without that item, so the third item moves up to item1.
			Tap("item1");
			Assert.Equal("販売終了", Text("UIDialogClose(Clone)/textTitle"));
			Tap("btnOk");
			Assert.Equal("Main", StateOf("ShopFlow"));
			Assert.Equal("強化素材", Text("item1/textName"));

			// Item0 is paid in the gem currency, which the player lacks; confirming switches
			// ShopFlow to HcShop and removes the item shop's balance label.
			Tap("item0");
			Assert.Equal("らら石が足りません。\nショップに移動します。", Text("UIHcConfirm(Clone)/textMessage"));
			Tap("btnYes");
			Assert.Equal("HcShop", StateOf("ShopFlow"));
			Assert.Null(Text("UIIsDialog(Clone)/textMyHc"));
		}

		[Fact]
		public void AnExchangeMovesTheCountsOnTheServerNotifiesAndReloads()
		{
			Open("ItemShop");
			Tap("item2");
			Tap("btnYes");

			// The exchange spends 5 of item 7, taking the server's count from 12 to 7, and adds
			// one to the bought item, taking it from 2 to 3.
			Assert.Equal("強化素材\nを交換しました。", Text("UIDialogClose(Clone)/textMessage"));
			var items = (List<object>)server.player["dataItemList"];
			Assert.Equal(new object[] { 7L, 3L }, items.ConvertAll(x => ((Dictionary<string, object>)x)["num"]));

			Tap("btnOk");
			Assert.Equal("Main", StateOf("ShopFlow"));
			// Once the notice is closed, the list reloads, so the held count in the price label
			// and in the store both show 7.
			Assert.Equal("5 (7)", Text("item2/textPrice"));
			Assert.Equal(7, Store.GetModel<DataItem[]>("GameRootDataItemList")[0].num);
		}

		[Fact]
		public void UpdateShowsTheBalanceAndLawAndRuleOpenTheirPages()
		{
			Open("ItemShop");
			// The update dialog reports the refreshed balance of 0. Law and Rule each open a web
			// view with its own page, and Close removes it again.
			Tap("btnUpdate");
			Assert.Equal("らら石を更新しました。", Text("UIHcUpdateResult(Clone)/textResult"));
			Assert.Equal("0", Text("UIHcUpdateResult(Clone)/textMyHc"));
			Tap("btnClose");

			Tap("btnLaw");
			Assert.Equal("http://obtebex.net/aos/raramagi_google.html", Text("UIDialogWebView(Clone)/textUrl"));
			Tap("btnClose");
			Assert.Null(Text("UIDialogWebView(Clone)/textUrl"));

			Tap("btnRule");
			Assert.Equal("http://obtebex.net/gem/raramagi_google.html", Text("UIDialogWebView(Clone)/textUrl"));
		}
	}
}
