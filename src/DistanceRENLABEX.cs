/*
 * Adds scroll distance each frame to two GameManager totals, one for the run and one for the life,
 * and sets the run total to fixed starting values for a normal or tutorial start. The per-life
 * total is registered in DataSharepoint under a key at Start and again after each change.
 */
using UnityEngine;

public class DistanceRENLABEX : MonoBehaviour
{
    public static DistanceRENLABEX Instance;

    public string SharepointKeyForDistanceTravelledThisLife = "gameplayDistanceTravelledThisLife";
    /// <summary>
    /// Distance a normal start already counts as travelled.
    /// </summary>
    private float distanceAlreadyTravelledAtBeginningState = 720;
    private float distanceAlreadyTravelledAtTutorialState;

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        LinkSharepointData();
    }

    public void ComputeDistranceTravelledSinceLastFrame()
    {
        float deltaTime = MyTime.DeltaTime;
        // With a 0.02 s frame at velocity 10, both totals grow by 0.2.
        GameManager.Instance.DistanceTravelledThisGame += deltaTime * GameManager.Instance.ScrollVelocity;
        GameManager.Instance.DistanceTravelledThisLife.Data += deltaTime * GameManager.Instance.ScrollVelocity;
        LinkSharepointData();
    }

    public void ResetDistanceTravelledThisGame()
    {
        GameManager.Instance.DistanceTravelledThisGame = 0;
    }

    public void ResetDistanceTravelledThisLife()
    {
        GameManager.Instance.DistanceTravelledThisLife.Data = 0;
        LinkSharepointData();
    }

    public void SetDistanceTravelledThisGameToBeginningValue()
    {
        GameManager.Instance.DistanceTravelledThisGame = distanceAlreadyTravelledAtBeginningState;
    }

    public void SetDistanceTravelledThisGameToTutorialValue()
    {
        GameManager.Instance.DistanceTravelledThisGame = distanceAlreadyTravelledAtTutorialState;
    }

    private void LinkSharepointData()
    {
        DataSharepoint.Instance.SetReferableFloat(SharepointKeyForDistanceTravelledThisLife, GameManager.Instance.DistanceTravelledThisLife);
    }

}
