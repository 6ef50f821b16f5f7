// One class, so no two tests run in parallel.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
  static GameObject Bird => GameObject.Find("bird");
  static GameObject[] Tubes => GameObject.scene.Where(g => g.GetComponent<destroytubes>() != null).ToArray();

  /// <summary>
  /// Every test starts from a fresh scene with no saved best score. The constructor runs it for 0.2
  /// seconds, 12 frames, so each active behaviour's Start has run.
  /// </summary>
  public GameTests()
  {
    File.Delete("PlayerPrefs.BestScore");
    Application.load = Program.Load;
    Program.Load();
    Program.Run(0.2f);
  }

  /// <summary>
  /// A trigger fires only for colliders the bird did not touch in the previous step. So the bird is
  /// first lifted to y 9, clear of everything, for one frame, then set on the named object for one
  /// more.
  /// </summary>
  static void Enter(string name)
  {
    Bird.transform.position = new Vector3(0, 9, 0);
    Program.Run(0.02f);
    Bird.transform.position = GameObject.Find(name).transform.position;
    Program.Run(0.02f);
  }

  [Fact]
  public void CameraKeepsToTheBirdsX()
  {
    Bird.transform.position = new Vector3(5, 2, 0);
    Program.Run(0.1f);
    Assert.Equal(new Vector3(5, 0, -10), Camera.main.transform.position);
  }

  [Fact]
  public void NewGameShowsZeroAndTheSavedBest()
  {
    PlayerPrefs.SetInt("BestScore", 7);
    // The assertion needs time 1 after the load, though the scale was set to 0 before it.
    Time.timeScale = 0;
    Program.Load();
    Program.Run(0.1f);
    Assert.Contains("score 0 best 7 play off signs on on time 1 ", Program.Screen());
  }

  [Fact]
  public void HoldingLeftMovesTheBirdRight()
  {
    // Pixel (100, 40) lands on ButtonLeft at offset (-3, -2). Held for a second, the bird must
    // reach an x between 3 and 3.1, and a second finger that is cancelled must add at most 0.06.
    Program.Touch(TouchPhase.Began, 100, 40);
    Program.Run(1);
    Program.Touch(TouchPhase.Ended, 400, 400);
    var x = Bird.transform.position.x;
    Program.Touch(TouchPhase.Began, 100, 40, 1);
    Program.Touch(TouchPhase.Canceled, 100, 40, 1);
    Program.Run(1);
    Assert.InRange(x, 3, 3.1);
    Assert.InRange(Bird.transform.position.x, x, x + 0.06);
    Assert.Contains("signs off on", Program.Screen());
  }

  [Fact]
  public void TouchingRightJumps()
  {
    // Pixel (700, 40) maps to (3, -2), ButtonRight's offset.
    Program.Touch(TouchPhase.Began, 700, 40);
    Assert.Equal(new Vector3(0, 4.5f, 0), Bird.GetComponent<Rigidbody>().velocity);
    Assert.Contains("signs on off", Program.Screen());
  }

  [Fact]
  public void EachEntryToTheGapScoresAndANewBestIsSaved()
  {
    PlayerPrefs.SetInt("BestScore", 2);
    Enter("gap");
    Assert.Contains("score 1 best 2 ", Program.Screen());
    Enter("gap");
    Enter("gap");
    Assert.Contains("score 3 best 3 ", Program.Screen());
  }

  [Fact]
  public void KillBandShowsPlayAndFreezesTheGame()
  {
    Enter("killband");
    var position = Bird.transform.position;
    Program.Run(1);
    Assert.Contains("play on signs on on time 0 ", Program.Screen());
    Assert.Equal(position, Bird.transform.position);
  }

  [Fact]
  public void PlayRestartsAndKeepsTheBest()
  {
    PlayerPrefs.SetInt("BestScore", 4);
    Enter("killband");
    var bird = Bird;
    // Pixel (400, 240) is the camera centre, where ButtonPlay sits.
    Program.Touch(TouchPhase.Ended, 400, 240);
    Assert.NotSame(bird, Bird);
    Assert.Contains("score 0 best 4 play off signs on on time 1 ", Program.Screen());
  }

  [Fact]
  public void TubesComeFourApartAheadWithTheSeaAtItsHeight()
  {
    Bird.transform.position = new Vector3(4, 0, 0);
    Program.Run(1);
    Assert.Equal(new[] { 8f, 12f }, Tubes.Select(t => t.transform.position.x));
    Assert.All(Tubes, t => Assert.Equal(-2.2, t.transform.Find("startSea").position.y, 4));
  }

  [Fact]
  public void TubesFarBehindAreRemoved()
  {
    // After the constructor's 0.2 seconds exactly one tube exists, as Single requires.
    var tube = Tubes.Single();
    Bird.transform.position = new Vector3(30, 0, 0);
    Program.Run(1);
    Assert.DoesNotContain(tube, GameObject.scene);
  }

  [Fact]
  public void BandsTurnSixtyDegreesASecondWhileTimeRuns()
  {
    var band = GameObject.Find("killband").transform;
    var angle = band.eulerAngles.z;
    Program.Run(1);
    Assert.Equal(60, Math.Abs(band.eulerAngles.z - angle), 2);
    // With a time scale of 0, deltaTime is 0, so the band must not turn at all.
    Time.timeScale = 0;
    angle = band.eulerAngles.z;
    Program.Run(1);
    Assert.Equal(angle, band.eulerAngles.z);
  }

  [Fact]
  public void NinjaPlaysTheNamedClip()
  {
    Bird.GetComponent<ninja>().PlayAnimationClip("fly");
    Assert.Equal("fly", Bird.GetComponent<Animation>().playing);
  }

  [Fact]
  public void TouchesOffTheShownButtonsChangeNothing()
  {
    var bird = Bird;
    // Pixel (400, 400) maps to (0, 1.6), on no button. ButtonPlay is inactive during play, so
    // Engine.Active skips it and the touch at the centre hits nothing.
    Program.Touch(TouchPhase.Began, 400, 400);
    Program.Touch(TouchPhase.Ended, 400, 240);
    Program.Run(0.5f);
    Assert.Same(bird, Bird);
    Assert.Equal(0, bird.transform.position.x);
    Assert.Contains("signs on on", Program.Screen());
  }
}
