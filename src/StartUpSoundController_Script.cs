/*
 * Owns two audio sources: looping background music and a button sound effect. Start creates both,
 * keeps the object alive across scene loads and restores saved volumes from PlayerPrefs. After
 * five seconds it loads the main menu scene. Other callers switch the music clip or step the
 * volumes, and each step is written back to PlayerPrefs so the next Start restores it.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class StartUpSoundController_Script : MonoBehaviour
{
public AudioClip bgMusic_MenuClip;
public AudioClip bgMusic_GamePlayClip;
public AudioClip buttonSound_Clip;
public AudioSource bgMusic;
/// <summary>
/// Being static, this source can be reached without a reference to this component.
/// </summary>
[NonSerialized]
public static AudioSource buttonSound;
public virtual void Start()
{
bgMusic=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
bgMusic.loop=true;
bgMusic.clip=bgMusic_MenuClip;
bgMusic.volume=0.025f;
bgMusic.Play();
buttonSound=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
buttonSound.clip=buttonSound_Clip;
buttonSound.volume=0.5f;
UnityEngine.Object.DontDestroyOnLoad(gameObject);
if(PlayerPrefs.HasKey("soundVolume"))
{
bgMusic.volume=PlayerPrefs.GetFloat("soundVolume");
}
else
{
bgMusic.volume=0.025f;
}
if(PlayerPrefs.HasKey("FXVolume"))
{
buttonSound.volume=PlayerPrefs.GetFloat("FXVolume");
}
else
{
buttonSound.volume=0.5f;
}
StartCoroutine_Auto(loadMainMenu());
}
public virtual IEnumerator loadMainMenu()
{
yield return new WaitForSeconds(5f);
Application.LoadLevel("mainMenuScene");
}
public virtual void setGamePlayBGMusic()
{
bgMusic.Stop();
bgMusic.clip=bgMusic_GamePlayClip;
bgMusic.Play();
}
public virtual void setMenuBGMusic()
{
bgMusic.Stop();
bgMusic.clip=bgMusic_MenuClip;
bgMusic.Play();
}
public virtual void soundVolumeInc()
{
// Music volume steps by 0.025 and is raised only while below 0.25, so presses stop having effect
// once it reaches about 0.25.
if(!(bgMusic.volume>=0.25f))
{
bgMusic.volume=bgMusic.volume+0.025f;
PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
}
}
public virtual void soundVolumeDec()
{
if(!(bgMusic.volume<=0f))
{
bgMusic.volume=bgMusic.volume-0.025f;
PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
}
}
public virtual void FXVolumeInc()
{
// Effect volume steps by 0.05 and is raised only while below 0.5.
if(!(buttonSound.volume>=0.5f))
{
buttonSound.volume=buttonSound.volume+0.05f;
PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
}
}
public virtual void FXVolumeDec()
{
if(!(buttonSound.volume<=0f))
{
buttonSound.volume=buttonSound.volume-0.05f;
PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
}
}
public virtual void playButtonSound()
{
buttonSound.PlayOneShot(buttonSound_Clip);
}
}
