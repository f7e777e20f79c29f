/*
 * Sets the assigned camera's field of view back to 60 when an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class OriginalView : MonoBehaviour {

    // 카메라
    public Camera CameraMan;

    void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag == "Player")
        {
            CameraMan.fieldOfView = 60;
        }
    }
}
