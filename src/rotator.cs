/*
 * Eases this object's rotation toward a stored Euler target every frame. SetRot changes the
 * target's yaw from horizontal mouse movement on desktop or from touch drag on mobile.
 */
using UnityEngine;

public class rotator : MonoBehaviour
{
    private Vector3 rot;
    public float smooth = 10f;
    // Start is called before the first frame update
    void Start()
    {
        rot = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rot), smooth * Time.deltaTime);
        
    }
    public void SetRot()
    {
        float z = rot.y;
        print("p");
        if (!Application.isMobilePlatform)
        {
            // Mouse movement is scaled by -200, so the yaw turns opposite to the mouse direction.
            z = Mathf.Lerp(z, z + Input.GetAxis("Mouse X") * -200, 10 * Time.deltaTime);
        }
        if (Application.isMobilePlatform)
        {
            foreach (Touch t in Input.touches)
            {
                // A new touch resyncs the target to the current rotation.
                if (t.phase == TouchPhase.Began) rot = transform.eulerAngles;
              
                if (t.phase == TouchPhase.Moved)
                {
                    z = rot.y + t.deltaPosition.x;
                }

            }

        }
        rot = new Vector3(rot.x, z, rot.z);
    }

}
