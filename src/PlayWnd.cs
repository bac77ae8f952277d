/*
 * Runs the in-game HUD: it shows the jump count and floats a "+addNum" label where a diamond was
 * collected. After the player dies it runs a countdown that first offers continuing, then shows
 * the game-over panel. Initialize stores the window in the static Instance, so it must run before
 * other code reads PlayWnd.Instance. The continue button adds diamonds after the ad message; the
 * play-again button clears all managers and reloads GameStart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayWnd : BaseWnd
{
    private static PlayWnd instance;
    private Text txt_NumShow;
    private Text txt_Diamonds;
    private Text txt_EndShow;
    private GameObject endWnd;
    private Text txt_DieShow;
    private GameObject GameDieWnd;
    private Image Img_die;
    public int addNum = 1;
    public static PlayWnd Instance
    {
        get { return instance;}
    }
    
    public int Diamond
    {
        get
        {
            return SaveManager.diamondAmmound;
        }
        // Setting Diamond stores the total, shows "+addNum" at the diamond's screen spot and
        // clears the label after 1 s. The label shows addNum as is, not the difference between the
        // old and new totals.
        set
        {
            SaveManager.diamondAmmound = value;

            txt_Diamonds.text ="+"+ addNum.ToString();
            Singleton<TimerManager>.instance.Invoke(1f, () => { txt_Diamonds.text = string.Empty; }, false);
            txt_Diamonds.transform.position = WorldToScreenPoint(PlayerManager.Instance.diamondVec);
            
        }
    }
    private float _remainingTime = 4.0f;    // 倒计时时间
    private int remainTime;
    private float _dieDelay;
    private bool ison = true;
    public void Initialize()
    {
        instance = this;
        txt_NumShow = _transform.Find("Txt_num").GetComponent<Text>();
        txt_Diamonds = _transform.Find("Txt_Diamond").GetComponent<Text>();
        endWnd = _transform.Find("GameOver").gameObject;
        txt_EndShow = endWnd.transform.Find("Img_EndShow/Text").GetComponent<Text>();
        GameDieWnd = _transform.Find("GameDie").gameObject;
        txt_DieShow = GameDieWnd.transform.Find("Img_EndShow/Image/Text").GetComponent<Text>();

        Img_die = GameDieWnd.transform.Find("Img_EndShow/Image").GetComponent<Image>();
        Button btn_playagain = endWnd.transform.Find("Btn_PlayAgain").GetComponent<Button>();
        btn_playagain.onClick.AddListener(PlayAgainClick);
        Button btn_playGoOn = GameDieWnd.transform.Find("Btn_PlayGoOn").GetComponent<Button>();
        btn_playGoOn.onClick.AddListener(PlayGoOnClick);
    }
    public bool isOn
    {
        get { return ison; }
        set { ison = value; }
    }
    public override void Update(float dt)
    {
        // Moves the diamond label up and to the left at the line speed each frame, so the "+" text
        // drifts away from where it appeared.
        txt_Diamonds.transform.Translate(Vector3.left * dt * LineManager.Instance.moveSpeed);
        txt_Diamonds.transform.Translate(Vector3.up * dt * LineManager.Instance.moveSpeed);
        txt_EndShow.text = PlayerManager.Instance.NumberJump.ToString();
        txt_NumShow.text = PlayerManager.Instance.NumberJump.ToString();
        if (PlayerManager.Instance.IsDie)
        {
            // Worked run: for the first 2 s remainTime keeps the 4 set by the alive branch. After
            // that, _remainingTime drops by dt per frame and truncation shows 3, 2, 1, 0; at 0 the
            // game-over panel replaces the continue panel.
            _dieDelay += dt;
            if (_dieDelay >= 2f)
            {
                GameDieWnd.SetActive(true);
                remainTime = (int)(_remainingTime -= dt);
              
            }
            // The ad call runs once, then stays off until something sets isOn back to true.
            if (isOn)
            {
                WacthAD1.instance.WacthAD();
                Debug.Log("看广告一次");
                isOn = false;
            }
            // The fill step scales with 1/remainTime squared, for example dt/9 while 3 is shown
            // and dt/1 while 1 is shown.
            Img_die.fillAmount += dt / remainTime/remainTime;
            txt_DieShow.text = remainTime.ToString();
            if (remainTime <= 0)
            {
                GameDieWnd.SetActive(false);
                endWnd.SetActive(true);
            }
            
        }
        else
        {
            remainTime = (int)_remainingTime;
            GameDieWnd.SetActive(false);
        }
    }
    public void PlayAgainClick()
    {
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        Singleton<PoolManager>.instance.Clear();
        SaveManager.SaveData();
        SceneManager.LoadScene("GameStart");
    }
    public void PlayGoOnClick()
    { 
        Debug.Log("广告弹窗");
        LogShow.ShowText("广告弹窗");
        AudioManager.Instance.PlayBuyClip();

        SaveManager.diamondAmmound += 10;
    }
    public void Return()
    {
    }

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
        Vector3 world = Singleton<WindowManager>.instance.uiCamera.ScreenToWorldPoint(screenPos);
        world.z = 0;
        return world;
    }
}
