/*
 * Keeps the cat collection in the SQLite file neco.db, in an appear table (id, appearFlg, newVal)
 * and a detail table (text and rarity per id). Start fills either table from a CSV text resource
 * when it is empty, and the public methods then read or update rows with SQL strings built from
 * their arguments. Most query methods open a fresh SqliteDatabase on neco.db into sqlDB, so they
 * work before Start; the test, delete and insert methods use sqlDB as already set.
 */
using UnityEngine;

/// <summary>
/// Neco data sqlite.
/// 
/// テーブル名.id
/// テーブル名.newVal
/// テーブル名.rare
/// テーブル名.rareFlg
/// </summary>
public class NecoDataSqlite : MonoBehaviour {

	/// <summary>
	/// Shared by all methods and reassigned by most of them, so it holds whichever connection was
	/// opened last.
	/// </summary>
	SqliteDatabase sqlDB;


	// Use this for initialization
	void Start () {
		sqlDB = new SqliteDatabase ("neco.db");
		
		string sqlAppear = "SELECT * FROM appear";
		DataTable AppearTable = sqlDB.ExecuteQuery(sqlAppear);
		
		// Seeding happens only while the table has no rows, so a table with any rows, even a
		// partial set, is never reloaded from the resource.
		if(AppearTable.Rows.Count == 0 ){
			TextAsset df = Resources.Load ("Text/appear", typeof(TextAsset)) as TextAsset;
			// Each line is one row of id, appearFlg, newVal as integers. Blank lines, such as one
			// after a final newline, are skipped.
			string[] csvDataLine = df.text.Split (new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string lineString in csvDataLine) {
				string[] csvData = lineString.Split (',');
				insertNecoApper (int.Parse (csvData [0]), int.Parse (csvData [1]), int.Parse (csvData [2]));
			}
		}

		string sqlDetail = "SELECT * FROM detail";
		DataTable DetailTable = sqlDB.ExecuteQuery(sqlDetail);

		if(DetailTable.Rows.Count == 0 ){
			TextAsset df = Resources.Load ("Text/detail", typeof(TextAsset)) as TextAsset;
			// Each line holds eight comma-separated fields in insertNecoDetail's parameter order;
			// fields 0, 1, 2 and 5 must parse as integers, and text fields cannot hold a comma
			// because the split is on every comma.
			string[] csvDataLine = df.text.Split (new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string lineString in csvDataLine) {
				string[] csvData = lineString.Split (',');
				insertNecoDetail (int.Parse (csvData [0]), int.Parse (csvData [1]), int.Parse (csvData [2]), csvData [3],csvData [4], int.Parse (csvData [5]), csvData [6],csvData [7]);
			}
		}



	}

	// Update is called once per frame
	void Update () {
	
	}	

	//テスト用
	//	appearの全てのnewValを1にする。
	public void testAppAppear(){
		//new Val 1にする
		string sql = "UPDATE appear set newVal = 1";
		//アップデート実行
		sqlDB.ExecuteQuery(sql);
	}


	//	test用
	public void test(){
		string sql = "UPDATE appear set newVal = 1 ";
		sqlDB.ExecuteQuery(sql);
	}




	//deleteApper
	public void deleteAppear(){
		string sql = "DELETE FROM appear";
		sqlDB.ExecuteNonQuery(sql);
	}

	//deleteDetail
	public void deleteDetail(){
		string sql = "DELETE FROM detail";
		sqlDB.ExecuteNonQuery(sql);
	}

	//insert File = appear
	public void insertNecoApper(int id, int appearFlg, int newVal){
		string sql = "INSERT INTO appear values(" + id + "," + appearFlg + "," + newVal + ")";
		sqlDB.ExecuteNonQuery(sql);
	}

	//insert File = detail
	public void insertNecoDetail( int id, int sortId, int rareFlg, string name, string kind, int rare, string memo, string condition){
		string sql = "INSERT INTO detail values(" + id + "," + sortId +  "," + rareFlg + ",'" + EscapeSql(name) + "','" + EscapeSql(kind) + "'," + rare + ",'" + EscapeSql(memo) + "','" + EscapeSql(condition) + "')";
		sqlDB.ExecuteNonQuery(sql);
	}

	/// <summary>
	/// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. Tom's
	/// becomes Tom''s; null stays null, which the string concatenation in insertNecoDetail turns
	/// into an empty literal ''.
	/// </summary>
	private static string EscapeSql(string value){
		return value == null ? null : value.Replace("'", "''");
	}
	

	//data Appearの全てのデータを取得->*appearFlg == 1の場合は出現済み、newVal == 1は新規発見ネコです。 ok
	public DataTable getNecoAppearAll(){
		sqlDB = new SqliteDatabase ("neco.db");
		// SQLを実行して取得した結果が返る
		
		string sql = "SELECT * FROM appear";
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		return RecordTable;
	}

