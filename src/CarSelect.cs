/*
 * Runs a car selection screen: it shows one car model at a time, steps through them with
 * wrap-around, and switches the buy, colour, wheel and vote controls depending on whether the
 * shown car is owned. Ownership and the chosen car are kept in PlayerPrefs: "car0" to "car3" are
 * 0/1 owned flags, "cari" is the chosen index and "para" is the money balance. The chosen index is
 * also copied into the static CarSpawner.cp. Every change ends by setting renkmat and calling the
 * customization component's UpdateWheels, so the customization view follows the shown car.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelect : MonoBehaviour
{
    public GameObject[] cars;
    /// <summary>
    /// Prices, indexed like cars, checked against the saved "para" balance.
    /// </summary>
    public int[] carfiyat;
    public string[] arabaisim;
    /// <summary>
    /// Index of the car on screen; SelectCar keeps it in the range 0 to cars.Length - 1.
    /// </summary>
    int i;
    public int renkmat;
    public Text carname;
    customization cust;

    [Tooltip("0 select 1 buy")]
    [Header("UI değişimleri")]
   
    public GameObject[] Selectbuy;
    public GameObject[] rgb;
    public Button[] tekervinyl;
    public GameObject lockimg;
    public GameObject arabafiyattext;
    public GameObject votepanel;
    public AudioSource buySource;
    public AudioClip[] buyclips;
    public GameObject CarColorText;
    
   
    // Start is called before the first frame update
    void Start()
    {
        cust = FindObjectOfType<customization>();
        // The first car is owned from the start and cars 1 to 3 start as not owned. Values are
        // written only when none is saved yet, so earlier purchases survive.
        if (!PlayerPrefs.HasKey("car0"))
            PlayerPrefs.SetInt("car0", 1);
        for (int c = 1; c < 4; c++)
        {
            if (!PlayerPrefs.HasKey("car" + c.ToString()))
                PlayerPrefs.SetInt("car" + c.ToString(), 0);
        }
        
        if (!PlayerPrefs.HasKey("cari")) PlayerPrefs.SetInt("cari", 0);
          i = PlayerPrefs.GetInt("cari");
        renkmat = i;
        cust.UpdateWheels();
        carname.text = arabaisim[i];
        for (int c = 0; c < cars.Length; c++)
        {
            cars[c].SetActive(false);
        }
      
        cars[i].SetActive(true);
        // A step of 0 keeps the restored index and only applies the owned or locked UI for it.
        SelectCar(0);
    }
    public void BuyCar()
    {
        // Buys only when the balance covers the price; otherwise nothing happens, matching the buy
        // button being non-interactable in that case.
        if (PlayerPrefs.GetInt("para") >= carfiyat[i])
        {
            print("aaaa");
            PlayerPrefs.SetInt("car" + i.ToString(), 1);
            // Clips start at the second car: car 1 plays buyclips[0]. Car 0 is owned from the
            // start and is never bought here.
            buySource.PlayOneShot(buyclips[i - 1]);
            PlayerPrefs.SetInt("para", PlayerPrefs.GetInt("para") - carfiyat[i]);
            cust.updatepara();
            // Re-running SelectCar(0) switches the now-owned car to the select state.
            SelectCar(0);
        }
    }
    public void SelectCar(int z)
    {i += z;
        if (i>cars.Length-1)
        {
            i = 0;
        }
        if(i<0) i = cars.Length - 1;
        for (int c = 0; c < cars.Length; c++)
        {
            cars[c].SetActive(false);
        }

        cars[i].SetActive(true);
      
            if (PlayerPrefs.GetInt("car" + i.ToString()) == 1)
            {
            // An owned car becomes the saved choice, except index 4, which is never stored in
            // "cari".
            if (i != 4) PlayerPrefs.SetInt("cari", i);
            CarColorText.SetActive(true);
            CarSpawner.cp = i;
            Selectbuy[0].SetActive(true);
            Selectbuy[1].SetActive(false);
            rgb[0].SetActive(true);
            rgb[1].SetActive(true);
            rgb[2].SetActive(true);
            tekervinyl[0].interactable = true;
            tekervinyl[1].interactable = true;
            lockimg.SetActive(false);
            arabafiyattext.SetActive(false);
            // When the last car is owned, the vote panel is left in whatever state it already had.
            if(i!=cars.Length-1)votepanel.SetActive(false);
            }
            else
            {
            CarColorText.SetActive(false);
            arabafiyattext.SetActive(true);
            arabafiyattext.transform.GetChild(0).GetComponent<Text>().text = carfiyat[i].ToString();
            Selectbuy[0].SetActive(false);
            Selectbuy[1].SetActive(true);
            // Enabled only when affordable. The balance is read at display time, so the button is
            // not refreshed until SelectCar runs again.
            if (PlayerPrefs.GetInt("para") >= carfiyat[i])
            {
                Selectbuy[1].GetComponent<Button>().interactable = true;
            }
            else
            {
                Selectbuy[1].GetComponent<Button>().interactable = false;
            }
                rgb[0].SetActive(false);
                rgb[1].SetActive(false);
                rgb[2].SetActive(false);
                tekervinyl[0].interactable = false;
                tekervinyl[1].interactable = false;
                lockimg.SetActive(true);
                // The last car is never sold: when locked it shows the vote panel and hides both
                // the buy button and the price.
                if (i == cars.Length - 1)
                {
                    CarColorText.SetActive(false);
                    votepanel.SetActive(true);
                    Selectbuy[1].SetActive(false);
                    arabafiyattext.SetActive(false);
                }
                else
                {
                    votepanel.SetActive(false);
                Selectbuy[1].SetActive(true);
                }
            }
        renkmat = i;
        cust.UpdateWheels();
        carname.text = arabaisim[i];
    }
}
