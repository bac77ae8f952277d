/*
 * Shows the ranking panel and refreshes the diamond total, best distance and saved rank time from
 * SaveManager each frame; its return button only closes this window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RankingListWnd : BaseWnd
{
    Text txt_Diamond;
    Text txt_Score;
    Text txt_Time;
    /// <summary>
    /// Only caches the labels and wires the return button; all values are filled in by Update.
    /// </summary>
    public void Initialize()
    {
       
        txt_Diamond = _transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();
        Button btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);
        txt_Score = _transform.Find("Img_DB/Scroll View/Viewport/Content/Btn_Grid/DB/Score").GetComponent<Text>();
        txt_Time = _transform.Find("Img_DB/Scroll View/Viewport/Content/Btn_Grid/DB/Time").GetComponent<Text>();
      



    }
    public override void Update(float dt)
    {
        txt_Diamond.text = SaveManager.diamondAmmound.ToString();
        txt_Score.text = SaveManager.bestDistance.ToString();
        // When rankTime is null, the Time label keeps whatever text it already has.
        if(SaveManager.rankTime!=null)
        txt_Time.text =SaveManager.rankTime;
        
       


    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<RankingListWnd>();

    }
}
