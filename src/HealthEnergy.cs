/*
 * Drives two UI fill images from the player's status component: every frame it reads health, mana
 * and their maxima, and eases each fill toward the current ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthEnergy : MonoBehaviour
{

    public GameObject player;

    public Image healthSlider;
    public Image energySlider;
    public int _currentHealth;
    public int _currentEnergy;
    private float _maxHealth;
    private float _maxEnergy;

    void Awake()
    {
        if (!player)
        {
            player = GameObject.FindWithTag("Player");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!player)
        {
            return;
        }
        _maxHealth = player.GetComponent<StatusC>().maxHealth;
        _maxEnergy = player.GetComponent<StatusC>().maxMana;

        _currentHealth = player.GetComponent<StatusC>().health;
        _currentEnergy = Mathf.FloorToInt(player.GetComponent<StatusC>().mana);

        // Dividing the int by the float maximum gives a fraction, e.g. 50/200 = 0.25. Each frame
        // the Lerp closes 3.5×fixedDeltaTime of the remaining gap, about 7% when fixedDeltaTime is
        // 0.02.
        healthSlider.fillAmount = Mathf.Lerp(healthSlider.fillAmount, _currentHealth / _maxHealth, 3.5f * Time.fixedDeltaTime);
        energySlider.fillAmount = Mathf.Lerp(energySlider.fillAmount, _currentEnergy / _maxEnergy, 1.5f * Time.fixedDeltaTime);



    }
}
