/*
 * Scrolls endless-mode line segments to the left, picking prefabs from the folder chosen by
 * SaveManager.selectLineID (1 to 5). Start spawns a default segment and a random segment go1.
 * CreateLineOne then waits until Update clears end, which happens once go1 passes x -10.5, and
 * spawns go2. When go2 also passes -10.5 and go1 passes -21.5, go1 goes back to the pool and end2
 * is cleared. CreateLineTwo then runs Start2, which resets both flags and spawns a new go1,
 * repeating the cycle. The end and end2 flags hand control between Update and the coroutines.
 */
using UnityEngine;
using System.Collections;
using System;

public class LineManager : MonoBehaviour
{
    /// <summary>
    /// 生成线资源是否开启
    /// </summary>
    private bool _isEnable;
    public bool IsEnable
    {
        get { return _isEnable; }
        set { _isEnable = value; }
    }

    private static LineManager instance;

    public static LineManager Instance
    {
        get
        {
            return instance;
        }
    }

    private int _ranIndex;
    private int _objLength;
    private GameObject[] _objLines;

    public float moveSpeed = 5f;
    private Transform trs;
    private GameObject godefult;
    private GameObject go1;
    private GameObject go2;
    public bool end { get; set; }
    public bool end2 { get; set; }
    public void Start()
    {
        instance = this;
        end = true;
        end2 = true;
        trs = GameObject.Find("Panel/LineTrs").transform;
        // On the first Start godefult is null; if it is already set, Start returns before any line
        // setup.
        if (godefult == null)
        {
			// Only IDs 1 to 5 are handled; any other value leaves godefult null.
			switch(SaveManager.selectLineID){
			case 1:
				godefult = Singleton<PoolManager>.instance.Spawn("LineOne/", "Line_defult");
				break;
			case 2:
				godefult = Singleton<PoolManager>.instance.Spawn("LineOne/LineTwo/", "Line_defult");
				break;
			case 3:
				godefult = Singleton<PoolManager>.instance.Spawn("LineOne/LineThree/", "Line_defult");
				break;
			case 4:
				godefult = Singleton<PoolManager>.instance.Spawn("LineOne/LineFour/", "Line_defult");
				break;
			case 5:
				godefult = Singleton<PoolManager>.instance.Spawn("LineOne/LineFive/", "Line_defult");
				break;
			}
            godefult.transform.SetParent(trs);
            // The default segment is placed by world position, unlike random segments, which are
            // placed locally under LineTrs.
            godefult.transform.position = new Vector3(10.5f, 2f, 0);
        }
        else
        {
            return;
        }
		switch (SaveManager.selectLineID) {
		case 1:
			this._objLines = Resources.LoadAll<GameObject> ("Lines");
			break;
		case 2:
			this._objLines = Resources.LoadAll<GameObject> ("Lines2");
			break;
		case 3:
			this._objLines = Resources.LoadAll<GameObject> ("Lines3");
			break;
		case 4:
			this._objLines = Resources.LoadAll<GameObject> ("Lines4");
			break;
		case 5:
			this._objLines = Resources.LoadAll<GameObject> ("Lines5");
			break;
		}

        this._objLength = _objLines.Length;

        // Random.Range with ints excludes the upper bound, so with 4 prefabs the index is 1 to 4;
        // prefabs must be named Line_1 to Line_N.
        this._ranIndex = UnityEngine.Random.Range(1, _objLength + 1);
        go1 = CreateLineObj(_ranIndex);
        StartCoroutine(CreateLineOne());
    }

    /// <summary>
    /// Repeats Start's line setup without spawning a default segment.
    /// </summary>
    private void Start2()
    {
        end = true;
        end2 = true;
        trs = GameObject.Find("Panel/LineTrs").transform;
        switch (SaveManager.selectLineID) {
		case 1:
			this._objLines = Resources.LoadAll<GameObject> ("Lines");
			break;
		case 2:
			this._objLines = Resources.LoadAll<GameObject> ("Lines2");
			break;
		case 3:
			this._objLines = Resources.LoadAll<GameObject> ("Lines3");
			break;
		case 4:
			this._objLines = Resources.LoadAll<GameObject> ("Lines4");
			break;
		case 5:
			this._objLines = Resources.LoadAll<GameObject> ("Lines5");
			break;
		}
        this._objLength = _objLines.Length;
        this._ranIndex = UnityEngine.Random.Range(1, _objLength + 1);
        go1 = CreateLineObj(_ranIndex);
        StartCoroutine(CreateLineOne());
    }

