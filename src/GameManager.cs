/*
 * Runs one table of a three-dice betting game in Unity. A shake, from the button or a hard device
 * shake when vibration is on, starts a round: it clears old stakes and plays the bowl animation.
 * When the shake ends the dice are rolled and opening is allowed. Stakes held in dadanh while the
 * round waits can be refunded by HuyDanh or settled by Mo through KiemTra, which marks won and
 * lost tiles on Board. The dangcho and canOpen flags decide which calls take effect, and each
 * balance change goes through ShowMoney, which also saves it to PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : SingletonMono<GameManager>
{
	public GameObject mo;
	public GameObject up;
	public GameObject diaAnim;
	public GameObject btnXoc;
	public GameObject btnMo;
	public UILabel lbMoney;
	
	public GameObject bankodutien;
	public GameObject haydatcuoc;
	public GameObject dangthemtien;
	public GameObject cover;
	
	public GameObject Board;
	
	private Animator diaAnimator;
	
	private Dictionary<int, Sprite> hinh;
	
	public Dictionary<int, GameObject> tien;
	/// <summary>
	/// Maps a die value (1 to 6) to the total staked on that symbol this round.
	/// </summary>
	public Dictionary<int, int> dadanh;
	
	public int money = -1;
	public int yourMoney = 100000;
	
	public int menhGiaDangDanh = 1000;
	
	public int kq1, kq2, kq3;
	
	public bool chuaxoc;
	/// <summary>
	/// True from Xoc until Modia. It blocks shake detection and is required by HuyDanh and the
	/// forced-result calls.
	/// </summary>
	public bool dangcho;
	
	private GameObject An;
	private GameObject Thua;
	private GameObject Diem;
	
	/// <summary>
	/// Set only by count once the dice are rolled, so Mo cannot open mid-shake.
	/// </summary>
	private bool canOpen;
	
	public Dictionary<int, AudioClip> clips;
	private AdMobPlugin admod;
	string AD_INTERSTITIAL_KEY = "ca-app-pub-0000000000000000/0000000000";
	string AD_UNI_KEY = "ca-app-pub-0000000000000000/0000000001";
	
	
	
	/// <summary>
	/// Loads audio, sprites and prefabs, restores the saved balance and rolls an initial result so
	/// the open bowl shows dice from the first frame.
	/// </summary>
	void Start()
	{  
		admod = new AdMobPlugin(AD_UNI_KEY, AD_INTERSTITIAL_KEY);
		clips=new Dictionary<int, AudioClip>();
		clips.Add(1 , Resources.Load("Sound/home", typeof(AudioClip)) as AudioClip);
		clips.Add(2 , Resources.Load("Sound/main", typeof(AudioClip)) as AudioClip);
		// The integer Range excludes its upper bound, so ranNum is 1 or 2 and picks one of the two
		// tracks.
		int ranNum=UnityEngine.Random.Range(1,3);
		
		AudioClip a = null;
		if (ranNum == 1) {
			a = clips[1];
		}else
			a = clips[2];
		if (HomeManager.mute == 1) {
			        GetComponent<AudioSource>().Stop();
		}
		else{
			GetComponent<AudioSource>().clip = a;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop= true;
		} // End sound of game
		up.SetActive(false);
		mo.SetActive(true);
		
		diaAnimator = diaAnim.GetComponent<Animator>();
		
		tien = new Dictionary<int, GameObject>();
		dadanh = new Dictionary<int, int>();
		hinh = new Dictionary<int, Sprite>();
		
		An = Resources.Load("Prefabs/an", typeof(GameObject)) as GameObject;
		Diem = Resources.Load("Prefabs/diem", typeof(GameObject)) as GameObject;
		Thua = Resources.Load("Prefabs/thua", typeof(GameObject)) as GameObject;
		
		// Keys are die values and must cover 1 to 6, because SetHinhChoXiNgau indexes hinh
		// directly with kq1 to kq3. The sprite file numbers differ from the keys.
		hinh.Add(1, Resources.Load("Sprites/1", typeof(Sprite)) as Sprite);
		hinh.Add(4, Resources.Load("Sprites/2", typeof(Sprite)) as Sprite);
		hinh.Add(2, Resources.Load("Sprites/3", typeof(Sprite)) as Sprite);
		hinh.Add(5, Resources.Load("Sprites/4", typeof(Sprite)) as Sprite);
		hinh.Add(6, Resources.Load("Sprites/5", typeof(Sprite)) as Sprite);
		hinh.Add(3, Resources.Load("Sprites/6", typeof(Sprite)) as Sprite);
		
		tien.Add(1000, Resources.Load("Prefabs/Tien/1000", typeof(GameObject)) as GameObject);
		tien.Add(2000, Resources.Load("Prefabs/Tien/2000", typeof(GameObject)) as GameObject);
		tien.Add(5000, Resources.Load("Prefabs/Tien/5000", typeof(GameObject)) as GameObject);
		tien.Add(10000, Resources.Load("Prefabs/Tien/10000", typeof(GameObject)) as GameObject);
		tien.Add(20000, Resources.Load("Prefabs/Tien/20000", typeof(GameObject)) as GameObject);
		tien.Add(50000, Resources.Load("Prefabs/Tien/50000", typeof(GameObject)) as GameObject);
		tien.Add(100000, Resources.Load("Prefabs/Tien/100000", typeof(GameObject)) as GameObject);
		tien.Add(200000, Resources.Load("Prefabs/Tien/200000", typeof(GameObject)) as GameObject);
		tien.Add(500000, Resources.Load("Prefabs/Tien/500000", typeof(GameObject)) as GameObject);
		
		// With nothing saved this gives 10000, and a saved balance of zero or less is also reset
		// to 10000.
		yourMoney = PlayerPrefs.GetInt("money", 10000);
		if (yourMoney <= 0)
		{
			yourMoney = 10000;
		}
		
		RandomXiNgau();
		ShowMoney(yourMoney);
		
		chuaxoc = true;
	}
	public void ShowBannerAdvertisement()
	{
		admod.ShowBanner();
	}
	public void ShowInterstitial()
	{
		admod.ShowInterstitial();	
		AdMobPlugin.InterstitialLoaded-= ShowInterstitial;
	}
	void OnEnable( )
	{
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	
	void OnDisable( )
	{
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	void HandleInterstitialLoaded ()
	{
		
	}

	
	public void Xoc()
	{
		canOpen = false;
		diaAnim.gameObject.SetActive(true);
		diaAnim.GetComponent<SpriteRenderer>().enabled = true;
		
		chuaxoc = false;
		dangcho = true;
		
		// Stakes are dropped at each shake, so Mo needs stakes recorded after this call.
		dadanh.Clear();
		ClearBoard();
		
		btnMo.SetActive(true);
		btnXoc.SetActive(false);
		
		diaAnimator.SetBool("xoc", true);
	}
	
	void Update()
	{
		// Xoc sets dangcho, so one shake starts one round and later shakes are ignored until Modia
		// clears it.
		if (HomeManager.vibrate == 1 && !dangcho)
		{
			Vector3 dir = Vector3.zero;
			dir.x = -Input.acceleration.y;
			dir.z = Input.acceleration.x;
			// Acceleration is in units of g and gravity alone gives up to 1 g on these axes, so this
			// fires only on a shake past twice that.
			if (dir.sqrMagnitude > 4)
			{
				Handheld.Vibrate();
				Xoc();
			}
		}
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Home");
		}
	}

	public void Mo()
	{
		// With stakes placed but the shake not yet finished, canOpen is false, so the player still
		// gets the place-a-bet prompt.
		if (dadanh.Count > 0 && canOpen)
		{
			diaAnim.gameObject.SetActive(false);
			diaAnim.GetComponent<SpriteRenderer>().enabled = false;
			
			btnMo.SetActive(false);
			btnXoc.SetActive(true);
			
			mo.SetActive(true);
			diaAnimator.SetBool("mo", true);
			// Modia runs before KiemTra, so dangcho is already false during settlement and HuyDanh
			// can no longer refund the stakes being paid.
			Modia();
			
			KiemTra();
		}
		else
		{
			StartCoroutine(ShowMessageHayDatCuoc());
		}
	}
	
	public void Modia()
	{
		chuaxoc = true;
		dangcho = false;
		up.SetActive(false);
	}
	
	public void Lacdia()
	{
		up.SetActive(false);
		mo.SetActive(false);
		
	}
	
	public void NgungLacdia()
	{
		// The 0.48 s wait in count delays the roll and canOpen after the shake stops.
		StartCoroutine(count());
	}
	
	IEnumerator count()
	{
		yield return new WaitForSeconds(0.48f);
		up.SetActive(false);
		mo.SetActive(true);
		
		// The roll is made here, so it overwrites any forced result set earlier in the round.
		// Forced results only stick after this point.
		RandomXiNgau();

		canOpen = true;
	}

	public void RandomXiNgau()
	{
		// Range(1, 7) on ints yields 1 to 6.
		kq1 = UnityEngine.Random.Range(1, 7);
		kq2 = UnityEngine.Random.Range(1, 7);
		kq3 = UnityEngine.Random.Range(1, 7);
		
		SetHinhChoXiNgau(mo.transform.FindChild("xingau1").gameObject, kq1);
		SetHinhChoXiNgau(mo.transform.FindChild("xingau2").gameObject, kq2);
		SetHinhChoXiNgau(mo.transform.FindChild("xingau3").gameObject, kq3);
	}

	// Các nút ép kết quả: only while a round waits (dangcho) and the rule server allows it
	// (HomeManager.useRule == 1), they change the roll that Mo will pay.
	public void HaiNai1NgauNhien()
	{
		// The third die is random over all six, so it can also be Nai and give three.
		DatXiNgau((int)Loai.Nai, (int)Loai.Nai, UnityEngine.Random.Range(1, 7));
	}

	public void MotCua2NgauNhien()
	{
		DatXiNgau((int)Loai.Cua, UnityEngine.Random.Range(1, 7), UnityEngine.Random.Range(1, 7));
	}

	public void KoBau()
	{
		KoLoai((int)Loai.Bau);
	}

	public void KoCua()
	{
		KoLoai((int)Loai.Cua);
	}

	public void KoTom()
	{
		KoLoai((int)Loai.Tom);
	}

	public void KoCa()
	{
		KoLoai((int)Loai.Ca);
	}

	public void KoGa()
	{
		KoLoai((int)Loai.Ga);
	}

	public void KoNai()
	{
		KoLoai((int)Loai.Nai);
	}

	// Each die showing loai is rolled again among the other five symbols.
	private void KoLoai(int loai)
	{
		DatXiNgau(KhacLoai(kq1, loai), KhacLoai(kq2, loai), KhacLoai(kq3, loai));
	}

	/// <summary>
	/// Returns kq unchanged unless it equals loai. Otherwise it picks evenly among the other five
	/// values: with loai = 3, rand 1 and 2 stay, and 3, 4, 5 become 4, 5, 6.
	/// </summary>
	private int KhacLoai(int kq, int loai)
	{
		if (kq != loai)
		{
			return kq;
		}
		int rand = UnityEngine.Random.Range(1, 6);
		return rand >= loai ? rand + 1 : rand;
	}

	private void DatXiNgau(int xingau1, int xingau2, int xingau3)
	{
		// Outside a waiting round, or when HomeManager.useRule is not 1, the dice and sprites stay
		// as they are.
		if (dangcho && HomeManager.useRule == 1)
		{
			kq1 = xingau1;
			kq2 = xingau2;
			kq3 = xingau3;
			SetHinhChoXiNgau(mo.transform.FindChild("xingau1").gameObject, kq1);
			SetHinhChoXiNgau(mo.transform.FindChild("xingau2").gameObject, kq2);
			SetHinhChoXiNgau(mo.transform.FindChild("xingau3").gameObject, kq3);
		}
	}
	
	public void HuyDanh()
	{
		if (dangcho)
		{
		    int menhgia = 0;
			int[] keys = new int[dadanh.Count];
			dadanh.Keys.CopyTo(keys, 0);
			
			for (int i = 0; i < keys.Length; i ++)
			{
				// Sums every stake so the whole amount goes back to yourMoney at once.
				menhgia += dadanh[keys[i]];
			}
			
			dadanh.Clear();
			ShowDiem(menhgia, true);
			yourMoney += menhgia;
			ShowMoney(yourMoney);
			
			ClearBoard();
		}
	}
	
	/// <summary>
	/// The returned names must equal the Board tile child names, because KiemTra matches tiles by
	/// these strings.
	/// </summary>
	private string GetNameXiNgau(int index)
	{
		if (index == (int)Loai.Bau)
		{
			return "Bau";
		}
		else if (index == (int)Loai.Cua)
		{
			return "Cua";
		}
		else if (index == (int)Loai.Tom)
		{
			return "Tom";
		}
		else if (index == (int)Loai.Ca)
		{
			return "Ca";
		}
		else if (index == (int)Loai.Ga)
		{
			return "Ga";
		}
		else if (index == (int)Loai.Nai)
		{
			return "Nai";
		}
		return string.Empty;    
	}
	
	private int GetIndexXiNgau(string namexingau)
	{
		if (namexingau == "Bau")
		{
			return (int)Loai.Bau;
		}
		else if (namexingau == "Cua")
		{
			return (int)Loai.Cua;
		}
		else if (namexingau == "Tom")
		{
			return (int)Loai.Tom;
		}
		else if (namexingau == "Ca")
		{
			return (int)Loai.Ca;
		}
		else if (namexingau == "Ga")
		{
			return (int)Loai.Ga;
		}
		else if (namexingau == "Nai")
		{
			return (int)Loai.Nai;
		}
		// Any unknown name maps to 1.
		return 1;
	}
	
	/// <summary>
	/// Pays out the stakes for the current kq1 to kq3. The first die showing a staked symbol
	/// returns twice its stake, and each further die with that symbol adds the stake once more.
	/// Example: 1000 on Cua with dice Cua, Cua, Ga credits 2000 + 1000 = 3000. Stakes on symbols no
	/// die shows add nothing.
	/// </summary>
	private void KiemTra()
	{
		int diembandau = yourMoney;
		
		string s1 = GetNameXiNgau(kq1);
		string s2 = GetNameXiNgau(kq2);
		string s3 = GetNameXiNgau(kq3);
		
		List<int> appeared = new List<int>();
		
		if (dadanh.ContainsKey(kq1))
		{
			yourMoney  = yourMoney + dadanh[kq1] * 2;
			// Recording kq1 lets a repeat on kq2 or kq3 pay the single stake instead of double.
			appeared.Add(kq1);
			
			for (int i = 0; i < Board.transform.childCount; i ++)
			{
				if (Board.transform.GetChild(i).name == s1)
				{
					GameObject hinhan = (GameObject) GameObject.Instantiate(An, Vector3.zero, Quaternion.identity);
					hinhan.transform.parent = Board.transform.GetChild(i);
					hinhan.transform.localPosition = Vector3.zero;
					hinhan.transform.localScale = Vector3.one;
					break;
				}
			}
		}
		
		if (dadanh.ContainsKey(kq2))
		{
			if (!appeared.Contains(kq2))
			{
				yourMoney  = yourMoney + dadanh[kq2] * 2;
				appeared.Add(kq2);
			}
			else
			{
				yourMoney  = yourMoney + dadanh[kq2];
			}
			
			for (int i = 0; i < Board.transform.childCount; i ++)
			{
				if (Board.transform.GetChild(i).name == s2)
				{
					GameObject hinhan = (GameObject) GameObject.Instantiate(An, Vector3.zero, Quaternion.identity);
					hinhan.transform.parent = Board.transform.GetChild(i);
					hinhan.transform.localPosition = Vector3.zero;
					hinhan.transform.localScale = Vector3.one;
					break;
				}
			}
		}
		
		if (dadanh.ContainsKey(kq3))
		{
			// kq3 is the last die, so it is not added to appeared.
			if (!appeared.Contains(kq3))
			{
				yourMoney  = yourMoney + dadanh[kq3] * 2;
			}
			else
			{
				yourMoney  = yourMoney + dadanh[kq3];
			}
			
			for (int i = 0; i < Board.transform.childCount; i ++)
			{
				// A symbol on two dice gets two win marks on the same tile.
				if (Board.transform.GetChild(i).name == s3)
				{
					GameObject hinhan = (GameObject) GameObject.Instantiate(An, Vector3.zero, Quaternion.identity);
					hinhan.transform.parent = Board.transform.GetChild(i);
					hinhan.transform.localPosition = Vector3.zero;
					hinhan.transform.localScale = Vector3.one;
					break;
				}
			}
		}
		
		// Staked tiles whose symbol is on no die get a lose mark. Tiles that won are skipped.
		for (int i = 0; i < Board.transform.childCount; i ++)
		{
			if (Board.transform.GetChild(i).name == s1 ||
				Board.transform.GetChild(i).name == s2 ||
				Board.transform.GetChild(i).name == s3)
			{
				continue;
			}
			
			if (dadanh.ContainsKey(GetIndexXiNgau(Board.transform.GetChild(i).name)))
			{
				GameObject hinhthua = (GameObject) GameObject.Instantiate(Thua, Vector3.zero, Quaternion.identity);
				hinhthua.transform.parent = Board.transform.GetChild(i);
				hinhthua.transform.localPosition = Vector3.zero;
				hinhthua.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			}
		}
		// diem is the total credited this round, never negative here: 0 when nothing matched, 3000
		// in the example above.
		int diem = yourMoney - diembandau;
		ShowDiem(diem, true);
		ShowMoney(yourMoney);
		
		// A balance at or below zero starts the ten-second refill in ThemTien.
		if (yourMoney <= 0)
		{
			StartCoroutine(ThemTien());
		}
	} // End KiemTra 
	// Reset cac chip da dan cho lan choi tiep theo
	private void ClearBoard()
	{
		// Destroy takes effect at the end of the frame, so childCount stays stable while this loop
		// removes every child under each tile, such as the win and lose marks.
		for (int i = 0; i < Board.transform.childCount; i ++)
		{
			for (int j = 0; j < Board.transform.GetChild(i).childCount; j ++)
			{
				GameObject.Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
			}
		}
	} // End ClearBoard
	
		// Set hình cho 1 xúc sắc 
	private void SetHinhChoXiNgau(GameObject xingau, int index)
	{
		// Each die gets a random tilt between -15 and 15 degrees so repeated faces look different.
		xingau.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-15.0f, 15.0f));
		xingau.GetComponent<SpriteRenderer>().sprite = hinh[index];
	} // End SetHinhChoXiNgau(GameObject xingau, int index)	
	
	public IEnumerator ShowMessageBanKhongDuTien()
	{
		// Hides the other overlays first so only one message shows at a time.
		haydatcuoc.gameObject.SetActive(false);
		dangthemtien.gameObject.SetActive(false);
		cover.gameObject.SetActive(false);
		bankodutien.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		bankodutien.gameObject.SetActive(false);
	}
	
	public IEnumerator ShowMessageHayDatCuoc()
	{
		bankodutien.gameObject.SetActive(false);
		dangthemtien.gameObject.SetActive(false);
		cover.gameObject.SetActive(false);
		haydatcuoc.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		haydatcuoc.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Locks the buttons through UIButtonManager.disableButton, ends the round with Modia and shows
	/// a ten-second countdown. After that it restores a balance of 10000, saves it, unlocks the
	/// buttons and clears the board.
	/// </summary>
	public IEnumerator ThemTien()
	{
		UIButtonManager.disableButton = true;
		yield return new WaitForSeconds(0.7f);
		Modia();
		bankodutien.gameObject.SetActive(false);
		dangthemtien.gameObject.SetActive(true);
		cover.gameObject.SetActive(true);
		haydatcuoc.gameObject.SetActive(false);
		
		int time = 0;
		while (time < 10)
		{
			yield return new WaitForSeconds(1);
			time ++;
			// After each one-second wait the label shows the seconds left, 9 down to 0.
			dangthemtien.transform.FindChild("nopthemtien").GetChild(0).GetComponent<TextMesh>().text = (10 - time) + "";
		}
		dangthemtien.gameObject.SetActive(false);
		cover.gameObject.SetActive(false);
		yourMoney = 10000;
		ShowMoney(yourMoney);
		
		UIButtonManager.disableButton = false;
		ClearBoard();
	}
	
	// Show số tiền hiện có trên giao diện
	
	public void ShowMoney(int sotien)
	{
		// Integer division drops anything below a thousand: 12500 shows as "12k". The full value
		// is what gets saved.
		int sotienshow = sotien/1000;
		lbMoney.text = sotienshow + "k";
		// Start reads this key back, so every displayed balance is also the one restored next
		// launch.
		PlayerPrefs.SetInt("money", sotien);
	} // End ShowMoney(int sotien) 
	
	// Show số tiền thắng thua trên  giao diện 
	public void ShowDiem(int diem, bool isCong)
	{
		GameObject go = (GameObject) GameObject.Instantiate(Diem, Vector3.zero, Quaternion.identity);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		// Also shown in whole thousands: 3000 gives "+3k", and an amount under 1000, including 0,
		// gives "+0k".
		int diemshow = diem/1000;
		if (isCong)
		{
			go.GetComponent<TextMesh>().text = "+" + diemshow + "k";
			go.GetComponent<TextMesh>().color = Color.green;
		}
		else
		{
			go.GetComponent<TextMesh>().text = "-" + diemshow + "k";
			go.GetComponent<TextMesh>().color = new Color(255, 0, 0);
		}
	}

}
