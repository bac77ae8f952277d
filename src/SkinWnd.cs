/*
 * Runs the skin shop. SkinWnd renames each tagged skin's first child to "unlock"+index, shows that
 * child where skinUnlock is not 0, and adds a ClickButton to every active Image under the list.
 * ClickButton reads the clicked object's name: the digits give the skin number and price tier, and
 * the letters decide between buying through the overlay and equipping the skin. Purchases and
 * selections are written through SaveManager.SaveData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using System.Text.RegularExpressions;

public class ClickButton : MonoBehaviour, IPointerClickHandler
{
    public GameObject obj;
    int diamonNum;
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(obj.name);
        string str=obj.name;
        // Splits the name: "unlock5" gives s = "unlock" and skinNo = "5". The int.Parse below
        // needs at least one digit in the name.
        string s = Regex.Replace(str, @"[0-9]", string.Empty, RegexOptions.IgnoreCase);
        Debug.Log(s);
        string skinNo = Regex.Replace(str, @"[^0-9]+", string.Empty);
        // Prices go in blocks of four: 0–3 cost 100, 4–7 cost 200, 8–11 cost 300 and 12–15 cost
        // 600. Any other number keeps the field's previous value.
        switch (int.Parse(skinNo))
        {
            case 0:
            case 1:
            case 2:
            case 3:
                diamonNum = 100;
                break;
            case 4:
            case 5:
            case 6:
            case 7:
                diamonNum = 200;
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                diamonNum = 300;
                break;
            case 12:
            case 13:
            case 14:
            case 15:
                diamonNum = 600;
                break;
        }
        if (s == "unlock")
        {
            Debug.Log("扣钱");
            if (SaveManager.diamondAmmound < diamonNum)
            {
                Debug.Log("金钱不够");
                AudioManager.Instance.PlayNotBuyClip();
                return;
            }
            AudioManager.Instance.PlayBuyClip();
            SaveManager.diamondAmmound -= diamonNum;
            // In skinUnlock, 0 means owned; the lock overlay hides itself after the purchase.
            SaveManager.skinUnlock[int.Parse(skinNo)] = 0;
            SaveManager.Numberofskins += 1;
            this.gameObject.SetActive(false);
            SaveManager.SaveData();
        }
        else
        {
            AudioManager.Instance.PlayMainButtonClip();
            LogShow.ShowText("当前切换的皮肤ID为"+obj.name);
            SaveManager.SkinID = int.Parse(skinNo);
            SaveManager.SaveData();
            Debug.Log(skinNo);
            // Sprites load from Resources/Skins by the clicked object's name plus L or R, one for
            // each of the two entries in sprs.
            PlayerManager.Instance.sprs[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/" + obj.name+"L");
            PlayerManager.Instance.sprs[1].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/" + obj.name+"R");
            Singleton<WindowManager>.instance.Close<SkinWnd>();
            
            
           
    }
       
    }
    
}
public class SkinWnd : BaseWnd
{
    Text txt_Diamond;
    /// <summary>
    /// Tagged objects are sorted by sibling order so their index lines up with
    /// SaveManager.skinUnlock.
    /// </summary>
    private GameObject[] FindObjectsWithMyTag(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(g => g.transform.GetSiblingIndex()).ToArray();
    }
    public void Initialize()
    {
        Button btn_return = _transform.Find("Img_DB/Btn_Return").gameObject.GetComponent<Button>();
        btn_return.onClick.AddListener(Return);
        txt_Diamond = _transform.Find("Img_DB/Diamond/Text").GetComponent<Text>();
        // Gathered before the overlays are switched below; GetComponentsInChildren without
        // includeInactive skips Images that are inactive at this moment.
        Image[] imgs = _transform.Find("Img_DB/Scroll View/Viewport/Content").GetComponentsInChildren<Image>();
        GameObject[] imgs_unlock = FindObjectsWithMyTag("skin");
        for (int i = 0;i< imgs_unlock.Length; i++)
        {
            Debug.Log(imgs_unlock[i].name);
        }
        Debug.Log(imgs_unlock.Length);
        int num_unlock=-1;
        foreach (var item in imgs_unlock)
        {
            num_unlock++;
            // Renaming encodes the skin index in the overlay's name, which ClickButton parses back
            // into the skinUnlock index and the price.
            item.transform.GetChild(0).gameObject.name = "unlock"+num_unlock;
            if (SaveManager.skinUnlock[num_unlock] == 0) {
                item.transform.GetChild(0).gameObject.SetActive(false);
            }else
            {
                item.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        foreach (var item in imgs)
        {
            // Each Image gets a ClickButton pointing at its own GameObject, so overlays and skin
            // images alike route clicks through the same name-based logic.
            item.gameObject.AddComponent<ClickButton>().obj = item.gameObject;
        }
       
    }
    public override void Update(float dt)
    {
        txt_Diamond.text = SaveManager.diamondAmmound.ToString();

    }
    public void Return()
    {
        AudioManager.Instance.PlayMainButtonClip();
        Singleton<WindowManager>.instance.Close<SkinWnd>();

    }
}
