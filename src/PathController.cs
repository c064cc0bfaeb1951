/*
 * Drives a level's finish sequence: each frame reveals a spline mesh, then lets the player hold
 * the mouse to run a cutter along a second spline, then lifts the roller group. After that,
 * cameraswitching starts a chain of DOTween tweens, each started from the previous one's
 * OnComplete: the camera moves, the object is placed, the camera zooms, and the win panel appears.
 * The once flag and cutter.clipTo are the only guards between Update's repeated frames and these
 * one-shot steps.
 */
using UnityEngine;
using Dreamteck.Splines;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class PathController : MonoBehaviour
{

    public static PathController instance;
    void Awake()
    {
        // Only the first instance is kept; later ones leave the static untouched and are not
        // destroyed.
        if (!instance)
        {
            instance = this;
        }
    }

    public SplineMesh splineMesh;
    public SplineMesh planeline;
    public SplineFollower cutter;
    public GameObject RollerParent;
    public GameObject LastEffect;

    public Vector3 Lastposition;
    public Vector3 LastRotation;
    public Vector3 LastScale;
    public Vector3 Directionlit;
    public bool decorating;
    public bool once;
    public bool playcuttingsound;
    public Transform TargetCamera;
    public float finalPositionY;
    public float zoomingDistance;
    public float optionalFieldofviewChange;
    public ParticleSystem CutterParticle;
    void Start()
    {
        splineMesh.gameObject.SetActive(true);
        planeline.gameObject.SetActive(true);
        LastEffect.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // From zero at 0.35 per second the mesh is fully revealed after about 2.9 seconds, and
        // Update keeps adding past 1 afterwards.
        splineMesh.clipTo += 0.35f * Time.deltaTime;

        if (splineMesh.clipTo >= 1)
        {
            CanvasManager.Instance.LevelImage.SetActive(false);
            CanvasManager.Instance.Hint.SetActive(false);
            if (!cutter.gameObject.activeInHierarchy && cutter.clipTo != 1f)
            {
                cutter.gameObject.SetActive(true);
                CanvasManager.Instance.tapToCut.gameObject.SetActive(true);
            }

            if (Input.GetMouseButton(0))
            {
                // At 0.2 per second a full cut from zero takes five seconds of holding, and the
                // plane line advances at the same rate so both stay in step.
                cutter.clipTo += 0.2f * Time.deltaTime;
                planeline.clipTo += 0.2f * Time.deltaTime;
                cutter.autoFollow = true;
                CutterParticle.Play();
                if (Audiomanager.Instance)
                {
                    if (cutter.gameObject.activeInHierarchy)
                    {
                        // The isPlaying check stops the sound from restarting on every frame the
                        // button is held.
                        if (!Audiomanager.Instance.CutterAudioSource.isPlaying)
                        {
                            Audiomanager.Instance.PlayCutterSound();
                        }
                    }
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                cutter.autoFollow = false;
                CutterParticle.Stop();
                if (Audiomanager.Instance)
                {
                    if (cutter.gameObject.activeInHierarchy)
                    {
                        Audiomanager.Instance.stopCuttingsound();
                    }
                }
            }
            // The once flag makes the lift, camera nudge and sounds run a single time even though
            // Update keeps calling this branch.
            if (cutter.clipTo == 1 && once == false)
            {
                Debug.Log("cutterturnoff");
                cutter.gameObject.SetActive(false);
                CanvasManager.Instance.tapToCut.gameObject.SetActive(false);
                RollerParent.transform.DOMoveY(finalPositionY, 1.5f).OnComplete(() => CanvasManager.Instance.ActivateDecorateButton());
                // The field of view is widened by optionalFieldofviewChange here and narrowed back
                // by the same amount in cameraswitching.
                Camera.main.DOFieldOfView(Camera.main.fieldOfView + optionalFieldofviewChange, 1f);
                Camera.main.transform.DOMoveY(Camera.main.transform.position.y + 1f, 1f);
                if (Audiomanager.Instance)
                {
                    Audiomanager.Instance.stopCuttingsound();
                    Audiomanager.Instance.PlayLiftingSound();
                }
                once = true;
            }

        }
    }

    public void cameraswitching()
    {
        Camera.main.transform.DORotateQuaternion(TargetCamera.rotation, 1f);

        // This is set instantly, not tweened, while position and rotation animate.
        Camera.main.fieldOfView = Camera.main.fieldOfView - optionalFieldofviewChange;
        Camera.main.transform.DOMove(TargetCamera.position, 2f).OnComplete(() =>
        PlacingObjectInPosition());

        // Needs an object named exactly Directional Light in the scene, or Find returns null and
        // the transform access throws.
        GameObject.Find("Directional Light").transform.DORotate(Directionlit, 1, RotateMode.Fast);

    }

    public void PlacingObjectInPosition()
    {
        RollerParent.transform.DOMove(Lastposition, 1.5f).OnComplete(() => zoomingCamera());
        // Rotation and scale snap at once while the position tweens over 1.5 seconds.
        RollerParent.transform.rotation = Quaternion.Euler(LastRotation);
        RollerParent.transform.localScale = LastScale;

    }

    public void zoomingCamera()
    {
        if (Audiomanager.Instance)
        {
            Audiomanager.Instance.PlayLiftingSound();
        }
        // Narrows the field of view by zoomingDistance over 1.6 seconds, and only then shows the
        // win panel.
        Camera.main.DOFieldOfView(Camera.main.fieldOfView - zoomingDistance, 1.6f).OnComplete(() => ActivatingWinpanel());

    }

    public void ActivatingWinpanel()
    {
        CanvasManager.Instance.levelWinPanel.SetActive(true);
        LastEffect.SetActive(true);
        if (Audiomanager.Instance)
        {
            Audiomanager.Instance.PlayLastParticleSound();
        }
    }
}
