/*
 * Prepares startup services. Awake finds the objects named UserDataDb and AdManager and
 * initializes their components. The static Initialize is run by Unity once at game load, without
 * any instance, and adds one to start_count in the state table of userData.db.
 */
using UnityEngine;
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute( System.Type type ){}
}

public class AppStart : MonoBehaviour {

    void Awake()
	{
        GameObject userDataDb = GameObject.Find("UserDataDb");
        userDataDb.GetComponent<UserDataSqlite>().Initialize();

        GameObject adManager = GameObject.Find("AdManager");
        adManager.GetComponent<AdManager>().Initialize();
	}
	
	[RuntimeInitializeOnLoadMethod]
	static void Initialize()
	{
		SqliteDatabase sqlDB = new SqliteDatabase("userData.db");
		string query = "UPDATE state SET start_count = start_count + 1";
        sqlDB.ExecuteQuery(query);
	}
}
