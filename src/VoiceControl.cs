/*
 * Records the default microphone into this object's AudioSource and plays it back in a loop, muted
 * until Space is pressed. Every frame it measures the loudness of that output and eases the
 * object's scale: loud input narrows it toward minScale on x, and quiet input widens it toward
 * maxScale.
 */
using UnityEngine;

public class VoiceControl : MonoBehaviour
{

    private AudioSource _audio;
    public int minScale = 2;
    public Vector3 maxScale;
    public float speed = 2f;
    public float sensitivity = 100f;
    public float loudness;

    void Start()
    {
        _audio = GetComponent<AudioSource>();
        // Records a 10-second looping clip at 44100 Hz, so the buffer wraps and keeps filling.
        _audio.clip = Microphone.Start(null, true, 10, 44100);
        _audio.loop = true;
        _audio.mute = true;
        // Busy-waits until the microphone delivers samples; gives up when nothing records.
        while (Microphone.GetPosition(null) <= 0 && Microphone.IsRecording(null)) { }
        _audio.Play();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            _audio.mute = false;
           
        }
        // The average absolute amplitude is multiplied by sensitivity times 20; with the default
        // 100, an average of 0.05 gives exactly 100.
        loudness = GetAveragedVolume() * sensitivity*20;
        
        if (loudness > 100)
        {
            // Lerping by deltaTime times speed moves a fraction of the remaining gap each frame,
            // so the scale eases in rather than jumping.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(minScale, 1, 1), Time.deltaTime * speed);
        }
        // Loudness from 10 to 100 leaves the scale unchanged.
        if (loudness < 10)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, maxScale, Time.deltaTime * speed);
        }
        
        
    }

    /// <summary>
    /// Averages the absolute values of the latest 256 output samples of channel 0.
    /// </summary>
    float GetAveragedVolume()
    {
        float[] data = new float[256];
        float sum = 0;
        _audio.GetOutputData(data, 0);
        foreach (float s in data)
        {
            sum += Mathf.Abs(s);
        }
        return sum / data.Length;
    }
}
