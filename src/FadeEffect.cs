using UnityEngine;

public class FadeEffect : MonoBehaviour
{

    /// <summary>
    /// Empty constructor, Start and Update: this component currently does nothing at runtime.
    /// </summary>
    public FadeEffect()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
