// Stand-in for the ad plug-in: the component on the "Admob" object. It shows no ads; it prints what it was
// asked, and keeps its object across scene loads as the plug-in keeps its own.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
	void Awake() { DontDestroyOnLoad(gameObject); }
	public void RequestInterstitial() { Debug.Log("ad: interstitial requested"); }
	public void ShowInterstitial() { Debug.Log("ad: interstitial shown"); }
}
