/*
 * Drives the in-level battle screen. Initialize finds its child widgets and wires five buttons.
 * Update polls LevelPlayer every frame to refresh the remaining count, reveal the end or complete
 * panel, or hide the return button. Every button closes this window through WindowManager and
 * loads a scene: either the level select or the battle scene again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleWnd : BaseWnd
{

    private Image Img_click;
    private GameObject endShow;
    private GameObject comShow;
    private Button btn_return;
    Text txt_remaining;
    public void Initialize()
    {
        btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);

        Img_click = _transform.Find("Img_Click").gameObject.GetComponent<Image>();
        // Input on Img_Click goes to the InputLStart component added here, not to this window.
        Img_click.gameObject.AddComponent<InputLStart>();
        txt_remaining = _transform.Find("Img_DB/Txt_remaining").gameObject.GetComponent<Text>();
        endShow = _transform.Find("Img_DB/Img_end").gameObject;
       Button btn_Again = endShow.transform.Find("Btn_Again").GetComponent<Button>();
        btn_Again.onClick.AddListener(OnClickAgain);
        Button btn_Exit = endShow.transform.Find("Btn_Exit").GetComponent<Button>();
        btn_Exit.onClick.AddListener(OnClickExit);
        comShow = _transform.Find("Img_DB/Img_complate").gameObject;
        Button btn_AgainComMain = comShow.transform.Find("Btn_Again").GetComponent<Button>();
        btn_AgainComMain.onClick.AddListener(OnClickAgain);
        Button btn_NextComMain = comShow.transform.Find("Btn_Next").GetComponent<Button>();
        btn_NextComMain.onClick.AddListener(OnClickNext);
    }

    /// <summary>
    /// In this class the panels and the return button are only ever switched one way, so once
    /// changed they stay that way until the window is closed.
    /// </summary>
    public override void Update(float dt)
    {
        txt_remaining.text = LevelPlayer.RemaingNum.ToString();
       
        if (LevelPlayer.instance.IsDie)
        {
            endShow.SetActive(true);
        }
        if (LevelPlayer.instance.IsStart)
        {
            btn_return.gameObject.SetActive(false);
        }
        if (LevelPlayer.instance.IsComplate)
        {
            comShow.gameObject.SetActive(true);
        }
    }
    public void OnClickExit()
    {
        Singleton<TimerManager>.instance.Clear();
        SceneManager.LoadScene("SelectLevel");
        Singleton<WindowManager>.instance.Close<BattleWnd>();
    }
    public void OnClickAgain()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        SceneManager.LoadScene("LevelBattle");
    }
    public void OnClickNext()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        // The static ID is raised before the reload, so whatever reads selectLevelID in the new
        // LevelBattle scene sees the next level; for example, 3 becomes 4.
        SelectLevelWnd.selectLevelID++;
        SceneManager.LoadScene("LevelBattle");
    }
    public void Return()
    {
        Singleton<WindowManager>.instance.Close<BattleWnd>();
        SceneManager.LoadScene("SelectLevel");
    }
}
