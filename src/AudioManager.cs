/*
 * Plays background music and sound effects through two AudioSources, switched on or off by a flag
 * mirrored in SaveManager.audioEnable. Start registers the singleton and reads the saved flag.
 * ChangeAudioState flips the flag, saves it at once and starts or stops both players. Each Play
 * method checks the flag and that its clip is assigned before swapping the clip in.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{

	public AudioSource musicPlayer;
	public AudioSource effectPlayer;
	public AudioClip menuClickClip;
	public AudioClip playJumpClip;
	public AudioClip dieClip;
	public AudioClip buyClip;
	public AudioClip diamondClip;
	public AudioClip notBuyClip;
	public AudioClip completeClip;
	public AudioClip MainMusic;
	public bool audioEnable;//是否开启声音效果

	/// <summary>
	/// Stays null until Start runs, so Instance returns null to callers that run earlier.
	/// </summary>
	private static AudioManager instance;

	public static AudioManager Instance {
		get {
			return instance;
		}
	}
	void Start ()
	{
		instance = this;
		// Only the saved value 1 turns audio on; any other value leaves it off.
		if (SaveManager.audioEnable == 1) {
			audioEnable = true;
			if (musicPlayer) {
				musicPlayer.Play ();
			}
		} else {
			audioEnable = false;
		}
	}

	public void ChangeAudioState ()
	{
		if (audioEnable) {
			audioEnable = false;
			SaveManager.audioEnable = 0;
			SaveManager.SaveData ();
			if (musicPlayer) {
				musicPlayer.Stop ();
			}
			if (effectPlayer) {
				effectPlayer.Stop ();
			}
		} else {
			audioEnable = true;
			SaveManager.audioEnable = 1;
			SaveManager.SaveData ();
			if (musicPlayer) {
				musicPlayer.Play ();
			}
			if (effectPlayer) {
				effectPlayer.Play ();
			}
		}
	}

	public void PlayMainMusic ()
	{
		if (audioEnable && MainMusic) {
			musicPlayer.clip = MainMusic;
			musicPlayer.Play ();
		}//开启声音效果
	}

	public void PlayJumpClip ()
	{
		if (audioEnable && playJumpClip && !PlayerManager.Instance.IsDie) {
			effectPlayer.clip = playJumpClip;
			// Unlike the other effects, the jump sound is skipped while the effect player is busy,
			// so rapid taps don't restart it.
			if (!effectPlayer.isPlaying) {
				effectPlayer.Play ();
			}
		}//开启声音效果
	}

	public void PlayNotBuyClip ()
	{
		if (audioEnable && notBuyClip) {
			effectPlayer.clip = notBuyClip;
			effectPlayer.Play ();
		}
	}

	public void PlayComplateClip ()
	{
		if (audioEnable && completeClip) {
			effectPlayer.clip = completeClip;
			effectPlayer.Play ();
		}
	}

	public void PlayDiamondClip ()
	{
		if (audioEnable && diamondClip) {
			effectPlayer.clip = diamondClip;
			effectPlayer.Play ();
		}
	}

	public void PlayMainButtonClip ()
	{
		if (audioEnable && menuClickClip) {
			effectPlayer.clip = menuClickClip;
			effectPlayer.Play ();
		}//开启声音效果
	}

	public void PlayDieClip ()
	{
		if (audioEnable && dieClip) {
			effectPlayer.clip = dieClip;
			effectPlayer.Play ();
		}//开启声音效果
	}

	public void PlayBuyClip ()
	{
		if (audioEnable && buyClip) {
			effectPlayer.clip = buyClip;
			effectPlayer.Play ();
		}//开启声音效果
	}



}
