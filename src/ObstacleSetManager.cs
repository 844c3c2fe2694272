/*
 * Spawns obstacle rows at platformStart, one at a time, while fewer than platformSpawnLimit are
 * alive. A spawn clears delayPassed and starts DelayTimer, which sets it again after delay
 * seconds, so rows come at most once per delay. PlatformDestroyer lowers totalNumberOfPlatforms
 * when a row is destroyed, which frees a slot. SpeedUp shortens delay every 20 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleSetManager : MonoBehaviour
{
    public Transform platformStart;
    public Transform platformEnd;
    public Vector3 previewDisplaySize;
    public int totalNumberOfPlatforms;
    public int platformSpawnLimit;
    public float delay;
    /// <summary>
    /// Only DelayTimer sets this, and only after a spawn, so it must start true for any spawn to
    /// happen.
    /// </summary>
    public bool delayPassed;
    public List<GameObject> platforms = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpeedUp());
    }

    // Update is called once per frame
    void Update()
    {
        if (totalNumberOfPlatforms < platformSpawnLimit && delayPassed)
        {
            // The int overload excludes the upper bound, so any index in the list can be picked.
            int random = Random.Range(0, platforms.Count);
            var obj = Instantiate(platforms[random]);
            obj.transform.position = platformStart.position;
            totalNumberOfPlatforms++;
            delayPassed = false;
            StartCoroutine(DelayTimer());
        }
    }
    IEnumerator DelayTimer()
    {
        yield return new WaitForSeconds(delay);
        delayPassed = true;
    }
    IEnumerator SpeedUp()
    {
        // Cuts delay by 0.2 every 20 seconds with no floor, for example 1.0 to 0.8 after 20
        // seconds, then 0.6.
        yield return new WaitForSeconds(20);
        delay-=0.2f;
        StartCoroutine(SpeedUp());
    }
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(platformStart.position, previewDisplaySize);
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(platformEnd.position, previewDisplaySize);
        Gizmos.color = Color.red;
    }
}
