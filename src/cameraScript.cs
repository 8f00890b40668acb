/*
 * Moves a HandHeldCam toward a chosen target transform and lets the player drag its pivot's yaw
 * with the mouse. After release, the pivot eases back to its starting rotation. The rotating and
 * released flags coordinate the two: while dragging, position following stops, and once the pivot
 * matches the start rotation again both flags are cleared.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
public class cameraScript : MonoBehaviour
{
    public HandHeldCam handheld;
    public Transform current;
    public float followspeed;
    Transform pivot;
    public float smooth = 10f;
    Quaternion startrotation;
    public bool rotating;
    public bool released = true;
    public GameObject[] deactivatedPanels;
    public GameObject[] activatedPanels;
    // Start is called before the first frame update
    void Start()
    {
       handheld.m_FollowSpeed = followspeed;
        pivot = handheld.transform.parent;
        startrotation = pivot.rotation;

    }
    bool Approx(Vector3 a, Vector3 b)
    {
        // Positions within 0.01 units count as reached, which ends the position lerp.
        if (Vector3.Distance(a, b) < .01f) return true;
        else return false;
    }
    bool ApproxF(float a, float b)
    {
        if (Mathf.Abs(a - b) < 0.001f) return true;
        else return false;
    }
    // Update is called once per frame
    void Update()
    {
        if (!Approx(handheld.transform.position, current.position)&&!rotating)
        {
           
            handheld.transform.position = Vector3.Lerp(handheld.transform.position, current.position, smooth * Time.deltaTime);

        }

        

        // Compares only the y component of the quaternions, within 0.001, not the yaw angle in
        // degrees.
        if (!ApproxF(pivot.rotation.y, startrotation.y)&&released)
        {
           
            pivot.rotation = Quaternion.Lerp(pivot.rotation, startrotation, 10 * Time.deltaTime);
        }
        
       if(ApproxF(pivot.rotation.y, startrotation.y))
        {
         
            rotating = false;
            released = false;
        }
        
    }
    /// <summary>
    /// Also swaps the UI panels: every deactivated panel is hidden and every activated one is shown
    /// before the target is set.
    /// </summary>
    public void SetStartPosition(Transform a)
    {
        for(int i = 0; i < deactivatedPanels.Length; i++)
        {
            deactivatedPanels[i].SetActive(false);
        }
        for(int i = 0; i < activatedPanels.Length; i++)
        {
            activatedPanels[i].SetActive(true);
        }
        current = a;
    }
    public void SetPosition(Transform a)
    {
        current = a;
    }
    public void MovePos()
    {
        rotating = true;
        released = false;
        float z = pivot.localEulerAngles.y;
        z = Mathf.Lerp(z, z + Input.GetAxis("Mouse X")*20, 10 * Time.deltaTime);
        // Yaw is applied only outside the band from 50 to 220 degrees, so drags that would land
        // inside it are ignored.
        if (z < 50 || z > 220)
        {
            pivot.eulerAngles = new Vector3(pivot.eulerAngles.x, z, pivot.eulerAngles.z);
        }
    }

    public void release()
    {
        released = true;
    }
}
