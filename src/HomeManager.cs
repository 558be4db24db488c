/*
 * Drives the home scene. On start it restores the vibrate, mute and rule settings from PlayerPrefs
 * into static fields that other scripts read and write. It then matches the button sprites and
 * background music to those settings and starts a request whose reply sets the rule flag or closes
 * the app. On Android, Escape opens a quit dialog with a cover, which QuitGame or CancelQuit
 * resolves. It also wraps an ad plugin for banner and interstitial display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class HomeManager : SingletonMono<HomeManager>
{
	/// <summary>
	/// Static, so UIButtonManager in any scene reads and toggles it; 1 means on, and Start reloads
	/// it from PlayerPrefs.
	/// </summary>
	public static int vibrate =1;
	public static int mute = 0;
	/// <summary>
	/// Stays -1 until a saved value or the server reply sets it. The reply sets 1 on "applyrule" or
	/// on a request error, and 0 on any other text.
	/// </summary>
	public static int useRule =-1;

	public GameObject btnvibrate;
	public GameObject btnmute;
	public GameObject dialog;
	public GameObject COVER;
	/// <summary>
	/// Keeps Update from reopening the dialog every frame while Escape is held; CancelQuit clears
	/// it.
	/// </summary>
	bool isShowdialog = false;


	private AdMobPlugin admod;

	private string  AD_INTERSTITIAL_KEY = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private string AD_UNI_KEY = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY"; 

	// Use this for initialization
	void Start () {
		admod = new AdMobPlugin(AD_UNI_KEY, AD_INTERSTITIAL_KEY);
		dialog.SetActive(false);
		COVER.SetActive (false);
		vibrate = PlayerPrefs.GetInt ("vibrate",1);
		mute = PlayerPrefs.GetInt ("mute",0);
		useRule = PlayerPrefs.GetInt ("userule",-1);
		StartCoroutine (CheckApi());

		if (mute == 1)
		{
			GetComponent<AudioSource>().Stop();
		}
		else
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}

		if (vibrate == 1)
		{
			btnvibrate.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/vibrate",typeof(Sprite));
		}
		else
		{
			btnvibrate.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/unvibrate",typeof(Sprite));
		}


		if (mute == 0)
		{
			btnmute.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/sound",typeof(Sprite));
		}
		else
		{
			btnmute.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/mute",typeof(Sprite));
		}

		
	}
	
	public void ShowBannerAdvertisement() {
		admod.ShowBanner ();
	}

	public void ShowInterstitial(){
		admod.ShowInterstitial ();
		AdMobPlugin.InterstitialLoaded -= ShowInterstitial;

	}

	private void OnEnable() {
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	
	private void OnDisable() {
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;

	}
	
	private void HandleInterstitialLoaded() {
	
	}

	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
						if (!isShowdialog && Input.GetKey (KeyCode.Escape)) {
								isShowdialog = true;
								dialog.SetActive (true);
								COVER.SetActive(true);
						}
				} 
	}

	public void PlayMusic()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
	}
	
	public void StopMusic()
	{
		GetComponent<AudioSource>().Stop();
	}

	
	public void QuitGame()
	{
		Application.Quit();
	}
	
	public void CancelQuit()
	{
		dialog.SetActive(false);
		COVER.SetActive(false);
		isShowdialog = false;
	}

	IEnumerator CheckApi(){
		WWW www = new WWW("http://api.example/apicasino/?czt=app_005");
		yield return www;
		// A failed request sets the rule to 1 for this session but, unlike the success path, does
		// not save it.
		if (www.error!=null){
			useRule = 1;
			
		}else{
			
			string key = www.text;
		
			if (key =="applyrule") {
				useRule = 1;
			} else if (key == "closeapp") {
				Application.Quit();
			}
			else if(key== "random")
			{
				useRule = 0;
			}else{
				useRule = 0;
			}
			Debug.LogError("userule=="+useRule);
			// Also runs on "closeapp", since Application.Quit does not return early, and then saves
			// useRule as loaded.
			PlayerPrefs.SetInt("userule",useRule);
		}
		
		
	}
}