	//ドアをくぐったネコだけを取得する。ok
	public DataTable getNecoAppearOk(){
		sqlDB = new SqliteDatabase ("neco.db");
		string sql = "SELECT * FROM appear WHERE appearFlg = 1";
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);		
		return RecordTable;
	}

	//table = appear の中で 最新絵券をゲットしているより絵券を取得（ネコロノームをゲットしていない）ok
	public DataTable checkComp(){
		sqlDB = new SqliteDatabase ("neco.db");
		string sql = "SELECT * FROM appear WHERE newVal = 0";
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);		
		return RecordTable;
	}

	//特定のネコをゲットした時appearFlgと,newValを1にするok
	public bool updateNecoAppear(int id){

		sqlDB = new SqliteDatabase ("neco.db");
		
		// SQLを実行して取得した結果が返る
		string sql = "SELECT newVal FROM appear WHERE id = " + id;
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		//最新絵券取得チャック
		int nVal = 0;
		// Takes newVal from the last row returned; if the id has no row, nVal stays 0, so the
		// method reports a first find while the UPDATE below matches nothing.
		foreach (DataRow row in RecordTable.Rows) {
			nVal = ((int)row ["newVal"]);			
		}
		
		bool isFirstFind = false;
		
		if (nVal == 0) {
			nVal = 1;
			isFirstFind = true;
		} else {
			nVal = 0;
		}
		// Adds 1 only on a first find, so newVal goes from 0 to 1, while a row already at 1 or 2
		// keeps its value; appearFlg becomes 1 either way.
		string sql2 = "UPDATE appear set appearFlg = 1, newVal = newVal+" + nVal + " WHERE id =" + id;
		// アップデート実行
		sqlDB.ExecuteQuery(sql2);

		return isFirstFind;
	}


	//collationページ用data取得
	//平常ネコ
	
	public DataTable getNecoCollectionNormalAllData(){
		sqlDB = new SqliteDatabase ("neco.db");
		
		// SQLを実行して取得した結果が返る
		string sql = "SELECT detail.id, detail.name, detail.kind, detail.rare, detail.memo, detail.condition, appear.newVal FROM detail INNER JOIN appear on detail.id = appear.id  WHERE detail.rareFlg = 0  ORDER BY detail.sortId ASC";
		// The inner join drops detail rows with no appear row of the same id; rows come out in
		// sortId order, and the rare query below differs only in rareFlg = 1.
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		return RecordTable;
	}
	//レアネコ
	public DataTable getNecoCollectionRareAllData(){
		sqlDB = new SqliteDatabase ("neco.db");
		
		// SQLを実行して取得した結果が返る
		string sql = "SELECT detail.id, detail.name, detail.kind, detail.rare, detail.memo, detail.condition, appear.newVal FROM detail INNER JOIN appear on detail.id = appear.id  WHERE detail.rareFlg = 1  ORDER BY detail.sortId ASC";

		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		return RecordTable;
	}

	public void UpdateNecoDetailNewval(int id){
		sqlDB = new SqliteDatabase ("neco.db");
		// Sets newVal to 2 whatever its current value; updateNecoAppear then adds nothing to such
		// a row.
		string sql = "UPDATE appear set newVal = 2 WHERE id =" + id;
		// アップデート実行
		sqlDB.ExecuteQuery(sql);
	}

	//実績チャレンジ用データ
	//ネコの名前と 
	public DataTable GetNecoName(int id){
		sqlDB = new SqliteDatabase ("neco.db");
		string sql = "SELECT name FROM detail WHERE id =" + id;
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		
		return RecordTable;
	}
	//新しく見つけたネコね
	public bool CheckNewNeco(int id){
		bool ret = false;
		sqlDB = new SqliteDatabase ("neco.db");
		string sql = "SELECT newVal FROM appear WHERE id =" + id;
		DataTable RecordTable = sqlDB.ExecuteQuery(sql);
		// True only when the first row's newVal is 0; values 1 and 2 both give false.
		if((int)RecordTable[0]["newVal"] == 0){
			ret = true;
		}
		return ret;
	}
	
	//レアネコ以外リセットデバック用
	public void resetNeco (){
		sqlDB = new SqliteDatabase ("neco.db");
		// Clears appearFlg for the listed ids only; newVal and every other id stay unchanged.
		string sql = "UPDATE appear set appearFlg = 0 WHERE id = 2 or id = 3 or id = 4 or id = 8 or id = 9 or id = 10 or  id = 11 or id = 12 or id = 13 or id = 14 or id = 16 or id = 21 or id = 30 or id = 32";
		
		sqlDB.ExecuteQuery(sql);

	}
}
