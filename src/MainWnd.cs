/*
 * Runs the title screen. MainWnd wires the menu buttons and the audio toggle, and each frame shows
 * the saved best distance and diamonds and mirrors the toggle into AudioManager. A press on
 * Img_Click reaches InputStart, which opens PlayWnd and sets PlayerManager.IsStart; MainWnd.Update
 * sees that flag and hides itself. Two timers from ShowChange swap the diamond and high-score
 * panels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
/// <summary>
/// Attached to Img_Click in MainWnd.Initialize, a press starts a run by opening PlayWnd, flagging
/// the player as started and zeroing SaveManager.bestDistance.
/// </summary>
public class InputStart : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Singleton<WindowManager>.instance.Open<PlayWnd>().Initialize();
        PlayerManager.Instance.IsStart = true;
        SaveManager.bestDistance = 0;
    }
}

public class MainWnd : BaseWnd
{
    private Text txt_jumpDistance;
    private Text txt_Diamons;
    private Image Img_click;
    private GameObject Obj_diamons;
    private GameObject Obj_HighScore;
    
    private Toggle togAudio;
    
    public void Initialize()
    {
        Button btn_RankingList = _transform.Find("MainButton/Btn_RankingList").GetComponent<Button>();
        Button btn_Achievement = _transform.Find("MainButton/Btn_Achievement").GetComponent<Button>();
        Button btn_Skin = _transform.Find("MainButton/Btn_Skin").GetComponent<Button>();
        Button btn_Theme = _transform.Find("MainButton/Btn_Theme").GetComponent<Button>();
        Button btn_Level = _transform.Find("MainButton/Btn_Level").GetComponent<Button>();
        togAudio =_transform.Find("MainButton/Toggle_audio").GetComponent<Toggle>();

        //音效开关监听
        togAudio.onValueChanged.AddListener(OnToggleClick);
        btn_RankingList.onClick.AddListener(OnRankingListClick);
        btn_Achievement.onClick.AddListener(OnAchievementClick);
        btn_Skin.onClick.AddListener(OnSkinClick);
        btn_Theme.onClick.AddListener(OnThemeClick);
        btn_Level.onClick.AddListener(OnLevelClick);
        Img_click = _transform.Find("Img_Click").GetComponent<Image>();
        Img_click.gameObject.AddComponent<InputStart>();
        txt_jumpDistance = _transform.Find("Txt_HighScore/Txt_HighScore").GetComponent<Text>();
        Obj_HighScore = _transform.Find("Txt_HighScore").gameObject;
        Obj_diamons = _transform.Find("Txt_Diamons").gameObject;
        txt_Diamons = Obj_diamons.transform.Find("Txt_Diamons").GetComponent<Text>();
        ShowChange();

        // This runs after the listener is attached, so setting togAudio.isOn here raises
        // OnToggleClick with a value equal to the saved state, and that handler returns early.
        LoadMusicSetting();
    }

    public void OnRankingListClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<RankingListWnd>().Initialize();
    }
    public void OnAchievementClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<AchievementWnd>().Initialize();
    }
    public void OnSkinClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        
        Singleton<WindowManager>.instance.Open<SkinWnd>().Initialize();
    }
    public void OnThemeClick()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Open<ThemeWnd>().Initialize();
    }
    public void OnLevelClick()
    {
        SceneManager.LoadScene("SelectLevel");
        // Clearing the timers also drops the panel swaps queued by ShowChange, whose callbacks
        // touch objects of the window closed here.
        Singleton<WindowManager>.instance.Close<MainWnd>();
        Singleton<WindowManager>.instance.Close<LogShow>();
        Singleton<TimerManager>.instance.Clear();
    }

    /// <summary>
    /// Polled every frame; once IsStart is set, the window deactivates its own GameObject and stops
    /// Img_click from catching raycasts, so it no longer intercepts pointer events.
    /// </summary>
    public override void Update(float dt)
    {
        txt_jumpDistance.text = SaveManager.bestDistance.ToString();
        txt_Diamons.text =SaveManager.diamondAmmound.ToString();
        if (PlayerManager.Instance.IsStart)
        {
                _transform.gameObject.SetActive(false);
                Img_click.raycastTarget = false;
        }
        MusicSetting();
    }
    public void ShowChange()
    {
        // After 2 s the diamond count replaces the high score, and after 4 s the high score is
        // shown again.
        Singleton<TimerManager>.instance.Invoke(2f, () => {
            Obj_diamons.SetActive(true);
            Obj_HighScore.SetActive(false);
        }, true);
        Singleton<TimerManager>.instance.Invoke(4f, () => {
            Obj_diamons.SetActive(false);
            Obj_HighScore.SetActive(true);
        }, true);
    }
    /// <summary>
    /// Called from Update, so the AudioManager component's enabled state tracks the toggle on every
    /// frame rather than only when the toggle changes.
    /// </summary>
    public void MusicSetting()
    {
        if (togAudio.isOn)
        {
            AudioManager.Instance.enabled = true;
        }
        else
        {
            AudioManager.Instance.enabled = false;
        }
    }
   
    /// <summary>
    ///修改当前音效选中值
    /// </summary>
    public void OnToggleClick(bool value)
    {
        // Maps the saved audioEnable to a bool: 1 is on, 0 is off, and any other value also counts
        // as off. ChangeAudioState runs only when the toggle differs from that, for example saved
        // 1 with value false.
        bool state = false;
        if (SaveManager.audioEnable == 1)
        {
            state = true;
        }
        if (SaveManager.audioEnable == 0)
        {
            state = false;
        }
        Debug.Log(value);
        //当value值一样的时候 return
        if (state == value)
            return;

        AudioManager.Instance.ChangeAudioState();

    }
    public void LoadMusicSetting()
    {
        if (SaveManager.audioEnable == 1)
        {
            togAudio.isOn = true;
        }
        if (SaveManager.audioEnable == 0)
        {
            togAudio.isOn = false;
        }
    }
    public void Finialise()
    {
    }
}
