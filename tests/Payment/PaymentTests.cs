/*
 * Calls the Payment API against a registered billing plugin whose replies arrive through
 * GGLReceiver in later frames. Each callback sets a local flag, and Complete runs frames until
 * that flag is set. OnFailure stores the code and message in fields, where -1 means no failure was
 * reported. QueryOrder fetches the product list before asking for an order, because queryOrder
 * looks products up in the list cache. The plugin's paid flag decides whether submit succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests.Payment
{
	using QuaviNex;

	/// <summary>Payment's calls, answered by the billing stand-in through GGLReceiver in later frames.</summary>
	public class PaymentTests : EngineTest
	{
		readonly Billing.PaymentPlugin plugin;
		/// <summary>
		/// Stays -1 unless OnFailure runs, so asserting -1 proves that no failure was reported.
		/// </summary>
		int failedCode = -1;
		string failedMessage;

		public PaymentTests()
		{
			// xUnit builds a new class instance for each test, so each test registers its own
			// plugin with paid unset.
			plugin = Billing.PaymentPlugin.Register();
		}

		void OnFailure(int code, string message)
		{
			failedCode = code;
			failedMessage = message;
		}

		static void Complete(Func<bool> done)
		{
			// Fails the test if done is still false when Host.RunUntil reaches its limit of 10.
			Assert.True(Host.RunUntil(done, 10));
		}

		Order QueryOrder()
		{
			ProductList list = null;
			Order order = null;
			Payment.queryProductList(l => list = l, OnFailure);
			Complete(() => list != null);
			// Asks for an order on the first product in the cached list.
			Payment.queryOrder(list.getProduct(0).getProductId(), o => order = o, OnFailure, null);
			Complete(() => order != null);
			Assert.Equal(list.getProduct(0).getProductId(), order.getProductId());
			return order;
		}

		[Fact]
		public void InitializeAndAuthorizeSucceed()
		{
			bool authorized = false;
			Payment.initialize("app-1", "secret", new Dictionary<string, string>());
			Payment.authorize("payload", () => authorized = true, OnFailure);
			Complete(() => authorized);
			Assert.True(Payment.isAuthorized());
			Assert.Equal("app-1", Payment.getAppId());
		}

		[Fact]
		public void QueryBalanceGivesZeroInALaterFrame()
		{
			Balance balance = null;
			Payment.queryBalance(b => balance = b, OnFailure);
			// Still null right after the call, which shows the balance only arrives in a later
			// frame.
			Assert.Null(balance);
			Complete(() => balance != null);
			Assert.Equal(0, balance.getTotal());
		}

		[Fact]
		public void ProductListFillsTheCacheThatQueryOrderNeeds()
		{
			QueryOrder();
			// The id is not in the cached list, so failure 17213 is reported at once, with no
			// frames run.
			Payment.queryOrder("not_on_sale", o => { }, OnFailure, null);
			Assert.Equal(17213, failedCode);
		}

		[Fact]
		public void PurchaseFailsUnpaid()
		{
			bool bought = false;
			Payment.submit(QueryOrder(), () => bought = true, OnFailure);
			Complete(() => failedCode != -1);
			Assert.False(bought);
			Assert.NotEqual(0, failedCode);
		}

		[Fact]
		public void PaidPurchaseIsCreditedToTheBalance()
		{
			// With paid set, submit succeeds and the purchase is credited, adding 60 to the
			// balance checked below.
			plugin.paid = true;
			bool bought = false;
			Balance balance = null;
			Payment.submit(QueryOrder(), () => bought = true, OnFailure);
			Complete(() => bought);
			Payment.queryBalance(b => balance = b, OnFailure);
			Complete(() => balance != null);
			Assert.Equal(60, balance.getTotal());
		}

		[Fact]
		public void FailedReplyCarriesItsCodeAndMessageToOnFailure()
		{
			Payment.restoreOrder(() => { }, OnFailure);
			// Delivers a failed reply straight to the receiver. The string code "17214" reaches
			// OnFailure as an int.
			UnityPlayer.UnitySendMessage("GGLReceiver", "restoreOrder", "{\"RESULT\":\"FAILED\",\"DATA\":{\"code\":\"17214\",\"description\":\"not logged in\"}}");
			Assert.Equal(17214, failedCode);
			Assert.Equal("not logged in", failedMessage);
		}

		[Fact]
		public void RestoreOrderSucceedsWithNothingToRestore()
		{
			bool restored = false;
			Payment.restoreOrder(() => restored = true, OnFailure);
			Complete(() => restored);
			Assert.Equal(-1, failedCode);
		}

		class Reply : PluginObjectBase
		{
			public Reply(string json) : base(json) { }
			/// <summary>
			/// Every read hits the null "n", so each returns its default. convertToDouble parses
			/// the literal string "1.5".
			/// </summary>
			public object[] Read() { return new object[] { optInt("n", 7), optDouble("n", 7), optBool("n", true), convertToDouble("1.5") }; }
		}

		[Fact]
		public void NullValuesGiveTheDefaultsAndDecimalStringsReadTheSameInEveryCulture()
		{
			GGLVendor.GGLLog.initialize();
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			// de-DE uses a comma as its decimal separator, so parsing "1.5" by the current culture
			// would not give 1.5.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal(new object[] { 7, 7.0, true, 1.5 }, new Reply("{\"n\":null}").Read());
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void MigrationAccountAndUserTokenCallsComplete()
		{
			int done = 0;
			Payment.registerMigrationUserAccount("account", "password", () => done++, OnFailure);
			Payment.updateUserToken(() => done++, OnFailure);
			// Both callbacks must run, which brings done to 2.
			Complete(() => done == 2);
			Assert.Equal(-1, failedCode);
		}
	}
}
