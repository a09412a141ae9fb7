/*
 * Runs one persistent viewer controller that cycles a camera through preset viewpoints, cycles
 * colour styles, and swaps scene setups behind a brief fade flash. UpdateCam starts two coroutines
 * that ease the camera's position and rotation toward the next viewpoint. When the rotation
 * finishes, MovingComplete loads that viewpoint's look limits and resets the drag state. RotateCam
 * then turns the camera around that viewpoint's base orientation, using drag deltas passed in by
 * callers. UpdateSetup is refused while a flash or a move is running; FlashIn fades the flash in,
 * swaps the setup, and hands off to FlashOut.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One camera viewpoint: tr gives the target pose, and the limits give the total look range in
/// degrees, split evenly either side of the base orientation.
/// </summary>
[System.Serializable]
public class LeLoftCameras {
    public Transform tr;
    public string name = "TBD";
    public float limitX = 180f;
    public float limitY = 90f;
}

public class LeLoft : MonoBehaviour {
    //singleton
    public static LeLoft instance = null;
    /// <summary>
    /// The first LeLoft to wake becomes the instance and survives scene loads; any later copy
    /// destroys its own GameObject.
    /// </summary>
    private static bool instanceExists = false;

    private void Awake () {
        if (!instanceExists) {
            instance = this;
            instanceExists = true;
            DontDestroyOnLoad(gameObject);
        }
        else {
            Destroy(gameObject);
        }
    }

    //*****************************************
    //* SETUPS **********
    public GameObject[] setups;
    /// <summary>
    /// Selects which style list applies: setup 0 uses styles, every other setup uses stylesSecond.
    /// </summary>
    private int currentSetup;
    public GameObject flashObject;
    private bool isFlashing = false;
    public float flashDuration = 0.09f;
    public float flashHangDuration = 0.05f;

    //*****************************************
    //* CAMERAS **********
    //cameras
    public Transform cam;
    public LeLoftCameras[] cameras;
    private int currentCam;

    //style
    public LeLoftStyle[] styles;
    public LeLoftStyle[] stylesSecond;
    [HideInInspector]
    public int currentStyle;

    //position transition
    public float transitionDuration = 1f;
    private float transitionTimer;
    private Coroutine translating, rotating;
    public AnimationCurve myCurve;

    //mouse interaction
    [HideInInspector]
    public bool isMoving;

    [HideInInspector]
    public bool isOverUi = false;

    //mouse rotation
    private Vector2 clampInDegrees = new Vector2(360, 180);

    public Vector2 sensitivity = new Vector2(2f, 2f);
    public Vector2 touchSensitivity = new Vector2(1f, 1f);

    public Vector2 smoothing = new Vector2(3f, 3f);

    /// <summary>
    /// _mouseAbsolute holds the accumulated look offset in degrees; _smoothMouse holds the smoothed
    /// per-call delta.
    /// </summary>
    private Vector2 _mouseAbsolute = new Vector2();
    private Vector2 _smoothMouse = new Vector2();

    public Vector2 targetDirection;




    void Start () {
        //disable mouse as touch controlls
        Input.simulateMouseWithTouches = false;

        //intialize mouse look
        clampInDegrees = new Vector2(cameras[0].limitX, cameras[0].limitY);
        // currentCam is 0 at this point, so these limits and this base direction both come from
        // the first viewpoint.
        targetDirection = cameras[currentCam].tr.localRotation.eulerAngles;
        _mouseAbsolute = new Vector2();
        _smoothMouse = new Vector2();
    }

    public void LoadEnv () {

    }

    //call for Vx control from GUI buttons
    public void RotateCam (Vector2 deltaPosition) {

        var targetOrientation = Quaternion.Euler(targetDirection);

        // Scaling by smoothing and then lerping by 1/smoothing damps jitter. For example, with
        // smoothing 3 and a delta of 1, the delta scales to 3, and a _smoothMouse of 0 moves a
        // third of the way, to 1.
        deltaPosition = Vector2.Scale(deltaPosition, smoothing);
        _smoothMouse.x = Mathf.Lerp(_smoothMouse.x, deltaPosition.x, 1f / smoothing.x);
        _smoothMouse.y = Mathf.Lerp(_smoothMouse.y, deltaPosition.y, 1f / smoothing.y);

        _mouseAbsolute += _smoothMouse;

        // A limit of 360 or more leaves that axis free. A limitX of 180 clamps the yaw to between
        // -90 and 90.
        if (clampInDegrees.x < 360)
            _mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);

        if (clampInDegrees.y < 360)
            _mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);

        // Pitch goes around the base orientation's right axis, then the base orientation is
        // applied, then yaw goes around world up expressed in camera space, so yaw stays level.
        var xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);
        cam.localRotation = xRotation;

        //main cam transform rotation
        cam.localRotation *= targetOrientation;

        var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, cam.InverseTransformDirection(Vector3.up));
        cam.localRotation *= yRotation;
    }

    /// <summary>
    /// Both branches wrap currentStyle back to 0 after the last entry of whichever list the current
    /// setup uses.
    /// </summary>
    public void UpdateStyle () {
        if (currentSetup == 0) {
            currentStyle += 1;
            if (currentStyle > styles.Length - 1) {
                currentStyle = 0;
            }
            UpdateStyle(currentStyle);
        }
        else {
            currentStyle += 1;
            if (currentStyle > stylesSecond.Length - 1) {
                currentStyle = 0;
            }
            UpdateStyle(currentStyle);
        }
    }

    public void UpdateStyle (int stl) {
        (currentSetup == 0 ? styles : stylesSecond)[stl].SetColors();
    }

    public void UpdateCam () {
        currentCam += 1;
        if (currentCam > cameras.Length - 1) {
            currentCam = 0;
        }

        #region position
        // Halts a move still in progress, so the new move starts from the current pose. A setup
        // flash runs on.
        if (translating != null) StopCoroutine(translating);
        if (rotating != null) StopCoroutine(rotating);
        // Both coroutines share transitionDuration and myCurve, so position and rotation arrive
        // together.
        translating = StartCoroutine(Translate(cameras[currentCam].tr));
        rotating = StartCoroutine(Rotate(cameras[currentCam].tr));
        #endregion
    }

    public void UpdateSetup () {
        // Refusing here keeps a setup swap from overlapping an active flash or a camera move.
        if (!isFlashing && !isMoving) {
            //switch setup
            StartCoroutine(
                FlashIn(flashObject.GetComponent<Renderer>().material)
                );
        }
    }

    public void UpdateSetup (bool flashDone) {
        int cachedSetup = currentSetup;
        // Wraps around, so with three setups the order is 0, 1, 2, 0.
        currentSetup++;
        if (currentSetup > setups.Length - 1) {
            currentSetup = 0;
        }

        //switch style to def
        UpdateStyle(0);

        // The old setup is hidden before the new one is shown, while the flash is fully opaque.
        setups[cachedSetup].SetActive(false);
        setups[currentSetup].SetActive(true);
    }

    IEnumerator Translate(Transform target) {
        // isMoving is cleared only by MovingComplete at the end of Rotate.
        isMoving = true;
        float t = 0.0f;
        //transform
        Vector3 startingPos = cam.position;
        while (t < 1.0f) {
            // Progress scales with timeScale. With a duration of 1 at 60 fps, the move takes about
            // 60 frames.
            t += Time.deltaTime * (Time.timeScale / transitionDuration);

            float easeT = myCurve.Evaluate(t);
            cam.position = Vector3.Lerp(startingPos, target.position, easeT);
            yield return 0;
        }
    }

    IEnumerator Rotate(Transform target) {
        float t = 0.0f;
        //rotation
        Quaternion startingRot = cam.localRotation;
        while (t < 1.0f) {
            t += Time.deltaTime * (Time.timeScale / transitionDuration);

            float easeT = myCurve.Evaluate(t);
            cam.localRotation = Quaternion.Lerp(startingRot, target.localRotation, easeT);
            yield return 0;
        }

        // The short pause lets the final pose settle before MovingComplete resets the look state
        // around it.
        yield return new WaitForSeconds(0.1f);
        MovingComplete();
    }

    void MovingComplete () {
        //update limits
        clampInDegrees = new Vector2(cameras[currentCam].limitX, cameras[currentCam].limitY);
        //intialize mouse look
        targetDirection = cameras[currentCam].tr.localRotation.eulerAngles;
        // Resetting the offsets makes the next RotateCam start exactly at the new viewpoint's
        // pose.
        _mouseAbsolute = new Vector2();
        _smoothMouse = new Vector2();

        isMoving = false;
    }

    //flash mat
    IEnumerator FlashIn (Material mat) {
        isFlashing = true;
        flashObject.SetActive(true);
        float startTime = Time.time;
        // Alpha rises linearly from 0 toward 1 over flashDuration, judged by Time.time.
        while ((Time.time - startTime) < flashDuration) {

            float _pr = (Time.time - startTime) / flashDuration;
            mat.SetFloat("_Alpha", Mathf.Lerp(0, 1, _pr));
            yield return true;
        }

        yield return new WaitForSeconds(flashHangDuration);
        // The setup swap happens at full opacity, after flashHangDuration, and then the fade out
        // starts as a separate coroutine.
        UpdateSetup(true);
        StartCoroutine(FlashOut(mat));
    }
    IEnumerator FlashOut (Material mat) {
        float startTime = Time.time;
        while ((Time.time - startTime) < flashDuration) {

            float _pr = (Time.time - startTime) / flashDuration;
            mat.SetFloat("_Alpha", Mathf.Lerp(1, 0, _pr));
            yield return true;
        }
        flashObject.SetActive(false);
        // isFlashing stays true through both fades, so UpdateSetup stays blocked until the flash
        // object is hidden again.
        isFlashing = false;
    }

    /// <summary>
    /// Restores style 0 and a hidden, transparent flash, so the shared material is not left
    /// mid-fade on exit.
    /// </summary>
    void OnApplicationQuit () {
        //switch style back to def
        UpdateStyle(0);

        //hide the flash fx
        Material mat = flashObject.GetComponent<Renderer>().material;
        mat.SetFloat("_Alpha", 0);
        flashObject.SetActive(false);
    }
}
