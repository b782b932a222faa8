using UnityEngine;

/// <summary>
/// The player's health, full at PlayerPrefs "hp". At 0 the player dies and the continue panel
/// shows.
/// </summary>
public class HealthManager : Singleton<HealthManager>
{
    public float health;

    void Start()
    {
        // A "hp" of 0 means the key was never written, so the first run seeds it.
        if (PlayerPrefs.GetFloat("hp") == 0)
        {
            PlayerPrefs.SetFloat("hp", 500f);
        }
        ResetHealth();
    }

    /// <summary>
    /// A negative damage heals, up to the full "hp". Death happens once, until ResetDie.
    /// </summary>
    public void TakeDamageHealth(float damage)
    {
        health = Mathf.Clamp(health - damage, 0, PlayerPrefs.GetFloat("hp"));
        if (health <= 0 && !PlayerControler.Instance.isDeath)
        {
            PlayerControler.Instance.isDeath = true;
            PlayerControler.Instance.anim.SetTrigger("die");
            UiPanelGame.Instance.panelContinue.SetActive(true);
            GameServicesManager.Instance.Admob.ShowBanner();
        }
    }

    public void ResetHealth()
    {
        health = PlayerPrefs.GetFloat("hp");
    }
}
