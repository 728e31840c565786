/*
 * Shows the new-cat popup. setNecoName writes the cat's name from NecoDataSqlite into the
 * NecoNameText label, and the OK button runs the callback last stored with
 * SetOkButtonActionCallback.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewNecoGetPop : MonoBehaviour
{

	public delegate void OkButtonActionCallback();
	OkButtonActionCallback okButtonCallBack;

	public GameObject NecoDataDb;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}

	public void SetOkButtonActionCallback(OkButtonActionCallback callBack)
	{
		this.okButtonCallBack = callBack;
	}

	public void setNecoName(int id)
	{
		GameObject necoNameText = GameObject.Find("NecoNameText");
		DataTable ndt = NecoDataDb.GetComponent<NecoDataSqlite>().GetNecoName(id);
		string name = (string)ndt[0]["name"];
		necoNameText.GetComponent<Text>().text = name + " ゲット！";
	}

	public void OkButtonAction()
	{
		// Invoking with no callback stored throws NullReferenceException, so
		// SetOkButtonActionCallback must be called first.
		this.okButtonCallBack.Invoke();
	}
}
