/// <summary>
/// SE slots of SoundManager.SE. 0-5 are the cat voices; SE_PAGE is the page/button sound.
/// Slots without a name here are played by number.
/// </summary>
public enum SESoundsType
{
	SE_NECOSELECT_NA = 0,
	SE_NECOSELECT_NYA = 1,
	SE_NECOSELECT_NE = 2,
	SE_NECOSELECT_MUN = 3,
	SE_NECOSELECT_NI = 4,
	SE_NECOSELECT_O = 5,
	SE_PAGE = 16
}

/// <summary>
/// Sound indexes passed to SoundManager.PlaySE/PlayBGM, which take int.
/// </summary>
public class SoundDefine
{
	public class SE_LABEL
	{
		public const int SE_TAP = 16;		// ボタンタップ
	}

	public class BGM_LABEL
	{
		public const int BGM_TITLE = 0;		// メイン曲
	}
}
