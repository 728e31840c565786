// Player: scene 4, the credits (hidden button that gives a cat, back to the options).
using UnityEngine;
using static Build;

public static class CreditScene
{
	public static void Create ()
	{
		// Both database objects exist before CreditScreen, which receives them below.
		GameObject necoDataDb = Obj ("NecoDataDb");
		necoDataDb.AddComponent<NecoDataSqlite> ();
		GameObject userDataDb = Obj ("UserDataDb");
		userDataDb.AddComponent<UserDataSqlite> ();

		Obj ("CreditSceneController").AddComponent<CreditSceneController> ();
		Target (null, "back_button", -2.2f, 4.4f);
		CreditScreen screen = Obj ("CreditScreen").AddComponent<CreditScreen> ();
		// The hidden button calls CreditScreen.HiddenButtonAction, and its object has no sprite.
		Btn (null, "HiddenButton", screen.HiddenButtonAction, 2f, -4f);
		// The screen's own OK action replaces the popup's default NewNecoGetPop handler, and the
		// popup starts off.
		GameObject pop = Blocks.NewNecoPop (null, necoDataDb, screen.NewNecoOkButtonAction);
		screen.NewNecoPop = pop;
		screen.NecoDataDb = necoDataDb;
		screen.UserDataDb = userDataDb;
	}
}
