using UnityEngine;

/// <summary>
/// The player car's sound: a looped engine sound at EVolume and a second looped sound at LVolume,
/// applied every frame. PauseController_Script sets both statics.
/// </summary>
[System.Serializable]
public class SoundController_Script : MonoBehaviour {
	public AudioClip engineSound_Clip;
	public AudioClip secondSound_Clip;
	[System.NonSerialized]
	public static float EVolume;
	[System.NonSerialized]
	public static float LVolume;
	private AudioSource engineSound;
	private AudioSource secondSound;

	public virtual void Start() {
		// The engine starts at the effects volume, the second sound silent.
		EVolume = StartUpSoundController_Script.buttonSound.volume;
		LVolume = 0;
		engineSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		engineSound.loop = true;
		engineSound.clip = engineSound_Clip;
		engineSound.volume = EVolume;
		engineSound.Play();
		secondSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		secondSound.loop = true;
		secondSound.clip = secondSound_Clip;
		secondSound.volume = LVolume;
		secondSound.Play();
	}

	public virtual void Update() {
		engineSound.volume = EVolume;
		secondSound.volume = LVolume;
	}

}
