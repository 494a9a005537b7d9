using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One start of the game: the host in its own process (fresh statics) with its own PlayerPrefs file.</summary>
sealed class HostProcess : IDisposable
{
	readonly Process process;
	public readonly string Prefs;

	public HostProcess(string prefs = null)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
			WorkingDirectory = Path.GetTempPath(),
		};
		info.Environment["PLAYERPREFS"] = Prefs;
		process = Process.Start(info);
		Output = Read();
	}

	/// <summary>A fresh PlayerPrefs file holding the given lines.</summary>
	public static string TempPrefs(string lines)
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		File.WriteAllText(path, lines);
		return path;
	}

	/// <summary>A start that goes Play, Classic, and the board size (0, 1, 2 for 3x3, 4x4, 5x5) to the Game scene.</summary>
	public static HostProcess Classic(int size, string prefs = null)
	{
		var game = new HostProcess(prefs);
		game.Do("wait 2", "press StartGameUI NextUI 0", "wait 1", "press ShoseGameUI onClassicBtnClick",
			"press ShoseGameUI NextUI 0", "wait 1", "press ShoseFieldUI LoadLevel " + size, "wait 1.5");
		return game;
	}

	/// <summary>What the start printed before the first prompt.</summary>
	public string Output { get; }

	/// <summary>Runs the commands one by one and returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		var output = new StringBuilder();
		foreach (string command in commands)
		{
			process.StandardInput.WriteLine(command);
			output.Append(Read());
		}
		return output.ToString();
	}

	/// <summary>The text that `show` printed for the named object.</summary>
	public static string Text(string show, string name) => Regex.Match(show, "\\n *" + Regex.Escape(name) + " \"([^\"]*)\"").Groups[1].Value;

	public string Quit()
	{
		process.StandardInput.WriteLine("quit");
		string rest = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return rest;
	}

	string Read()
	{
		var text = new StringBuilder();
		int c;
		while ((c = process.StandardOutput.Read()) >= 0)
		{
			text.Append((char)c);
			int n = text.Length;
			if (n >= 2 && text[n - 2] == '>' && text[n - 1] == ' ' && (n == 2 || text[n - 3] == '\n')) break;
		}
		return text.ToString();
	}

	public void Dispose()
	{
		if (!process.HasExited) process.Kill();
		process.Dispose();
	}
}
