/*
 * Plays a 3x3 Classic board and the settings screen through the host, reading the timer, move
 * count and board from `show` output. It checks that pausing freezes play, and that setting
 * changes reach the prefs file at once and come back on the next start.
 */
using static HostProcess;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PauseTests
{
	/// <summary>
	/// Builds a tap on a cube in the empty cell's row: column 1 when the empty cell is in column 0,
	/// otherwise column 0.
	/// </summary>
	static string InLine(Board board) => "tap Cube " + board.Rows[board.Empty.row][board.Empty.column == 0 ? 1 : 0];

	[Fact]
	public void PauseStopsTimerAndInputUntilContinueAndRepeatOrMainMenuLeave()
	{
		using var game = HostProcess.Classic(0);
		game.Do("wait 2", "escape", "wait 1");
		string show = game.Do("show");
		Assert.Contains("PauseUI [open]", show);
		string time = Text(show, "Timer");
		var board = new Board(show);
		// A tap and a wait while paused must leave both the timer text and the board rows as they
		// were.
		game.Do(InLine(board));
		game.Do("wait 2");
		show = game.Do("show");
		Assert.Equal(time, Text(show, "Timer"));
		Assert.Equal(board.Rows, new Board(show).Rows);

		game.Do("press PauseUI EscapeButton", "wait 2");
		Assert.NotEqual(time, Text(show = game.Do("show"), "Timer"));
		// After continuing, the timer has moved on, and the same kind of tap now counts as one
		// move.
		game.Do(InLine(new Board(show)));
		show = game.Do("show");
		Assert.Equal("1", Text(show, "Moves"));
		Assert.DoesNotContain("PauseUI", show);

		game.Do("escape", "wait 1", "press PauseUI RestartButton");
		show = game.Do("show");
		Assert.Equal("0", Text(show, "Moves"));
		Assert.Equal("00:00", Text(show, "Timer"));
		// Restart resets moves and timer and deals a board that is not already solved.
		Assert.False(new Board(show).Solved);
		game.Do("escape", "wait 1", "press PauseUI MainMenuButton", "wait 2");
		Assert.Contains("label \"StartGameUI\"", game.Do("show"));
	}

	[Fact]
	public void SettingsAreSavedAtOnceAndTheNextStartComesUpWithThem()
	{
		string prefs;
		using (var game = new HostProcess())
		{
			prefs = game.Prefs;
			game.Do("wait 2", "press StartGameUI NextUI 1", "wait 1");
			Assert.Contains("AnimationButtonText \"On\"", game.Do("press PauseUI AnimationButton", "show"));
			Assert.Contains("CountingButtonText \"On\"", game.Do("press PauseUI CountingButton", "show"));
			Assert.Contains("FontButtonText \"Mono\" (Mono)", game.Do("press PauseUI FontButton", "show"));
			string russian = game.Do("press PauseUI LanguageButton", "show");
			Assert.Contains("Name \"Настройки\" (Mono)", russian);
			Assert.Contains("CountingButtonText \"Вкл\"", russian);
			Assert.Contains("LanguageButtonText \"Russian\"", russian);
			// Only the setting lines are kept and sorted. They are read while the first host still
			// runs, so each value is written when its button is pressed.
			Assert.Equal(new[] { "FontType=2", "IsAnimaiton=0", "IsCounting=0", "LanguageType=1" },
				File.ReadAllLines(prefs).Where(l => Regex.IsMatch(l, "^(Is|Font|Lang)")).OrderBy(l => l));
		}
		using (var game = new HostProcess(prefs))
		{
			game.Do("wait 2", "press StartGameUI NextUI 1", "wait 1");
			string show = game.Do("show");
			Assert.Contains("AnimationButtonText \"Вкл\" (Mono)", show);
			Assert.DoesNotContain("Continue", show);
			Assert.DoesNotContain("Repeat", show);
			game.Do("press PauseUI EscapeButton", "wait 1");
			Assert.Contains("PlayText \"Играть\" (Mono)", game.Do("show"));
		}
		using (var game = HostProcess.Classic(0, prefs))
		{
			// The countdown texts do not last, so twenty samples half a second apart are joined to
			// catch them.
			string shows = string.Concat(Enumerable.Range(0, 20).Select(i => game.Do("wait 0.5", "show")));
			Assert.Contains("CountingText \"3\"", shows);
			Assert.Contains("CountingText \"Начали!\"", shows);
		}
	}
}
