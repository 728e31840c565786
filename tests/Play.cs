using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the built player as a user does: its own process, the commands on standard input, a data
/// folder of its own; then reads what it printed and the databases it left. Also the in-process
/// start that several test classes share.
/// </summary>
public class Play
{
	public string Output;
	public string Folder;

	/// <summary>Commands: a game started from the title, its how-to-play closed.</summary>
	public const string Game = "wait 1; press StartButton; wait 1; press HowToPlayClose; wait 1; ";

	/// <summary>Commands: n foods opened in time with the teaser (in a fever each tap brings a cat anyway).</summary>
	public static string Foods (int n)
	{
		return string.Concat (Enumerable.Repeat ("until karikari_on; tap; ", n));
	}

	public static Play Run (string commands, Play before = null)
	{
		Play play = new Play ();
		play.Folder = before != null ? before.Folder : Directory.CreateTempSubdirectory ("play-").FullName;
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + Path.Combine (AppContext.BaseDirectory, "Player.dll") + "\"");
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.RedirectStandardError = true;
		start.WorkingDirectory = play.Folder;
		start.Environment ["PERSISTENT_DATA_PATH"] = play.Folder;
		using (Process process = Process.Start (start)) {
			var error = process.StandardError.ReadToEndAsync ();
			process.StandardInput.Write (commands.Replace ("; ", "\n") + "\nquit\n");
			process.StandardInput.Close ();
			play.Output = process.StandardOutput.ReadToEnd () + error.Result;
			process.WaitForExit ();
		}
		return play;
	}

	/// <summary>The first column of the first row of a query on one of the game's databases.</summary>
	public object Value (string db, string sql)
	{
		using (SqliteConnection connection = new SqliteConnection ("Data Source=" + Path.Combine (Folder, db) + ";Pooling=False")) {
			connection.Open ();
			SqliteCommand command = connection.CreateCommand ();
			command.CommandText = sql;
			object value = command.ExecuteScalar ();
			return value is long ? (object)(int)(long)value : value;
		}
	}

	/// <summary>Writes a game database between two runs (a state too long to reach by playing).</summary>
	public static void Sql (string folder, string db, string sql, params object[] values)
	{
		using (SqliteConnection connection = new SqliteConnection ("Data Source=" + Path.Combine (folder, db) + ";Pooling=False")) {
			connection.Open ();
			SqliteCommand command = connection.CreateCommand ();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++) {
				command.Parameters.AddWithValue ("$" + i, values [i]);
			}
			command.ExecuteNonQuery ();
		}
	}

	/// <summary>The run printed no script error.</summary>
	public void Clean ()
	{
		Assert.DoesNotMatch ("Error|Exception", Output);
	}

	/// <summary>What the k-th run of that command printed (up to the next command).</summary>
	public static string Shown (Play play, string command, int k = 0)
	{
		string[] runs = play.Output.Split ("\n> ").Where (b => b.StartsWith (command + "\n")).ToArray ();
		Assert.True (k < runs.Length, "not run: " + command);
		return runs [k].Substring (command.Length + 1);
	}

	/// <summary>The characters a sprite font shows: the slices of that sheet in order (10 = "/").</summary>
	public static string Chars (string shown, string sheet)
	{
		return string.Concat (Regex.Matches (shown, Regex.Escape ("[" + sheet + "_") + "(\\d+)\\]").Select (m => m.Groups [1].Value == "10" ? "/" : m.Groups [1].Value));
	}

	/// <summary>Waits until the teaser is over the food, then taps the screen (as the player's "until karikari_on; tap").</summary>
	public static void TapInTime (Action frame)
	{
		BoxCollider2D food = GameObject.Find ("karikari_on").GetComponent<BoxCollider2D> ();
		for (int i = 0; i < 300 && !Host.IsTouched (food); i++) {
			frame ();
		}
		Host.Touch (new Vector3 (Screen.width / 2f, Screen.height / 2f, 0f));
		frame ();
		frame ();
		frame ();
	}

	/// <summary>In-process: the game's own classes in this process, the scene loaded on a fresh data
	/// folder, then the cases; the engine reset after.</summary>
	public static void InProcess (int scene, Action cases)
	{
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory ("inprocess-").FullName);
		try {
			Scenes.Register ();
			Host.Start (scene);
			cases ();
		} finally {
			Host.Reset ();
		}
	}

	/// <summary>In-process: the title on a fresh data folder (half a second), then the cases.</summary>
	public static void InProcess (Action cases)
	{
		InProcess (Scenes.Title, () => {
			Host.Run (0.5f);
			cases ();
		});
	}
}
