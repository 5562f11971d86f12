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
            // Horizontal drag turns around Y and vertical drag around X, scaled by sensitivity;
            // the reference is reset each frame so only the drag since the last frame is used.
            _rotation.y = (_mouseOffset.x) * _sensitivity;
            _rotation.x = -(_mouseOffset.y) * _sensitivity;
            Vector3 finRot = transform.eulerAngles;
            finRot += _rotation;
            // Limits pitch to 0–30 degrees. eulerAngles wraps negative values to about 360, which
            // then clamps to 30.
            finRot.x = Mathf.Clamp(finRot.x, 0, 30);
            transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, finRot, smoothing * Time.deltaTime);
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

    /// <summary>
    /// Sets the reset flag and returns to scene 1 after 1.1 s.
    /// </summary>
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
