/*
 * Builds the achievements list and lets the player claim rewards. AchievementWnd.Initialize clones
 * a template row for each configured achievement. For each row it checks the saved progress for
 * that achievement's ID band against a threshold. When the goal is met, the row shows either a
 * claim button carrying an AchievementClick or the finished object, chosen by a flag in
 * SaveManager. Clicking the claim button sets that flag to 1, adds the award to
 * SaveManager.diamondAmmound and saves. Update copies the diamond count into the header every
 * frame, so the new total shows at once.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Added at runtime to a row's claim button. AchievementWnd.Initialize fills cfg, num and typeNum
/// right after AddComponent, before any click can arrive.
/// </summary>
public class AchievementClick : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    /// <summary>
    /// Supplies the Award that is added to the diamond total on a claim.
    /// </summary>
    public AchievementCfg cfg;
    /// <summary>
    /// Slot 1 to 5 in the flag array chosen by typeNum. Each band's five achievements use slots 1
    /// to 5 in ID order, so ID 2003 uses slot 3.
    /// </summary>
    public int num;
    /// <summary>
    /// Set by AchievementWnd to 0, 1 or 2 to match the band that cfg.ID belongs to.
    /// </summary>
    public int typeNum = 0;
    /// <summary>
    /// Swaps the claim button for the finished object first, so the swap happens for every typeNum,
    /// then records the claim and pays out.
    /// </summary>
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        //按钮
        GameObject done = transform.parent.Find("wancheng").gameObject;
        Debug.Log(gameObject.name);
        // Hiding the button blocks a second click on the same row, so each shown button pays its
        // award once.
        gameObject.SetActive(false);
        done.SetActive(true);
        // 0 writes AchHighNumber (distance), 1 AchSkinNumber (skins), 2 AchGamesNumber (games); 3
        // and values without a case only do the button swap above.
        switch (typeNum)
        {
            case 0:
                 Debug.Log(num);
                                                    // Setting the slot to 1 makes the next Initialize
                                                    // show this row as finished instead of claimable.
                                                    SaveManager.AchHighNumber[num] = 1;
                                                    SaveManager.diamondAmmound += cfg.Award;
                                                    AudioManager.Instance.PlayComplateClip();
                                                    // Saving right away writes the flag and the new
                                                    // diamond total to PlayerPrefs together, so both
                                                    // survive a restart.
                                                    SaveManager.SaveData();                           

                break;
            case 1:
                                                    Debug.Log(num);
                                                    SaveManager.AchSkinNumber[num] = 1;
                                                    SaveManager.diamondAmmound += cfg.Award;
                                                    AudioManager.Instance.PlayComplateClip();
                                                    SaveManager.SaveData();

                break;
            case 2:
                                                    Debug.Log(num);
                                                    SaveManager.AchGamesNumber[num] = 1;
                                                    SaveManager.diamondAmmound += cfg.Award;
                                                    AudioManager.Instance.PlayComplateClip();
                                                    SaveManager.SaveData();        

                break;
            case 3:
                break;
        }
    }
}
/// <summary>
/// Lists achievements from config and reflects saved claims. txt_Diamond is set in Initialize and
/// read by Update, so Initialize must run before the first Update.
/// </summary>
public class AchievementWnd : BaseWnd
{
    Text txt_Diamond;
    public void Initialize()
    {
        #region UI初始化
        txt_Diamond = _transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();

        Button btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);
        #endregion
        // Rows are parented under Content; Btn_Grid is the template each row is cloned from.
        Transform content = _transform.Find("Img_DB/Scroll View/Viewport/Content");
        GameObject item = _transform.Find("Img_DB/Scroll View/Viewport/Btn_Grid").gameObject;

        // Loads config through ConfigParser right before achievementCfgs is read, so the rows come
        // from this load.
        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        var achievementCfgs = Singleton<ConfigManager>.instance.achievementCfgs;
        Debug.Log(SaveManager.AchSkinNumber[1]);
         Debug.Log(SaveManager.AchSkinNumber[2]);
        // Builds one row per entry, in the dictionary's enumeration order. An ID outside the three
        // bands still gets its name, description and award, but its state objects stay as cloned.
        foreach (AchievementCfg cfg in achievementCfgs.Values)
        {
            // Instantiate copies the template with its children, including the three state objects
            // looked up below.
            Transform gridItem = GameObject.Instantiate(item).transform;
            gridItem.SetParent(content);
            gridItem.gameObject.SetActive(true);
            // SetParent keeps the world transform, which can change the local scale and position,
            // so both are reset after parenting.
            gridItem.localScale = Vector3.one;
            gridItem.localPosition = Vector3.zero;
            // bt is shown once the reward is claimed, bt2 is hidden whenever the goal is met, and
            // lq is the button that receives AchievementClick.
            GameObject bt = gridItem.Find("wancheng").gameObject;
            GameObject bt2 = gridItem.Find("weiwancheng").gameObject;
            GameObject lq = gridItem.Find("lingqu").gameObject;
            #region 条件判断
            // IDs 1001 to 1005 use best distance at 25, 50, 100, 150 and 300, stored in
            // AchHighNumber slots 1 to 5.
            if (cfg.ID >= 1001&& cfg.ID <= 1005)
            {
                // Each check pairs one threshold with one ID, so for a given cfg at most one block
                // runs. For example, bestDistance 120 with ID 1004 fails 120 >= 150, and the row
                // keeps its cloned state.
                if (SaveManager.bestDistance >= 25 &&cfg.ID == 1001)
                {
                    // Flag 0 means the goal is reached but not claimed: hide bt2 and bt, show lq,
                    // and attach the handler with this cfg and slot.
                    if (SaveManager.AchHighNumber[1] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 1;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 0;
                        bt.SetActive(false);
                    }
                    // Flag 1 means already claimed, so only bt stays visible. The two checks are
                    // separate ifs, and any other flag value leaves the row unchanged.
                    if(SaveManager.AchHighNumber[1] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
            }
                // The blocks for 1002 to 1005 repeat 1001 with the next threshold and slot.
                if (SaveManager.bestDistance >= 50 &&cfg.ID == 1002)
                {
                    if (SaveManager.AchHighNumber[2] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 2;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 0;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchHighNumber[2] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.bestDistance >= 100 && cfg.ID == 1003)
                {
                    if (SaveManager.AchHighNumber[3] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 3;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 0;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchHighNumber[3] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.bestDistance >= 150 && cfg.ID == 1004)
                {
                    if (SaveManager.AchHighNumber[4] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 4;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 0;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchHighNumber[4] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.bestDistance >= 300 && cfg.ID == 1005)
                {
                    if (SaveManager.AchHighNumber[5] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 5;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 0;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchHighNumber[5] == 1)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(false);
                        bt.SetActive(true);
                    }
                }
            }
            // IDs 2001 to 2005 use Numberofskins at 5, 10, 15, 20 and 25, stored in AchSkinNumber
            // slots 1 to 5 with typeNum 1.
            if (cfg.ID >= 2001 && cfg.ID <= 2005)
            {
                // Same pattern as the distance band. With Numberofskins 12, IDs 2001 and 2002 pass
                // their check, and 2003 to 2005 do not.
                if (SaveManager.Numberofskins >= 5 && cfg.ID == 2001)
                {
                    if (SaveManager.AchSkinNumber[1] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 1;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 1;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchSkinNumber[1] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }

                if (SaveManager.Numberofskins >= 10 && cfg.ID == 2002)
                {
                    if (SaveManager.AchSkinNumber[2] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 2;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 1;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchSkinNumber[2] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.Numberofskins >= 15 && cfg.ID == 2003)
                {
                    if (SaveManager.AchSkinNumber[3] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 3;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 1;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchSkinNumber[3] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.Numberofskins >= 20 && cfg.ID == 2004)
                {
                    if (SaveManager.AchSkinNumber[4] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 4;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 1;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchSkinNumber[4] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
                if (SaveManager.Numberofskins >= 25 && cfg.ID == 2005)
                {
                    if (SaveManager.AchSkinNumber[5] == 0)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 5;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 1;
                        bt.SetActive(false);
                    }
                    if (SaveManager.AchSkinNumber[5] == 1)
                    {
                        bt2.SetActive(false);
                        lq.SetActive(false);
                        bt.SetActive(true);
                    }
                }
            }
            // IDs 3001 to 3005 use Numberofgames at 50, 100, 200, 500 and 1000, stored in
            // AchGamesNumber slots 1 to 5 with typeNum 2.
            if (cfg.ID >= 3001 && cfg.ID <= 3005)
            {
                // The SetActive calls come in a different order from the other bands, but all
                // three run in the same call, so the visible result is the same.
                if (SaveManager.Numberofgames >= 50 && cfg.ID == 3001)
                {
                    if (SaveManager.AchGamesNumber[1] == 0)
                    {
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 1;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 2;
                        bt.SetActive(false);
                        bt2.SetActive(false);
                    }
                    if (SaveManager.AchGamesNumber[1] == 1)
                    {
                        lq.SetActive(false);
                        bt.SetActive(true);
                        bt2.SetActive(false);
                    }
                }
                if (SaveManager.Numberofgames >= 100 && cfg.ID == 3002)
                {
                    if (SaveManager.AchGamesNumber[2] == 0)
                    {
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 2;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 2;
                        bt.SetActive(false);
                        bt2.SetActive(false);
                    }
                    if (SaveManager.AchGamesNumber[2] == 1)
                    {
                       lq.SetActive(false);
                        bt.SetActive(true);
                        bt2.SetActive(false);
                    }
                }
                if (SaveManager.Numberofgames >= 200 && cfg.ID == 3003)
                {
                    if (SaveManager.AchGamesNumber[3] == 0)
                    {
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 3;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 2;
                        bt.SetActive(false);
                        bt2.SetActive(false);
                    }
                    if (SaveManager.AchGamesNumber[3] == 1)
                    {
                        lq.SetActive(false);
                        bt.SetActive(true);
                        bt2.SetActive(false);
                    }
                }

                if (SaveManager.Numberofgames >= 500 && cfg.ID == 3004)
                {
                    if (SaveManager.AchGamesNumber[4] == 0)
                    {
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 4;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 2;
                        bt.SetActive(false);
                        bt2.SetActive(false);
                    }
                    if (SaveManager.AchGamesNumber[4] == 1)
                    {
                        lq.SetActive(false);
                        bt.SetActive(true);
                        bt2.SetActive(false);
                    }
                }
                if (SaveManager.Numberofgames >= 1000 && cfg.ID == 3005)
                {
                    if (SaveManager.AchGamesNumber[5] == 0)
                    {
                        lq.SetActive(true);
                        lq.gameObject.AddComponent<AchievementClick>();
                        lq.gameObject.GetComponent<AchievementClick>().cfg = cfg;
                        lq.gameObject.GetComponent<AchievementClick>().num = 5;
                        lq.gameObject.GetComponent<AchievementClick>().typeNum = 2;
                        bt.SetActive(false);
                        bt2.SetActive(false);
                    }
                    if (SaveManager.AchGamesNumber[5] == 1)
                    {
                        lq.SetActive(false);
                        bt2.SetActive(false);
                        bt.SetActive(true);
                    }
                }
            }
            #endregion
            #region Btn
            // The texts live under a child path Btn_Grid inside the clone and are filled for every
            // row, whatever its claim state.
            Text btnNameText = gridItem.Find("Btn_Grid/Name").GetComponent<Text>();
            btnNameText.text = cfg.Name;
            Text btnDesText = gridItem.Find("Btn_Grid/Des").GetComponent<Text>();
            btnDesText.text = cfg.Des;
            Text btnAwardText = gridItem.Find("Btn_Grid/Award").GetComponent<Text>();
            btnAwardText.text = cfg.Award.ToString();
            #endregion
        }
    }
    /// <summary>
    /// Runs whenever the window is updated, so the diamond text follows SaveManager.diamondAmmound
    /// right after a claim.
    /// </summary>
    public override void Update(float dt)
    {
        txt_Diamond.text = SaveManager.diamondAmmound.ToString();
    }
    /// <summary>
    /// Bound to the return button in Initialize; closes the window through WindowManager.
    /// </summary>
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<AchievementWnd>();

    }
}
