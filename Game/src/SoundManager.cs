/*
 * SoundVolume reads saved 0–10 volume levels from the first row of UserDataSqlite's state and
 * scales them to 0–1. SoundManager keeps one instance across scenes and plays music on a looping
 * source, sound effects on 13 pooled sources and voices on 16. Volume changes and music switches
 * only set flags or values, which Update applies on later frames, fading the current track out
 * before it starts the next one.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundVolume
{
	public float BGM = 1.0f;
	public float Voice = 1.0f;
	public float SE = 1.0f;

	public bool Mute;
	
	public GameObject userData;

	public void Init ()
	{
		DataTable result = userData.GetComponent<UserDataSqlite> ().GetState ();
		int bgm_val = (int)result [0] ["bgm_val"];
		// A stored 7 becomes 0.7; dividing by 10.0f keeps the fraction that integer division would
		// drop.
		BGM = bgm_val / 10.0f;
		int voice_val = (int)result [0] ["voice_val"];
		Voice = voice_val / 10.0f;
		int se_val = (int)result [0] ["se_val"];
		SE = se_val / 10.0f;
		Mute = false;
	}
}

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Fade rates are volume units per second: at 0.9 a track at 1.0 fades out in about 1.1 s, and
	/// at 0.3 in about 3.3 s.
	/// </summary>
	public const float BGM_FADE_SPEED_RATE_HIGH = 0.9f;
	public const float BGM_FADE_SPEED_RATE_LOW = 0.3f;
	
	int _nextBGMInt = 0;
	bool _isFadeOut = false;
	static bool _isChangeBGMVolume = false;
	public static bool _isChangeSEVolume = false;
	
	static float changeBGMVolume;
	static float changeSEVolume;
	
	float _bgmFadeSpeedRate = BGM_FADE_SPEED_RATE_HIGH;
	
	private AudioSource BGMsource;
	public AudioClip[] BGM;
	public AudioClip[] SE;
	public AudioClip[] Voice;

	public SoundVolume volume = new SoundVolume();

	AudioSource[] SEsources = new AudioSource[13];
	AudioSource[] VoiceSources = new AudioSource[16];

	protected static SoundManager instance = null;
	public static SoundManager Instance {
		get {
			if (instance == null) {
				// Found by type on first use; if none exists, the error is logged and null is
				// returned.
				instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
				if (instance == null) {
					Debug.LogError("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}

	void Awake ()
	{
	}

	void Start ()
	{
		
		GameObject[] objs = GameObject.FindGameObjectsWithTag("SoundManager");
		
		// Destroy takes effect at the end of the frame, so a duplicate still runs the rest of
		// Start.
		if( objs.Length > 1 ){
			Destroy (this.gameObject);
		}else{
			DontDestroyOnLoad (this.gameObject);
		}
				
		volume.Init ();
		_isChangeBGMVolume = false;
		_isChangeSEVolume = false;
		BGMsource = gameObject.AddComponent<AudioSource> ();
		BGMsource.loop = true;
		BGMsource.volume = volume.BGM;
		
		for (int i = 0; i < SEsources.Length; i++) {
			SEsources [i] = gameObject.AddComponent<AudioSource> ();
		}
		for (int i = 0; i < VoiceSources.Length; i++) {
			VoiceSources [i] = gameObject.AddComponent<AudioSource> ();
		}
	}
		
	void Update ()
	{
		
		BGMsource.mute = volume.Mute;
		foreach (AudioSource src in SEsources) {
			src.mute = volume.Mute;
		}
		foreach (AudioSource src in VoiceSources) {
			src.mute = volume.Mute;
		}
		
		if (!_isFadeOut && !_isChangeBGMVolume && !_isChangeSEVolume) {
			return;
		}

		if (_isFadeOut) {
			BGMsource.volume -= Time.deltaTime * _bgmFadeSpeedRate;
			// Once the volume reaches 0, the queued track starts at the saved music volume.
			if (BGMsource.volume <= 0) {
				BGMsource.Stop ();
				BGMsource.volume = volume.BGM;
				_isFadeOut = false;
				BGMsource.clip = BGM [_nextBGMInt];
				BGMsource.Play ();
			}
		}
		
		if (_isChangeBGMVolume) {
			volume.BGM = changeBGMVolume;
			BGMsource.volume = changeBGMVolume;
			_isChangeBGMVolume = false;
		} else if (_isChangeSEVolume) {
			volume.SE = changeSEVolume;
			PlaySE (0);
			_isChangeSEVolume = false;
		}
	}
		
	public void PlayBGM (int index)
	{
		if (0 > index || BGM.Length <= index) {
			return;
		}
		
		// 同じのがすでに流れていたら、何もしない
		if (BGMsource.clip == BGM [index]) {
			return;
		}

		// With no clip loaded the track starts at once; otherwise the current one fades out at the
		// high rate and Update switches to the queued index.
		if (BGMsource.clip == null) {		
			BGMsource.Stop ();
			BGMsource.clip = BGM [index];
			BGMsource.volume = volume.BGM;
			BGMsource.Play ();
		} else if (BGMsource.clip != BGM [index]) {
			_nextBGMInt = index;
			FadeOutBGM (BGM_FADE_SPEED_RATE_HIGH);
		} else {
			BGMsource.Stop ();
			BGMsource.clip = BGM [index];
			BGMsource.volume = volume.BGM;
			BGMsource.Play ();
		}
		
		
	}

	public void FadeOutBGM (float fadeSpeedRate = BGM_FADE_SPEED_RATE_LOW)
	{
		_bgmFadeSpeedRate = fadeSpeedRate;
		_isFadeOut = true;
	}

	public void ChangeBGMVolume (float BGMVol)
	{
		changeBGMVolume = BGMVol;
		_isChangeBGMVolume = true;
	}
	
	public void ChangeSEVolume (float SEVol)
	{
		changeSEVolume = SEVol;
		_isChangeSEVolume = true;
	}
	
	public void StopBGM ()
	{
		BGMsource.Stop ();
		// Clearing the clip makes the next PlayBGM start straight away instead of fading.
		BGMsource.clip = null;
	}

	//再生中でない SEプレイヤーに設定する
	public void PlaySE (int index)
	{
		if (0 > index || SE.Length <= index) {
			return;
		}
		// Takes the first idle source; if all 13 are busy, the effect is dropped.
		foreach (AudioSource src in SEsources) {
			if (!src.isPlaying) {
				src.clip = SE [index];
				src.volume = volume.SE;
				src.Play ();
				break;
			}
		}
	}

	public void StopSE ()
	{
		foreach (AudioSource src in SEsources) {
			src.Stop ();
			src.clip = null;
		}
	}

	// ボイス系 再生中でない SEプレイヤーに設定する
	public void PlayVoice (int index)
	{
		if (0 > index || Voice.Length <= index) {
			return;
		}
		// Voices follow the same first-idle rule across 16 sources.
		foreach (AudioSource src in VoiceSources) {
			if (!src.isPlaying) {                
				src.clip = Voice [index];
				src.volume = volume.Voice;
				src.Play ();
				break;
			}
		}
	}

	public void StopVoice ()
	{
		foreach (AudioSource src in VoiceSources) {
			src.Stop ();
			src.clip = null;
		}
	}
}
