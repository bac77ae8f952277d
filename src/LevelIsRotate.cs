/*
 * Ticks the shared TimerManager every frame and, while the level player is in play, turns this
 * object about the world origin at Speed degrees per second.
 */
using UnityEngine;

public class LevelIsRotate : MonoBehaviour
{
    public float Speed = 10;
    // Use this for initialization
    void Start()
    {
        Debug.Log(LevelPlayer.IsRotate);
    }

    // Update is called once per frame
    public void Update()
    {
        float t = Time.deltaTime;
        Singleton<TimerManager>.instance.Update(t);
        if (LevelPlayer.instance.IsStart && LevelPlayer.instance.NumberJump >= 0 && !LevelPlayer.instance.IsDie && !LevelPlayer.instance.IsComplate)
        {
            // IsRotate is copied from LineCfg.IsRound by ZBLine; only the value 1 rotates.
            if (LevelPlayer.IsRotate == 0)
            {
                return;
            }
            else if (LevelPlayer.IsRotate == 1)
            {
                gameObject.transform.RotateAround(Vector3.zero, -transform.forward, Speed * Time.deltaTime);
            }
        }
        else
        {
            return;
        }
    }
}
