using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LazyFade : MonoBehaviour
{
    public Image FadeImage;
    public bool done;
    private bool fading;
    // Start is called before the first frame update
    void Start()
    {
        // Starts fully transparent so the overlay shows nothing until the fade coroutine raises
        // alpha.
        FadeImage.color = new Color(0.5f, 0.5f, 0.5f, 0);
        
    }

    // Update is called once per frame
    void Update()
    {
        // The fading flag keeps Update from starting a second coroutine while one runs.
        if (!done && !fading)
        {
            fading = true;
            StartCoroutine(Fade());
        }
    }

    IEnumerator Fade()
    {
        // Ten steps of 0.1 s, so the fade takes about one second.
        for (float i = 0f;i < 1; i += 0.1f)
        {
            yield return new WaitForSeconds(0.1f);
            FadeImage.color = new Color(1, 1, 1, i);
        }
        done = true;
    }
}
