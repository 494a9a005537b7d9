/*
 * Starts the host with no prefs file and then with a hand-written one. It checks the defaults that
 * the host writes and the staged loading of the Classic skin. It also checks that a later start
 * applies the stored skin, money, font and language.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartWritesDefaultsAndALaterStartReadsThemBack()
	{
		string prefs;
		using (var game = new HostProcess())
		{
			prefs = game.Prefs;
			game.Do("wait 0.1");
			string first = game.Do("show");
			Assert.Contains("MainPoolClassic(Clone)", first);
			Assert.Contains("Loader 1 <loaded_Classic>", first);
			// Loader 2 is still empty right after start and fills in within another 0.3 s.
			Assert.Contains("Loader 2 <loaded_>", first);
			game.Do("wait 0.3");
			Assert.Contains("Loader 2 <loaded_Classic>", game.Do("show"));
			game.Do("wait 1.6");
			string menu = game.Do("show");
			Assert.Contains("scene Main", menu);
			Assert.Contains("Background <Classic/background>", menu);
			Assert.Contains("Money \"500\"", menu);
			Assert.Contains("StartGameUI", menu);
			game.Quit();
		}
		// After the first run the file must hold exactly these six lines, in this order.
		Assert.Equal(new[] { "FirstStart=1", "IsAnimaiton=1", "IsCounting=1", "SkinType=0", "FontType=1", "LanguageType=0" }, File.ReadAllLines(prefs));

		File.WriteAllText(prefs, "FirstStart=1\nIsAnimaiton=1\nIsCounting=1\nSkinType=1\nFontType=7\nLanguageType=1\nbalanceMoney=1234\nBeachSkin=1\n");
		using (var game = new HostProcess(prefs))
		{
			game.Do("wait 2");
			string menu = game.Do("show");
			Assert.Contains("Cube <Beach/cube>", menu);
			Assert.Contains("Money \"1234\" (Mono)", menu);
			Assert.Contains("PlayText \"Играть\"", menu);
		}
		// The run rewrites the stored FontType=7 as FontType=2, while the menu shows the Mono
		// font.
		Assert.Contains("FontType=2", File.ReadAllText(prefs));
	}
}
