/*
 * Runs a single-player round of a putting game: it places the ball on each hole in turn, turns the
 * aim controls and a hit strength into a shot, and watches the ball's speed until it comes to
 * rest. Strokes are counted into per-hole and running totals on a scorecard, with a penalty stroke
 * for out of bounds and a cap of eight strokes per hole. Moving between holes always goes through
 * the NextHole coroutine, and many entry points adjust currentHole first so its single increment
 * lands on the hole they want. At the end of a round it saves progress in PlayerPrefs, reports
 * scores and achievements to Google Play Games, and may show Unity Ads.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DG.Tweening;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SinglePlayer : MonoBehaviour {

    public int[] parInts1;

    /// <summary>
    /// Set one second after a hit by BallHit and cleared once the ball stops; while true, Update
    /// runs CheckSpeed every frame.
    /// </summary>
    private bool isBallMoving = false;
    /// <summary>
    /// While true, CheckSpeed skips its three speed bands that set drag, so a ball being reset for
    /// out of bounds is left alone.
    /// </summary>
    public  bool isOB = false;
    /// <summary>
    /// Marks that the slow-ball timer in timeSlowing has started; it is cleared again whenever the
    /// speed goes back above 1.
    /// </summary>
    private bool isTimeSet = false;
    public  bool isInHole = false;

    /// <summary>
    /// Index into holeStarts and holeTargets. It starts at -1 so the first NextHole call moves it
    /// to hole 0.
    /// </summary>
    public int currentHole = -1;

    public bool practiceMode;

    public float powerMultiplier = .01f;

    private bool gameFinished;
    private int rotateInt;
    private int totalScore;
    private int holeScore;
    private int aces;
    private int rounds;
    private int parTotal;

    private float timeSlowing;
    private float velocityMag;
    private float aimSpeedMultiplier;

    /// <summary>
    /// Par per hole for each of the six courses, picked by the "course" PlayerPrefs value 0 to 5 in
    /// SetParTexts.
    /// </summary>
    private int[] coursePar1 = {2, 2, 3, 2, 3, 2, 2, 2, 3, 3, 2, 2, 2, 3, 2, 3, 2, 2 };
    private int[] coursePar2 = { 2, 3, 3, 3, 3, 2, 2, 2, 3, 2, 2, 3, 3, 3, 2, 2, 2, 2 };
    private int[] coursePar3 = { 2, 2, 3, 3, 3, 2, 3, 2, 2, 3, 2, 3, 3, 3, 2, 2, 2, 2 };
    private int[] coursePar4 = { 2, 2, 2, 3, 3, 3, 2, 2, 3, 2, 2, 3, 3, 3, 3, 2, 2, 3 };
    private int[] coursePar5 = { 2, 2, 2, 2, 3, 2, 2, 2, 3, 2, 2, 3, 2, 3, 2, 2, 2, 3 };
    private int[] coursePar6 = { 2, 2, 3, 3, 2, 2, 3, 2, 3, 3, 2, 3, 3, 3, 2, 3, 2, 3 };

    public GameObject ball;
    public GameObject ballPos;
    private Vector3 ballRotation;
    /// <summary>
    /// Where the ball was when it was last hit; WaitOB puts the ball back here.
    /// </summary>
    private Vector3 lastPosition;

    /// <summary>
    /// Filled in Start from tagged scene objects. Entries in the two arrays with the same index
    /// belong to the same hole.
    /// </summary>
    public GameObject[] holeStarts;
    public GameObject[] holeTargets;
    public GameObject[] aimBalls;

    public GameObject scorecard;
    public GameObject practicePanel;
    public GameObject mainPanel;
    public GameObject homePanel;
    public GameObject playAgainPanel;
    public GameObject replayHole;
    public GameObject replayPanel;
    public GameObject settingsPanel;

    public Text[] parTexts;
    public Text parTotalText;

    public Text[] scoreTexts;
    public Text scoreTotalText;

    public Text obText;
    public Text aceText;
    public Text maxText;

    public Text holeIntText;
    public Text strokeIntText;

    public Text fpsText;

    public Camera[] cameras;
    public Camera menuCam;

    public AudioSource audioSource;

    public AudioClip inHoleSound;
    public AudioClip hitSound;
    public AudioClip splashSound;

    public Color[] ballColor;

    public Material ballMat;

    private string achievementHoleInOne = "ACHIEVEMENT_HOLE_IN_ONE_ID";
    private string achievement5Aces = "ACHIEVEMENT_5_ACES_ID";
    private string achievement10Aces = "ACHIEVEMENT_10_ACES_ID";
    private string achievement25Aces = "ACHIEVEMENT_25_ACES_ID";
    private string achievement50Aces = "ACHIEVEMENT_50_ACES_ID";
    private string achievementComplete5Rounds = "ACHIEVEMENT_COMPLETE_5_ROUNDS_ID";

    private string leaderboardHighScoresCourse2 = "LEADERBOARD_COURSE_2_ID";
    private string leaderboardHighScoresCourse1 = "LEADERBOARD_COURSE_1_ID";
    private string leaderboardHighScoresCourse3 = "LEADERBOARD_COURSE_3_ID";
    private string leaderboardHighScoresCourse4 = "LEADERBOARD_COURSE_4_ID";
    private string leaderboardHighScoresCourse5 = "LEADERBOARD_COURSE_5_ID";
    private string leaderboardHighScoresCourse6 = "LEADERBOARD_COURSE_6_ID";

    private string leaderboardAces = "LEADERBOARD_ACES_ID";
    private string leaderboardCompleteRounds = "LEADERBOARD_COMPLETE_ROUNDS_ID";

    void Start()
    {
        //Load color of the ball depending on the index
        setBallColor(PlayerPrefs.GetInt("ballColor", 0));

        // Reset to -1 so the increment in NextHole makes hole 0 the first hole.
        currentHole = -1;
        //GET ALL THE HOLE STARTS AND ORDER BASED ON NAME
        holeStarts = GameObject.FindGameObjectsWithTag("HoleStart").OrderBy(go => go.name).ToArray();
        holeTargets = GameObject.FindGameObjectsWithTag("HoleTarget").OrderBy(go => go.name).ToArray();

        //SET THE HOLE INTEGER TEXT TO __currentHole + 1__
        holeIntText.text = (currentHole + 1).ToString();

        //GOTO NEXT HOLE
        StartCoroutine(NextHole(0.02f));
        //INIT DOTWEEN
        DOTween.Init();
        //GET AUDIO SOURCE
        audioSource = GetComponent<AudioSource>();

        //SET THE PAR TEXT TO THE PAR OF THE CHOSEN COURSE
        SetParTexts();

        // Start on the first camera. ChangeCamera expects the cameras array to have at least three
        // entries.
        cameras[0].gameObject.SetActive(true);
        cameras[1].gameObject.SetActive(false);
        cameras[2].gameObject.SetActive(false);

        //GET THE PLAYERS PLAYERPREF VALUE FOR ACES AND ROUNDS COMPLETE
        aces = PlayerPrefs.GetInt("aces");
        rounds = PlayerPrefs.GetInt("rounds");

        ShowGUI(true);
    }

    void Update()
    {
        // The third camera orbits the current hole's target at 25 degrees per second and keeps
        // looking at the centre of its bounds.
        if(cameras[2].gameObject.activeSelf)
        {
            cameras[2].transform.RotateAround(holeTargets[currentHole].GetComponent<Renderer>().bounds.center, Vector3.up, 25f * Time.deltaTime);
            cameras[2].transform.LookAt(holeTargets[currentHole].GetComponent<Renderer>().bounds.center);
        }

        // Keeps the aim helper object on the ball each frame, so only its rotation differs from
        // the ball's.
        ballPos.transform.position = ball.transform.position;

        // While an aim button is held, turning speeds up by 0.04 each frame and stops growing at
        // about 3.5. It ramps per frame and not per second. With rotateInt 1 the top turn rate is
        // about 3.5 × 30, roughly 105 degrees per second. Releasing the button sets the ramp back
        // to zero.
        if (rotateInt != 0)
        {
            if(aimSpeedMultiplier <= 3.5f)
            {
                aimSpeedMultiplier += 0.04f;
            }
            ball.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
            ballPos.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);  
        }
        else
        {
            aimSpeedMultiplier = 0;
        }

        if (isBallMoving)
        {
            CheckSpeed();
        }
    }

    /// <summary>
    /// The aim buttons pass -1, 0 or 1 here; the sign sets the turn direction and 0 stops turning.
    /// </summary>
    public void setRotateInt(int rotate)
    {
        rotateInt = rotate;
    }

    /// <summary>
    /// Also saves the index so Start can restore the same color next time. The index must be within
    /// the ballColor array.
    /// </summary>
    public void setBallColor(int i)
    {
        ball.GetComponent<Renderer>().material.color = ballColor[i];
        PlayerPrefs.SetInt("ballColor", i);
    }

    /// <summary>
    /// Records the position before the shot for out-of-bounds resets, frees rotation, and pushes
    /// the ball along its facing direction. The force is power × powerMultiplier, so a power of 500
    /// at the default 0.01 gives 5. BallHit counts the stroke straight away.
    /// </summary>
    public void hitBall(float power)
    {
        audioSource.PlayOneShot(hitSound);

        ballRotation = ball.transform.eulerAngles;
        lastPosition = ball.transform.position;

        ball.GetComponent<Rigidbody>().freezeRotation = false;
        ball.GetComponent<Rigidbody>().drag = 0.05f;
        ball.GetComponent<Rigidbody>().angularDrag = 0.25f;
        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * power * powerMultiplier);

        StartCoroutine(BallHit(1));
    }

    /// <summary>
    /// Sets drag from the ball's speed. Above 1 the drag stays light. Between 0.15 and 1 the drag
    /// rises as the ball slows: a speed of 0.4 gives drag 0.6. At 0.15 or below a timer starts.
    /// After more than 2 seconds of slow rolling the drag becomes heavy, and once the speed is 0.1
    /// or less the ball is stopped and the aim controls come back.
    /// </summary>
    public void CheckSpeed()
    {
        velocityMag = ball.GetComponent<Rigidbody>().velocity.magnitude;

        if (velocityMag > 1f && !isOB)
        {
            isTimeSet = false;
            ball.GetComponent<Rigidbody>().drag = 0.05f;
            ball.GetComponent<Rigidbody>().angularDrag = 0.25f;
            ball.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag > 0.15f && velocityMag <= 1f && !isOB)
        {
            // Drag grows as the ball slows, so the ball settles smoothly and does not stop
            // suddenly at the band edge.
            ball.GetComponent<Rigidbody>().drag = 1f - velocityMag;
            ball.GetComponent<Rigidbody>().angularDrag = 1f;
            ball.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag <= 0.15f && !isTimeSet && !isOB)
        {
            timeSlowing = Time.time;
            isTimeSet = true;
        }
        else if (velocityMag <= 0.15f && isTimeSet && Time.time - timeSlowing > 2)
        {
            ball.GetComponent<Rigidbody>().drag = 1.5f;
            ball.GetComponent<Rigidbody>().angularDrag = 2f;
            if (velocityMag <= 0.1f)
            {
                //STOP BALL MOVING
                ball.GetComponent<Rigidbody>().freezeRotation = true;
                ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
                // Copies the aim object's rotation back onto the ball, so the next shot aims the
                // way the player last pointed.
                ball.transform.eulerAngles = ballPos.transform.eulerAngles;

                // If the ball is in the hole, InHole has already hidden the GUI and will move to
                // the next hole, so the controls stay hidden.
                if (!isInHole)
                {
                    ShowGUI(true);
                }

                isBallMoving = false;
            }
            // This runs on every frame of the slow phase until the ball stops, so the eight-stroke
            // cap can end the hole as soon as the ball settles.
            checkStrokes();
        }
    }

    /// <summary>
    /// Once the hole reaches eight strokes without being holed or out of bounds, the score is
    /// written as 8, the scorecard is shown, and MaxStrokes moves on. The wait is 2 seconds inside
    /// MaxStrokes and then 2 seconds in NextHole.
    /// </summary>
    public void checkStrokes()
    {
        if (holeScore >= 8 && !isInHole && !isOB)
        {

            holeScore = 8;

            // Guards the scorecard index, since scoreTexts is indexed by hole.
            if (currentHole <= holeStarts.Length - 1)
            {
                scoreTexts[currentHole].text = holeScore.ToString();
            }

            StartCoroutine(MaxStrokes(2f));
            ShowGUI(false);
            scorecard.SetActive(true);
            isBallMoving = false;
        }
    }

    /// <summary>
    /// Flips the scorecard's visibility, so it serves as both the open and the close button.
    /// </summary>
    public void ShowScorecard()
    {
        scorecard.SetActive(!scorecard.activeSelf);
    }

    /// <summary>
    /// Shows or hides the shot controls together. Practice mode shows the practice panel and never
    /// the replay-hole button; normal play does the opposite.
    /// </summary>
    public void ShowGUI(bool state)
    {
        mainPanel.SetActive(state);
        

        for (int i = 0; i < aimBalls.Length; i++)
        {
            aimBalls[i].SetActive(state);
        }

        //SHOW REPLAY HOLE OR PRACTICE PANEL
        if (practiceMode)
        {
            practicePanel.SetActive(state);
            replayHole.SetActive(false);
        }
        else
        {
            practicePanel.SetActive(false);
            replayHole.SetActive(state);
        }
    }

    /// <summary>
    /// Cycles the cameras from 0 to 1 to 2 and back to 0. The controls are hidden on the orbit
    /// camera, so no shot can be taken from that view.
    /// </summary>
    public void ChangeCamera()
    {
        if (cameras[0].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(true);
            cameras[2].gameObject.SetActive(false);
        }
        else if(cameras[1].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(true);
            ShowGUI(false);
        }
        else if(cameras[2].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(true);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(false);
            ShowGUI(true);
        }
    }

    //WAIT OB
    public IEnumerator WaitOB(float seconds)
    {
        // Set before the wait so CheckSpeed stops changing drag while the ball rolls out of play.
        isOB = true;

        obText.DOFade(255, 0.1f);
        obText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        obText.transform.DOScale(1.1f, 2f);
        obText.DOFade(0, 3f);

        yield return new WaitForSeconds(seconds);

        // After the wait the ball goes back to where it was hit from, and one penalty stroke is
        // added to the hole and the total. checkStrokes then sees whether this reached the cap.
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.GetComponent<Rigidbody>().freezeRotation = true;
        ball.transform.position = lastPosition;
        holeScore++;
        totalScore++;
        scoreTexts[currentHole].text = holeScore.ToString();
        strokeIntText.text = holeScore.ToString();
        scoreTotalText.text = totalScore.ToString();
        isOB = false;
        checkStrokes();
    }

    public IEnumerator BallHit(float seconds)
    {
        // The stroke is counted and the controls are hidden as soon as the ball is struck. The
        // one-second wait before isBallMoving lets the ball get going before CheckSpeed starts its
        // slow-ball timer.
        holeScore++;
        scoreTexts[currentHole].text = holeScore.ToString();
        strokeIntText.text = holeScore.ToString();
        totalScore++;
        scoreTotalText.text = totalScore.ToString();

        ShowGUI(false);

        yield return new WaitForSeconds(seconds);

        isBallMoving = true;
    }

    //WAIT IN HOLE
    public IEnumerator InHole(float seconds)
    {
        audioSource.PlayOneShot(inHoleSound);

        //IF HOLE IN ONE
        if (holeScore == 1)
        {
            //INCREASE ACE VALUE
            aces++;
            //ADD PLAYERPREFS
            PlayerPrefs.SetInt("goldValue", PlayerPrefs.GetInt("goldValue", 10) + 1);
            PlayerPrefs.SetInt("aces", aces);

            aceText.DOFade(255, 0.1f);
            aceText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            aceText.transform.DOScale(1.1f, 2f);
            aceText.DOFade(0, 3f);

            // Each achievement report is tried once more if it fails, and the result of that
            // second try is ignored. The three ace achievements are each raised by one step.
            if(Social.localUser.authenticated)
            {
                Social.ReportProgress(achievementHoleInOne, 100, success =>
                {
                    if(!success)
                    {
                        Social.ReportProgress(achievementHoleInOne, 100, success1 =>
                        {

                        });
                    }
                });

                IncreaseAchievement(achievement10Aces);
                IncreaseAchievement(achievement50Aces);
                IncreaseAchievement(achievement5Aces);
            }     
        }

        scorecard.SetActive(true);
        // Setting isInHole keeps CheckSpeed from bringing the controls back while the
        // hole-finished display is shown.
        isInHole = true;
        ShowGUI(false);

        //WAIT AND GOTO NEXT
        yield return new WaitForSeconds(seconds);

        StartCoroutine(NextHole(1));
    }

    //WAIT MAX STROKES
    public IEnumerator MaxStrokes(float seconds)
    {
        // Shows the max-strokes message, then after the wait hides the scorecard and moves to the
        // next hole.
        maxText.DOFade(255, 0.1f);
        maxText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        maxText.transform.DOScale(1f, 2f);
        maxText.DOFade(0, 3f);

        yield return new WaitForSeconds(seconds);

        scorecard.SetActive(false);

        StartCoroutine(NextHole(2));
    }

    //GO TO NEXT HOLE
    public IEnumerator NextHole(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // Moves to the next hole if there is one. Reaching index 9, the tenth hole, shows an ad
        // outside practice mode. After the last hole, practice mode goes back to hole 0, while
        // normal play ends the round and sets gameFinished. That flag stops this and every later
        // call from resetting the ball until PlayAgain clears it.
        if (currentHole < holeStarts.Length - 1)
        {
            currentHole++;

            if(currentHole == 9 && !practiceMode)
            {
                ShowAd();
            }
        }
        else
        {
            if (!practiceMode)
            {
                GameFinished();
                ShowAd();
                gameFinished = true;
            }
            else
            {
                currentHole = 0;
            }
                
        }

        if (!gameFinished)
        {
            //HIDE GAMEOBJECTS
            scorecard.SetActive(false);
            holeIntText.text = (currentHole + 1).ToString();
            holeScore = 0;
            strokeIntText.text = holeScore.ToString();
            ShowGUI(true);

            // Places the orbit camera 10 units above and 10 units along +z from the target's
            // centre, before Update starts circling it.
            cameras[2].transform.position = holeTargets[currentHole].GetComponent<Renderer>().bounds.center + new Vector3(0f, 10f, 10f);

            //SET POSITION AND ROTATION OF BALL AND POS BALL
            ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Stops the ball and moves it onto the new hole's start with the start's rotation. The
            // aim object's rotation is matched so aiming begins from the hole's set direction.
            ball.GetComponent<Rigidbody>().freezeRotation = true;
            ballPos.transform.position = ball.transform.position;
            ball.transform.position = holeStarts[currentHole].transform.position;
            ball.transform.localRotation = holeStarts[currentHole].transform.rotation;
            ballPos.transform.localRotation = ball.transform.localRotation;
            isInHole = false;
        }

    }

    /// <summary>
    /// Saves the finished round and adds 5 gold, then shows the play-again panel. Scores are
    /// submitted only when the menu reports the player is signed in.
    /// </summary>
    public void GameFinished()
    {
        rounds++;
        PlayerPrefs.SetInt("rounds", rounds);
        PlayerPrefs.SetInt("goldValue", PlayerPrefs.GetInt("goldValue", 10) + 5);
        playAgainPanel.SetActive(true);

        if(Menu.menu.signedIn)
        {
            SubmitScores();
        }
    }

    /// <summary>
    /// Clears the scorecard and sets the hole back to -1, so NextHole begins the next round at hole
    /// 0.
    /// </summary>
    public void PlayAgain()
    {
        playAgainPanel.SetActive(false);
        gameFinished = false;
        currentHole = -1;
        ShowScorecard();
        ClearScorecard();
        StartCoroutine(NextHole(0.02f));
    }

    /// <summary>
    /// Empties every hole's score and the running total. holeScore is reset later by NextHole.
    /// </summary>
    void ClearScorecard()
    {
        for (int i = 0; i < scoreTexts.Length; i++)
        {
            scoreTexts[i].text = "";
        }

        totalScore = 0;
        scoreTotalText.text = "0";
    }

    /// <summary>
    /// Sends the lifetime aces and rounds counts, then sends the round total to the leaderboard for
    /// the course saved in PlayerPrefs. Course values 0 to 5 map to leaderboards 1 to 6, and any
    /// other value sends no course score. The rounds achievement is raised by one step for each
    /// finished round.
    /// </summary>
    public void SubmitScores()
    {
        //SUBMIT SCORES TO LEADERBOARDS
        submitLeaderboard(aces, leaderboardAces);
        submitLeaderboard(rounds, leaderboardCompleteRounds);

        if (PlayerPrefs.GetInt("course") == 0)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse1);

        if (PlayerPrefs.GetInt("course") == 1)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse2);

        if (PlayerPrefs.GetInt("course") == 2)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse3);

        if (PlayerPrefs.GetInt("course") == 3)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse4);

        if (PlayerPrefs.GetInt("course") == 4)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse5);

        if (PlayerPrefs.GetInt("course") == 5)
            submitLeaderboard(totalScore, leaderboardHighScoresCourse6);

        IncreaseAchievement(achievementComplete5Rounds);

    }

    /// <summary>
    /// Adds one step to an incremental achievement and tries once more on failure.
    /// </summary>
    public void IncreaseAchievement(string achievement)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(achievement, 1, success =>
        {
            if (!success)
            {
                PlayGamesPlatform.Instance.IncrementAchievement(achievement, 1, success1 =>
                {

                });
            }
        });
    }

    /// <summary>
    /// Reports a score and tries once more on failure. The result of the second try is ignored.
    /// </summary>
    public void submitLeaderboard(int value, string leaderboard)
    {
        Social.ReportScore(value, leaderboard, success =>
        {
            if (!success)
            {
                Social.ReportScore(value, leaderboard, success1 =>
                {

                });
            }
        });
    }

    /// <summary>
    /// Skipped when the "removeAds" PlayerPrefs value is not zero, or when no ad is ready to show.
    /// </summary>
    public void ShowAd()
    {
        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }

    public void ShowRewardedVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        replayPanel.SetActive(false);
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Only a fully watched video replays the hole through Restart. A skipped or failed video
    /// leaves the hole as it is.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            Restart();

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    public void ShowSettingsPanel()
    {
        settingsPanel.SetActive(true);
    }

    public void ReplayHole()
    { 
        replayPanel.SetActive(true);
    }

    public void noReplay()
    {
        replayPanel.SetActive(false);
    }

    //GOTO NEXT HOLE
    public void Next()
    {
        StartCoroutine(NextHole(0.1f));
    }

    //GOTO PREVIOUS HOLE
    public void Previous()
    {
        // NextHole adds one, so going back one hole means taking two off: from hole 5 the index
        // goes to 3, and NextHole makes it 4. From hole 0 it wraps to the last hole by setting
        // Length - 2. At -1 nothing happens.
        if (currentHole > 0)
        {
            currentHole = currentHole - 2;
            StartCoroutine(NextHole(0.1f));
        }
        else if (currentHole == 0)
        {
            currentHole = holeStarts.Length - 2;
            StartCoroutine(NextHole(0.1f));
        }
    }

    //RESTART THE HOLE
    public void Restart()
    {
        // Takes this hole's strokes off the total, then steps back one index so NextHole reloads
        // the same hole. From hole 0 the index goes to -1 and then back to 0.
        totalScore = totalScore - holeScore;
        holeScore = 0;
        scoreTotalText.text = totalScore.ToString();
        currentHole--;
        StartCoroutine(NextHole(0.1f));
    }

    public void Home()
    {
        homePanel.SetActive(true);
    }

    public void Yes()
    {
        // Loads scene 0, then turns on the menu camera and turns off this object.
        SceneManager.LoadScene(0);
        menuCam.gameObject.SetActive(true);
        homePanel.SetActive(false);
        gameObject.SetActive(false);
    }

    public void No()
    {
        homePanel.SetActive(false);
    }

    //SET THE PAR NUMBERS ON THE GUI
    public void SetParTexts()
    {
        // Fills each par label and the total for the saved course, reading the course value on
        // every loop. For course 0 the pars add up to 42. A course value outside 0 to 5 leaves the
        // labels unchanged and the total at 0. parTexts must have no more than 18 entries.
        parTotal = 0;

        for (int i = 0; i < parTexts.Length; i++)
        {
            if (PlayerPrefs.GetInt("course", 0) == 0)
            {
                parTexts[i].text = coursePar1[i].ToString();
                parTotal = parTotal + coursePar1[i];
            }

            else if (PlayerPrefs.GetInt("course", 0) == 1)
            {
                parTexts[i].text = coursePar2[i].ToString();
                parTotal = parTotal + coursePar2[i];
            }

            else if (PlayerPrefs.GetInt("course", 0) == 2)
            {
                parTexts[i].text = coursePar3[i].ToString();
                parTotal = parTotal + coursePar3[i];
            }

            else if (PlayerPrefs.GetInt("course", 0) == 3)
            {
                parTexts[i].text = coursePar4[i].ToString();
                parTotal = parTotal + coursePar4[i];
            }

            else if (PlayerPrefs.GetInt("course", 0) == 4)
            {
                parTexts[i].text = coursePar5[i].ToString();
                parTotal = parTotal + coursePar5[i];
            }

            else if (PlayerPrefs.GetInt("course", 0) == 5)
            {
                parTexts[i].text = coursePar6[i].ToString();
                parTotal = parTotal + coursePar6[i];
            }
        }
        parTotalText.text = parTotal.ToString();
    }

    /// <summary>
    /// Opens an external store page through the platform's URL handler.
    /// </summary>
    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:ExamplePublisher");
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=com.example.puttinggame");
    }

}
