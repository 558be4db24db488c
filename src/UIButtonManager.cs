/*
 * Routes UI button presses to the game, fight and home singletons. Six symbol handlers place bets.
 * When buttons are enabled and the balance covers the chosen denomination, each one shakes first
 * if needed, deducts the stake, updates the money and score displays, adds the stake to that
 * symbol's total, and spawns a randomly rotated chip under the button. Denomination handlers store
 * the chosen amount and start a polling coroutine that keeps each denomination button's sprite
 * showing whether it is selected. Static disableButton blocks betting, shaking, opening and
 * denomination changes on the game side; other handlers load scenes, toggle vibrate and sound, or
 * forward to the quit dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class UIButtonManager : MonoBehaviour {
	/// <summary>
	/// The first CheckChangeButtonImage run on this component sets this, so later calls end at once
	/// and each button has at most one polling loop.
	/// </summary>
	bool isCheck = false;
	/// <summary>
	/// Static, so one flag covers every button. It is only read here: by the game-side bet, shake,
	/// open and denomination handlers.
	/// </summary>
	public static bool disableButton = false;
	void Start () {
		// Money1k starts no polling loop, so the 1k button starts its own here. Each other
		// denomination button starts its loop on its first press.
		if (name == "1k") {
			StartCoroutine(CheckChangeButtonImage(1000));
				}
	}

	/// <summary>
	/// Forwards to FightManager; the fight-side handlers skip the disableButton check.
	/// </summary>
	public void NutTrenFight()
	{
		SingletonMono<FightManager>.instance.HaiNai1NgauNhien ();
	}

	public void NutDuoiFight()
	{
		SingletonMono<FightManager>.instance.MotCua2NgauNhien ();
	}
	
	/// <summary>
	/// Forwards to GameManager without checking disableButton.
	/// </summary>
	public void NutTren()
	{
		SingletonMono<GameManager>.instance.HaiNai1NgauNhien ();
	}
	
	public void NutDuoi()
	{
		SingletonMono<GameManager>.instance.MotCua2NgauNhien ();
	}
	
	public void Play()
	{
		// Application.LoadLevel loads by scene name, so "Main", "Fight", "LeaderBoard" and "Home"
		// must be in the build settings.
		Application.LoadLevel("Main");
	}

	public void Fight()
	{
		Application.LoadLevel("Fight");
	}

	public void LeaderBoard()
	{
		Application.LoadLevel("LeaderBoard");
	}
	
	public void Url()
	{
		// Opens the page in the system browser, outside the app.
		Application.OpenURL("http://portal.example/");
	}
	
	/// <summary>
	/// Flips the shared flag, swaps this button's sprite, and saves the value under the key that
	/// HomeManager.Start reads, so the choice survives a restart.
	/// </summary>
	public void Vibrate()
	{
		if (HomeManager.vibrate == 1)
		{
			HomeManager.vibrate = 0;
			transform.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/unvibrate",typeof(Sprite));
			PlayerPrefs.SetInt("vibrate",0);
		}
		else
		{
			HomeManager.vibrate = 1;
			transform.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/vibrate",typeof(Sprite));
			PlayerPrefs.SetInt("vibrate",1);
		}
	}
	
	/// <summary>
	/// Flips mute, swaps this button's sprite, saves the value, and then stops or restarts the home
	/// music through the HomeManager singleton. Starting from 0, the inner check always stops the
	/// music; starting from 1, it always plays.
	/// </summary>
	public void Sound()
	{
		if (HomeManager.mute == 0)
		{
			HomeManager.mute = 1;
			transform.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/mute",typeof(Sprite));
			PlayerPrefs.SetInt("mute",1);
			if (HomeManager.mute == 1)
			{
				SingletonMono<HomeManager>.instance.StopMusic();
			}
			else
			{
				SingletonMono<HomeManager>.instance.PlayMusic();
			}
		}
		else
		{
			HomeManager.mute = 0;
			transform.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/sound",typeof(Sprite));
			PlayerPrefs.SetInt("mute",0);
			if (HomeManager.mute == 1)
			{
				SingletonMono<HomeManager>.instance.StopMusic();
			}
			else
			{
				SingletonMono<HomeManager>.instance.PlayMusic();
			}
		}
	}
	
	/// <summary>
	/// Forwards to GameManager.HuyDanh with no disableButton check.
	/// </summary>
	public void HuyCuoc()
	{
		SingletonMono<GameManager>.instance.HuyDanh();
	}
	
	public void Home()
	{
		Application.LoadLevel("Home");
	}
	
	/// <summary>
	/// Ignored while disableButton is set.
	/// </summary>
	public void Xoc()
	{
		if (!disableButton) {
				SingletonMono<GameManager>.instance.Xoc ();
		}
	}

	/// <summary>
	/// No disableButton check on the fight side.
	/// </summary>
	public void XocFight()
	{
		SingletonMono<FightManager>.instance.Xoc ();
	}

	public void MoFight()
	{
		SingletonMono<FightManager>.instance.Mo();

	}
	
	/// <summary>
	/// Ignored while disableButton is set.
	/// </summary>
	public void Mo()
	{
		if (!disableButton) {
				SingletonMono<GameManager>.instance.Mo ();
		}

	}
	
	/// <summary>
	/// Sets the denomination even when the balance is below 1000, only showing the not-enough-money
	/// message; the bet handlers then refuse the stake. Its polling loop comes from Start, not from
	/// here.
	/// </summary>
	public void Money1k()
	{
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 1000;
				if (SingletonMono<GameManager>.instance.yourMoney < 1000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money2k()
	{
		// Starts the polling loop before the disableButton check, so a press while disabled still
		// starts it once but leaves the denomination unchanged. Money5k to Money500k repeat this
		// pattern with their own amounts.
		StartCoroutine (CheckChangeButtonImage (2000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 2000;
				if (SingletonMono<GameManager>.instance.yourMoney < 2000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money5k()
	{
		StartCoroutine (CheckChangeButtonImage (5000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 5000;
				if (SingletonMono<GameManager>.instance.yourMoney < 5000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money10k()
	{
		StartCoroutine (CheckChangeButtonImage (10000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 10000;
				if (SingletonMono<GameManager>.instance.yourMoney < 10000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money20k()
	{
		StartCoroutine (CheckChangeButtonImage (20000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 20000;
				if (SingletonMono<GameManager>.instance.yourMoney < 20000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money50k()
	{
		StartCoroutine (CheckChangeButtonImage (50000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 50000;
				if (SingletonMono<GameManager>.instance.yourMoney < 50000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money100k()
	{
		StartCoroutine (CheckChangeButtonImage (100000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 100000;
				if (SingletonMono<GameManager>.instance.yourMoney < 100000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money200k()
	{
		StartCoroutine (CheckChangeButtonImage (200000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 200000;
				if (SingletonMono<GameManager>.instance.yourMoney < 200000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	public void Money500k()
	{
		StartCoroutine (CheckChangeButtonImage (500000));
		if (!disableButton) {
				SingletonMono<GameManager>.instance.menhGiaDangDanh = 500000;
				if (SingletonMono<GameManager>.instance.yourMoney < 500000) {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Example: with yourMoney 10000 and menhGiaDangDanh 2000, the check passes and yourMoney drops
	/// to 8000. The Bau entry (key 1) goes from absent to 2000, or from 2000 to 4000 on a second
	/// press. With yourMoney 1500 the stake is refused and nothing changes except the message.
	/// </summary>
	public void Bau()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						// When chuaxoc is set, Xoc runs before the stake is taken.
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						// The false argument is passed on every stake; its meaning lies in
						// GameManager.ShowDiem.
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						// The first stake on a symbol creates its entry and later stakes add to
						// it, so the entry holds that symbol's running total.
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Bau)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Bau,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Bau] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}

						// A chip spawns only when tien has a prefab for this denomination; the
						// stake is taken either way.
						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								// Parenting to the button and then resetting local position and
								// scale centres the chip on the button at its prefab scale.
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								// Random.Range with ints excludes the upper bound, so the chip
								// gets a whole-degree Z rotation from 0 to 359.
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						// Balance below the denomination: nothing is deducted and no chip appears.
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Same steps as Bau, keyed by Loai.Cua (2).
	/// </summary>
	public void Cua()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Cua)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Cua,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Cua] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}

						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Same steps as Bau, keyed by Loai.Tom (3).
	/// </summary>
	public void Tom()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Tom)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Tom,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Tom] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}

						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Same steps as Bau, keyed by Loai.Ca (4).
	/// </summary>
	public void Ca()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Ca)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Ca,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Ca] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}

						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Same steps as Bau, keyed by Loai.Ga (5).
	/// </summary>
	public void Ga()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Ga)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Ga,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Ga] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}
						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Same steps as Bau, keyed by Loai.Nai (6).
	/// </summary>
	public void Nai()
	{
		if (!disableButton) {
				if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
						if (SingletonMono<GameManager>.instance.chuaxoc) {
								SingletonMono<GameManager>.instance.Xoc ();
						}
						SingletonMono<GameManager>.instance.yourMoney -= (SingletonMono<GameManager>.instance.menhGiaDangDanh);
						SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);
						SingletonMono<GameManager>.instance.ShowDiem (SingletonMono<GameManager>.instance.menhGiaDangDanh, false);
				
						if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey ((int)Loai.Nai)) {
								SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Nai,
                                             SingletonMono<GameManager>.instance.menhGiaDangDanh);
						}
						else {
								SingletonMono<GameManager>.instance.dadanh [(int)Loai.Nai] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
						}
						if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
								GameObject tien = (GameObject)Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh],
				                                     Vector3.zero, Quaternion.identity);
								tien.transform.parent = transform;
								tien.transform.localPosition = Vector3.zero;
								tien.transform.localScale = Vector3.one;
								tien.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
						}
				} else {
						StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
				}
		}
	}
	
	/// <summary>
	/// Once started, loops forever, every 0.01 s rederiving this button's sprite from the current
	/// denomination through its UIButton's pressed and normal sprites. Example: a denomination of
	/// 5000 marks only the 5000 button pressed. A denomination below 1000, such as 0, marks the
	/// 1000 button pressed and every other button normal.
	/// </summary>
	IEnumerator CheckChangeButtonImage(int menhgia)
	{
		if (!isCheck) {
			isCheck = true;
			while (true) {
				if (SingletonMono<GameManager>.instance.menhGiaDangDanh < 1000) {
						if (menhgia == 1000) {
								transform.GetComponent<UI2DSprite>().sprite2D = transform.GetComponent<UIButton>().pressedSprite2D; 
						} else {
								transform.GetComponent<UI2DSprite>().sprite2D = transform.GetComponent<UIButton>().normalSprite2D; 
						}
				} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh == menhgia) {
						transform.GetComponent<UI2DSprite>().sprite2D = transform.GetComponent<UIButton>().pressedSprite2D; 
				} else {
						transform.GetComponent<UI2DSprite>().sprite2D = transform.GetComponent<UIButton>().normalSprite2D; 
				}

				yield return new WaitForSeconds (0.01f);
			}
		} 
		// Reached only when isCheck was already set, since the loop above never exits; the
		// duplicate coroutine then ends.
		yield return null;

		
	}
	
	/// <summary>
	/// Both quit handlers go through the HomeManager singleton, which owns the dialog and cover.
	/// </summary>
	public void Quit()
	{
		SingletonMono<HomeManager>.instance.QuitGame();
	}
	
	public void NoQuit()
	{
		SingletonMono<HomeManager>.instance.CancelQuit();
	}


	/// <summary>
	/// KoBau to KoNai forward to FightManager with no disableButton check.
	/// </summary>
	public void KoBau()
	{
		SingletonMono<FightManager>.instance.KoBau();
	}

	
	public void KoCua()
	{
		SingletonMono<FightManager>.instance.KoCua();
	}

	
	public void KoTom()
	{
		SingletonMono<FightManager>.instance.KoTom();
	}

	
	public void KoCa()
	{
		SingletonMono<FightManager>.instance.KoCa();
	}
	
	public void KoGa()
	{
		SingletonMono<FightManager>.instance.KoGa();
	}

	
	public void KoNai()
	{
		SingletonMono<FightManager>.instance.KoNai();
	}

	/// <summary>
	/// The underscored versions forward the same names to GameManager, also with no disableButton
	/// check.
	/// </summary>
	public void _KoBau()
	{
		SingletonMono<GameManager>.instance.KoBau();
	}

	
	public void _KoCua()
	{
		SingletonMono<GameManager>.instance.KoCua();
	}

	
	public void _KoTom()
	{
		SingletonMono<GameManager>.instance.KoTom();
	}

	
	public void _KoCa()
	{
		SingletonMono<GameManager>.instance.KoCa();
	}

	
	public void _KoGa()
	{
		SingletonMono<GameManager>.instance.KoGa();
	}
	
	public void _KoNai()
	{
		SingletonMono<GameManager>.instance.KoNai();
	}
}
