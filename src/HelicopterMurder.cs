/*
 * Measures how close the helicopter is to the target on the horizontal plane each frame and
 * switches the scene between a near state and a far state. Awake picks the range and the near
 * threshold for the current level from two tables. Update turns the distance into a closeness
 * value that drives both sliders, the follow camera, the siren, the police car animator, the
 * target arrow and the game component's isSofar flag. OnGUI draws a lock-on marker only while
 * Update has set isDraw and the game component's stopTime is false.
 */
using UnityEngine;
using UnityEngine.UI;
public class HelicopterMurder : MonoBehaviour {
    public Slider murderSlider;
    public Slider helicopterSlider;
    public Transform helicopterTransform,murderTransform;
    public GameObject policeCar;
    public SmoothFollow smt;
    public GameObject sirenObj;
    public Slider _height;
    public Texture2D _locktexture;
    public GameObject _camera;
    public bool isDraw;
    public bool siren1Active;
    public AudioClip sire1;
    public GameObject targetArrow;
    bool isStarDesc;
    bool isDesc;
    public float maxDis=90, disRatio=.6f;
    /// <summary>
    /// Per-level tables indexed by the level number; each holds 30 entries, so the level must be 0
    /// to 29 to index both.
    /// </summary>
    float[] mMaxDis = new float[] { 120, 120, 120, 100, 95, 90, 90, 90, 90, 90, 90, 90, 85, 85, 85, 80, 80, 75,75,70,70,70,65,65,65,60,60,55,50,50 };
    float[] mDisRatio = new float[] { .8f, .7f, .7f, .7f, .7f, .6f,.6f,.6f,.6f,.5f,.5f,.5f,.5f,.5f,.5f,.5f,.5f,.5f,.5f,.5f,.4f,.4f,.4f,.4f,.4f,.4f,.35f,.35f,.35f,0.2f};
    void Awake()
    {
        // The level number is the second underscore-separated part of the scene name, and
        // int.Parse throws if it is not an integer; level 5 gives maxDis 90 and disRatio .6.
        string[] parts = Application.loadedLevelName.Split('_');
        int level = int.Parse(parts[1]);
        maxDis = mMaxDis[level];
        disRatio = mDisRatio[level];
    }
    void Update () {
        Vector3 p = murderTransform.position;
        // Copying the helicopter's height onto the target makes the distance horizontal, so
        // altitude alone never changes closeness.
        p.y = helicopterTransform.position.y;
        float mesafe = Vector3.Distance(helicopterTransform.position, p);
        if (mesafe < maxDis)
        {
            // Closeness runs from 0 at maxDis to 1 directly over the target; with maxDis 90 and a
            // distance of 27 it is 0.7, which beats a disRatio of .6 and takes the near branch.
            float oran = (maxDis - mesafe) / maxDis;
            murderSlider.value = oran;
            helicopterSlider.value = oran;
            if (oran > disRatio)
            {
                smt.distance = Mathf.Lerp(smt.distance, 20, Time.deltaTime);
				smt.height = Mathf.Lerp(smt.height, 40, Time.deltaTime);
                if (!GetComponent<game>().stopTime)
                {
                    sirenObj.SetActive(true);
                }
                else {
                    sirenObj.SetActive(false);
                }
                if (!sirenObj.animation.isPlaying)
                {
                    sirenObj.animation.Play();
                }
                _height.value = 1;
                isDraw = true;
                siren1Active = false;
                if (PlayerPrefsX.GetBool("isSound", true) && !_camera.audio.isPlaying)
                {
                    _camera.audio.Play();
                }
                // isStarDesc is never cleared, so isDesc is armed only on the first approach and
                // at most one star can be taken.
                if (!isStarDesc)
                {
                    isStarDesc = true;
                    isDesc = true;
                }
                policeCar.GetComponent<Animator>().SetBool("come", true);
                policeCar.GetComponent<Animator>().SetBool("out", false);
                policeCar.SetActive(true);
                targetArrow.SetActive(false);
                GetComponent<game>().isSofar = true;
            }
            else
            {
                // After that first approach, falling back into the middle band while time runs
                // removes one star and disarms isDesc.
                if (isDesc && !GetComponent<game>().stopTime) {isDesc = false;
                GetComponent<FinishPageActive>().starCount = GetComponent<FinishPageActive>().starCount-1;
                }
                _camera.audio.Pause();
                smt.distance = Mathf.Lerp(smt.distance, 25, Time.deltaTime);
                smt.height = Mathf.Lerp(smt.height, 15, Time.deltaTime);
                sirenObj.SetActive(false);
                isDraw = false;
                // The extra siren clip plays once as the target enters the outer fifth of the
                // range, beyond 72 units when maxDis is 90; siren1Active stops it replaying every
                // frame until closeness leaves that band.
                if (oran < 0.2f && oran > 0)
                {
                    if (PlayerPrefsX.GetBool("isSound", true) && !siren1Active)
                    {
                        siren1Active = true;
                        AudioSource.PlayClipAtPoint(sire1, _camera.gameObject.transform.position);
                    }
                }
                else
                {
                    siren1Active = false;
                }

                policeCar.GetComponent<Animator>().SetBool("come", false);
                policeCar.GetComponent<Animator>().SetBool("out", true);
                targetArrow.SetActive(true);
                _camera.audio.Pause();
                GetComponent<game>().isSofar = false;
            }
        }
        else
        {
            murderSlider.value = 0f;
            helicopterSlider.value = 0f;
            smt.distance = Mathf.Lerp(smt.distance, 25, Time.deltaTime);
            smt.height = Mathf.Lerp(smt.height, 15, Time.deltaTime);
            sirenObj.SetActive(false);
            isDraw = false;
            siren1Active = false;
           _camera.audio.Pause();
            policeCar.GetComponent<Animator>().SetBool("come", false);
            policeCar.GetComponent<Animator>().SetBool("out", true);
            targetArrow.SetActive(true);
            GetComponent<game>().isSofar = false;
        }
       // Runs after both branches, so turning sound off in settings pauses camera audio that was
       // already playing.
       if (!PlayerPrefsX.GetBool("isSound", true) && _camera.audio.isPlaying)
        {
            _camera.audio.Pause(); 
        }
	}
    private void DrawTargetLockon(Texture2D locktexture, Transform aimtarget, bool locked)
    {
        if (locktexture)
        {
            // WorldToScreenPoint measures y from the bottom while GUI rects measure from the top,
            // hence Screen.height - lockpos.y; subtracting 32 centres the 64-pixel marker.
            Vector3 lockpos = _camera.gameObject.camera.WorldToScreenPoint(aimtarget.transform.position);
            // Unlike Update, the label uses the full 3D distance, floored to a whole number.
            float mesafe = Vector3.Distance(helicopterTransform.position, aimtarget.transform.position);
            GUI.DrawTexture(new Rect(lockpos.x - 32, Screen.height - lockpos.y - 32, 64, 64), locktexture);
            GUI.Label(new Rect(lockpos.x + 40, Screen.height - lockpos.y, 200, 30), "Target " + Mathf.Floor(mesafe) + "m.");

        }
    }
    public Font MyFont;
    private void OnGUI()
    {
        if (isDraw && !GetComponent<game>().stopTime)
        {
            GUI.skin.font = MyFont;
            DrawTargetLockon(_locktexture, murderTransform, true);
        }
    }
}
