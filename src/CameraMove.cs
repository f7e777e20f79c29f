/*
 * Each frame, eases the camera toward the target chosen by the position flags and adjusts its
 * field of view; game over overrides this and moves toward EndTarget. The flags are not exclusive,
 * so when several are set, each Move and FOV change runs in turn within the same frame. Move lerps
 * by speed times deltaTime.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    private Camera MyCamera;

    public Transform BasicTarget;
    public Transform DownTarget;
    public Transform UpTarget;
    public Transform DownRightTarget;
    public Transform EndTarget;

    public bool BasicPosition;
    public bool UpPosition;
    public bool DownPosition;
    public bool DownRightPosition;
    public bool RopePosition;

    [HideInInspector]
    public bool bCameraControl;

    void Start()
    {
        MyCamera = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        CameraAction();
    }

    void CameraAction()
    {
        // Returns early only when all four of these targets are null. DownRightTarget and the
        // targets for the other flags are not checked here.
        if (BasicTarget == null && UpTarget == null && DownTarget == null && EndTarget == null)
        {
            return;
        }

        if (ScoreManager.Call().isGameOver())
        {
            // At 60 fps, a speed of 1 closes about 1.7% of the remaining distance per frame, which
            // gives a slow drift.
            Move(EndTarget, 1f);
            return;
        }

        // bCameraControl picks the zoom target: without it, the FOV narrows at 30 per second and
        // snaps to 60; with it, the FOV widens at 10 per second and snaps to 75.
        if (BasicPosition)
        {
            Move(BasicTarget, 10);

            if (MyCamera.fieldOfView > 60f && !bCameraControl)
            {
                MyCamera.fieldOfView -= 30f * Time.deltaTime;
            }
            else if (!bCameraControl)
            {
                MyCamera.fieldOfView = 60f;
            }

            if (MyCamera.fieldOfView < 75f && bCameraControl)
            {
                MyCamera.fieldOfView += 10f * Time.deltaTime;
            }
            else if (bCameraControl)
            {
                MyCamera.fieldOfView = 75f;
            }
        }

        if (UpPosition)
        {
            // Lerp clamps t to 1, so at 100 and 60 fps (100 × 0.0167 ≈ 1.67) the camera jumps onto
            // the target at once.
            Move(UpTarget, 100);

            if (MyCamera.fieldOfView < 75)
            {
                MyCamera.fieldOfView += 10f * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 75;
            }
        }

        if (DownPosition)
        {
            Move(DownTarget, 40);

            if (MyCamera.fieldOfView < 75)
            {
                MyCamera.fieldOfView += 10f * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 75;
            }
        }

        if (DownRightPosition)
        {
            Move(DownRightTarget, 40);
        }

        // The FOV grows toward 70 only while bCameraControl is false. When it is true, or when the
        // FOV is already 70 or more, the FOV is set to 70 directly.
        if (RopePosition)
        {
            Move(BasicTarget, 40);

            if (MyCamera.fieldOfView < 70f && !bCameraControl)
            {
                MyCamera.fieldOfView += 10f * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 70f;
            }
        }

    }

    void Move(Transform _ApplyPosition, float _fSpeed)
    {
        transform.position = Vector3.Lerp(transform.position, _ApplyPosition.transform.position, _fSpeed * Time.deltaTime);
    }
}
