using UnityEngine;

/// <summary>
/// Empty Start and Update: this component currently does nothing at runtime.
/// </summary>
public class FadeEffect : MonoBehaviour
{

    private void Start()
    {
    }

    private void Update()
    {
    }
}
