using UnityEngine;

public class TiaController : MonoBehaviour
{
    private float tilt;
    public float angle;
    public GameObject guong;
    public GameObject guong2;
    // Start is called before the first frame update
    void Start()
    {
        if(guong2 != null)
        {
            // Detaching keeps guong2 from inheriting this object's movement, so only its own world
            // rotation applies.
            guong2.transform.parent = null;
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // Tilt in degrees is local X times angle; e.g. x=0.5, angle=30 gives 15 degrees about Z.
        tilt = (transform.localPosition.x * angle);

        Quaternion target = Quaternion.Euler(0, 0, tilt);
        Quaternion target2 = Quaternion.Euler(0, 0, 2*tilt);

        // Dampen towards the target rotation
        guong.transform.rotation = Quaternion.Slerp(guong.transform.rotation, target,
                Time.deltaTime);
        // guong2 is optional and gets twice the tilt.
        if (guong2 != null)
        guong2.transform.rotation = Quaternion.Slerp(guong2.transform.rotation, target2,
                Time.deltaTime);
    }
}
