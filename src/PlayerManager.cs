/*
 * Controls the player in endless mode. Start parents it at the centre of Panel/Panel, keeps
 * physics off until the first tap and loads the chosen skin. While the player is started and
 * alive, each tap plays the jump sound, raises SaveManager.bestDistance and NumberJump, disables
 * the Animation component, enables physics and lets LineMoveSpeed raise scroll speed and diamond
 * value. Each frame the vertical velocity decays and moves the player. Hitting a "line" collider
 * ends the run and saves stats.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    private static PlayerManager instance;

    public bool IsStart { get; set; }
    public bool IsDie { get; set; }

    public int NumberJump { get; set; }
    public float mVecY = 0.3f;
    public float speed = 1f;
    public float mFixSpeed = 0.4f;
    public float Cspeed = 0.35f;
    public GameObject[] sprs;

    public Transform _transform
    {
        get { return transform; }
    }

    public static PlayerManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerManager();
            }
            return instance;
        }
    }

    public Vector3 diamondVec { get; set; }

    // Use this for initialization
    void Start()
    {
        instance = this;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        // Parenting first and then setting unit scale and zero local position centres the player
        // on the panel.
        transform.SetParent(GameObject.Find("Panel/Panel").transform);
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        panel = GameObject.Find("Panel/Panel").GetComponent<SpriteRenderer>();
        LoadSkinSetting();
    }

    // Update is called once per frame
    void Update()
    {

        UpdateInput();
        SetSpriteRender(IsDie);
    }
    private SpriteRenderer panel;

    private void UpdateInput()
    {
        if (IsStart && !IsDie)
        {
            if (Input.GetMouseButtonDown(0))
            {
                AudioManager.Instance.PlayJumpClip();
                SaveManager.bestDistance += 1;
                NumberJump += 1;
                gameObject.GetComponent<Animation>().enabled = false;
                gameObject.GetComponent<Rigidbody2D>().simulated = true;
                // The first tap keeps mVecY at its starting 0.3; from the second tap on, each tap
                // resets it to mFixSpeed, 0.4 by default.
                if (NumberJump >= 2)
                {
                    mVecY = mFixSpeed;
                }
                LineMoveSpeed();
            }
            // Velocity falls by speed per second: from 0.4 with speed 1 the rise peaks after 0.4
            // s, and the first frame moves about 0.4 × 0.35 = 0.14 units.
            mVecY -= Time.deltaTime * speed;
            transform.position += new Vector3(0, mVecY * Cspeed, 0);
        }
    }
public  void LineMoveSpeed(){
		// Checked right after each tap's increment, so 15, 30 and 45 apply once each and 46 to 59
		// change nothing. Every tap from 60 on reapplies speed 7 and value 4. Below 15, moveSpeed
		// and addNum keep their existing values.
		switch (SaveManager.bestDistance) {
		case 15:
			LineManager.Instance.moveSpeed = 5.5f;
			LogShow.ShowText("线条加速！速度为："+5.5f+"");

			panel.color = new Color (0.7411765f, 0.92156863f, 0.92156863f);
			break;
		case 30:
			PlayWnd.Instance.addNum = 2;
			LineManager.Instance.moveSpeed = 6f;
			LogShow.ShowText("线条加速！速度为："+6+"|钻石获得为："+2);

			panel.color = new Color (0.92156863f, 0.92156863f, 0.68235296f);
			break;
		case 45:
			PlayWnd.Instance.addNum = 3;
			LineManager.Instance.moveSpeed = 6.5f;
			LogShow.ShowText("线条加速！速度为："+6.5f+"|钻石获得为："+3);
			panel.color = new Color (0.8f, 0.9411765f, 0.84705883f);
			break;
		default:
			if (SaveManager.bestDistance >= 60) {
				PlayWnd.Instance.addNum = 4;
				LineManager.Instance.moveSpeed = 7f;
			LogShow.ShowText("线条加速！速度为："+7+"|钻石获得为："+4);
				panel.color = new Color (0.9647059f, 0.6313726f, 0.6313726f);
			}
			break;
		}

}

    void OnCollisionEnter2D(Collision2D coll)
    {
        // The IsDie check records the death and saves stats only on the first line hit while
        // alive.
        if (coll.collider.tag == "line" && !IsDie)
        {
            AudioManager.Instance.PlayDieClip();
            Debug.Log("碰到线了！坐标:" + coll.collider.transform.position);
            IsDie = true;
            SaveManager.Numberofgames+= 1;
			SaveManager.rankTime = System.DateTime.Now.ToString ();
			SaveManager.SaveData ();
        }
        // A solid hit on a diamond only shows a pooled burst, recycled after 3 s, and hides the
        // diamond; no diamonds are counted here.
        if (coll.collider.tag == "diamond")
        {
            GameObject obj_diamon = Singleton<PoolManager>.instance.Spawn("Prefabs/", "zhuanshi_boom");
            obj_diamon.transform.position = coll.gameObject.transform.position;
            Singleton<TimerManager>.instance.Invoke(3f, () =>
            {
                Singleton<PoolManager>.instance.UnSpawn(obj_diamon);
            }, false);
            Debug.Log("边缘碰到钻石了"); LogShow.ShowText("边缘碰到钻石了！");
            coll.gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "diamond")
        {
            diamondVec = coll.gameObject.transform.position;
            Debug.Log(coll.name);
            AudioManager.Instance.PlayDiamondClip();
            coll.gameObject.SetActive(false);
            // Adds the current per-diamond value, which LineMoveSpeed raises to 2, 3 and 4.
            PlayWnd.Instance.Diamond += PlayWnd.Instance.addNum;
            Debug.Log("当前钻石数量" + PlayWnd.Instance.Diamond);
			LogShow.ShowText ("当前钻石数量:" + PlayWnd.Instance.Diamond);
            if (coll.gameObject != null)
            {
                // The hidden diamond is reactivated after 4 s.
                Singleton<TimerManager>.instance.Invoke(4f, () =>
                {
                    coll.gameObject.SetActive(true);
                }, false);
            }
        }
    }

    public void SetSpriteRender(bool isDie)
    {
        if (!isDie)
        {
            sprs[0].GetComponent<SpriteRenderer>().color = Color.white;
            sprs[1].GetComponent<SpriteRenderer>().color = Color.white;
        }
        else
        {
            sprs[0].GetComponent<SpriteRenderer>().color = new Color(0.9411765f, 0.53333336f, 0.53333336f);
            sprs[1].GetComponent<SpriteRenderer>().color = new Color(0.9411765f, 0.53333336f, 0.53333336f);
        }
    }

    public void LoadSkinSetting()
    {
        // Sprites come from Resources/Skins/skin_<SkinID>L and skin_<SkinID>R; a missing sprite
        // leaves that renderer empty.
        sprs[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/skin_" + SaveManager.SkinID + "L");
        sprs[1].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/skin_" + SaveManager.SkinID + "R");
    }
}
