/*
 * Lets the player pick one of five line themes. Each Theme button calls ThemeChangeClick with its
 * number and relabels itself. ThemeChangeClick saves the choice as selectLineID, clears the
 * window, timer and pool managers, and reloads GameStart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ThemeWnd : BaseWnd
{
    Text txt_Diamond;
    /// <summary>
    /// Each theme button is found by a fixed Content/ThemeN/Theme path, so the prefab must keep
    /// five such entries.
    /// </summary>
    public void Initialize()
    {
       
        txt_Diamond = _transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();
        Button btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);
        Button btn_theme1 = _transform.Find("Img_DB/Scroll View/Viewport/Content/Theme1/Theme").GetComponent<Button>();
        // The label is set after ThemeChangeClick has already asked for the GameStart reload.
        btn_theme1.onClick.AddListener(delegate ()
        {
            ThemeChangeClick(1);
            btn_theme1.transform.Find("Text").GetComponent<Text>().text = "切换成功";

        });
        Button btn_theme2 = _transform.Find("Img_DB/Scroll View/Viewport/Content/Theme2/Theme").GetComponent<Button>();
        btn_theme2.onClick.AddListener(delegate ()
        {
            ThemeChangeClick(2);
            btn_theme2.transform.Find("Text").GetComponent<Text>().text = "切换成功";
        });
        Button btn_theme3 = _transform.Find("Img_DB/Scroll View/Viewport/Content/Theme3/Theme").GetComponent<Button>();
        btn_theme3.onClick.AddListener(delegate ()
        {
            ThemeChangeClick(3);
            btn_theme3.transform.Find("Text").GetComponent<Text>().text = "切换成功";
        });
        Button btn_theme4 = _transform.Find("Img_DB/Scroll View/Viewport/Content/Theme4/Theme").GetComponent<Button>();
        btn_theme4.onClick.AddListener(delegate ()
        {
            ThemeChangeClick(4);
            btn_theme4.transform.Find("Text").GetComponent<Text>().text = "切换成功";
        });
        Button btn_theme5 = _transform.Find("Img_DB/Scroll View/Viewport/Content/Theme5/Theme").GetComponent<Button>();
        btn_theme5.onClick.AddListener(delegate ()
        {
            ThemeChangeClick(5);
            btn_theme5.transform.Find("Text").GetComponent<Text>().text = "切换成功";
        });


    }
    public override void Update(float dt)
    {
        txt_Diamond.text = SaveManager.diamondAmmound.ToString();

    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<ThemeWnd>();

    }
    /// <summary>
    /// ID is stored as given (1 to 5 from the buttons above) and saved before the reload, so the
    /// restarted GameStart scene can read it from SaveManager.
    /// </summary>
    public void ThemeChangeClick(int ID)
    {
        SaveManager.selectLineID = ID;
        SaveManager.SaveData();
        // All three managers are cleared here, the same set PlayWnd.PlayAgainClick clears before
        // loading GameStart.
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        Singleton<PoolManager>.instance.Clear();
        SceneManager.LoadScene("GameStart");
    }
}
