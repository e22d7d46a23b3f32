/*
 * Turns trigger contact with tagged pickups into score events. A point-add tag raises
 * InvokePointGot and a point-subtract tag raises InvokePointLost; in both cases the pickup is then
 * deactivated.
 */
using UnityEngine;

public class CollectPylons : MonoBehaviour {

    public CamShakeScript _camShakeScript;
    public string SharepointKeyForPointsAddSFX = "PointsAdd";
    public string SharepointKeyForPointsSubtractSFX = "PointsSubtract";
    public string PointAddObstacleTag = "PointAddObstacle";
    public string PointSubtractObstacleTag = "PointSubtractObstacle";

    void OnTriggerEnter(Collider collider)
    {
        string tag = collider.gameObject.tag;
        // Checking activeSelf and then deactivating the object means each pickup is counted once,
        // even if another trigger event arrives for it.
        if (tag == PointAddObstacleTag && collider.gameObject.activeSelf)
        {
            EventManager.InvokePointGot();
            collider.gameObject.SetActive(false);
        }
        else if (tag == PointSubtractObstacleTag && collider.gameObject.activeSelf)
        {
            EventManager.InvokePointLost();
            collider.gameObject.SetActive(false);
        }
    }
}
