using UnityEngine;
using UnityEngine.UI;

public class EditCameraManager : MonoBehaviour {
    Transform t;
    Camera c;
    float fScrollWheel;

	// Use this for initialization
	void Start () {
        t = gameObject.GetComponent<Transform>();
        c = gameObject.GetComponent<Camera>();
    }
	
	// Update is called once per frame
	void Update () {
        // Steps are 2 units per frame with no deltaTime, so speed rises with frame rate. Opposite
        // keys held together cancel out.
        if (Input.GetKey(KeyCode.A))
        {
            t.localPosition = t.localPosition + new Vector3(-2,0,0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            t.localPosition = t.localPosition + new Vector3(2, 0, 0);
        }
        if (Input.GetKey(KeyCode.W))
        {
            t.localPosition = t.localPosition + new Vector3(0, 2, 0);
        }
        if (Input.GetKey(KeyCode.S))
        {
            t.localPosition = t.localPosition + new Vector3(0, -2, 0);
        }
        fScrollWheel = Input.GetAxis("Mouse ScrollWheel");
        // Wheel up gives a positive axis, which shrinks orthographicSize and zooms in, down to
        // a size of 1.
        c.orthographicSize = Mathf.Max(c.orthographicSize - fScrollWheel * 15f, 1f);
    }
}
