using System;
using System.Diagnostics;
using System.IO;
using System.Text;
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

	/// <summary>What the start printed before the first prompt.</summary>
	public string Output { get; }

	/// <summary>Runs one command and returns what it printed.</summary>
	public string Do(string command)
	{
		process.StandardInput.WriteLine(command);
		return Read();
	}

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