    private void CreateGo2()
    {
        trs = GameObject.Find("Panel/LineTrs").transform;
        switch (SaveManager.selectLineID) {
		case 1:
			this._objLines = Resources.LoadAll<GameObject> ("Lines");
			break;
		case 2:
			this._objLines = Resources.LoadAll<GameObject> ("Lines2");
			break;
		case 3:
			this._objLines = Resources.LoadAll<GameObject> ("Lines3");
			break;
		case 4:
			this._objLines = Resources.LoadAll<GameObject> ("Lines4");
			break;
		case 5:
			this._objLines = Resources.LoadAll<GameObject> ("Lines5");
			break;
		}
		this._objLength = _objLines.Length;
		Debug.Log("当前线条加载长度"+_objLines.Length);
        this._ranIndex = UnityEngine.Random.Range(1, _objLength + 1);
        go2 = CreateLineObj(_ranIndex);
    }

    IEnumerator CreateLineOne()
    {
        // Resumes once Update has set end to false, and then go2 is spawned.
        yield return new WaitWhile(IsStart);
        Debug.Log("执行了");
        CreateGo2();
    }
    IEnumerator CreateLineTwo()
    {
        yield return new WaitWhile(IsStart2);
        Start2();
    }

    void Update()
    {
        if (PlayerManager.Instance.IsStart && !PlayerManager.Instance.IsDie)
        {
            if (godefult != null)
            {
                // The default segment scrolls until it reaches x -18, then stops.
                if (godefult.transform.position.x >= -18f)
                {

                    godefult.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);

                }
            }
            if (go1 != null)
            {
                go1.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            }
            if (go1.transform.position.x <= -10.5f)
            {

                // end stays false until Start2 resets it, so CreateLineOne finishes once per
                // cycle.
                end = false;
            }
            if (go2 != null)
            {

                go2.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
                {
                    if (go2.transform.position.x <= -10.5f)
                    {
                        // go1 is recycled only when both conditions hold; the early return skips
                        // go2's own recycle check for this frame.
                        if (go1.transform.position.x <= -21.5f)
                        {
                            Singleton<PoolManager>.instance.UnSpawn(go1);
                            StopCoroutine(CreateLineOne());
                            StartCoroutine(CreateLineTwo());
                            end2 = false;
                            return;
                        }
                    }
                }
                // go2 returns to the pool once it passes x -21.5.
                if (go2.transform.position.x <= -21.5f)
                {
                    Singleton<PoolManager>.instance.UnSpawn(go2);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Predicates for the WaitWhile calls: each returns its flag, so the coroutine waits while the
    /// flag is true.
    /// </summary>
    public bool IsStart()
    {
        return end;
    }
    public bool IsStart2()
    {
        return end2;
    }

    /// <summary>
    /// Spawns Line_&lt;index&gt; from the folder matching selectLineID and parents it under LineTrs
    /// before setting its local position, so (21.5, 2, 0) is relative to LineTrs.
    /// </summary>
    public GameObject CreateLineObj(int index)
    {
       
        GameObject go = null;
		switch (SaveManager.selectLineID) {
		case 1:
			go = Singleton<PoolManager>.instance.Spawn("Lines/", "Line_" + index);
			break;
		case 2:
			go = Singleton<PoolManager>.instance.Spawn("Lines2/", "Line_" + index);
			break;
		case 3:
			go = Singleton<PoolManager>.instance.Spawn("Lines3/", "Line_" + index);
			break;
		case 4:
			go = Singleton<PoolManager>.instance.Spawn("Lines4/", "Line_" + index);
			break;
		case 5:
			go = Singleton<PoolManager>.instance.Spawn("Lines5/", "Line_" + index);
			break;
		}
		Debug.Log("当前生成线的名称为:"+go.name);
		LogShow.ShowText ("当前生成线的名称为:"+go.name);
        go.transform.SetParent(trs);
        go.transform.localPosition = new Vector3(21.5f, 2f, 0);
		
        return go;
    }


    /// <summary>
    /// Unlike CreateLineObj, this picks an index from 0 to count minus 1. It spawns only if a
    /// prefab with exactly that Line_ name exists, and places it at world position (18, 1, 0).
    /// </summary>
    public void Spawn(string pathName, Transform trsParent)
    {
        GameObject go = null;
        GameObject[] gos = Resources.LoadAll<GameObject>(pathName);
        int index = UnityEngine.Random.Range(0, gos.Length);
        for (int i = 0; i < gos.Length; i++)
        {
            if (gos[i].name == "Line_" + index)
            {
                go = Singleton<PoolManager>.instance.Spawn(pathName + "/", gos[i].name);
                go.transform.SetParent(trsParent);
                go.transform.position = new Vector3(18, 1, 0);
                Debug.Log(go.name + "当前生成的预制体名称为------");
            }
        }
    }
}
