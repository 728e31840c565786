// Player: scene 5, the story map (levels of the best score, chapters, the ending).
using UnityEngine;
using static Build;

public static class StoryScene
{
	public static void Create ()
	{
		// The story and cat data objects go to StoryBlock, and the user data goes to the map
		// screen.
		GameObject userDataDb = Obj ("UserDataDb");
		userDataDb.AddComponent<UserDataSqlite> ();
		GameObject necoDataDb = Obj ("NecoDataDb");
		necoDataDb.AddComponent<NecoDataSqlite> ();
		GameObject storyDb = Obj ("StoryDb");
		storyDb.AddComponent<StoryDataSqlite> ();

		GameObject mapObj = Obj ("MapCollectionScreen");
		MapCollectionScreen map = mapObj.AddComponent<MapCollectionScreen> ();
		// Each map row is given a callback that passes its level to StoryShow.
		Blocks.MapRows (mapObj, lv => map.StoryShow (lv));
		GameObject lastMap = Obj ("LastMap", mapObj, 0f, 4.4f);
		SR (lastMap, "map_lv_11_on");
		Off (lastMap);
		// KeptSceneManager is called at click time, not when the scene is built.
		Btn (null, "BackButton", () => KeptSceneManager ().GoToTitleScene (), -2.2f, 4.4f);
		// StoryBlock receives map.StoryHide as its close action. Its screen, button canvas and
		// page number are then handed back to the map, linking the two both ways.
		Blocks.Story story = Blocks.StoryBlock (null, storyDb, necoDataDb, map.StoryHide);

		map.UserDataDb = userDataDb;
		map.storyScreen = story.screen;
		map.ButtonCanvas = story.buttonCanvas;
		map.PageNumber = story.pageNumber;
		map.lastMap = lastMap;
	}
}
