/*
 * Records a checkpoint each time the run's distance passes one of a list of segment thresholds,
 * storing that distance and the current score in GameManager and raising CheckpointReached. Those
 * stored values can later be copied back into the run or zeroed, and zeroing also lets the
 * thresholds fire again.
 */
using UnityEngine;

public class CheckpointRENLABEX : MonoBehaviour
{
    public static CheckpointRENLABEX Instance;

    /// <summary>
    /// Threshold of the latest checkpoint recorded; a threshold fires only if it is greater than
    /// this, so each one fires once per reset.
    /// </summary>
    private float lastCheckpointDistancePassed;

    /// <summary>
    /// Segment counts from the start; with a segment length of 20 the first entry gives 3 × 20 + 1
    /// = 61 distance units.
    /// </summary>
    public float[] SegmentToFinishForCreatingCheckpoint = new float[]
    {
        3f,
        4f,
        6f,
        8f,
        10f,
        13f,
        15f,
        17f,
        19f,
        22f,
        24f,
        27f,
        29f,
        32f,
        34f,
        35f,
        37f,
        38f,
        40f,
        41f,
        44f,
        45f,
        48f,
    };

    void Awake()
    {
        Instance = this;
    }

    public void SaveCheckpointData()
    {
        // Every threshold already passed is rechecked on each call, so crossing two in one call
        // raises the event twice and stores the larger one.
        foreach (float segment in SegmentToFinishForCreatingCheckpoint)
        {
            float criteria = segment * LevelManager.Instance.GetLevelSegmentLength() + 1;

            if (GameManager.Instance.DistanceTravelledThisGame >= criteria)
            {
                if (criteria > lastCheckpointDistancePassed)
                {
                    //set checkpoint data
                    GameManager.Instance.CheckpointSaveDistance = criteria;
                    GameManager.Instance.CheckpointSaveScore = GameManager.Instance.AccumulatedPointsThisGame.Data;
                    lastCheckpointDistancePassed = criteria;

                    EventManager.InvokeCheckpointReached();
                    Debug.Log("checkpoint set at time=" + MyTime.CurrentTime);
                }
            }
        }
    }

    public void ResetCheckpointData()
    {
        //reset
        GameManager.Instance.CheckpointSaveDistance = 0;
        GameManager.Instance.CheckpointSaveScore = 0;
        lastCheckpointDistancePassed = 0;
    }

    public void UseCheckpointData()
    {
        // lastCheckpointDistancePassed is kept, so restoring the run to the stored distance does
        // not fire that checkpoint again.
        GameManager.Instance.DistanceTravelledThisGame = GameManager.Instance.CheckpointSaveDistance;
        GameManager.Instance.AccumulatedPointsThisGame.Data = GameManager.Instance.CheckpointSaveScore;
    }
}
