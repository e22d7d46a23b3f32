/*
 * Slides a marker each frame toward the transform of the tracked lane, then drops it onto the
 * ground below with a downward raycast and tilts it to the surface normal. Separately, every
 * animationRate seconds of game time it advances a phase counter cycling 1 to 20 and switches four
 * red and four white arrow objects on or off for that phase. Lane changes reach this class only
 * through SetLaneTracked, which just swaps the target, so the visible slide happens gradually over
 * later Updates.
 */
using UnityEngine;

public class LaneMarker : MonoBehaviour {
    public Transform PlayerTrans;
    Transform laneTrackedTrans;

    /// <summary>
    /// Units per second of game time; MoveTowards never overshoots, so the marker stops exactly on
    /// the lane.
    /// </summary>
    public float MovementSpeed = 40f;
    /// <summary>
    /// Seconds of game time between arrow animation steps.
    /// </summary>
    readonly float animationRate = 0.075f;
    public GameObject ArrowRed01, ArrowRed02, ArrowRed03, ArrowRed04;
    public GameObject ArrowWhite01, ArrowWhite02, ArrowWhite03, ArrowWhite04;
    readonly int arrowAnimationPhaseMin = 1;
    readonly int arrowAnimationPhaseMax = 20;
    /// <summary>
    /// Starts at 0, so the first animation step moves it to phase 1.
    /// </summary>
    int arrowAnimationPhase;
    float nextAnimation;
    
    /// <summary>
    /// Raycast mask selecting only layer 8.
    /// </summary>
    LayerMask layerTraversibleGround = 1 << 8;
    float heightOffTheGround = 0.1f;

    public Transform InitLaneTrackedTrans;
    /// <summary>
    /// How far above the player's height the downward ray begins.
    /// </summary>
    float heightCheckStart = 4f;

    void Start () {
        // Start seeds both the first animation time and the initial target, so Move has a
        // transform to follow before the first Update.
        nextAnimation = MyTime.CurrentTime + animationRate;
        SetLaneTracked(InitLaneTrackedTrans);
    }

    void Update() {
        // Move runs before HugTheGround, so the horizontal step is taken first and the height is
        // then rebuilt from the ground under the new x and z.
        Move();
        HugTheGround();
        // CurrentTime is Time.time, which stops advancing while timeScale is zero, so the arrows
        // freeze during a pause.
        if (MyTime.CurrentTime >= nextAnimation) {
            AnimateArrows();
            ResetNextAnimation();
        }
    }
    
    void Move() {
        transform.position = Vector3.MoveTowards(
            transform.position,
            laneTrackedTrans.position,
            MovementSpeed * MyTime.DeltaTime
        );
    }

    public void SetLaneTracked(Transform laneToTrack) {
        // Only the reference is stored; Move reads its position every frame, so later motion of
        // that transform is followed too.
        laneTrackedTrans = laneToTrack.transform;
    }

    // set Y to the ground - relies on raycast
    void HugTheGround() {
        // hugging the ground in the y-axis
        transform.position = new Vector3(
            transform.position.x,
            PlayerTrans.position.y + heightCheckStart,
            transform.position.z
        );
        // The ray starts heightCheckStart above the player's y and reaches 50 units down, so
        // ground as low as 46 units below the player is found.
        RaycastHit hit;

        // Rotation is reset to identity before the cast so that a miss leaves the marker upright.
        transform.rotation = new Quaternion();
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 50f, layerTraversibleGround)) {
            transform.position = hit.point;
            // Rotation is still identity at this point, so this local translate lifts the marker
            // straight up by heightOffTheGround.
            transform.Translate(0f, heightOffTheGround, 0f);
            // Tilts the marker so its up axis matches the ground normal, for example on a ramp.
            transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        } else {
            // With no ground hit within range, the marker is placed at y = 0.
            transform.position = new Vector3(
                transform.position.x,
                0,
                transform.position.z
            );
        }
    }

    // flip arrows full cycle
    void AnimateArrows() {
        // The phase runs 1 to 20 and then wraps to 1; with animationRate 0.075, a full cycle lasts
        // 1.5 seconds.
        arrowAnimationPhase++;
        if (arrowAnimationPhase > arrowAnimationPhaseMax) {
            arrowAnimationPhase = arrowAnimationPhaseMin;
        }

        ChangeArrowAccordingToPhase(arrowAnimationPhase);
    }

    void ChangeArrowAccordingToPhase(int animationPhase) {

        // Phases 1 to 5 each give a different red and white pattern, while phases 6 to 20 all fall
        // to the default of four red arrows, so the pattern plays for 5 steps and then holds for
        // 15. In every case, each arrow index has exactly one of its red or white objects active.
        switch (animationPhase) {
            case 1:
                ArrowRed01.SetActive(true);
                ArrowRed02.SetActive(true);
                ArrowRed03.SetActive(true);
                ArrowRed04.SetActive(false);
                ArrowWhite01.SetActive(false);
                ArrowWhite02.SetActive(false);
                ArrowWhite03.SetActive(false);
                ArrowWhite04.SetActive(true);
                break;
            
            case 2:
                ArrowRed01.SetActive(true);
                ArrowRed02.SetActive(true);
                ArrowRed03.SetActive(false);
                ArrowRed04.SetActive(false);
                ArrowWhite01.SetActive(false);
                ArrowWhite02.SetActive(false);
                ArrowWhite03.SetActive(true);
                ArrowWhite04.SetActive(true);
                break;

            case 3:
                ArrowRed01.SetActive(true);
                ArrowRed02.SetActive(false);
                ArrowRed03.SetActive(false);
                ArrowRed04.SetActive(true);
                ArrowWhite01.SetActive(false);
                ArrowWhite02.SetActive(true);
                ArrowWhite03.SetActive(true);
                ArrowWhite04.SetActive(false);
                break;
            
            case 4:
                ArrowRed01.SetActive(false);
                ArrowRed02.SetActive(false);
                ArrowRed03.SetActive(true);
                ArrowRed04.SetActive(true);
                ArrowWhite01.SetActive(true);
                ArrowWhite02.SetActive(true);
                ArrowWhite03.SetActive(false);
                ArrowWhite04.SetActive(false);
                break;
            
            case 5:
                ArrowRed01.SetActive(false);
                ArrowRed02.SetActive(true);
                ArrowRed03.SetActive(true);
                ArrowRed04.SetActive(true);
                ArrowWhite01.SetActive(true);
                ArrowWhite02.SetActive(false);
                ArrowWhite03.SetActive(false);
                ArrowWhite04.SetActive(false);
                break;
            
            default:
                ArrowRed01.SetActive(true);
                ArrowRed02.SetActive(true);
                ArrowRed03.SetActive(true);
                ArrowRed04.SetActive(true);
                ArrowWhite01.SetActive(false);
                ArrowWhite02.SetActive(false);
                ArrowWhite03.SetActive(false);
                ArrowWhite04.SetActive(false);
                break;
        }
    }

    void ResetNextAnimation() {
        // Measured from the moment of this step, so a late frame pushes later steps back rather
        // than catching up.
        nextAnimation = MyTime.CurrentTime + animationRate;
    }
}
