/*
 * Ticks the shared TimerManager every frame. While the level player is started, alive, unfinished
 * and at a non-negative jump count, it spins this object about the world origin at Speed degrees
 * per second.
 */
using UnityEngine;

public class LevelRotate : MonoBehaviour
{
    public float Speed = 25;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {
        float t = Time.deltaTime;
        Singleton<TimerManager>.instance.Update(t);
        if (LevelPlayer.instance.IsStart && LevelPlayer.instance.NumberJump >= 0 && !LevelPlayer.instance.IsDie && !LevelPlayer.instance.IsComplate)
        {
            gameObject.transform.RotateAround(Vector3.zero, -transform.forward, Speed * Time.deltaTime);
        }
    }
}
