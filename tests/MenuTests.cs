/*
 * Drives the host process through the start, exit and more-games screens and through reminder
 * scheduling, checking each step by the text that `show`, `escape`, `pause` and `quit` print. Each
 * test starts its own process with its own prefs file, and the `wait` commands give screen changes
 * time to finish before the next check.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BackWalksTheScreensAndTheExitDialogQuits()
	{
		using var game = new HostProcess();
		game.Do("wait 2", "press StartGameUI NextUI 0", "wait 1");
		Assert.Contains("label \"ShoseGameUI\"", game.Do("show"));
		// Of two escapes in a row, only the first reports EscapeManager.
		Assert.Contains("EscapeManager", game.Do("escape"));
		Assert.DoesNotContain("EscapeManager", game.Do("escape"));
		game.Do("wait 1");
		Assert.Contains("label \"StartGameUI\"", game.Do("show"));
		game.Do("escape", "wait 1");
		Assert.Contains("label \"ExitUI\"", game.Do("show"));
		game.Do("press ExitUI EscapeButton", "wait 1");
		Assert.Contains("label \"StartGameUI\"", game.Do("show"));
		game.Do("escape", "wait 1", "press ExitUI YesButton");
		// Quitting needs between 2 and 3 seconds of waiting: reminder 3 is not yet cancelled after
		// 2 s but is after one more.
		Assert.DoesNotContain("Notification 3 cancelled", game.Do("wait 2"));
		string end = game.Do("wait 1");
		Assert.Contains("Notification 3 cancelled", end);
		// Read stops only at a "> " prompt at a line start, so output with no trailing prompt
		// means the host ended instead of waiting for input.
		Assert.False(end.EndsWith("> "));
	}

	[Fact]
	public void MoreGamesAreRebuiltInTheLanguageAndLinksOpen()
	{
		using var game = new HostProcess(HostProcess.TempPrefs("FirstStart=1\nIsAnimaiton=1\nIsCounting=1\nLanguageType=1\n"));
		game.Do("wait 2", "escape", "wait 1", "press ExitUI NextUI 0", "wait 1", "press MoreGamesUI EscapeButton", "wait 1",
			"press ExitUI NextUI 0", "wait 1");
		string list = game.Do("show");
		// Opening the list, leaving it and opening it again must still give two entries, not four.
		Assert.Equal(2, Regex.Matches(list, "GameMore\\(Clone\\)").Count);
		Assert.Contains("Name \"Игра Один\"", list);
		Assert.Contains("OpenURL https://example.com/games/one", game.Do("press GameMore(Clone) OpenURL"));
		Assert.Contains("OpenURL https://vk.com/", game.Do("press SocialUI VKButton"));
		Assert.Contains("OpenURL https://www.facebook.com/", game.Do("press SocialUI FBButton"));
	}

	[Fact]
	public void RemindersAreCancelledAtStartAndSetOnPauseAndQuit()
	{
		using var game = new HostProcess();
		string start = game.Do("wait 0.1");
		Assert.Contains("Notification 1 cancelled", start);
		Assert.Contains("Notification 2 cancelled", start);
		Assert.Contains("Notification 3 in 100 s", game.Do("pause"));
		int now = (int)DateTime.Now.TimeOfDay.TotalSeconds;
		// The expected delay is taken before Quit; for example, now = 40000 gives 6800, and now =
		// 50000 gives 86400 - 50000 + 46800 = 83200.
		int expected = now < 46800 ? 46800 - now : 86400 - now + 46800;
		string quit = game.Quit();
		int first = int.Parse(Regex.Match(quit, @"Notification 1 in (\d+) s, every 86400 s").Groups[1].Value);
		int second = int.Parse(Regex.Match(quit, @"Notification 2 in (\d+) s, every 86400 s").Groups[1].Value);
		// Time passes between reading the clock and quitting, so the printed delay may be up to 5
		// s below the expected one.
		Assert.InRange(first, expected - 5, expected);
		Assert.Equal(first + 21600, second);
	}
}
