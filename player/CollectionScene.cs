// Player: scene 3, the collection (normal and rare lists, a cat's detail, back to the title).
using UnityEngine;
using static Build;

public static class CollectionScene
{
	public static void Create ()
	{
		// Only the cat database is made here, and the collection block reads it through
		// necoDataDb.
		GameObject necoDataDb = Obj ("NecoDataDb");
		necoDataDb.AddComponent<NecoDataSqlite> ();

		ScreenManager screenManager = Obj ("ScreenManager").AddComponent<ScreenManager> ();
		Obj ("SnsManager").AddComponent<SnsManager> ();
		CollectionSceneController controller = Obj ("CollectionSceneController").AddComponent<CollectionSceneController> ();

		Blocks.Collection collection = Blocks.CollectionBlock (null, necoDataDb, null);
		// The Animators let ScreenManager treat the two roots as panels. The normal root is the
		// one opened first, and the rare root starts off.
		Anim (collection.normal, "collection_normal");
		Anim (collection.rare, "collection_rare");
		Off (collection.rare);
		screenManager.initiallyOpen = collection.normal.GetComponent<Animator> ();
		controller.collectionScreen = collection.normal;
		controller.rareCollectionScreen = collection.rare;

		// These three are sprites with 0.8 box colliders and no Button, so taps on them do not go
		// through any onClick.
		Target (null, "back_button", -2.2f, 4.4f);
		Target (null, "collection_nomal_button", -1f, 4.4f);
		Target (null, "collection_rare_button", 0.2f, 4.4f);
	}
}
