/*
 * Controls the player in levels. While the player is started and neither dead nor complete, a
 * click counts a jump, enables physics and resets the upward velocity, and each frame that
 * velocity decays and moves the object. Touching a "line" collider kills the player. Leaving each
 * "11" trigger counts RemaingNum down; at zero the level completes, LevelUnlock updates saved
 * progress and the object hides after two seconds.
 */
using UnityEngine;

public class LevelPlayer : MonoBehaviour
{
    public static LevelPlayer instance;
    public static int RemaingNum;
    public static int IsRotate;

    public bool IsStart { get; set; }
    public bool IsDie { get; set; }
    public bool IsComplate { get; set; }

    public float NumberJump;

    public float mVecY = 0.25f;
    public float speed = 0.8f;
    public float mFixSpeed = 0.3f;
    public float Cspeed = 0.3f;
    public GameObject[] sprs;

    // Use this for initialization
    void Start()
    {
        IsDie = false;
        instance = this;
        IsComplate = false;
    }

    // Update is called once per frame
    public void Update()
    {
        UpdateInput();
        SetSpriteRender(IsDie);
    }

    private void UpdateInput()
    {
        if (IsStart && !IsDie && !IsComplate)
        {
            if (Input.GetMouseButtonDown(0))
            {
                NumberJump += 1;
                AudioManager.Instance.PlayJumpClip();
                gameObject.GetComponent<Rigidbody2D>().simulated = true;
                // With NumberJump at its default 0, the first tap makes it 1, so every tap resets
                // mVecY to mFixSpeed.
                if (NumberJump > 0)
                {
                    mVecY = mFixSpeed;
                }
            }
            if (NumberJump >= 0)
            {
                // With the defaults, mVecY is 0.3 after a tap and falls by 0.8 per second, so the
                // rise peaks after about 0.375 s.
                mVecY -= Time.deltaTime * speed;
                transform.localPosition += new Vector3(0, mVecY * Cspeed, 0);
            }
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.tag == "line")
        {
            AudioManager.Instance.PlayDieClip();
            Debug.Log("碰到线了！坐标:" + coll.collider.transform.position);
            IsDie = true;
            // The delayed hide depends on TimerManager, which LevelRotate and LevelIsRotate tick
            // in their Update.
            Singleton<TimerManager>.instance.Invoke(2f, () =>
            {
                gameObject.SetActive(false);
            }, false);
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "11")
        {
            RemaingNum -= 1;
            if (RemaingNum <= 0)
            {
                AudioManager.Instance.PlayComplateClip();
                Debug.Log("完成了");
				LevelUnlock ();
                IsComplate = true;
                Singleton<TimerManager>.instance.Invoke(2f, () =>
                {
                    gameObject.SetActive(false);
                }, false);
                gameObject.GetComponent<Rigidbody2D>().simulated = false;
            }
        }
    }
	public void LevelUnlock()
	{
		// Level 1001 maps to slot 0. Tracing selectLevelID 1003: slot 2 becomes 2. If slot 3 is 1,
		// 60 diamonds are added, NumberofLevels grows, slot 3 becomes 0 and the data is saved.
		// Otherwise nothing is saved here.
		SaveManager.levelUnlock [SelectLevelWnd.selectLevelID - 1001] = 2;
		if (SaveManager.levelUnlock [SelectLevelWnd.selectLevelID - 1000] == 1) {
			Debug.Log ("下一关解锁");
			if (SaveManager.levelUnlock [SelectLevelWnd.selectLevelID - 1000] == 1) {
				Debug.Log ("获得奖励");
				SaveManager.diamondAmmound += (SelectLevelWnd.selectLevelID - 1000) * 20;
				SaveManager.NumberofLevels += 1;
			}
			if (SaveManager.levelUnlock [SelectLevelWnd.selectLevelID - 1000] != 2) {
				SaveManager.levelUnlock [SelectLevelWnd.selectLevelID - 1000] = 0;
			}
			SaveManager.SaveData ();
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

}
