/*
 * Checks the user and cat stores, SqliteDatabase and DataTable in process, with no scene loaded.
 * The constructor and Dispose give each test its own temporary folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the environment are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's databases, each test in a fresh PERSISTENT_DATA_PATH folder.
/// </summary>
public class DataTests : IDisposable
{
	private readonly string folder;

	public DataTests ()
	{
		// xUnit builds a new instance for every test, so each test gets a distinct folder. The N
		// format gives 32 hex digits without hyphens.
		folder = Path.Combine (Path.GetTempPath (), "datatests-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (folder);
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", folder);
	}

	public void Dispose ()
	{
		// The delete is recursive, so the database files created inside the folder are removed
		// with it.
		Directory.Delete (folder, true);
	}

	[Fact]
	public void UserDataInitializeMakesOneStateAndOneScoreRow ()
	{
		UserDataSqlite userData = new GameObject ("UserDataDb").AddComponent<UserDataSqlite> ();
		userData.Initialize ();
		// A second Initialize must not add rows. There should be one state row, with both volumes
		// at 5 and play count 0, and one score row.
		userData.Initialize ();

		DataTable state = userData.GetState ();
		Assert.Single (state.Rows);
		Assert.Equal (5, (int)state [0] ["bgm_val"]);
		Assert.Equal (5, (int)state [0] ["se_val"]);
		Assert.Equal (0, (int)state [0] ["play_count"]);
		Assert.Single (userData.GetScore ().Rows);
	}

	[Fact]
	public void NecoDataSeedsOnceAndFindsACatOnce ()
	{
		GameObject necoDb = new GameObject ("NecoDataDb");
		NecoDataSqlite necoData = necoDb.AddComponent<NecoDataSqlite> ();
		// Start is sent twice to show that seeding runs once. The result is 32 cats, 23 normal and
		// 9 rare, with one found at first.
		necoDb.SendMessage ("Start");
		necoDb.SendMessage ("Start");

		Assert.Equal (32, necoData.getNecoAppearAll ().Rows.Count);
		Assert.Single (necoData.getNecoAppearOk ().Rows);
		Assert.Equal (23, necoData.getNecoCollectionNormalAllData ().Rows.Count);
		Assert.Equal (9, necoData.getNecoCollectionRareAllData ().Rows.Count);

		Assert.True (necoData.updateNecoAppear (2));
		// Finding cat 2 again returns false and adds no found row.
		Assert.False (necoData.updateNecoAppear (2));
		Assert.Equal (2, necoData.getNecoAppearOk ().Rows.Count);
	}

	[Fact]
	public void SqliteDatabaseGivesIntsStringsAndNullsAndThrowsOnBadSql ()
	{
		SqliteDatabase db = new SqliteDatabase ("story.db");
		db.ExecuteNonQuery ("INSERT INTO story values(1, 'one'), (2, NULL)");

		DataTable dt = db.ExecuteQuery ("SELECT * FROM story ORDER BY id");
		Assert.Equal (new[] { "id", "story" }, dt.Columns);
		Assert.Equal (1, dt [0] ["id"]);
		Assert.Equal ("one", dt [0] ["story"]);
		Assert.Null (dt [1] ["story"]);

		Assert.Throws<SqliteException> (() => db.ExecuteQuery ("SELECT * FROM nothing"));
		// A row with one value for story's two columns is rejected too.
		Assert.Throws<SqliteException> (() => db.ExecuteNonQuery ("INSERT INTO story values(1)"));
	}

	[Fact]
	public void DataTableRejectsARowOfTheWrongLength ()
	{
		DataTable dt = new DataTable ();
		dt.Columns.Add ("id");
		dt.Columns.Add ("name");

		// The short row throws and leaves Rows empty, so no half-filled row stays behind.
		Assert.Throws<IndexOutOfRangeException> (() => dt.AddRow (new object[] { 1 }));
		Assert.Empty (dt.Rows);
	}
}
