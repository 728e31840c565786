/*
 * Stores review state as reviewVal and reviewScore in review.db; Start inserts a 0,0 row when the
 * review table is empty.
 */
using UnityEngine;

public class ReviewDataSqlite : MonoBehaviour {
	SqliteDatabase sqlDB;
	// Use this for initialization

	void Start () {
		sqlDB = new SqliteDatabase ("review.db");

		string sql = "SELECT * FROM review";
		DataTable RecordTable = sqlDB.ExecuteQuery (sql);

		if (RecordTable.Rows.Count == 0) {
			insertReview(0,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void insertReview(int val, int score){
		// Opens review.db itself, so it works before Start has run.
		sqlDB = new SqliteDatabase ("review.db");
		string sql = "INSERT INTO review values(" + val + "," + score + ")";
		sqlDB.ExecuteNonQuery(sql);
	}

	public DataTable getReviewData(){
		sqlDB = new SqliteDatabase ("review.db");
		
		string sql = "SELECT * FROM review";
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		return RecordTable;
	}

	public void updateReview(int val, int score){

		sqlDB = new SqliteDatabase ("review.db");
		// No WHERE clause, so every row of review gets the new values.
		string sql = "UPDATE review set reviewVal = " 
			+ val + ", reviewScore = " + score;
		sqlDB.ExecuteNonQuery(sql);
	}


}
