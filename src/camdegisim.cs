/*
 * Switches the chase camera between preset views and a free orbit view. state picks an entry in
 * pos and rot: for states below 3 the camera eases toward that preset each frame. In states 0 and
 * 1 the followed target is also turned to face backward or forward. State 3 hands rotation to
 * mouse or touch drag on the parent and turns off AutoCam's own rotation. attachtrailer rewrites
 * pos[0] to move the near preset, and the chosen state is saved in "camd" only when Parkur.pb is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
public class camdegisim : MonoBehaviour
{
    // Start is called before the first frame update
    public Text reversor;
    public Vector3[] pos;
    public Vector3[] rot;
    public int state;
    /// <summary>
    /// x and y are the pitch and yaw used in the orbit view.
    /// </summary>
    public float x,y,scale,z;
    AutoCam cam;
    Transform target;
    public Vector2 deltax,deltay;
    public MobileInput mb;
    public bool lookreverse;
    float timerf;
    public int lookbackbool;
    public float cameraturndelay = 0.5f;

    void Start()
    {
       
     

     cam = transform.parent.GetComponent<AutoCam>();
      mb = FindObjectOfType<MobileInput>();
    // target may still be null here; Update keeps fetching it from the AutoCam until it is set.
    target = cam.targetz;
       if (!PlayerPrefs.HasKey("camd"))
            PlayerPrefs.SetInt("camd", 0);
        // The saved view is restored only when Parkur.pb is true; otherwise the saved value is
        // reset to 0 and the view starts at state 0.
        if (Parkur.pb)state = PlayerPrefs.GetInt("camd");
else
        {
            PlayerPrefs.SetInt("camd", 0);
        }
        transform.localPosition = pos[state];
        transform.localEulerAngles = rot[state];
        lookbackbool =PlayerPrefs.GetInt("lookback");
    }
    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            target = cam.targetz;
           

        }
        
        // Automatic look-back runs only when the saved "lookback" preference is 0; otherwise only
        // arkaonebak changes it.
        if (lookbackbool == 0)
        {
            // Two thresholds give hysteresis: reversing faster than 1 turns the rear view on, and
            // moving forward faster than 0.5 turns it off. Slower motion leaves the view as it
            // was.
            if (mb.vb.reversing && mb.vb.velMag > 1f)
            {
                lookreverse = true;
            }
            if (!mb.vb.reversing && mb.vb.velMag > 0.5f)
            {
                lookreverse = false;
            }  
           
        }

        if (state < 3)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, pos[state], 10 * Time.deltaTime);
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, rot[state], 5 * Time.deltaTime);

           
        }
          
        if (lookreverse)
        {
           
            if (state < 2)
            {
                // Eases yaw toward 180 degrees, keeping pitch and roll; the branch below does the
                // same toward 0.
                if(target!=null)target.localEulerAngles = Vector3.Lerp(target.localEulerAngles, new Vector3(target.localEulerAngles.x, 180f, target.localEulerAngles.z), 20 * Time.deltaTime);
            }
        }
        else if(!lookreverse)
        {
            
            if (state < 2)
            {
                if(target!=null)target.localEulerAngles = Vector3.Lerp(target.localEulerAngles, new Vector3(target.localEulerAngles.x, 0f, target.localEulerAngles.z), 20 * Time.deltaTime);
          
            }
        }
         

        if (state == 3)
        {
            cam.allowrotation = false;
            if (!Application.isMobilePlatform)
            {
                x = Mathf.Lerp(x, x + Input.GetAxis("Mouse Y") * -200, 10 * Time.deltaTime);
                y = Mathf.Lerp(y, y + Input.GetAxis("Mouse X") * -200, 10 * Time.deltaTime);
                // Pitch is held between 300 and 355 degrees.
                x = Mathf.Clamp(x, 300, 355);
                transform.parent.eulerAngles = new Vector3(x, y, 0);
            }
            if (Application.isMobilePlatform)
            {
                foreach (Touch t in Input.touches)
                {
                    // Touches count only in the central half of the screen on both axes, between
                    // one quarter and three quarters, and only when a single finger is down.
                    if (t.position.x > Screen.width / 4)
                    {
                        if (t.position.x < Screen.width - Screen.width / 4)
                        {
                            if (t.position.y > Screen.height / 4)
                            {
                                if (t.position.y < Screen.height - Screen.height / 4)
                                {
                                    if (Input.touchCount == 1)
                                    {
                                        x = Mathf.Lerp(x, x + t.deltaPosition.y * -1, 10 * Time.deltaTime);
                                        y = Mathf.Lerp(y, y + t.deltaPosition.x, 10 * Time.deltaTime);
                                    }
                                    
                                }
                            }
                        }
                    }
                    
                    x = Mathf.Clamp(x, 300, 355);
                }
                transform.parent.eulerAngles = new Vector3(x, y, 0);
            }
          
        }
    }
    public void arkaonebak()
    {
        lookreverse = !lookreverse;
        
    }

    public void degis()
    { state += 1;
        if (state > pos.Length)
        {
            state = 0;
        }
        if (state == 3)
        {x = 310;
            y = 210;
            
            
        }
        else
        {
            cam.allowrotation = true;
            if (Parkur.pb) PlayerPrefs.SetInt("camd", state);
        }

    }
}
