/*
 * Couples this object to another body through its ConfigurableJoint. Entering a trigger named
 * "arka" records that object, shows a pulsing button wired to attach, and moves the camdegisim
 * preset pos[0] back. attach then toggles between connecting the joint at the "arka" point and
 * releasing it. resetme returns the object to its start pose with the joint locked and empty. The
 * attached flag gates the trigger reactions, so a coupled trailer does not show the button or
 * shift the camera.
 */
using UnityEngine;
using UnityEngine.UI;
public class attachtrailer : MonoBehaviour
{
    // Start is called before the first frame update
    public ConfigurableJoint cj;
    public GameObject buton;
    public GameObject ot;
    public Vector3 pos;
    public Vector3 rot;
    public camdegisim cd;
    public bool attached;
    float x;
    LevelEditor l;
    void Start()
    {
        l = FindObjectOfType<LevelEditor>();
        cd = FindObjectOfType<camdegisim>();
        cj = GetComponent<ConfigurableJoint>();
        // Start pose saved for resetme.
        pos = transform.position;
        rot = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {

        if (!attached && buton.gameObject.activeInHierarchy)
        {
            // PingPong of Time.time / 5 over 0.1 gives a scale that goes from 0.95 to 1.05 and
            // back once per second.
            x = 0.95f + Mathf.PingPong(Time.time / 5, 0.1f);
            buton.transform.localScale = new Vector3(x, x, x);
        }
    }
    public void resetme()
    {
        cj.autoConfigureConnectedAnchor = true;
        // The object is inactive while its position and rotation are restored, then switched back
        // on.
        gameObject.SetActive(false);
        transform.position = pos;
        transform.eulerAngles = rot;
        gameObject.SetActive(true);
        cj.connectedBody = null;
        cj.angularXMotion = ConfigurableJointMotion.Locked;
        cj.angularYMotion = ConfigurableJointMotion.Locked;
        cj.angularZMotion = ConfigurableJointMotion.Locked;
        buton.SetActive(false);
        cd.pos[0] = new Vector3(0, 1.5f, -3);
        attached = false;
      
    }
    public void attach()
    {
        // An empty connectedBody means not coupled, so the same button both connects and
        // disconnects.
        if (cj.connectedBody == null)
        {
            l.looktrailer = false;
            cj.autoConfigureConnectedAnchor = false;
            // With automatic configuration off, the anchor is set by hand to the "arka" object's
            // local position, which is expressed in its parent's space; that parent is the body
            // connected below.
            cj.connectedAnchor = ot.transform.localPosition;
            cj.angularXMotion = ConfigurableJointMotion.Free;
            cj.angularYMotion = ConfigurableJointMotion.Free;
            cj.angularZMotion = ConfigurableJointMotion.Free;
            cj.connectedBody = ot.transform.parent.GetComponent<Rigidbody>();
          
                cd.pos[0] = new Vector3(0, 2.7f, -6.2f);
                buton.SetActive(false);
            attached = true;
            

        }
        else
        {
            l.looktrailer = true;
            // Disconnecting leaves angular motion free, unlike resetme, which locks it.
            cj.autoConfigureConnectedAnchor = true;
            cj.connectedBody = null;
            cj.angularXMotion = ConfigurableJointMotion.Free;
            cj.angularYMotion = ConfigurableJointMotion.Free;
            cj.angularZMotion = ConfigurableJointMotion.Free;
            buton.SetActive(true);

            attached = false;

        }



    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "arka")
        {
            ot = other.gameObject;
            if (!attached) cj.autoConfigureConnectedAnchor = true;
            // Clearing listeners first stops repeated trigger entries from registering attach
            // several times, which would toggle the joint more than once per click.
            buton.GetComponent<Button>().onClick.RemoveAllListeners();
            buton.GetComponent<Button>().onClick.AddListener(attach);
           if(!attached) buton.SetActive(true);



            if (!attached) cd.pos[0] = new Vector3(0, 2.3f, -6);

        }
        
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "arka")
        {
            ot = other.gameObject;
        }
    }
    void OnTriggerExit(Collider other)
    {
            if (other.gameObject.name == "arka")
        {
          
               if(!attached)  buton.SetActive(false);
            
              if (!attached) cd.pos[0] = new Vector3(0, 1.5f, -3);

            }
    }
}
