/// <summary>
/// シーン用の列挙型クラス
/// </summary>
public enum SceneEnum {
    SceneTitle, // タイトルシーン
    SceneGame, // ゲームシーン
    SceneOprion, // オプションシーン
    SceneCollection, // コレクションシーン
    SceneCredit, // クレジットシーン
    SceneStory // ストーリーシーン
}

/// <summary>
/// 背景画像の列挙型クラス
/// </summary>
enum Background {
    BackgroundNormal, // 通常時の画像
    BackgroundFever // フィーバー時の画像
}

/// <summary>
/// ゲームフレーズの列挙型クラス
/// </summary>
enum GameFaze {
    GameFazeReady, // 開始間近
    GameFazePlaying, // プレイ中
    GameFazeFever, // フィーバー中
    GameFazeClear, // クリア
    GameFazeResult, // リザルト
    GameFaze100neco, // 100匹目チェックフェイズ
    GameFazeNewNeco // 入手可能な猫が見つかってる
}

public enum CheckNewNecoType {
	ScoreCount, // スコアカウント型
	TotalScoreCount, // 累計スコアカウント型
	Other
}

/// <summary>
/// ターゲットの制御フレーズ列挙型クラス
/// </summary>
internal enum NecoAnimationState
{
	Normal,
	NewNeco,
	Furikaeri,
	Comp100Neco
}

/// <summary>
/// 猫入手条件検索クラス
/// </summary>
public enum NecoAppearCondition
{
	Empty,
	SharedAndReturnFromPauseScene,
	SharedAndReturnFromResultScene,
	ClickAdOnTopScene,
	PlayCount150,
	StartCount100,
	FeverTimeNotTap,
	Combo150,
	Combo250,
	FeverTimeTap45
}

/// <summary>
/// 猫入手スコアライン取得クラス
/// </summary>
public enum NecoAppearScoreConditionLine {
	/// <summary>
	/// These are score thresholds. Each value from SHOTENGAI01 onward is 165 plus a multiple of 100
	/// up to GYOKOU01, then steps by 400 and then by 500 (765, 1265, …).
	/// </summary>
	ROJIURA01 = 0,
	SHOTENGAI01 = 165,
	GYOKOU01 = 365,
	SAKANAYA01 = 765,
	TIREYAMA01 = 1265,
	TIREYAMA02 = 1765,
	NOMIYAGAI01 = 2265,
	NOMIYAGAI02 = 2765,
	PARK01 = 3265,
	PARK02 = 3765,
	OSAREGAI01 = 4265,
	OSAREGAI02 = 4765,
	BACHANCHI01 = 5265,
	BACHANCHI02 = 5765,
	JINJA01 = 6265
}

/// <summary>
/// 猫番号用の列挙型クラス
/// </summary>
public enum NecoNumber
{
	/// <summary>
	/// Numbering starts at 1, so NYANFITH equals 24, which matches the ID 24 used in TitleScreen.
	/// </summary>
	SALLY = 1,
	WAN,
	MARU,
	SATO,
	NANA,
	OREO,
	HIJITETSU,
	GASSO,
	DAISUKE,
	MACHIKO,
	KOUICHI,
	OFURO,
	ICHINOSE,
	TIRAMISU,
	MICKAEL,
	MINEKO,
	WATAME,
	OZEKI,
	BLUES,
	SASAMIANDGINJI,
	YURIKO,
	FEVER,
	NIGIRI,
	NYANFITH,
	CRAB,
	PANBREAD,
	LION,
	ARSENE,
	HIJIKI,
	ISHIKAWA,
	DONMILK,
	MATAZO
}
