/*
 * Runs a two-player mini golf match hole by hole, with one ball per player. A shot starts in
 * hitBall. Update then passes each frame to CheckSpeed until the ball settles. checkStrokes
 * applies the 8-stroke cap before CheckTurn picks the next player and SetPlayerTurn activates that
 * ball. When both balls have finished, CheckTurn shows the scorecard and NextHole moves both balls
 * to the next start, or ends the match after the last hole. Scores live on each ball's
 * ballAttributes component, and updateScore copies them into the UI texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;

public class TwoPlayer : MonoBehaviour
{
    /// <summary>
    /// Set half a second after a hit by BallHit and cleared when the ball settles or after an
    /// out-of-bounds reset. While true, Update calls CheckSpeed every frame.
    /// </summary>
    public bool isBallMoving;
    /// <summary>
    /// Marks that the slow-speed timer in timeSlowing has started. Only a speed above 1 or a new
    /// hit clears it.
    /// </summary>
    public bool isTimeSet;
    private bool isOB;
    private bool isInHole;
    private bool isScored;
    private bool bothFinished;
    private bool gameFinished;

    /// <summary>
    /// Time.time when the ball first dropped to 0.15 or below. CheckSpeed measures the 2-second
    /// settle wait from here.
    /// </summary>
    private float timeSlowing;

    public float powerMultiplier = 1.2f;
    /// <summary>
    /// Aim rotation speed factor. Update ramps it up while a rotate input is held and resets it to
    /// 0 when released.
    /// </summary>
    private float aimSpeedMultiplier = 2;

    public float velocityMag;

    private float currentTime;

    public float distance1;
    public float distance2;

    /// <summary>
    /// Starts at -1 so the first NextHole increment lands on hole index 0.
    /// </summary>
    public int currentHole = -1;

    /// <summary>
    /// Index into players of the ball whose turn it is. ShowGUI and hitBall read it, so CheckTurn
    /// sets it before SetPlayerTurn runs.
    /// </summary>
    public int currentPlayer;

    private int parTotal;
    /// <summary>
    /// Player who tees off first on the next hole. On a tied hole score it keeps its previous
    /// value.
    /// </summary>
    private int startingPlayer;

    /// <summary>
    /// Aim direction from setRotateInt; zero means no rotation. Its sign sets the turn direction
    /// and the factor multiplies the speed.
    /// </summary>
    private int rotateInt;

    private int[] totalScore;
    private int[] holeScore;

    public GameObject[] aimBalls;
    public GameObject[] holeStarts;
    public GameObject[] holeTargets;
    public GameObject[] holes;

    public GameObject[] scoretexts1;
    public GameObject[] scoretexts2;

    public GameObject ballPos;
    public GameObject arrowPanel;
    public GameObject mainPanel;
    public GameObject playAgainPanel;
    public GameObject homePanel;
    public GameObject scorecard;

    public GameObject[] players;
    public GameObject currentPlayerGo;

    private Vector3 lastPos;

    private Vector3 player1Rotation;
    private Vector3 player2Rotation;

    public Vector3 ballRotation;

    /// <summary>
    /// Par per hole for each course, 18 entries each. SetParTexts picks one array by the "course"
    /// preference, so parTexts may hold at most 18 entries.
    /// </summary>
    int[] coursePar1 = { 2, 2, 3, 2, 3, 2, 2, 2, 3, 3, 2, 2, 2, 3, 2, 3, 2, 2 };
    int[] coursePar2 = { 2, 3, 3, 3, 3, 2, 2, 2, 3, 2, 2, 3, 3, 3, 2, 2, 2, 2 };
    int[] coursePar3 = { 2, 2, 3, 3, 3, 2, 3, 2, 2, 3, 2, 3, 3, 3, 2, 2, 2, 2 };
    int[] coursePar4 = { 2, 2, 2, 3, 3, 3, 2, 2, 3, 2, 2, 3, 3, 3, 3, 2, 2, 3 };
    int[] coursePar5 = { 2, 2, 2, 2, 3, 2, 2, 2, 3, 2, 2, 3, 2, 3, 2, 2, 2, 3 };
    int[] coursePar6 = { 2, 2, 3, 3, 2, 2, 3, 2, 3, 3, 2, 3, 3, 3, 2, 3, 2, 3 };

    public Canvas canvasMenu;
    public Canvas canvasGame;
    public Image powerBar;
    public Camera[] cameras;
    public Camera menuCam;
    public AudioClip hitSound;
    public AudioClip inHoleSound;
    public AudioClip splashSound;
    public AudioSource audioSource;
    public Text obText;
    public Text aceText;
    public Text maxText;
    public Text scoreText;
    public Text holeText;
    public Text totalScoreText1;
    public Text totalScoreText2;
    public Text parTotalText;
    public Text[] parTexts;

    void Start()
    {
        // Forces -1 so the NextHole call below starts at the first hole.
        currentHole = -1;

        DOTween.Init();

        cameras[0].gameObject.SetActive(true);
        cameras[1].gameObject.SetActive(false);
        cameras[2].gameObject.SetActive(false);

        audioSource = GetComponent<AudioSource>();

        SetParTexts();

        // The three lookups are sorted by object name, and index i of each must belong to the same
        // hole. Names therefore have to sort as strings in play order: "Hole10" sorts before
        // "Hole2" unless the numbers are padded.
        holeStarts = GameObject.FindGameObjectsWithTag("HoleStart").OrderBy(go => go.name).ToArray();

        holeTargets = GameObject.FindGameObjectsWithTag("HoleTarget").OrderBy(go => go.name).ToArray();

        holes = GameObject.FindGameObjectsWithTag("Hole").OrderBy(go => go.name).ToArray();

        StartCoroutine(NextHole(0.02f));
    }

    void Update()
    {
        // When the third camera is active, it orbits the current hole target at 25 degrees per
        // second around the vertical axis and keeps looking at its center.
        if (cameras[2].gameObject.activeSelf)
        {
            cameras[2].transform.RotateAround(holeTargets[currentHole].GetComponent<Renderer>().bounds.center, Vector3.up, 25 * Time.deltaTime);
            cameras[2].transform.LookAt(holeTargets[currentHole].GetComponent<Renderer>().bounds.center);
        }

        //Checks ball speed when moving
        if (isBallMoving)
        {
            CheckSpeed();
        }

        // The aim pivot follows the active ball every frame, so the aim indicator stays on the
        // ball while it rolls.
        ballPos.transform.position = currentPlayerGo.transform.position;
        if (rotateInt != 0)
        {
            // The speed factor grows by 0.04 per frame up to just over 3.5, so holding the input
            // speeds up aiming. Rotation is factor × 30 degrees per second: about 1.2 on the first
            // frame, rising to about 105. The ramp is counted in frames, so it is faster at higher
            // frame rates.
            if (aimSpeedMultiplier <= 3.5f)
            {
                aimSpeedMultiplier += 0.04f;
            }
            // Rotates both the ball and the aim pivot, so the ball's forward vector, which hitBall
            // pushes along, matches the shown aim.
            currentPlayerGo.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
            ballPos.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
        }
        else
        {
            aimSpeedMultiplier = 0;
        }
    }

    public void CheckSpeed()
    {
        velocityMag = currentPlayerGo.GetComponent<Rigidbody>().velocity.magnitude;
        // Speed bands: above 1 the ball rolls freely with low drag. Between 0.15 and 1, drag rises
        // as it slows; for example, speed 0.5 gives drag 1.05. At 0.15 or below, the first call
        // starts a timer.
        if (velocityMag > 1)
        {
            isTimeSet = false;
            currentPlayerGo.GetComponent<Rigidbody>().drag = 0.05f;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 0.25f;
            currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag > 0.15f && velocityMag <= 1)
        {
            currentPlayerGo.GetComponent<Rigidbody>().drag = 1.55f - velocityMag;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 1;
            currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag <= 0.15f && !isTimeSet)
        {
            timeSlowing = Time.time;
            isTimeSet = true;
        }
        else if (velocityMag <= 0.15f && isTimeSet && Time.time - timeSlowing > 2)
        {
            currentPlayerGo.GetComponent<Rigidbody>().drag = 1.5f;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 2;
            if (velocityMag <= 0.1f)
            {
                currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
                currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
                currentPlayerGo.transform.eulerAngles = ballPos.transform.eulerAngles;
                checkStrokes();
                isBallMoving = false;

            }
        }
    }

    public void updateScore()
    {
        // Writes the current hole's column for both players plus both totals, and shows the hole
        // number 1-based (index 0 shows "1").
        scoreText.text = currentPlayerGo.GetComponent<ballAttributes>().holeScore.ToString();
        scoretexts1[currentHole].GetComponent<Text>().text = players[0].GetComponent<ballAttributes>().holeScore.ToString();
        scoretexts2[currentHole].GetComponent<Text>().text = players[1].GetComponent<ballAttributes>().holeScore.ToString();
        totalScoreText1.text = players[0].GetComponent<ballAttributes>().totalScore.ToString();
        totalScoreText2.text = players[1].GetComponent<ballAttributes>().totalScore.ToString();
        holeText.text = (currentHole + 1).ToString();
    }

    public void checkStrokes()
    {
        // Caps a ball that is not in the hole at 8 strokes and finishes it for this hole.
        if (currentPlayerGo.GetComponent<ballAttributes>().holeScore >= 8 && !currentPlayerGo.GetComponent<ballAttributes>().isInHole)
        {
            currentPlayerGo.GetComponent<ballAttributes>().holeScore = 8;

            if (currentHole <= holeStarts.Length - 1)
            {
                updateScore();
            }

            // StartCoroutine runs MaxStrokes up to its first yield at once, so isFinishedHole is
            // already true when CheckTurn below reads it.
            StartCoroutine(MaxStrokes(1));
            ShowGUI(false);
        }
        CheckTurn();
    }

    private void CheckTurn()
    {
        // Distances to the hole's position decide turn order only when no earlier rule below
        // applies.
        distance1 = Vector3.Distance(players[0].transform.position, holes[currentHole].transform.position);
        distance2 = Vector3.Distance(players[1].transform.position, holes[currentHole].transform.position);

        // The checks run in priority order. If both balls are finished, the hole ends: the lower
        // hole score tees off next, and a tie keeps the previous starter. Otherwise, an unfinished
        // ball plays when the other has finished; an out-of-bounds ball replays; a ball that has
        // not teed off plays, player 0 first; and finally the ball farther from the hole plays.
        if (players[0].GetComponent<ballAttributes>().isFinishedHole && players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            ShowScorecard();
            ShowGUI(false);

            if (players[0].GetComponent<ballAttributes>().holeScore < players[1].GetComponent<ballAttributes>().holeScore)
            {
                startingPlayer = 0;
            }
            else if (players[0].GetComponent<ballAttributes>().holeScore > players[1].GetComponent<ballAttributes>().holeScore)
            {
                startingPlayer = 1;
            }

            currentPlayer = startingPlayer;

            // Return here so SetPlayerTurn is not called; NextHole sets up the balls after its
            // 3-second delay.
            StartCoroutine(NextHole(3));
            return;
        }
        else if (players[1].GetComponent<ballAttributes>().isFinishedHole && !players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("1");
        }
        else if (!players[1].GetComponent<ballAttributes>().isFinishedHole && players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("2");
        }
        else if (players[0].GetComponent<ballAttributes>().isOB && !players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("3");
        }
        else if (players[0].GetComponent<ballAttributes>().isOB && players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("4");
        }
        else if (players[1].GetComponent<ballAttributes>().isOB && !players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("5");
        }
        else if (players[1].GetComponent<ballAttributes>().isOB && players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("6");
        }
        else if (!players[0].GetComponent<ballAttributes>().isStartedHole)
        {
            currentPlayer = 0;
            Debug.Log("7");
        }
        else if (!players[1].GetComponent<ballAttributes>().isStartedHole)
        {
            currentPlayer = 1;
            Debug.Log("8");
        }
        else if (distance1 <= distance2)
        {
            currentPlayer = 1;
            Debug.Log("9");
        }
        else
        {
            currentPlayer = 0;
            Debug.Log("10");
        }

        SetPlayerTurn(currentPlayer);
    }

    private void SetPlayerTurn(int i)
    {
        // A ball that has not yet been hit on this hole becomes visible on its first turn.
        if (!players[i].GetComponent<ballAttributes>().isStartedHole)
        {
            players[i].GetComponent<MeshRenderer>().enabled = true;
        }

        // Only the active ball has its collider on and a non-kinematic body, so the idle ball
        // neither moves nor blocks the shot.
        if (i == 0)
        {
            players[1].GetComponent<SphereCollider>().enabled = false;
            players[0].GetComponent<SphereCollider>().enabled = true;
            players[1].GetComponent<Rigidbody>().isKinematic = true;
            players[0].GetComponent<Rigidbody>().isKinematic = false;
            aimBalls[0].SetActive(true);
            aimBalls[1].SetActive(false);
        }
        else if (i == 1)
        {
            players[1].GetComponent<SphereCollider>().enabled = true;
            players[1].GetComponent<Rigidbody>().isKinematic = false;
            players[0].GetComponent<SphereCollider>().enabled = false;
            players[0].GetComponent<Rigidbody>().isKinematic = true;
            aimBalls[0].SetActive(false);
            aimBalls[1].SetActive(true);
        }
        ShowGUI(true);
        // Clears the out-of-bounds flag, so CheckTurn's replay rule applies only to the turn right
        // after it was set.
        players[i].GetComponent<ballAttributes>().isOB = false;
        currentPlayerGo = players[i];
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
        currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballPos.transform.position = players[currentPlayer].transform.position;
        ballPos.transform.eulerAngles = players[i].transform.eulerAngles;
        updateScore();
    }

    public void hitBall(float power)
    {
        audioSource.PlayOneShot(hitSound, 1);
        // Position before the shot. WaitOB returns the ball here after out-of-bounds.
        lastPos = currentPlayerGo.transform.position;
        isTimeSet = false;
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;
        currentPlayerGo.GetComponent<Rigidbody>().drag = 0.05f;
        currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 0.25f;
        // Force is power × 1.2 along the aim direction; for example, power 500 pushes with 600.
        currentPlayerGo.GetComponent<Rigidbody>().AddForce(currentPlayerGo.transform.forward * power * powerMultiplier);

        if (currentPlayer == 0)
        {
            player1Rotation = currentPlayerGo.transform.eulerAngles;
        }
        else if (currentPlayer == 1)
        {
            player2Rotation = currentPlayerGo.transform.eulerAngles;
        }
        ShowGUI(false);
        // isBallMoving is raised only after 0.5 seconds, so the physics has taken the force before
        // the speed checks start.
        StartCoroutine(BallHit(0.5f));

        // Each hit adds one stroke to both the hole score and the match total, and marks the ball
        // as having teed off.
        players[currentPlayer].GetComponent<ballAttributes>().holeScore++;
        players[currentPlayer].GetComponent<ballAttributes>().totalScore++;
        updateScore();
        currentPlayerGo.GetComponent<ballAttributes>().isStartedHole = true;
    }

    public IEnumerator BallHit(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        isBallMoving = true;
    }

    public void setRotateInt(int rotate)
    {
        rotateInt = rotate;
    }

    public void ChangeCamera()
    {
        // Cycles cameras 0 → 1 → 2 → 0. The orbiting camera 2 hides the shot controls and the
        // return to camera 0 shows them again.
        if (cameras[0].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(true);
            cameras[2].gameObject.SetActive(false);
        }
        else if (cameras[1].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(true);
            ShowGUI(false);
        }
        else if (cameras[2].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(true);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(false);
            ShowGUI(true);
        }
    }

    public void ShowGUI(bool state)
    {
        // Acts on the aim ball of currentPlayer, so currentPlayer must already name the intended
        // player.
        aimBalls[currentPlayer].SetActive(state);
        mainPanel.SetActive(state);
    }

    public void ShowScorecard()
    {
        // Toggles the panel. CheckTurn opens it at the end of a hole and NextHole toggles it back.
        scorecard.SetActive(!scorecard.activeSelf);
    }

    public IEnumerator MaxStrokes(float seconds)
    {
        // Marks the ball finished for the hole, plays the max-strokes text animation, and removes
        // the ball from play by disabling its collider, renderer and physics.
        currentPlayerGo.GetComponent<ballAttributes>().isFinishedHole = true;
        maxText.DOFade(255, 0.1f);
        maxText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        maxText.transform.DOScale(1, 2);
        maxText.DOFade(0, 3);
        currentPlayerGo.GetComponent<ballAttributes>().isOB = false;
        currentPlayerGo.GetComponent<SphereCollider>().enabled = false;
        currentPlayerGo.GetComponent<MeshRenderer>().enabled = false;
        currentPlayerGo.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(seconds);
        updateScore();
    }

    public IEnumerator InHole(float seconds)
    {
        audioSource.PlayOneShot(inHoleSound, 1);
        // A hole score of 1 on sinking shows the ace animation.
        if (currentPlayerGo.GetComponent<ballAttributes>().holeScore == 1)
        {
            aceText.DOFade(255, 0.1f);
            aceText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            aceText.transform.DOScale(1.1f, 2);
            aceText.DOFade(0, 3);
        }
        // The ball stays visible and collidable for the delay, then it is hidden and removed from
        // physics.
        yield return new WaitForSeconds(seconds);
        currentPlayerGo.GetComponent<SphereCollider>().enabled = false;
        currentPlayerGo.GetComponent<MeshRenderer>().enabled = false;
        currentPlayerGo.GetComponent<Rigidbody>().isKinematic = true;
    }

    public IEnumerator WaitOB(float seconds)
    {
        obText.DOFade(255, 0.1f);
        obText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        obText.transform.DOScale(1.1f, 2);
        obText.DOFade(0, 3);
        // After the out-of-bounds text delay, the ball is stopped and charged a penalty stroke:
        // out on stroke 3 leaves the hole score at 4. It is then put back at lastPos with the aim
        // angle, and checkStrokes runs so the penalty can reach the 8-stroke cap and the turn
        // passes on.
        yield return new WaitForSeconds(seconds);
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
        currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
        currentPlayerGo.GetComponent<ballAttributes>().holeScore++;
        currentPlayerGo.GetComponent<ballAttributes>().totalScore++;
        updateScore();
        isBallMoving = false;
        ShowGUI(true);
        currentPlayerGo.transform.eulerAngles = ballPos.transform.eulerAngles;
        currentPlayerGo.transform.position = lastPos;
        checkStrokes();
    }

    public IEnumerator NextHole(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // Advances while holes remain. The 10th hole (index 9) triggers an ad. After the last
        // hole, the match ends with the play-again panel and an ad.
        if (currentHole < holeStarts.Length - 1)
        {
            currentHole++;

            if (currentHole == 9)
            {
                ShowAd();
            }
            bothFinished = false;
        }
        else
        {
            GameFinished();
            ShowAd();
            gameFinished = true;
        }

        // gameFinished skips the ball setup, which would otherwise index past the last hole.
        if (!gameFinished)
        {
            // Each ball is reset and placed on the hole start. Only the starting player's ball
            // gets a collider, renderer and physics here.
            for (int i = 0; i < players.Length; i++)
            {
                players[i].GetComponent<ballAttributes>().Reset();
                players[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
                players[i].GetComponent<Rigidbody>().freezeRotation = true;
                players[i].transform.position = holeStarts[currentHole].transform.position;
                players[i].transform.rotation = holeStarts[currentHole].transform.rotation;
            }

            players[startingPlayer].GetComponent<SphereCollider>().enabled = true;
            players[startingPlayer].GetComponent<MeshRenderer>().enabled = true;
            players[startingPlayer].GetComponent<Rigidbody>().isKinematic = false;

            currentPlayerGo = players[startingPlayer];

            updateScore();
            ShowGUI(true);
            ShowScorecard();
            ballPos.transform.localRotation = players[currentPlayer].transform.localRotation;
            // Places the orbit camera 10 units up and 10 along z from the hole target's center, as
            // the starting point for its orbit in Update.
            cameras[2].transform.position = holeTargets[currentHole].GetComponent<Renderer>().bounds.center + new Vector3(0, 10, 10);
            aimBalls[startingPlayer].SetActive(true);
        }
    }

    public void GameFinished()
    {
        playAgainPanel.SetActive(true);
        ShowGUI(false);
    }

    public void PlayAgain()
    {
        // Zeroes both players' scores and clears every scorecard cell. scoretexts2 is indexed by
        // scoretexts1's length, so it must be at least as long.
        players[0].GetComponent<ballAttributes>().totalScore = 0;
        players[1].GetComponent<ballAttributes>().totalScore = 0;
        players[0].GetComponent<ballAttributes>().holeScore = 0;
        players[1].GetComponent<ballAttributes>().holeScore = 0;

        for (int i = 0; i < scoretexts1.Length; i++)
        {
            scoretexts1[i].GetComponent<Text>().text = string.Empty;
            scoretexts2[i].GetComponent<Text>().text = string.Empty;
        }

        playAgainPanel.SetActive(false);
        ShowScorecard();
        // Back to -1 so NextHole starts again at the first hole.
        currentHole = -1;
        gameFinished = false;
        ShowScorecard();
        StartCoroutine(NextHole(0.02f));
    }

    public void Home()
    {
        homePanel.SetActive(true);
    }

    public void MoreGames()
    {
        // Opens the publisher's store search on the device's app store.
        Application.OpenURL("market://search?q=pub:ExampleGamesStudio");
    }
    public void Rate()
    {
        // Opens this game's store page for rating.
        Application.OpenURL("market://details?id=com.examplegamesstudio.minigolf3d3");
    }

    public void ShowAd()
    {
        // Shows an ad only if the "removeAds" preference is 0 or unset and an ad is ready.
        if (PlayerPrefs.GetInt("removeAds", 0) == 0 && Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    /// <summary>
    /// Confirms leaving the match by loading scene index 0. No closes the confirmation panel.
    /// </summary>
    public void Yes()
    {
        SceneManager.LoadScene(0);
    }

    public void No()
    {
        homePanel.SetActive(false);
    }

    public void SetParTexts()
    {
        // Fills each par cell from the array chosen by the "course" preference and sums the total.
        // A value outside 0–5 leaves the cells unchanged and the total at 0.
        parTotal = 0;
        for (int i = 0; i < parTexts.Length; i++)
        {
            if (PlayerPrefs.GetInt("course", 0) == 0)
            {
                parTexts[i].text = coursePar1[i].ToString();
                parTotal += coursePar1[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 1)
            {
                parTexts[i].text = coursePar2[i].ToString();
                parTotal += coursePar2[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 2)
            {
                parTexts[i].text = coursePar3[i].ToString();
                parTotal += coursePar3[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 3)
            {
                parTexts[i].text = coursePar4[i].ToString();
                parTotal += coursePar4[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 4)
            {
                parTexts[i].text = coursePar5[i].ToString();
                parTotal += coursePar5[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 5)
            {
                parTexts[i].text = coursePar6[i].ToString();
                parTotal += coursePar6[i];
            }
        }
        parTotalText.text = parTotal.ToString();
    }
}
