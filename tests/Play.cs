using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

/// <summary>
/// Runs the built player as a user does: its own process, the commands on standard input, a data
/// folder of its own; then reads what it printed and the databases it left.
/// </summary>
public class Play
{
	public string Output;
	public string Folder;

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
}
