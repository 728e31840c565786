/*
 * Reads and writes the player's state and score tables in userData.db. Every method opens its own
 * SqliteDatabase and runs a single statement, so no connection is kept between calls. Initialize
 * must run first: it inserts one default row into each table when that table is empty. The getters
 * return whole tables, and callers read row 0. The setters use UPDATE without WHERE, so they
 * change every row. The generic InsertSql, SelectSql and UpdateSql methods run whatever SQL text
 * the caller passes.
 */
using UnityEngine;

public class UserDataSqlite : MonoBehaviour
{

	public UserDataSqlite()
	{
	}

	void Start()
	{
	}

	void Update()
	{
	}

	// 初期データ設定
	public void Initialize ()
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		//テーブル構造チェック
		string stateQuery = "SELECT * FROM state";
		DataTable stateDT = sqlDB.ExecuteQuery(stateQuery);
		// Only an empty table gets a default row, so calling this again keeps existing data.
		if (stateDT.Rows.Count == 0) {
			//SD作成時のデフォルト値の場合は、state作成
			string stateInsertQuery = "INSERT INTO state values(5, 5, 1, 0, 1)";
			sqlDB.ExecuteNonQuery(stateInsertQuery);
		}

		// ここからScore
		string scoreQuery = "SELECT * FROM score";
		DataTable scoreDT = sqlDB.ExecuteQuery(scoreQuery);
		if (scoreDT.Rows.Count == 0) {
			string scoreInsertQuery = "INSERT INTO score values(0, 0, 0, 0, 0, 0, 0)";
			sqlDB.ExecuteNonQuery(scoreInsertQuery);
		}
	}

	// ステータス削除
	public void deleteState() {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		//ステータス削除
		string deleteState = "DELETE FROM state";
		sqlDB.ExecuteNonQuery (deleteState);
	}

	// スコア削除
	public void deleteScore() {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		//スコア削除
		string deleteScore = "DELETE FROM score";
		sqlDB.ExecuteNonQuery (deleteScore);
	}

	// データインサート処理
	public void InsertSql (string query)
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		sqlDB.ExecuteNonQuery(query);
	}

	// データ取得処理
	public DataTable SelectSql (string selectQuery)
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		DataTable dt = sqlDB.ExecuteQuery(selectQuery);
		return dt;
	}

	// データ更新処理
	public void UpdateSql(string upDateQuery) {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		sqlDB.ExecuteQuery(upDateQuery);
	}

	// スコアデータの取得
	public DataTable GetScore() {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "SELECT * FROM score";
		DataTable dt = sqlDB.ExecuteQuery(query);
		return dt;
	}

	// ステートデータの取得
	public DataTable GetState() {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "SELECT * FROM state";
		DataTable dt = sqlDB.ExecuteQuery(query);
		return dt;
	}

	// 現在スコアのセット
	public void setNowScore(int score) {

		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		// The integer is concatenated into the statement and written to every score row.
		string query = "UPDATE score set now_score = " + score;
		sqlDB.ExecuteQuery(query);
	}

	// ユーザの最高スコアをセットするメソッド
	public void setBestScore(int score) {

		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "UPDATE score set best_score = " + score;
		sqlDB.ExecuteQuery(query);
	}

	// ユーザの累計スコアをセットするメソッド
	public void setTotalScore(int score) {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		// Adds to the stored value instead of replacing it: with total_score at 100,
		// setTotalScore(30) leaves 130.
		string query = "UPDATE score set total_score = total_score + " + score;
		sqlDB.ExecuteQuery(query);
	}

	// マップレベルをセットするメソッド
	public void setMapLv(int mapLv) {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "UPDATE score set map_lv = " + mapLv;
		sqlDB.ExecuteQuery(query);
	}

	// コンプフラグをセットするメソッド
	public void setCompFlg(int compVal) {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "UPDATE score set comp_flg = " + compVal;
		sqlDB.ExecuteQuery(query);
	}	

	public void setSoundState(int bgmVal, int seVal) {
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		// Sets both columns in one statement, so a caller changing only one must pass the current
		// value of the other.
		string query = "UPDATE state set bgm_val = " + bgmVal + ", se_val = " + seVal;
		sqlDB.ExecuteQuery(query);
	}

	// プレイカウントをインクリメント
	public void updatePlayCount()
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		// The increment happens in SQL, so no read of play_count is needed first.
		string query = "UPDATE state SET play_count = play_count + 1";
		sqlDB.ExecuteQuery(query);
	}

	// プレイカウントスタートカウントを取得
	public DataTable getPlayStartCount() 
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		// Returns only these two columns; TitleScreen reads start_count from row 0.
		string query = "SELECT play_count, start_count FROM state";
		DataTable dt = sqlDB.ExecuteQuery(query);
		return dt;
	}
}
