using UnityEngine;

public class StoryDataSqlite : MonoBehaviour
{
private SqliteDatabase sqlDB;

	public StoryDataSqlite()
	{
	}

	void Start()
	{
		//デフォルト値を打ち込むファイル
		sqlDB = new SqliteDatabase("story.db");
		//テーブル構造チェック
		string query = "SELECT * FROM story";
		DataTable dt = sqlDB.ExecuteQuery(query);
		// Seeding only runs when the table is empty, so edits to the story CSV never reach a
		// device that already holds rows.
		if (dt.Rows.Count == 0) {
			TextAsset csv = Resources.Load ("Text/story", typeof(TextAsset)) as TextAsset;
			// Each line must read "id,text". A comma inside the text cuts it off at values[1]; blank
			// lines, such as one after a final newline, are skipped.
			string[] lines = csv.text.Split (new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string line in lines) {
				string[] values =  line.Split (','); 
				insertStory(int.Parse(values[0]), values[1]);
			}
		}
	}

	void Update()
	{

	}

	public void deleteStory() {
		//Story削除
		string deleteAllStory = "DELETE FROM story";
		sqlDB.ExecuteNonQuery (deleteAllStory);
	}
	public void insertStory(int id, string story) {
		// Single quotes are doubled so the text stays inside the SQL string literal. For example,
		// it's becomes it''s.
		string safeStory = story == null ? story : story.Replace("'", "''");
		string query = "INSERT INTO story values(" + id + ",'" + safeStory + "')";
		sqlDB.ExecuteNonQuery(query);
	}
	public DataTable getStoryAll() {
		// A fresh handle is opened here, so this works even when Start has not run yet.
		sqlDB = new SqliteDatabase("story.db");
		string query = "SELECT * FROM story";
		DataTable dt = sqlDB.ExecuteQuery(query);
		return dt;
	}
	public DataTable getStoryFindById(int id) {
		sqlDB = new SqliteDatabase("story.db");
		string query = "SELECT * FROM story WHERE id = " + id;
		DataTable dt = sqlDB.ExecuteQuery(query);
		return dt;
	}
}
