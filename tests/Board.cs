/*
 * Reads the board printed by the host's show command into rows of tile numbers and solves 3x3
 * boards. The constructor finds the line starting "board:" and takes the space-indented lines
 * after it. A token starting with '.' becomes 0, the empty slot; any other token becomes the
 * number before any '#'. Solve searches breadth-first over nine-digit state strings and records,
 * for each new state, the state before it and the tile moved. It then walks back from "123456780"
 * to list the taps in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The board that `show` prints: tile numbers row by row, 0 for the empty slot.</summary>
sealed class Board
{
	public readonly int[][] Rows;

	public Board(string show)
	{
		string[] lines = show.Split('\n');
		int at = Array.FindIndex(lines, l => l.StartsWith("board:"));
		Assert.True(at >= 0, "no board in:\n" + show);
		Rows = lines.Skip(at + 1).TakeWhile(l => l.StartsWith(" "))
			.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => t.StartsWith(".") ? 0 : int.Parse(t.Split('#')[0])).ToArray())
			.ToArray();
	}

	public int Size => Rows.Length;
	public (int row, int column) Empty => Find(0);

	public (int row, int column) Find(int tile)
	{
		for (int r = 0; r < Size; r++)
			for (int c = 0; c < Size; c++)
				if (Rows[r][c] == tile) return (r, c);
		throw new ArgumentException("no tile " + tile);
	}

	public bool Solved => Rows.SelectMany(r => r).SequenceEqual(Enumerable.Range(1, Size * Size - 1).Append(0));

	/// <summary>The tiles to tap, one slide each, that solve a 3x3 board (breadth-first over its states).</summary>
	public List<int> Solve()
	{
		string start = string.Concat(Rows.SelectMany(r => r)), goal = "123456780";
		var from = new Dictionary<string, (string previous, int tile)> { [start] = (null, 0) };
		var queue = new Queue<string>();
		queue.Enqueue(start);
		while (!from.ContainsKey(goal))
		{
			string state = queue.Dequeue();
			int e = state.IndexOf('0');
			// These are the four neighbours of the empty index e. A value of -1 drops a sideways
			// step that would wrap into another row; for example, e = 3 starts a row, so e - 1 is
			// dropped.
			foreach (int n in new[] { e - 3, e + 3, e % 3 > 0 ? e - 1 : -1, e % 3 < 2 ? e + 1 : -1 })
			{
				if (n < 0 || n > 8) continue;
				char[] next = state.ToCharArray();
				(next[e], next[n]) = (next[n], next[e]);
				string key = new string(next);
				if (from.ContainsKey(key)) continue;
				from[key] = (state, state[n] - '0');
				queue.Enqueue(key);
			}
		}
		var taps = new List<int>();
		for (string s = goal; s != start; s = from[s].previous) taps.Insert(0, from[s].tile);
		return taps;
	}
}
