/*
 * Counts every wake in faceNum and keeps the first instance across scene loads, destroying later
 * ones through ScreenStateManager.soundNum.
 */
using UnityEngine;

public class audioScr : MonoBehaviour
{
    public static string buttonName = null;
    public static int faceNum = 0;
    void Awake()
    {
        faceNum++;
        if (ScreenStateManager.soundNum > 0)
        {
            Destroy(gameObject);

        }
        ScreenStateManager.soundNum++;
        DontDestroyOnLoad(gameObject);
    }
}
