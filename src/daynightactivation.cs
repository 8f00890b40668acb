/*
 * When "gg" is 0 (day), sets this GameObject active or inactive according to act; at night it
 * leaves the GameObject unchanged.
 */
using UnityEngine;

public class daynightactivation : MonoBehaviour
{
    public bool act;
    DayNight dn;
    void Start()
    {
        bool daybool = (PlayerPrefs.GetInt("gg") == 0) ? true : false;
        if (daybool)
        {
            gameObject.SetActive(act);
        }
    }

    void Update()
    {
    }
}
