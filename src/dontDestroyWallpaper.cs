/*
 * Keeps the first wallpaper across scene loads and destroys later copies, counted through
 * ScreenStateManager.walpaperNum.
 */
using UnityEngine;

public class dontDestroyWallpaper : MonoBehaviour
{
    void Awake()
    {
        
        if (ScreenStateManager.walpaperNum > 0)
        {
            Destroy(gameObject);
           
        }
        ScreenStateManager.walpaperNum++;
        DontDestroyOnLoad(gameObject);
    }
}
