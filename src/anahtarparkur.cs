/*
 * Spinning pickup. When an object tagged "Player" enters its trigger, it plays its sound,
 * deactivates the linked kapi object, and hides and disables itself; ResetThs restores all three.
 */
using UnityEngine;

public class Anahtarparkur : MonoBehaviour
{

    public GameObject kapi;
    private float x, self;
    // Start is called before the first frame update

    void Start()
    {

        self = transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 0.3 degrees per frame, so spin speed depends on frame rate.
        transform.localEulerAngles += new Vector3(0, .3f, 0);
    }

    public void ResetThs()
    {
        kapi.SetActive(true);
        GetComponent<MeshRenderer>().enabled = true;
        GetComponent<Collider>().enabled = true;
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            kapi.SetActive(false);
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<Collider>().enabled = false;
        }
    }

}
