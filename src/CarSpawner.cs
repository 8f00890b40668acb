/*
 * Activates the car chosen on the selection screen, using the saved "cari" index, and hides the
 * rest. Outside the "Otoparktestsurusu" scene it also positions the car and hands its Rigidbody to
 * the ParkManager. Placement depends on Parkur.pb: when true, the car is moved to the last child
 * of the selected track; when false, it stays where it is and its second child is switched on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CarSpawner : MonoBehaviour {
    public static GameObject currcar;
    public GameObject[] cars;
    public Transform spawnpoint;
    public Transform spawnpointp;
    public static int cp;
  private  Parkur p;
    private Transform curr;
    public GameObject current;
	// Use this for initialization
	void Start () {
      // Keeps the static car from the previous run of Start before it is replaced below.
      current = currcar;
        p = FindObjectOfType<Parkur>();
        if (SceneManager.GetActiveScene().name != "Otoparktestsurusu" && Parkur.pb == true) curr = p.parkurlar[MenuLevelEditor.i];
        
        currcar = cars[PlayerPrefs.GetInt("cari")];

        for (int c = 0; c < cars.Length; c++)
        {
            cars[c].SetActive(false);
        }
           
        currcar.SetActive(true);
       
        if (SceneManager.GetActiveScene().name != "Otoparktestsurusu")
        {
            
            if (Parkur.pb == false)
            {
                currcar.transform.GetChild(1).gameObject.SetActive(true);

            }

            if (Parkur.pb == true)
            {
                currcar.transform.position = curr.GetChild(curr.childCount - 1).position;
                currcar.transform.rotation = curr.GetChild(curr.childCount - 1).rotation;
            }
        }

        if (SceneManager.GetActiveScene().name != "Otoparktestsurusu")
        {
            ParkManager parkManager = FindObjectOfType<ParkManager>();
            parkManager.car = currcar.GetComponent<Rigidbody>();
          
                parkManager.temp = currcar.GetComponent<Rigidbody>();
            }

    }
}
