/*
 * Builds the level list. Initialize loads the level configs, clones a hidden Btn_Level template
 * once per config and styles each clone from SaveManager.levelUnlock. A click on a clone reaches
 * its ButtonClickListener, which clears the windows, loads that level's scene and records its ID
 * in the static selectLevelID, which BattleWnd also advances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class SelectLevelWnd : BaseWnd
{
    Text txt_Diamond;

   
   
    public static int selectLevelID;

    /// <summary>
    /// Reset to -1 in Initialize and raised before each use, so the first config pairs with
    /// levelUnlock[0] and the second with [1], following the dictionary's enumeration order.
    /// </summary>
    public static int levelIndex = -1;

    public class ButtonClickListener : MonoBehaviour, IPointerClickHandler
    {
        public LevelCfg cfg;
       
        public void OnPointerClick(PointerEventData eventData)
        {
            Singleton<WindowManager>.instance.Clear();
            // LoadScene does not finish within this call, so setting selectLevelID afterwards
            // still lands before the new scene starts.
            SceneManager.LoadScene(cfg.Scene);
            selectLevelID = cfg.ID;
        }
    }
    public void Initialize()
    {
        levelIndex = -1;
        txt_Diamond = _transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();
        Button btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);

        Transform parent = _transform.Find("Img_DB/Scroll View/Viewport/Content");
        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        Button button = _transform.Find("Img_DB/Scroll View/Viewport/Btn_Level").GetComponent<Button>();
        Dictionary<int, LevelCfg> levelCfgs = Singleton<ConfigManager>.instance._levelCfgs;
        foreach (LevelCfg cfg in levelCfgs.Values)
        {
            levelIndex++;
            Transform tf = UnityEngine.Object.Instantiate(button.gameObject).transform;
            // SetParent keeps the world transform by default, so scale and position are reset to
            // local values right after.
            tf.SetParent(parent);
            tf.gameObject.SetActive(true);
            tf.localScale = Vector3.one;
            tf.localPosition = Vector3.zero;
            Debug.Log(cfg.unlock);
            Text v =tf.Find("Img_Diamon/Text").gameObject.GetComponent<Text>();
            v.text = cfg.Award.ToString();
            // Unlock states as read here: 1 shows the lock button, which only plays the refusal
            // sound; 2 shows the completed mark and hides the reward; 0 and 2 hide the lock.
            if (SaveManager.levelUnlock[levelIndex] == 1) {
                tf.Find("Btn_Lock").gameObject.SetActive(true);
                tf.Find("Btn_Lock").gameObject.GetComponent<Button>().onClick.AddListener(()=> 
                {
                    AudioManager.Instance.PlayNotBuyClip();
                });
            }
            if (SaveManager.levelUnlock [levelIndex] == 2)
            {
                tf.Find("Img_Complate").gameObject.SetActive(true);
                tf.Find("Img_Diamon").gameObject.SetActive(false);
            }
            
            if (SaveManager.levelUnlock[levelIndex] == 0 || SaveManager.levelUnlock[levelIndex] == 2)
            {
                tf.Find("Btn_Lock").gameObject.SetActive(false);
            }

            tf.gameObject.AddComponent<ButtonClickListener>().cfg = cfg;
            Text txt = tf.Find("Txt_No").GetComponent<Text>();
            txt.text = cfg.Name;
            Debug.Log(cfg.Name);
        }
       

    }
    public override void Update(float dt)
    {
        txt_Diamond.text = SaveManager.diamondAmmound.ToString();
        
    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        SceneManager.LoadScene("GameStart");
        
    }
}
