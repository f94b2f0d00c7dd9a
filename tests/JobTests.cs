/*
 * Drives the game's tube puzzle end to end. Each test points the saved preferences at a new file,
 * has Program.Layout build scene 0 and then the level scene through Engine.sceneLoaded, and taps
 * tubes. After every tap or screen call it runs FramesPerCommand frames, then checks layers,
 * positions, the panel and the saved level.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test lays out the example's scenes, runs the game's own classes frame by frame and keeps its
/// own saved-preferences file.
/// </summary>
public class JobTests : IDisposable
{
    public JobTests()
    {
        // xUnit builds a new instance for each test, so no test reads a level saved by another.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    }

    /// <summary>
    /// File.Delete does nothing when the test never wrote the file.
    /// </summary>
    public void Dispose() => File.Delete(PlayerPrefs.path);

    static void Launch(params string[] tubes)
    {
        // sceneLoaded is static, so each launch replaces the previous test's tubes. The assertions
        // below show that scene 0 in turn loads the saved level within these frames.
        Engine.sceneLoaded = buildIndex => Program.Layout(buildIndex, tubes);
        SceneManager.LoadScene(0);
        Frames();
    }

    static void Frames()
    {
        for (int i = 0; i < Program.FramesPerCommand; i++) Engine.Frame();
    }

    /// <summary>
    /// Find matches only active objects by exact name. Tubes are named "1", "2" and so on, and
    /// their slots are "slot 0" and so on, so the names do not clash.
    /// </summary>
    static decider Tube(int number) => GameObject.Find(number.ToString()).GetComponent<decider>();

    static void Tap(params int[] numbers)
    {
        foreach (int number in numbers)
        {
            // Each tap gets its own full run of frames, so a lift or pour ends before the next
            // tap. Engine.Frame clears the tap after one frame.
            Engine.Tap(Tube(number).button);
            Frames();
        }
    }

    /// <summary>
    /// Lists the layers bottom first, with "-" for an empty slot, as in "red,-,-,-".
    /// </summary>
    static string Layers(int number) => string.Join(",", Tube(number).layers.Select(l => l == null ? "-" : l.name));

    static ui Screen() => GameObject.Find("ui").GetComponent<ui>();

    /// <summary>
    /// Reads activeSelf through checking rather than calling Find, because Find skips the hidden
    /// panel and would give null.
    /// </summary>
    static bool Complete() => GameObject.Find("decider").GetComponent<checking>().levelcomplete.activeSelf;

    [Fact]
    public void LaunchOpensTheSavedLevel()
    {
        PlayerPrefs.SetInt("level", 7);
        Launch("red");
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LabelShowsTheSavedLevel()
    {
        PlayerPrefs.SetInt("level", 4);
        Launch("red");
        Assert.Equal("Level 4", GameObject.Find("levelnum").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void TapLiftsATubeAndASecondTapLowersIt()
    {
        Launch("red", "blue");
        Tap(1);
        // Uses the approximate == from Maths.cs, which matches within 1e-5.
        Assert.True(Tube(1).transform.localPosition == Tube(1).topposition);
        Tap(1);
        Assert.True(Tube(1).transform.localPosition == Tube(1).firstpos);
    }

    [Fact]
    public void PourMovesTheTopColourOntoAnEmptyTube()
    {
        // Blue is on top of tube 1, so only blue moves into the empty tube 2.
        Launch("red,blue", "-");
        Tap(1, 2);
        Assert.Equal("red,-,-,-", Layers(1));
        Assert.Equal("blue,-,-,-", Layers(2));
        Assert.True(Tube(1).transform.localPosition == Tube(1).firstpos);
    }

    [Fact]
    public void SolvingTheLevelShowsThePanel()
    {
        // After the pour, tube 1 is empty and tube 2 holds four blues, so every tube counts.
        Launch("blue", "blue,blue,blue");
        Assert.False(Complete());
        Tap(1, 2);
        Assert.True(Complete());
    }

    [Fact]
    public void PouringFromASolvedTubeTakesBackItsCount()
    {
        // Before the pour, tube 1 (solved) and tube 2 (empty) count. If the whole run moves, tube
        // 1 counts as empty and tube 2 as solved. The count stays 2 only if tube 1's solved count
        // was taken back. The single red in tube 3 keeps the panel hidden.
        Launch("blue,blue,blue,blue", "-", "red");
        Tap(1, 2);
        Assert.Equal(2, GameObject.Find("decider").GetComponent<checking>().noofoktesttude);
        Assert.False(Complete());
    }

    [Fact]
    public void NextLevelSavesAndLoadsTheFollowingScene()
    {
        Launch("red");
        Screen().nextlevel();
        // LoadScene only sets a pending index, which the next frame applies.
        Frames();
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void RestartReloadsTheTubesAsTheyBegan()
    {
        Launch("red,blue", "-");
        Tap(1, 2);
        Screen().restartlevel();
        Frames();
        // The reload calls Layout again with the same tubes, so the layers start over.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("red,blue,-,-", Layers(1));
        Assert.Equal("-,-,-,-", Layers(2));
    }

    [Fact]
    public void ARunOfOneColourPoursWhileTheTargetHasRoom()
    {
        // Tube 2 has two free slots, so two of the three top blues move.
        Launch("red,blue,blue,blue", "red,blue");
        Tap(1, 2);
        Assert.Equal("red,blue,-,-", Layers(1));
        Assert.Equal("red,blue,blue,blue", Layers(2));
    }

    [Theory]
    [InlineData(1, 2)] // onto a different top colour
    [InlineData(1, 3)] // onto a full tube
    [InlineData(4, 1)] // from an empty tube
    public void ABarredPourChangesNothingAndSendsTheTubeBack(int from, int to)
    {
        // Tube 3's top is red, so the pour from 1 to 3 is barred only because tube 3 is full.
        string[] tubes = { "red", "blue", "blue,blue,blue,red", "-" };
        Launch(tubes);
        string[] before = Enumerable.Range(1, 4).Select(Layers).ToArray();
        Tap(from, to);
        Assert.Equal(before, Enumerable.Range(1, 4).Select(Layers));
        Assert.True(Tube(from).transform.localPosition == Tube(from).firstpos);
        Assert.True(Tube(from).button.activeSelf);
    }

    [Theory]
    [InlineData(50)] // the last scene: the next level is past 50
    [InlineData(60)]
    public void PastLevelFiftyARandomSceneLoadsAndTheLevelKeepsRising(int level)
    {
        PlayerPrefs.SetInt("level", level);
        Launch("red");
        // The scene is chosen at random, so only its range is checked.
        Assert.InRange(SceneManager.GetActiveScene().buildIndex, 1, 50);
        Screen().nextlevel();
        Frames();
        Assert.Equal(level + 1, PlayerPrefs.GetInt("level"));
        Assert.InRange(SceneManager.GetActiveScene().buildIndex, 1, 50);
    }
}
