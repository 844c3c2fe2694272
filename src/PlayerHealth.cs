/*
 * Tracks the player's health, which starts at maxHealth and drops when a Platform-tagged collider
 * enters the player's trigger. At zero or below the player is marked dead and the Fade object is
 * shown. Once its LazyFade reports done, sceneName is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public float currentHealth;
    public float maxHealth;
    public float healthCount;
    public bool isDead;
    public string sceneName;
    public GameObject Fade;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentHealth <= 0)
        {
            // Nothing here clears isDead, so the fade-and-load path runs every frame until the
            // scene changes.
            isDead = true;
        }

        if (isDead)
        {
            Fade.SetActive(true);
            if (Fade.GetComponent<LazyFade>().done)
                SceneManager.LoadScene(sceneName);
        }
    }

    public void DrainHealth(float drainAmount)
    {
        currentHealth -= drainAmount;
    }

    public void RestoreHealth(float gainAmount)
    {
        // Adds without capping at maxHealth.
        currentHealth += gainAmount;
    }

    public void RefillHealth()
    {
        currentHealth = maxHealth;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Platform")
        {
            // Each hit costs half of healthCount; with maxHealth 10 and healthCount 10, two hits
            // leave 0.
            DrainHealth(healthCount / 2);
        }
    }



}
