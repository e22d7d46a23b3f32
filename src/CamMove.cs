/*
 * Each physics step eases the camera body toward an offset from the player and clamps its height.
 * If enabled, it raises the camera above geometry found by two downward rays, then aims it at a
 * marker. The steps run in that order so the final look direction uses the final position.
 */
using UnityEngine;

public class CamMove : MonoBehaviour {
    public Transform CameraBody;
    public Transform Player;
    public Transform LookAtMarker;
    
    public float HorizontalCamScale = 0.85f;
    public float VerticalCamScale = 1f;
    public float VerticalPositionLowerLimit = -5f;
    /// <summary>
    /// Multiplied by delta time to form the Lerp factor, so larger values follow the player more
    /// tightly.
    /// </summary>
    private float speedMultiplier = 20;      //used to smooth for Lerp
    
    public Vector3 PositionOffset = new Vector3(0, 2.73f, -4);    //used to determine the camera's angle relative to the player;
                                                // camera is vertically to positioned at 2.73m and backwards 4m in my current set-up
                                                // camera's immune to x-position change so no need to specify horizontal
    public bool preventVerticalBlocking = true;
    public float dodgeHeight = 10;
    public float obstacleHeightAffordance = 0.5f;
    private float heightCheckStart = 5;
    private float horizontalOffsetForVerticalCollisionChecks = 0.5f;
	
	public void FixedUpdate() {
        Move();
		LimitPosition();
		if (preventVerticalBlocking) PreventVerticalCollision();
        Rotate();
    }
	
	void Move() {
        if (Player) {
			Vector3 offsetFromPlayerPosition = Player.position + PositionOffset;
			// Scaling applies to the world position after the offset is added; for example, player
			// x 10 gives a target x of 8.5 at the default scale.
			offsetFromPlayerPosition.x = offsetFromPlayerPosition.x * HorizontalCamScale;
			offsetFromPlayerPosition.y = offsetFromPlayerPosition.y * VerticalCamScale;
			// Lerp clamps its factor to 1, so with a delta of 0.05 or more the camera snaps
			// straight to the target.
			CameraBody.position = Vector3.Lerp(CameraBody.position, offsetFromPlayerPosition, MyTime.DeltaTime * speedMultiplier);
        }
    }
	
	void LimitPosition() {
		// Only the height is clamped; x and z are kept.
		if(CameraBody.position.y < VerticalPositionLowerLimit) {
			CameraBody.position = new Vector3(CameraBody.position.x, VerticalPositionLowerLimit, CameraBody.position.z);
		}
	}
	
	void PreventVerticalCollision() {
		RaycastHit hit;
		// Rays start 5 units above the camera, 0.5 units to each side, and reach 20 units down, so
		// they test up to 15 units below the camera.
		Vector3 leftPoint = new Vector3(CameraBody.position.x - horizontalOffsetForVerticalCollisionChecks, CameraBody.position.y + heightCheckStart, CameraBody.position.z);
		if (Physics.Raycast(leftPoint, Vector3.down, out hit, 20)) {
			// For example, a hit at y 3 with the camera at y 3.2 gives 3.5 > 3.2, so the camera
			// jumps to y 13 (hit plus dodgeHeight 10).
			if (hit.point.y + obstacleHeightAffordance > CameraBody.position.y) {
				Vector3 heightModification = CameraBody.position;
				heightModification.y = hit.point.y + dodgeHeight;
				CameraBody.position = heightModification;
			}
		}
		// The right ray is built from the position the left check may already have raised.
		Vector3 rightPoint = new Vector3(CameraBody.position.x + horizontalOffsetForVerticalCollisionChecks, CameraBody.position.y + heightCheckStart, CameraBody.position.z);
		if (Physics.Raycast(rightPoint, Vector3.down, out hit, 20)) {
			if (hit.point.y + obstacleHeightAffordance > CameraBody.position.y) {
				Vector3 heightModification = CameraBody.position;
				heightModification.y = hit.point.y + dodgeHeight;
				CameraBody.position = heightModification;
			}
		}	
	}
	
	void Rotate() {
        // Without a marker, the camera keeps its previous rotation.
        if (LookAtMarker) {
			CameraBody.LookAt(LookAtMarker.position);
		}
    }
}
