/*
 * Holds one ball's hole and total scores and four flags that Reset clears for a new hole. When the
 * ball enters a trigger tagged "Hole", it marks itself in and finished; when it enters one tagged
 * "OB", it marks itself out of bounds. In each case it starts the matching coroutine on whichever
 * game component is found.
 */
using UnityEngine;

public class ballAttributes : MonoBehaviour
{
    public int holeScore;
    public int totalScore;

    public bool isInHole;
    public bool isFinishedHole;
    public bool isOB;
    public bool isStartedHole;

    //A NEW HOLE: HOLE SCORE AND FLAGS BACK TO THEIR START
    public void Reset()
    {
        // totalScore is not touched here, so only the hole score and the flags go back to their
        // start values.
        holeScore = 0;
        isInHole = false;
        isFinishedHole = false;
        isOB = false;
        isStartedHole = false;
    }

    //THE HOLE OR THE WATER STARTS THE GAME'S InHole OR WaitOB
    void OnTriggerEnter(Collider other)
    {
        // Both lookups run on every trigger entry, and whichever game is absent is skipped as
        // null. A trigger with any other tag does nothing.
        SinglePlayer singlePlayer = FindObjectOfType<SinglePlayer>();
        TwoPlayer twoPlayer = FindObjectOfType<TwoPlayer>();

        if (other.tag == "Hole")
        {
            isInHole = true;
            isFinishedHole = true;

            if (singlePlayer != null)
            {
                singlePlayer.StartCoroutine(singlePlayer.InHole(1));
            }
            if (twoPlayer != null)
            {
                twoPlayer.StartCoroutine(twoPlayer.InHole(1));
            }
        }
        else if (other.tag == "OB")
        {
            isOB = true;

            if (singlePlayer != null)
            {
                singlePlayer.StartCoroutine(singlePlayer.WaitOB(2));
            }
            if (twoPlayer != null)
            {
                twoPlayer.StartCoroutine(twoPlayer.WaitOB(2));
            }
        }
    }
}
