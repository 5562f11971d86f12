/*
 * Rotates this transform by dragging in the car select scene. A drag starts on a mouse press while
 * the scene is CAR_SELECT, or on OnMouseDown over its collider, and ends on release. Each frame,
 * the mouse movement since the last frame becomes yaw and pitch, and pitch is limited. ResetCam
 * loads scene 1 after 1.1 s.
 */
using UnityEngine;

public class DragMouseOrbit : MonoBehaviour
{
    public float _sensitivity;
    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
    private Vector3 _rotation;
    private bool _isRotating;
    public float minCameraLimit;
    public Transform cam;
    public Vector3 originalPos;
    public Quaternion originalRot;
    bool reset;
    public float smoothing = 10;
    void Start()
    {
        _rotation = Vector3.zero;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (GameConstants.constants.currentScene == GameConstants.Scenes.CAR_SELECT)
            {
                _isRotating = true;
            }
            _mouseReference = Input.mousePosition; 
        }
        if (_isRotating)
        {

            _mouseOffset = (Input.mousePosition - _mouseReference);
            // Example: with sensitivity 0.2, moving 10 px right and 5 px up gives yaw +2 and pitch
            // -1 for this frame.
            _rotation.y = (_mouseOffset.x) * _sensitivity;
            _rotation.x = -(_mouseOffset.y) * _sensitivity;
            Vector3 finRot = transform.eulerAngles;
            // eulerAngles reads a pitch just below zero as about 360, so the pitch is taken as a
            // signed angle (about -1) before it is limited and eased.
            finRot.x = Mathf.DeltaAngle(0, finRot.x);
            Vector3 startRot = finRot;
            finRot += _rotation;
            // Limits pitch to 0–30 degrees.
            finRot.x = Mathf.Clamp(finRot.x, 0, 30);
            // Moves only part of the way each frame: smoothing 10 at 0.016 s per frame gives t =
            // 0.16, so 16% of the step. Lerp caps t at 1.
            transform.eulerAngles = Vector3.Lerp(startRot, finRot, smoothing * Time.deltaTime);
            // Resetting the reference makes the next offset a per-frame delta rather than the
            // distance from the press point.
            _mouseReference = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            _isRotating = false;
        }
    }
     
    void OnMouseDown()
    {
        _isRotating = true;
        _mouseReference = Input.mousePosition;
    }

    void OnMouseUp()
    {
        _isRotating = false;
    }

    public void ResetCam()
    {
        reset = true;
        Invoke("Back", 1.1f);
    }

    void Back()
    {
        Application.LoadLevel(1);
    }
}
