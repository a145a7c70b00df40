/*
 * Flies the player's helicopter from values read off a helicopterMobileControl component. Update
 * copies its inputs and speed while isMove is true and keeps the engine audio in line with the
 * sound setting. FixedUpdate turns those cached values into height changes, a forward force and an
 * eased rotation. When isMove is false, gravity is off and no movement is applied, which is how
 * the pause state freezes the aircraft.
 */
using UnityEngine;
public class PlayerControls : MonoBehaviour {
    private helicopterMobileControl helicopterControl;
    public GameObject kontrolObj;
    private float _v2, _v1, _h1;
    public bool isMove;
    private float inputX;
    private float inputY;
    private float inputZ;
    public float sensitivity = 1f;
    private float turnSpeed = 10.0f;     
    private float maxTurnLean = 70.0f;   
    private float maxTilt = 60.0f;       
    public float speedx = 1.0f;
    public float forwardForce = 100.0f;
    private Vector3 euler = Vector3.zero; 
    private float helikopterHiz = 1f;
    void Awake()
    {
        if (PlayerPrefs.HasKey("isSound"))
        {
            PlayerPrefsX.GetBool("isSound", true);
        }
        if (PlayerPrefsX.GetBool("isSound", true))
        {
            audio.Play();
        }
        else { audio.Pause(); }
        if (!kontrolObj)
        {
            // Falls back to a scene object named helicopterMove when none is assigned;
            // helicopterControl is read from it right after.
            kontrolObj = GameObject.Find("helicopterMove");
        }
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        helicopterControl = kontrolObj.GetComponent<helicopterMobileControl>();
    }
    void Start()
    {
        isMove = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep; 
    }
    void Update()
    {
        if (!kontrolObj)
        {
            kontrolObj = GameObject.Find("helicopterMove");
            helicopterControl = kontrolObj.GetComponent<helicopterMobileControl>();
        }
        if (PlayerPrefsX.GetBool("isSound", true))
        {
            if (!audio.isPlaying)
            {
                audio.Play();
            }
        }
        else if (audio.isPlaying)
        {
            audio.Pause();
        }
        if (isMove)
        {
            GetComponent<Rigidbody>().useGravity = true;
         
            _v1 = helicopterControl._v1;
            _h1 = helicopterControl._h1;
            _v2 = helicopterControl._v2;
            speedx = helicopterControl.speed;
            // Engine pitch follows speed but never drops below 0.36.
            if (speedx > .36f) { audio.pitch = speedx; }
            else { audio.pitch = 0.36f; }
        }
        else
        {
            GetComponent<Rigidbody>().useGravity = false;
        }
    }
    void FixedUpdate()
    {
        if (isMove)
        {
            Vector3 lv= transform.position;
            // Climb or descent from _v1 applies only outside a dead zone from -0.4 to 0.3, at 6
            // units per second at full input.
            if (_v1 > .3f)
            {
                lv.y += _v1 * Time.deltaTime * 6f;
                transform.position = lv;
            }
            else if (_v1 < -.4f)
            {
                lv.y += _v1 * Time.deltaTime * 6f;
                transform.position = lv;
            }
            GetComponent<Rigidbody>().AddRelativeForce(0, 0, speedx * forwardForce * 60 * helikopterHiz);
            // Above a height of 70, _v2 can only bring the helicopter down, which caps altitude;
            // at y 75 a _v2 of 1 does nothing while -1 descends 10 units per second.
            if(transform.position.y<70)
            {
                lv.y += _v2 * Time.deltaTime * 10f;
                transform.position = lv;
            }
            else if (_v2 < 0)
            {
                lv.y += _v2 * Time.deltaTime * 10f;
                transform.position = lv;
            }
            
            inputY = _h1 * .4f;
            inputZ = -_h1 * .4f;
            inputX = _v1* 0.5f;
            // Yaw accumulates without limit while roll and pitch ease 20% per step toward a lean;
            // a full _h1 of 1 turns 4 degrees per step and leans toward -28 degrees of roll.
            euler.y += inputY * turnSpeed;
            euler.z = Mathf.Lerp(euler.z, inputZ * maxTurnLean, 0.2f);
            euler.x = Mathf.Lerp(euler.x, inputX * maxTilt, 0.2f);
            Quaternion rot = Quaternion.Euler(euler);
            // With the default sensitivity of 1 the rotation snaps straight to the target.
            transform.rotation = Quaternion.Lerp(transform.rotation, rot, sensitivity);
        }
    }
}
