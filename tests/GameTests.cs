/*
 * Runs the game in a host process through text commands (show, wait, tap, press, escape) and
 * checks the printed output. Each test opens a Classic game with a size index, optionally with a
 * temporary prefs file that seeds stored values, and disposes it at the end of scope. Board parses
 * the printed board, and Text(output, name) gives the shown value of a named element. Together
 * they check shuffling, sliding and move counting, the timer, the countdown, and the win payout,
 * sharing and ads.
 */
using static HostProcess;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Seeds FirstStart=1, with IsAnimaiton and IsCounting both 0. The test that uses it expects a
	/// lid animation and a 3-2-1-Go countdown with these values.
	/// </summary>
	const string AnimationAndCountingOn = "FirstStart=1\nIsAnimaiton=0\nIsCounting=0\n";

	[Fact]
	public void EachBoardSizeIsBuiltShuffledWithOneEmptySlotAndTheTimerRuns()
	{
		// Size indexes 0 to 2 give boards 3 to 5 tiles wide (n = size + 3).
		for (int size = 0; size < 3; size++)
		{
			using var game = HostProcess.Classic(size);
			string show = game.Do("show");
			var board = new Board(show);
			int n = size + 3;
			Assert.Equal(n, board.Size);
			Assert.All(board.Rows, row => Assert.Equal(n, row.Length));
			// The sorted tiles must be exactly 0 to n*n-1, so each tile appears once and one slot
			// is empty.
			Assert.Equal(Enumerable.Range(0, n * n), board.Rows.SelectMany(r => r).OrderBy(t => t));
			Assert.False(board.Solved);
			Assert.Equal("0", Text(show, "Moves"));
			// 62 s of game time shows as "01:02", minutes then seconds.
			game.Do("wait 62");
			Assert.Equal("01:02", Text(game.Do("show"), "Timer"));
		}
	}

	[Fact]
	public void WithAnimationAndCountingTheLidOpensAndClosesAndTheCountdownComesBeforeInput()
	{
		using var game = HostProcess.Classic(0, HostProcess.TempPrefs(AnimationAndCountingOn));
		var seen = new System.Collections.Generic.List<string>();
		string show = game.Do("escape", "show");
		Assert.Contains("Lid <Classic/lid> [open]", show);
		Assert.DoesNotContain("PauseUI", show);
		// Polls at most 60 times in 0.25 s steps and records each change of lid state or countdown
		// text. The taps made during the countdown must leave the timer at zero and the move count
		// at 0.
		for (int i = 0; i < 60; i++)
		{
			game.Do("wait 0.25");
			show = game.Do("show");
			string state = Regex.Match(show, "Lid <Classic/lid> \\[(\\w+)\\]").Groups[1].Value + " " + Text(show, "CountingText");
			if (seen.Count == 0 || seen.Last() != state) seen.Add(state);
			if (show.Contains("\"Go!\"")) break;
			for (int tile = 1; tile < 9; tile++) game.Do("tap Cube " + tile);
			Assert.Equal("00:00", Text(show, "Timer"));
		}
		Assert.Equal("0", Text(game.Do("show"), "Moves"));
		Assert.Equal(new[] { "open ", "close ", "close 3", "close 2", "close 1", "close Go!" }, seen);
		game.Do("wait 1.1");
		Assert.Equal("00:01", Text(game.Do("show"), "Timer"));
	}

	[Fact]
	public void ATapInLineWithTheEmptySlotSlidesTheTilesBetweenAndCountsOneMove()
	{
		using var game = HostProcess.Classic(0);
		var board = new Board(game.Do("show"));
		var (row, column) = board.Empty;
		// Taps the tile at the far end of the empty slot's row. For example, with the row [5,0,3],
		// far is 0, so the loop moves 5 right and the row becomes [0,5,3].
		int far = column == 0 ? 2 : 0;
		int[] expected = board.Rows[row].ToArray();
		for (int c = column; c != far; c += far > column ? 1 : -1) expected[c] = expected[c + (far > column ? 1 : -1)];
		expected[far] = 0;
		game.Do("tap Cube " + board.Rows[row][far]);
		string show = game.Do("show");
		Assert.Equal(expected, new Board(show).Rows[row]);
		Assert.Equal("1", Text(show, "Moves"));

		board = new Board(show);
		(row, column) = board.Empty;
		// Picks an edge row (0 or 2) in the empty slot's column. Tapping the tile one column over
		// in that row is not in line with the empty slot, so it must change nothing and leave
		// Moves at 1.
		int below = row == 2 ? 0 : 2, tile = board.Rows[below][column];
		game.Do("tap Cube " + board.Rows[below][(column + 1) % 3]);
		Assert.Equal(board.Rows, new Board(show = game.Do("show")).Rows);
		Assert.Equal("1", Text(show, "Moves"));
		game.Do("tap Cube " + tile);
		board = new Board(show = game.Do("show"));
		Assert.Equal((below, column), board.Empty);
		// The tapped tile ends one step nearer the old empty row. For example, with the empty slot
		// in row 0 and below = 2, the tile lands in row 1 and the empty slot moves to row 2.
		Assert.Equal(tile, board.Rows[below + (below > row ? -1 : 1)][column]);
		Assert.Equal("2", Text(show, "Moves"));
	}

	/// <summary>
	/// Taps the search's tiles one by one and joins the host's replies, so callers can look for WIN
	/// or ad output.
	/// </summary>
	static string Solve(HostProcess game) => string.Concat(new Board(game.Do("show")).Solve().Select(tile => game.Do("tap Cube " + tile)));

	[Fact]
	public void SolvingPaysTheCoinsOfTheRuleShowsTheWinScreenAndEveryThirdWinAnAd()
	{
		// Stores games_count=1 ahead of play. The first solve must show no interstitial, and the
		// second must show one.
		using var game = HostProcess.Classic(0, HostProcess.TempPrefs("FirstStart=1\nIsAnimaiton=1\nIsCounting=1\ngames_count=1\n"));
		game.Do("wait 20");
		int moves = new Board(game.Do("show")).Solve().Count;
		string taps = Solve(game);
		Assert.Contains("WIN", taps);
		Assert.DoesNotContain("interstitial", taps);
		string show = game.Do("show");
		Assert.True(new Board(show).Solved);
		Assert.Contains("TapText", show);
		// A tap after the win must not add a move, so Moves stays at the search's path length.
		game.Do("tap Cube 8");
		Assert.Equal(moves.ToString(), Text(game.Do("show"), "Moves"));
		game.Do("press GameUI TapButton");
		Assert.DoesNotContain("WinUI", game.Do("show"));
		game.Do("press GameUI TapButton", "wait 3");
		show = game.Do("show");
		int time = int.Parse(Text(show, "TimePoints")), movePoints = int.Parse(Text(show, "MovePoints")),
			all = int.Parse(Text(show, "AllPoints")), golds = int.Parse(Text(show, "Golds"));
		// Move points are 10000 / moves; for example, 20 moves gives 500. After the 20 s wait and
		// the taps, time points fall between 10000/21 (476) and 10000/20 (500).
		Assert.Equal(10000 / moves, movePoints);
		Assert.InRange(time, 10000 / 21, 10000 / 20);
		Assert.Equal(time + movePoints, all);
		// The coins are 2.5% of the total, rounded down to tens, and at least 1. For example, a
		// total of 1000 gives 25, rounded to 20.
		Assert.Equal((int)(all * 0.025f) / 10 * 10 > 0 ? (int)(all * 0.025f) / 10 * 10 : 1, golds);
		// The stored balance starts at 500 and gains the coins just shown.
		Assert.Contains("balanceMoney=" + (500 + golds), System.IO.File.ReadAllText(game.Prefs));
		Assert.Contains("OpenURL https://www.facebook.com/sharer/sharer.php?quote=" + System.Uri.EscapeDataString("Barley-break is the best game! Scored " + all),
			game.Do("press WinUI ShareButton"));

		game.Do("press WinUI RestartButton", "wait 1");
		show = game.Do("show");
		Assert.DoesNotContain("WinUI", show);
		Assert.False(new Board(show).Solved);
		Assert.Equal("0", Text(show, "Moves"));
		Assert.Contains("Ad: interstitial shown", Solve(game));
		game.Do("press GameUI TapButton", "press GameUI TapButton", "wait 3");
		golds += int.Parse(Text(game.Do("show"), "Golds"));
		game.Do("press WinUI MainMenuButton", "wait 2");
		show = game.Do("show");
		Assert.Contains("scene Main", show);
		Assert.Equal((500 + golds).ToString(), Text(show, "Money"));
	}

	[Fact]
	public void ALowScoreStillPaysOneCoin()
	{
		using var game = HostProcess.Classic(0);
		var board = new Board(game.Do("show"));
		var (row, column) = board.Empty;
		// The tile beside the empty slot slides back and forth 120 times, an even count, so the
		// board returns to its start with many moves counted. The 200 s wait then lowers the time
		// points, and the win still pays 1 coin (balance 501).
		string tap = "tap Cube " + board.Rows[row][column > 0 ? column - 1 : 1];
		game.Do(Enumerable.Repeat(tap, 120).Append("wait 200").ToArray());
		Assert.Contains("WIN", Solve(game));
		Assert.Contains("balanceMoney=501", System.IO.File.ReadAllText(game.Prefs));
	}
}
