using System;
using System.IO;
using UnityEngine;
using SqliteConnection = Microsoft.Data.Sqlite.SqliteConnection;
using SqliteConnectionStringBuilder = Microsoft.Data.Sqlite.SqliteConnectionStringBuilder;
using SqliteCommand = Microsoft.Data.Sqlite.SqliteCommand;
using SqliteDataReader = Microsoft.Data.Sqlite.SqliteDataReader;

/// <summary>
/// A database file under Application.persistentDataPath. When the file is missing it is created
/// and the schema script StreamingAssets/(name without .db).sql is run on it. Each call opens the
/// file, runs the SQL as given and closes it again.
/// </summary>
public class SqliteDatabase
{
	private string connectionString;

	public SqliteDatabase (string dbName)
	{
		string path = Path.Combine (Application.persistentDataPath, dbName);
		// Pooling is off so that no handle stays open on a file after the call that used it.
		this.connectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString ();

		if (!File.Exists (path)) {
			string schema = File.ReadAllText (Path.Combine (Application.streamingAssetsPath, Path.GetFileNameWithoutExtension (dbName) + ".sql"));
			ExecuteNonQuery (schema);
		}
	}

	/// <summary>
	/// Runs the query and returns its rows with the columns in order. INTEGER comes back as int,
	/// TEXT as string and NULL as null.
	/// </summary>
	public DataTable ExecuteQuery (string query)
	{
		DataTable table = new DataTable ();
		try {
			using (SqliteConnection connection = new SqliteConnection (this.connectionString)) {
				connection.Open ();
				using (SqliteCommand command = new SqliteCommand (query, connection))
				using (SqliteDataReader reader = command.ExecuteReader ()) {
					for (int i = 0; i < reader.FieldCount; i++) {
						table.Columns.Add (reader.GetName (i));
					}
					while (reader.Read ()) {
						object[] values = new object[reader.FieldCount];
						for (int i = 0; i < reader.FieldCount; i++) {
							values [i] = ToValue (reader.GetValue (i));
						}
						table.AddRow (values);
					}
				}
			}
		} catch (Microsoft.Data.Sqlite.SqliteException e) {
			throw new SqliteException (e.Message);
		}
		return table;
	}

	/// <summary>
	/// Runs the statements and returns nothing.
	/// </summary>
	public void ExecuteNonQuery (string query)
	{
		try {
			using (SqliteConnection connection = new SqliteConnection (this.connectionString)) {
				connection.Open ();
				using (SqliteCommand command = new SqliteCommand (query, connection)) {
					command.ExecuteNonQuery ();
				}
			}
		} catch (Microsoft.Data.Sqlite.SqliteException e) {
			throw new SqliteException (e.Message);
		}
	}

	private static object ToValue (object value)
	{
		if (value is DBNull) {
			return null;
		}
		if (value is long) {
			return (int)(long)value;
		}
		return value;
	}
}
