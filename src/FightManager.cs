using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightManager : SingletonMono<FightManager>
{

    public GameObject mo;
    public GameObject up;
    public GameObject diaAnim;
    public GameObject btnXoc;
    public GameObject btnMo;
    public GameObject Board;
    public GameObject heo;

    Animator diaAnimator;

    Dictionary<int, Sprite> hinh;
    public int kq1;
    public int kq2;
    public int kq3;

    public bool chuaxoc;
    public bool dangcho;

    bool canOpen;

    public Dictionary<int, AudioClip> clips;

    private string AD_INTERSTITIAL_KEY = "ca-app-pub-0000000000000000/0000000000";
    private string AD_UNI_KEY = "ca-app-pub-0000000000000000/0000000000";
    private AdMobPlugin admod;

    Dictionary<int, Sprite> hinh1;

    void Start()
    {
        admod = new AdMobPlugin(AD_UNI_KEY, AD_INTERSTITIAL_KEY);
        clips = new Dictionary<int, AudioClip>();
        clips.Add(1, Resources.Load("Sound/home", typeof(AudioClip)) as AudioClip);
        clips.Add(2, Resources.Load("Sound/main", typeof(AudioClip)) as AudioClip);

        // Range with int arguments excludes the upper bound, so r is 1 or 2 and picks one of the
        // two clips at random.
        int r = UnityEngine.Random.Range(1, 3);
        AudioClip s = null;
        if (r == 1)
        {
            s = clips[1];
        }
        else
        {
            s = clips[2];
        }


        if (HomeManager.mute == 1)
        {
            this.GetComponent<AudioSource>().Stop();
        }
        else
        {
            this.GetComponent<AudioSource>().clip = s;
            this.GetComponent<AudioSource>().Play();
            this.GetComponent<AudioSource>().loop = true;
        }
        heo.SetActive(false);

        up.SetActive(false);
        mo.SetActive(true);
        diaAnimator = diaAnim.GetComponent<Animator>();
        hinh = new Dictionary<int, Sprite>();

        // Keys are dice values 1..6 from RandomXiNgau and the asset file numbers follow a
        // different order, so a value maps to sprite file, e.g. 4 -> Sprites/2. hinh1 below must
        // keep the same mapping.
        hinh.Add(1, Resources.Load("Sprites/1", typeof(Sprite)) as Sprite);
        hinh.Add(4, Resources.Load("Sprites/2", typeof(Sprite)) as Sprite);
        hinh.Add(2, Resources.Load("Sprites/3", typeof(Sprite)) as Sprite);
        hinh.Add(5, Resources.Load("Sprites/4", typeof(Sprite)) as Sprite);
        hinh.Add(6, Resources.Load("Sprites/5", typeof(Sprite)) as Sprite);
        hinh.Add(3, Resources.Load("Sprites/6", typeof(Sprite)) as Sprite);



        hinh1 = new Dictionary<int, Sprite>();

        hinh1.Add(1, Resources.Load("Sprites/Hinh/1", typeof(Sprite)) as Sprite);
        hinh1.Add(4, Resources.Load("Sprites/Hinh/2", typeof(Sprite)) as Sprite);
        hinh1.Add(2, Resources.Load("Sprites/Hinh/3", typeof(Sprite)) as Sprite);
        hinh1.Add(5, Resources.Load("Sprites/Hinh/4", typeof(Sprite)) as Sprite);
        hinh1.Add(6, Resources.Load("Sprites/Hinh/5", typeof(Sprite)) as Sprite);
        hinh1.Add(3, Resources.Load("Sprites/Hinh/6", typeof(Sprite)) as Sprite);



        chuaxoc = true;




    }

    // hiển thị quảng cáo
    public void ShowBannerAdvertisement()
    {
        admod.ShowBanner();
    }
    // hiển thị quảng cáo
    public void ShowInterstitial()
    {
        admod.ShowInterstitial();
        // Removes ShowInterstitial from the loaded event so a later load does not call it again.
        AdMobPlugin.InterstitialLoaded -= ShowInterstitial;

    }
    // đăng ký sự kiện quảng cáo
    void OnEnable()
    {
        AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
    }

    // hủy đăng ký sự kiện quảng cáo
    void OnDisable()
    {
        AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
    }

    void HandleInterstitialLoaded()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Shake-to-roll works only when the vibrate setting is on and no roll is pending; dangcho
        // is set in Xoc and cleared in Modia, so one shake starts one roll.
        if (HomeManager.vibrate == 1 && dangcho == false)
        {
            Vector3 dir = Vector3.zero;
            dir.x = -Input.acceleration.y;
            dir.z = Input.acceleration.x;

            // Gravity alone gives up to 1 g on the y and x components of acceleration, so only
            // a squared length past 4 (twice gravity) counts as a shake.
            if (dir.sqrMagnitude > 4)
            {
                Handheld.Vibrate();

                Xoc();
            }
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel("Home");
            }
        }

    }



    // Xoc
    public void Xoc()
    {

        heo.SetActive(false);

        diaAnim.gameObject.SetActive(true);
        // Opening is blocked until the count coroutine has rolled the dice, so Mo cannot show
        // stale results.
        canOpen = false;

        diaAnim.GetComponent<SpriteRenderer>().enabled = true;
        chuaxoc = false;
        dangcho = true;

        btnMo.SetActive(true);
        btnXoc.SetActive(false);
        diaAnimator.SetBool("xoc", true);

    }

    // Mo
    public void Mo()
    {
        if (canOpen)
        {
            heo.SetActive(true);
            diaAnim.gameObject.SetActive(false);
            diaAnim.GetComponent<SpriteRenderer>().enabled = false;
            btnMo.SetActive(false);
            btnXoc.SetActive(true);
            mo.SetActive(true);
            diaAnimator.SetBool("mo", true);
            Modia();
            // KiemTra runs after the round is reset and copies the three results onto Board
            // children named "1", "2" and "3".
            KiemTra();
        }
    }


    // khởi tạo trở về ban đầu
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
        // The 0.48 s wait keeps the dice hidden until the shake animation ends; only then are the
        // results rolled and opening allowed.
        StartCoroutine(count());
    }

    IEnumerator count()
    {
        yield return new WaitForSeconds(0.48f);
        up.SetActive(false);
        mo.SetActive(true);
        RandomXiNgau();
        canOpen = true;
    }

    // random ra index của file xinngau
    public void RandomXiNgau()
    {
        // Range(1, 7) gives 1..6 inclusive, matching the keys of hinh and hinh1.
        kq1 = UnityEngine.Random.Range(1, 7);
        kq2 = UnityEngine.Random.Range(1, 7);
        kq3 = UnityEngine.Random.Range(1, 7);
        SetHinhChoXiNgau(mo.transform.FindChild("xingau1").gameObject, kq1);
        SetHinhChoXiNgau(mo.transform.FindChild("xingau2").gameObject, kq2);
        SetHinhChoXiNgau(mo.transform.FindChild("xingau3").gameObject, kq3);
    }

    // Các nút ép kết quả: only while a round waits (dangcho) and the rule server allows it
    // (HomeManager.useRule == 1), they change the roll that Mo will show.
    public void HaiNai1NgauNhien()
    {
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
    private void KiemTra()
    {
        for (int i = 0; i < Board.transform.childCount; i++)
        {
            if (Board.transform.GetChild(i).name == "1")
            {
                Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq1];
            }
            else if (Board.transform.GetChild(i).name == "2")
            {
                Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq2];
            }
            else if (Board.transform.GetChild(i).name == "3")
            {
                Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq3];
            }
        }
    }
    // xóa board
    private void ClearBoard()
    {
        for (int i = 0; i < Board.transform.childCount; i++)
        {
            for (int j = 0; j < Board.transform.GetChild(i).childCount; j++)
            {
                Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
            }
        }
    }

    // hiển thị xingau
    private void SetHinhChoXiNgau(GameObject xingau, int index)
    {

        // A random tilt of up to 15 degrees either way, so the dice do not look lined up.
        xingau.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-15f, 15f));
        xingau.GetComponent<SpriteRenderer>().sprite = hinh[index];
    }
}
