/*
 * Drives the game end to end under xUnit: each fact builds a single- or two-player scene with
 * Example.Build, runs its first frames so Start methods run, then feeds it commands through
 * Example.Command. It checks the outcome through text fields, panel visibility, ball physics,
 * PlayerPrefs, Social.reported and printed lines. Console output goes into one StringWriter per
 * fact, and Printed counts exact lines in it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene through the example, presses the buttons and runs the frames as the example does
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so each fact starts with an empty writer that
    /// gathers every line printed from its first build on.
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private MonoBehaviour game;

    private SinglePlayer Single(int course = 0, bool practice = false, Action beforeStart = null)
    {
        Build(false, course, practice, beforeStart);
        return (SinglePlayer)game;
    }

    private TwoPlayer Two()
    {
        Build(true, 0, false);
        return (TwoPlayer)game;
    }

    private void Build(bool two, int course, bool practice, Action beforeStart = null)
    {
        // Set again on each build, so a fact that builds several times still writes to the same
        // writer.
        Console.SetOut(output);
        game = Example.Build(two, course, practice);
        // Runs after the objects exist and their Awake calls are done but before any frame, so
        // Start methods, which Engine.Frame sends on the first frame, see what it changed: a saved
        // colour, a deactivated ad initializer, an iOS platform.
        beforeStart?.Invoke();
        // 0.1 s at 0.02 s per frame rounds to 5 frames; the first of them sends Start to each
        // active, enabled behaviour.
        Engine.Run(0.1f);
    }

    private void Press(params string[] commands)
    {
        foreach (string command in commands)
        {
            Example.Command(game, command);
        }
    }

    private int Printed(string line)
    {
        // WriteLine may end lines with a carriage return before the newline, so splitting on the
        // newline leaves that return for Trim to remove; a line counts only when it equals the
        // whole expected text.
        return output.ToString().Split('\n').Count(l => l.Trim() == line);
    }

    // Each hole's water lies 45 degrees to the right of its start
    private static readonly string[] intoWater = { "setRotateInt 1", "wait 1.2", "setRotateInt 0", "hitBall 20000", "wait 8" };
    /// <summary>
    /// A weak hit, then a wait long enough for the ball to stop and the main panel to come back, as
    /// the aimed-hit fact shows after 5 seconds.
    /// </summary>
    private static readonly string[] softHit = { "hitBall 1000", "wait 5" };

    [Fact]
    public void SingleStartsOnTheChosenCourseWithTheSavedBallColour()
    {
        // The preference is written before Start reads it, so the ball already wears colour 2
        // after the first frames.
        SinglePlayer single = Single(3, false, () => PlayerPrefs.SetInt("ballColor", 2));

        Assert.Equal("45", single.parTotalText.text);
        Assert.Equal("3", single.parTexts[3].text);
        Assert.Equal("1", single.holeIntText.text);
        Assert.Equal(single.ballColor[2].b, single.ball.GetComponent<Renderer>().material.color.b);
        Assert.Equal(single.holeStarts[0].transform.position.z, single.ball.transform.position.z);
        Assert.True(single.mainPanel.activeSelf);
    }

    [Fact]
    public void AimedHitCountsAStrokeAndTheBallStopsAlongItsHeading()
    {
        SinglePlayer single = Single();
        Press("setRotateInt 1", "wait 0.6", "setRotateInt 0", "hitBall 1000");

        Assert.Equal("1", single.strokeIntText.text);
        Assert.False(single.mainPanel.activeSelf);
        Press("wait 5");
        Assert.True(single.mainPanel.activeSelf);
        Assert.Equal(0, single.ball.GetComponent<Rigidbody>().velocity.magnitude);
        // x above 0.05 with z above x puts the resting ball right of straight ahead yet within 45
        // degrees of it; 0.6 s of turning is half the turning time intoWater uses to reach the
        // water.
        Assert.True(single.ball.transform.position.x > 0.05f && single.ball.transform.position.z > single.ball.transform.position.x);
    }

    [Fact]
    public void BallSlowsByItsSpeedBandsBeforeItStops()
    {
        SinglePlayer single = Single();
        Rigidbody body = single.ball.GetComponent<Rigidbody>();
        Press("hitBall 7500", "wait 2");
        // Two seconds after a hit of 7500 the ball is still fast, and its drag sits at 0.05.
        Assert.Equal(0.05f, body.drag);

        Press("wait 10");
        Assert.InRange(body.velocity.magnitude, 0.15f, 1f);
        // In the slow band the drag tracks one minus the speed to two places, for example 0.6 at a
        // speed of 0.4.
        Assert.Equal(1f - body.velocity.magnitude, body.drag, 2);
        Assert.False(single.mainPanel.activeSelf);

        Press("wait 15");
        // The speed reads exactly 0, which drag alone never gives here: with drag below 50 each
        // frame only scales the velocity down.
        Assert.Equal(0, body.velocity.magnitude);
        Assert.True(single.mainPanel.activeSelf);
    }

    [Fact]
    public void AceSavesAcesAndGoldAndReportsAchievements()
    {
        SinglePlayer single = Single();
        Press("hitBall 20000", "wait 9");

        Assert.Equal("2", single.holeIntText.text);
        Assert.Equal("1", single.scoreTexts[0].text);
        Assert.Equal(1, PlayerPrefs.GetInt("aces"));
        Assert.Equal(11, PlayerPrefs.GetInt("goldValue"));
        Assert.Equal(100, Social.reported["ACHIEVEMENT_HOLE_IN_ONE_ID"]);
        Assert.Equal(1, Social.reported["ACHIEVEMENT_5_ACES_ID"]);
    }

    [Fact]
    public void AceOnlyOnTheFirstStrokeAndAchievementsOnlyWhenSignedIn()
    {
        SinglePlayer single = Single();
        // Signing out after Start makes Social.Report keep nothing and call back false, while the
        // aces count in PlayerPrefs is still saved.
        Social.localUser.authenticated = false;
        Press("hitBall 20000", "wait 9");
        Assert.Equal(1, PlayerPrefs.GetInt("aces"));
        Assert.Empty(Social.reported);

        Press(softHit);
        // After one soft stroke this hole-out is the second stroke, so the hole scores 2 and
        // neither aces nor gold grow.
        Press("hitBall 20000", "wait 9");
        Assert.Equal("3", single.holeIntText.text);
        Assert.Equal("2", single.scoreTexts[1].text);
        Assert.Equal(1, PlayerPrefs.GetInt("aces"));
        Assert.Equal(11, PlayerPrefs.GetInt("goldValue"));
    }

    [Fact]
    public void OutOfBoundsPutsTheBallBackWithAPenaltyStroke()
    {
        SinglePlayer single = Single();
        Press(intoWater);

        // The hit and its penalty make 2 strokes, and the ball is back at z 0 at the start of hole
        // 1.
        Assert.Equal("2", single.strokeIntText.text);
        Assert.Equal("2", single.scoreTotalText.text);
        Assert.Equal(0, single.ball.transform.position.z);
        Assert.Equal("1", single.holeIntText.text);
    }

    [Fact]
    public void EightStrokesAtMostThenTheNextHole()
    {
        SinglePlayer single = Single();
        for (int i = 0; i < 8; i++)
        {
            Press(softHit);
        }
        Press("wait 5");
        Assert.Equal("8", single.scoreTexts[0].text);
        Assert.Equal("2", single.holeIntText.text);

        for (int i = 0; i < 7; i++)
        {
            Press(softHit);
        }
        // Seven soft strokes, then the water shot and its penalty would make 9, yet the card again
        // shows 8 and play moves to hole 3.
        Press(intoWater);
        Press("wait 5");
        Assert.Equal("8", single.scoreTexts[1].text);
        Assert.Equal("3", single.holeIntText.text);
    }

    [Fact]
    public void RoundEndSavesAndReportsThenPlayAgainStartsOver()
    {
        // Course index 3 is the fourth course, whose leaderboard id ends in 4; each of the 18
        // holes is aced with the same hit as in the ace fact.
        SinglePlayer single = Single(3);
        for (int i = 0; i < 18; i++)
        {
            Press("hitBall 20000", "wait 9");
        }

        Assert.True(single.playAgainPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("rounds"));
        // With 11 gold after one ace in the ace fact, the 18 aces account for 10 + 18 and the
        // finished round for the other 5.
        Assert.Equal(10 + 18 + 5, PlayerPrefs.GetInt("goldValue"));
        Assert.Equal(18, Social.reported["LEADERBOARD_COURSE_4_ID"]);
        Assert.Equal(18, Social.reported["LEADERBOARD_ACES_ID"]);
        Assert.Equal(1, Social.reported["LEADERBOARD_COMPLETE_ROUNDS_ID"]);
        Assert.Equal(1, Social.reported["ACHIEVEMENT_COMPLETE_5_ROUNDS_ID"]);
        // The hole-nine fact finds one interstitial by hole ten, so the second comes later in the
        // round.
        Assert.Equal(2, Printed("[ads] interstitial shown"));

        Press("PlayAgain", "wait 1");
        Assert.False(single.playAgainPanel.activeSelf);
        Assert.Equal("1", single.holeIntText.text);
        Assert.Equal("0", single.scoreTotalText.text);
        Assert.All(single.scoreTexts, t => Assert.Equal("", t.text));
    }

    [Fact]
    public void AdAfterHoleNineUnlessAdsAreRemovedOrPractising()
    {
        // Each case is (removeAds, practice, expected interstitials); removeAds is written after
        // Start, so it can only act through a later read at the hole-nine ad.
        foreach ((int removeAds, bool practice, int ads) in new[] { (0, false, 1), (1, false, 0), (0, true, 0) })
        {
            Single(0, practice);
            PlayerPrefs.SetInt("removeAds", removeAds);
            for (int i = 0; i < 9; i++)
            {
                // Nine Next presses move from hole 1 to hole 10, past the point where the ad may
                // show.
                Press("Next", "wait 0.2");
            }
            Assert.Equal("10", ((SinglePlayer)game).holeIntText.text);
            Assert.Equal(ads, Printed("[ads] interstitial shown"));
            // Emptied per case, so Printed counts only this case's interstitials.
            output.GetStringBuilder().Clear();
        }
    }

    [Fact]
    public void PracticeWrapsBothWays()
    {
        SinglePlayer single = Single(0, true);
        Assert.True(single.practicePanel.activeSelf);
        // Previous on hole 1 wraps to 18 and puts the ball on that hole's start; Next then wraps
        // back to 1.
        Press("Previous", "wait 0.2");
        Assert.Equal("18", single.holeIntText.text);
        Assert.Equal(single.holeStarts[17].transform.position.x, single.ball.transform.position.x);
        Press("Next", "wait 0.2");
        Assert.Equal("1", single.holeIntText.text);
    }

    [Fact]
    public void RewardedVideoRestartsTheHoleAndTakesItsStrokesOff()
    {
        SinglePlayer single = Single();
        Press(softHit);
        Press("ReplayHole");
        Assert.True(single.replayPanel.activeSelf);
        // Declining closes the panel and leaves the hole as it was.
        Press("noReplay");
        Assert.False(single.replayPanel.activeSelf);

        // With the service initialized, the stub's Show reports Finished and calls back at once,
        // so the hole restarts and its one stroke leaves the total.
        Press("ReplayHole", "ShowRewardedVideo", "wait 0.2");
        Assert.False(single.replayPanel.activeSelf);
        Assert.Equal("0", single.scoreTotalText.text);
        Assert.Equal("0", single.strokeIntText.text);
        Assert.Equal("1", single.holeIntText.text);
        Assert.Equal(0, single.ball.transform.position.z);
    }

    [Fact]
    public void FailedRewardedVideoKeepsTheHole()
    {
        // Deactivating the initializer's object before the first frame keeps its Start from
        // running; the stub's Show answers Failed while the service is not initialized, so the
        // stroke and the ball stay.
        SinglePlayer single = Single(0, false, () => UnityEngine.Object.FindObjectOfType<UnityAdsInitializer>().gameObject.SetActive(false));
        Press(softHit);

        Press("ShowRewardedVideo", "wait 0.2");
        Assert.Equal(1, Printed("[error] Video failed to show"));
        Assert.Equal("1", single.scoreTotalText.text);
        Assert.True(single.ball.transform.position.z > 0);
    }

    [Fact]
    public void CameraCyclesThroughTheOrbitAroundTheHole()
    {
        SinglePlayer single = Single();
        Press("ChangeCamera");
        // Each ChangeCamera press moves to the next of three cameras, wrapping back to the first.
        Assert.True(single.cameras[1].gameObject.activeSelf);

        Press("ChangeCamera");
        Transform orbit = single.cameras[2].transform;
        Assert.False(single.mainPanel.activeSelf);
        Vector3 before = orbit.position;
        Press("wait 1");
        Vector3 target = single.holeTargets[0].transform.position;
        Assert.True(Vector3.Distance(before, orbit.position) > 1);
        // The orbit camera moved more than 1 unit in a second yet kept its distance to the hole
        // target to three places, as RotateAround about that point does.
        Assert.Equal(Vector3.Distance(before, target), Vector3.Distance(orbit.position, target), 3);

        Press("ChangeCamera");
        Assert.True(single.cameras[0].gameObject.activeSelf);
        Assert.False(single.cameras[2].gameObject.activeSelf);
        Assert.True(single.mainPanel.activeSelf);
    }

    [Fact]
    public void SettingsPanelAndBallColour()
    {
        SinglePlayer single = Single();
        Press("ShowSettingsPanel", "setBallColor 1");
        Assert.True(single.settingsPanel.activeSelf);
        Assert.Equal(single.ballColor[1].g, single.ball.GetComponent<Renderer>().material.color.g);
        Assert.Equal(1, PlayerPrefs.GetInt("ballColor"));
    }

    [Fact]
    public void HomeAsksThenNoStaysAndYesLoadsTheMenu()
    {
        SinglePlayer single = Single();
        Press("Home");
        Assert.True(single.homePanel.activeSelf);
        Press("No");
        Assert.False(single.homePanel.activeSelf);
        Assert.Equal(0, Printed("[scene] load 0"));

        Press("Home", "Yes");
        Assert.Equal(1, Printed("[scene] load 0"));
        // LoadScene only prints, so the objects remain and the menu camera and the hidden game
        // object can still be checked.
        Assert.True(single.menuCam.gameObject.activeSelf);
        Assert.False(single.gameObject.activeSelf);
    }

    [Fact]
    public void ScorecardToggles()
    {
        SinglePlayer single = Single();
        Press("ShowScorecard");
        Assert.True(single.scorecard.activeSelf);
        Press("ShowScorecard");
        Assert.False(single.scorecard.activeSelf);
    }

    [Fact]
    public void MoreGamesAndRateOpenTheirLinks()
    {
        Single();
        Press("MoreGames", "Rate");
        // OpenURL only prints, so each link shows as one [url] line.
        Assert.Equal(1, Printed("[url] market://search?q=pub:ExamplePublisher"));
        Assert.Equal(1, Printed("[url] market://details?id=com.example.puttinggame"));
    }

    [Fact]
    public void AdsAreInitializedAndThePlayerSignedInAtTheStart()
    {
        Single();
        Assert.True(Advertisement.IsReady());
        Assert.True(Menu.menu.signedIn);

        // Set before Start, so the ads are initialized with the iOS id; the Android build earlier
        // in this fact printed a different line, leaving a count of one.
        Single(beforeStart: () => Application.platform = RuntimePlatform.IPhonePlayer);
        Assert.Equal(1, Printed("[ads] initialized YOUR_IOS_GAME_ID"));
    }

    [Fact]
    public void TwoPlayersStartWithPlayerOneAndTheScorecardHidden()
    {
        TwoPlayer two = Two();
        Assert.Equal("1", two.holeText.text);
        Assert.Equal("42", two.parTotalText.text);
        Assert.Equal(0, two.currentPlayer);
        Assert.Same(two.players[0], two.currentPlayerGo);
        Assert.False(two.scorecard.activeSelf);
        Assert.True(two.mainPanel.activeSelf);
    }

    [Fact]
    public void TurnsGoToTheBallFartherFromTheHole()
    {
        TwoPlayer two = Two();
        // The ball farther from the hole plays next: after 50 player one is short, so player two,
        // still at the start, goes; after 60 player one is the farther again.
        Press("hitBall 50", "wait 8");
        Assert.Equal(1, two.currentPlayer);
        Assert.True(two.players[1].GetComponent<MeshRenderer>().enabled);

        Press("hitBall 60", "wait 12");
        Assert.Equal(0, two.currentPlayer);
        Press("hitBall 55", "wait 10");
        Assert.Equal(1, two.currentPlayer);
        Assert.Equal("2", two.scoretexts1[0].GetComponent<Text>().text);
        Assert.Equal("1", two.scoretexts2[0].GetComponent<Text>().text);
        Assert.Equal("2", two.totalScoreText1.text);
        Assert.Equal("1", two.totalScoreText2.text);
    }

    [Fact]
    public void OutOfBoundsHoleOutAndEightStrokesPerPlayer()
    {
        TwoPlayer two = Two();
        // The turned hit of 170 goes out of bounds: one stroke plus the penalty makes 2, the ball
        // returns to z 0 and player one plays again.
        Press("setRotateInt 1", "wait 1.2", "setRotateInt 0", "hitBall 170", "wait 10");
        Assert.Equal(0, two.currentPlayer);
        Assert.Equal("2", two.scoretexts1[0].GetComponent<Text>().text);
        Assert.Equal(0, two.players[0].transform.position.z);

        // Turning back for the same time heads at the hole again, and 170 holes out.
        Press("setRotateInt -1", "wait 1.2", "setRotateInt 0", "hitBall 170", "wait 10");
        Assert.True(two.players[0].GetComponent<ballAttributes>().isFinishedHole);
        Assert.Equal(1, two.currentPlayer);

        for (int i = 0; i < 8; i++)
        {
            // Eight weak hits that never reach the hole cap player two at 8, finish the hole and
            // bring up the scorecard.
            Press("hitBall 20", "wait 6");
        }
        Assert.Equal("8", two.scoretexts2[0].GetComponent<Text>().text);
        Assert.True(two.players[1].GetComponent<ballAttributes>().isFinishedHole);
        Assert.True(two.scorecard.activeSelf);
    }

    [Fact]
    public void LowerScoreStartsTheNextHoleAndATieKeepsTheStarter()
    {
        TwoPlayer two = Two();
        // Both hole out in one stroke, and the tie keeps player one as the starter of hole 2.
        Press("hitBall 170", "wait 8", "hitBall 170", "wait 11");
        Assert.Equal("2", two.holeText.text);
        Assert.Equal(0, two.currentPlayer);

        // Player one takes two strokes and player two one, so player two starts hole 3 once the
        // scorecard hides within 3 seconds.
        Press("hitBall 50", "wait 8", "hitBall 170", "wait 8", "hitBall 170", "wait 8");
        Assert.True(two.scorecard.activeSelf);
        Assert.False(two.mainPanel.activeSelf);
        Press("wait 3");
        Assert.Equal("3", two.holeText.text);
        Assert.Equal(1, two.currentPlayer);
        Assert.False(two.scorecard.activeSelf);

        Press("hitBall 170", "wait 8", "hitBall 170", "wait 11");
        Assert.Equal("4", two.holeText.text);
        // Another tie keeps player two, who started hole 3, as the starter of hole 4.
        Assert.Same(two.players[1], two.currentPlayerGo);
    }

    [Fact]
    public void TwoPlayerRoundEndThenPlayAgain()
    {
        TwoPlayer two = Two();
        for (int i = 0; i < 18; i++)
        {
            // Both players ace all 18 holes, so player one's total is 18.
            Press("hitBall 170", "wait 8", "hitBall 170", "wait 11");
        }
        Assert.True(two.playAgainPanel.activeSelf);
        Assert.Equal("18", two.totalScoreText1.text);
        Assert.Equal(2, Printed("[ads] interstitial shown"));

        Press("PlayAgain", "wait 1");
        Assert.False(two.playAgainPanel.activeSelf);
        Assert.Equal("1", two.holeText.text);
        Assert.Equal("0", two.totalScoreText1.text);
        // Cells of later holes are emptied as well, here hole 6 of player two.
        Assert.Equal("", two.scoretexts2[5].GetComponent<Text>().text);
    }
}
