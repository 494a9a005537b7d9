/*
 * Opens the shop on the Beach skin and tries to buy it, first with the default 500 coins and then
 * with 5000 from a prepared prefs file. It then restarts on that file to check that the skin stays
 * owned and that the player can switch back. Balance, lock state, applied cube and pool are read
 * from `show` output and the prefs file.
 */
using static HostProcess;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class ShopTests
{
	static string OpenShopOnBeach(HostProcess game)
	{
		game.Do("wait 2", "press UIMoney NextUI 0", "wait 1", "press BuySkinUI NextSkin", "wait 1");
		return game.Do("show");
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenTheCoinsAreThereAndTheSkinStaysOwnedAndApplied()
	{
		using (var poor = new HostProcess())
		{
			string shop = OpenShopOnBeach(poor);
			Assert.Contains("Beach <Shop/Beach> color(0.75, 0.75, 0.75, 1)\n          Lock <Shop/Lock>\n", shop);
			Assert.Equal("4000", Text(shop, "BuyText"));
			poor.Do("press BuySkinUI BuySkin");
			string popup = poor.Do("show");
			Assert.Equal("It is not enough coins.", Text(popup, "Text"));
			Assert.Equal("Back", Text(popup, "NoText"));
			Assert.DoesNotContain("YesText", popup);
			Assert.Contains("Yes is inactive", poor.Do("press Yes BuySkinGold"));
			poor.Do("press PopupBuyUI EscapeButton");
			Assert.Equal("500", Text(poor.Do("show"), "Money"));
			// The refused purchase leaves both the balance and the prefs file as they were.
			Assert.DoesNotContain("Skin=1", File.ReadAllText(poor.Prefs));
		}

		string prefs = HostProcess.TempPrefs("FirstStart=1\nIsAnimaiton=1\nIsCounting=1\nbalanceMoney=5000\n");
		using (var rich = new HostProcess(prefs))
		{
			OpenShopOnBeach(rich);
			rich.Do("press BuySkinUI BuySkin");
			Assert.Equal("Are you sure you want to buy skin?", Text(rich.Do("show"), "Text"));
			rich.Do("press PopupBuyUI BuySkinGold", "wait 3");
			string menu = rich.Do("show");
			// The price is taken once, since 5000 - 4000 = 1000, and the bought skin is applied at
			// once.
			Assert.Equal("1000", Text(menu, "Money"));
			Assert.Contains("Cube <Beach/cube>", menu);
			Assert.Contains("MainPoolBeach(Clone)", menu);
			Assert.DoesNotContain("MainPoolClassic", menu);
			Assert.Contains("Lock <Shop/Lock> hidden", menu);
		}

		using (var later = new HostProcess(prefs))
		{
			later.Do("wait 2", "press UIMoney NextUI 0", "wait 1");
			string shop = later.Do("show");
			Assert.Contains("Cube <Beach/cube>", shop);
			Assert.Contains("Beach <Shop/Beach>\n          Lock <Shop/Lock> hidden", shop);
			later.Do("press BuySkinUI PrevSkin", "wait 1", "press BuySkinUI ApplySkin", "wait 3");
			Assert.Contains("Cube <Classic/cube>", later.Do("show"));
		}
		// After switching back, the applied skin is 0, but ownership of Beach stays recorded.
		Assert.Contains("SkinType=0", File.ReadAllText(prefs));
		Assert.Contains("BeachSkin=1", File.ReadAllText(prefs));
	}
}
