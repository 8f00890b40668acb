/*
 * Runs a car customization shop for four cars, each with four wheel mount points and one body
 * material. Each car's chosen wheel prefab and vinyl texture are saved by index under "<car>wheel"
 * and "<car>vinyl". Ownership is kept in "wheel<n>" and "vinyl<n>" (1 means owned) and money in
 * "para". The current car comes from CarSelect.renkmat. ChangeWheels and ChangeVinyl preview an
 * item and show the satinalma buy button when it is not owned, buyitem pays for and equips the
 * item, and isItemBought reverts unbought previews.
 */
using UnityEngine;
using UnityEngine.UI;

public class customization : MonoBehaviour
{
    [System.Serializable]
    public struct wheel
    {
        public GameObject[] teker;
    }
    public Cubemap Refprob;
    public Text paran;
    public GameObject satinalma;
    public lerp parayok;
    public lerp siyaharkaplan;
    /// <summary>
    /// Prices use the same indices as wheels and vinyls; the matching price texts show a price
    /// until that item is owned.
    /// </summary>
    public int[] ogefiyatteker;
    public int[] ogefiyatvinyl;
    public Text[] tekerfiyattext;
    public Text[] vinylfiyattext;
    public Texture2D[] vinyls;
    public Material[] bodymats;
    public wheel[] carwheels;
    /// <summary>
    /// Start treats indices 13 to 16 as the four cars' starting wheels and marks them owned, and
    /// the price loops stop four short of the end of this array.
    /// </summary>
    public GameObject[] wheels;
    CarSelect cs;
    /// <summary>
    /// secilenteker and secilenvinyl hold the last previewed indices; buyitem spends on one of them
    /// depending on satinalmatekermi.
    /// </summary>
    int secilenteker;
    int secilenvinyl;
    bool satinalmatekermi;
    public AudioSource buyWheel;
    public AudioSource buySpray;
    private void Start()
    {
        if (!PlayerPrefs.HasKey("para"))
        {
            // A new player starts with 400.
            PlayerPrefs.SetInt("para", 400);
        }
        paran.text = PlayerPrefs.GetInt("para").ToString();
        for (int i1 = 0; i1 < 4; i1++)
        {
            if (!PlayerPrefs.HasKey(i1.ToString() + "wheel"))
            {
                // Car n starts with wheel n+13 and vinyl 0; for example, car 2 gets wheel 15.
                PlayerPrefs.SetInt(i1.ToString() + "wheel", i1 + 13);
                
            }
            if (!PlayerPrefs.HasKey(i1.ToString() + "vinyl"))
            {
                PlayerPrefs.SetInt(i1.ToString() + "vinyl", 0);
            }

        }
        for (int i1 = 1; i1 < vinyls.Length; i1++)
        {
            // Vinyl 0 is marked owned on every pass, and the loop starts at 1, so it is never
            // given a price here.
            PlayerPrefs.SetInt("vinyl0", 1);
            if (!PlayerPrefs.HasKey("vinyl" + i1.ToString()))
            {
                PlayerPrefs.SetInt("vinyl", 0);
            }
            if (PlayerPrefs.GetInt("vinyl" + i1.ToString()) == 0)
            {
                vinylfiyattext[i1].text = ogefiyatvinyl[i1].ToString();
            }
            else
            {
                vinylfiyattext[i1].text = string.Empty;
                // For an owned item the price text is cleared and the second child of the text's
                // parent is hidden.
                vinylfiyattext[i1].transform.parent.GetChild(1).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < wheels.Length - 4; i++)
        {
            if (!PlayerPrefs.HasKey("wheel" + (i).ToString()))
            {
                PlayerPrefs.SetInt("wheel" + i.ToString(), 0);
            }
            if (PlayerPrefs.GetInt("wheel" + i.ToString()) == 0)
            {
                tekerfiyattext[i].text = ogefiyatteker[i].ToString();
            }
            else
            {
                tekerfiyattext[i].text = string.Empty;
                tekerfiyattext[i].transform.parent.GetChild(1).gameObject.SetActive(false);
            }
        }
        for (int i1 = 0; i1 < bodymats.Length; i1++)
        {
            bodymats[i1].SetTexture("_ReflectionMap", Refprob);
        }
        PlayerPrefs.SetInt("wheel13", 1);
        PlayerPrefs.SetInt("wheel14", 1);
        PlayerPrefs.SetInt("wheel15", 1);
        PlayerPrefs.SetInt("wheel16", 1);
        cs = FindObjectOfType<CarSelect>();
        // secilenteker starts as the saved wheel of the car stored under "cari", so isItemBought has
        // a value to check before any wheel is tapped.
        secilenteker = PlayerPrefs.GetInt(PlayerPrefs.GetInt("cari") + "wheel");
        init();
        
            
    }
    /// <summary>
    /// Rebuilds all four cars' wheels and vinyls from the saved per-car keys. Start calls it after
    /// writing the defaults, so every key it reads exists.
    /// </summary>
    void init()
    {
        initializeWheels();
        initializeVinyl();
    }
    public void updatepara()
    {
        paran.text = PlayerPrefs.GetInt("para").ToString();
    }
    /// <summary>
    /// Repeats Start's price-text pass, including vinyl 0, so an item bought by buyitem loses its
    /// price at once.
    /// </summary>
    void UpdateTexts()
    {
        for (int i1 = 0; i1 < vinyls.Length; i1++)
        {
            if (PlayerPrefs.GetInt("vinyl" + i1.ToString()) == 0)
            {
                vinylfiyattext[i1].text = ogefiyatvinyl[i1].ToString();
            }
            else
            {
                vinylfiyattext[i1].text = string.Empty;
                vinylfiyattext[i1].transform.parent.GetChild(1).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < wheels.Length - 4; i++)
        {
          if (PlayerPrefs.GetInt("wheel" + i.ToString()) == 0)
            {
                tekerfiyattext[i].text = ogefiyatteker[i].ToString();
            }
            else
            {
                tekerfiyattext[i].text = string.Empty;
                tekerfiyattext[i].transform.parent.GetChild(1).gameObject.SetActive(false); ;
            }
        }
    }
    /// <summary>
    /// Clears each mount point's children before spawning the saved wheel, so repeated calls do not
    /// stack wheels. Destroy takes effect at the end of the frame, and the old child is gone before
    /// rendering.
    /// </summary>
    void initializeWheels()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int t = 0; t < 4; t++)
            {
                for (int j = 0; j < carwheels[i].teker[t].transform.childCount; j++)
                {
                    Destroy(carwheels[i].teker[t].transform.GetChild(j).gameObject);
                    
                }
                GameObject x = Instantiate(wheels[PlayerPrefs.GetInt(i + "wheel")], carwheels[i].teker[t].transform.position, carwheels[i].teker[t].transform.rotation);
                x.transform.SetParent(carwheels[i].teker[t].transform);

            }
        }
    }
    void initializeVinyl()
    {
        for (int i = 0; i < 4; i++)
        {
            bodymats[i].SetTexture("_DiffuseMap", vinyls[PlayerPrefs.GetInt(i + "vinyl")]);
        }
    }
    /// <summary>
    /// Same rebuild for the current car only; a renkmat of 4 or more is skipped.
    /// </summary>
    public void UpdateWheels()
    {
        for (int i = 0; i < 4; i++)
        {
            if (cs.renkmat < 4)
            {
                for (int j = 0; j < carwheels[cs.renkmat].teker[i].transform.childCount; j++)
                {
                    Destroy(carwheels[cs.renkmat].teker[i].transform.GetChild(j).gameObject);
                }
                GameObject x = Instantiate(wheels[PlayerPrefs.GetInt(cs.renkmat + "wheel")], carwheels[cs.renkmat].teker[i].transform.position, carwheels[cs.renkmat].teker[i].transform.rotation);
                x.transform.SetParent(carwheels[cs.renkmat].teker[i].transform);
            }
        }
    }
    /// <summary>
    /// Previews wheel a on the current car; -1 stands for the car's starting wheel, renkmat+13 (14
    /// for car 1). An unowned wheel shows the buy button, which is interactable only when para
    /// covers ogefiyatteker[a]. An owned wheel is saved as the car's wheel and the button is
    /// hidden. In both cases the wheel is displayed.
    /// </summary>
    public void ChangeWheels(int a)
    {

        if (a == -1)
        {
            a = cs.renkmat + 13;
        }
        secilenteker = a;
        if (PlayerPrefs.GetInt("wheel" + a.ToString()) == 0)
        {
            satinalma.SetActive(true);
            if (PlayerPrefs.GetInt("para") >= ogefiyatteker[a])
            {
                // Marks the pending purchase as a wheel so buyitem spends on secilenteker and not
                // secilenvinyl.
                satinalmatekermi = true;
                satinalma.GetComponent<Button>().interactable = true;
                secilenteker = a;
            }
            else
            {
                satinalma.GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            satinalma.SetActive(false);
            PlayerPrefs.SetInt(cs.renkmat + "wheel", a);
        }
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < carwheels[cs.renkmat].teker[i].transform.childCount; j++)
            {
                Destroy(carwheels[cs.renkmat].teker[i].transform.GetChild(j).gameObject);
            }
            GameObject x = Instantiate(wheels[a], carwheels[cs.renkmat].teker[i].transform.position, carwheels[cs.renkmat].teker[i].transform.rotation);
            x.transform.SetParent(carwheels[cs.renkmat].teker[i].transform);
        }
    }
    /// <summary>
    /// Reverts unbought previews: the wheel goes back to renkmat+13 through ChangeWheels(-1), and
    /// the vinyl goes back to the car's saved index. Owned selections are left alone.
    /// </summary>
    public void isItemBought()
    {
        if (PlayerPrefs.GetInt("wheel" + secilenteker.ToString()) == 0) { ChangeWheels(-1); }
        if (PlayerPrefs.GetInt("vinyl" + secilenvinyl.ToString()) == 0) { ChangeVinyl(PlayerPrefs.GetInt(cs.renkmat.ToString() + "vinyl")); }
    }
    /// <summary>
    /// Relies on a preceding ChangeWheels or ChangeVinyl to set the selection and satinalmatekermi.
    /// The balance is not checked here; the button was made interactable only when para covered the
    /// price. For example, 400 para and a 150 wheel leaves 250.
    /// </summary>
    public void buyitem()
    {
        int para = PlayerPrefs.GetInt("para");
        if (satinalmatekermi)
        {
            PlayerPrefs.SetInt("wheel" + secilenteker.ToString(), 1);
            PlayerPrefs.SetInt("para", para - ogefiyatteker[secilenteker]);
            buyWheel.Play();
            // The wheel is now owned, so calling ChangeWheels again saves it as the car's wheel
            // and hides the buy button.
            ChangeWheels(secilenteker);

        }
        else
        {
            PlayerPrefs.SetInt("vinyl" + secilenvinyl.ToString(), 1);
            PlayerPrefs.SetInt("para", para - ogefiyatvinyl[secilenvinyl]);
            buySpray.Play();
            ChangeVinyl(secilenvinyl);
        }
        
        paran.text = PlayerPrefs.GetInt("para").ToString();
        UpdateTexts();
    }
    /// <summary>
    /// Vinyl counterpart of ChangeWheels: it previews, or saves when owned, and always puts
    /// vinyls[a] on bodymats[renkmat]'s _DiffuseMap.
    /// </summary>
    public void ChangeVinyl(int a)
    {
        secilenvinyl = a;
        if (PlayerPrefs.GetInt("vinyl" + a.ToString()) == 0)
        {
            satinalma.SetActive(true);
            if (PlayerPrefs.GetInt("para") >= ogefiyatvinyl[a])
            {
                satinalmatekermi = false;
                satinalma.GetComponent<Button>().interactable = true;
                secilenvinyl = a;
            }
            else
            {
                satinalma.GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt(cs.renkmat + "vinyl", a);
            satinalma.SetActive(false);
        }
        bodymats[cs.renkmat].SetTexture("_DiffuseMap", vinyls[a]);

    }

}
