/*
 * xUnit tests drive the example scenes frame by frame: each builds a scene through Scenes, plays
 * frames with the mouse held or released, and asserts on clip ranges, positions, visibility and
 * the console log.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the tests share the stand-in's one world, so they run one after another.
public class GameTests
{
    static bool Shown(GameObject gameObject) => gameObject.activeInHierarchy;

    [Fact]
    public void CutWaitsForTheLineStopsWhenLetGoAndLiftsThePiece()
    {
        PathController level = Scenes.CutLevel();
        Scenes.Play(60, true);
        // Holding before the line has finished drawing must leave the cutter at 0.
        Assert.Equal(0, level.cutter.clipTo);
        Scenes.Play(600, false, () => level.splineMesh.clipTo >= 1);
        Scenes.Play(60, true);
        float held = level.cutter.clipTo;
        Scenes.Play(60);
        // A value above 0 shows the cutter advanced while held; equality shows it stood still
        // during the second after release.
        Assert.True(held > 0 && held == level.cutter.clipTo);
        Scenes.Play(600, true, () => level.once);
        // Once level.once is set, the cutter and the decorate button are both hidden; the button
        // shows only in a later frame.
        Assert.False(Shown(level.cutter.gameObject) || Shown(CanvasManager.Instance.DecorateButton));
        Scenes.Play(600, false, () => Shown(CanvasManager.Instance.DecorateButton));
        Assert.Equal(level.finalPositionY, level.RollerParent.transform.position.y);
    }

    [Fact]
    public void DecoratingPlacesThePieceZoomsInAndOpensTheWinPanel()
    {
        PathController level = Scenes.CutLevel();
        float fieldOfView = Camera.main.fieldOfView;
        // Holds for up to 15 s, stopping as soon as the decorate button shows.
        Scenes.Play(900, true, () => Shown(CanvasManager.Instance.DecorateButton));
        level.cameraswitching();
        Scenes.Play(600);
        Transform piece = level.RollerParent.transform;
        Assert.Equal((level.Lastposition, level.LastRotation, level.LastScale), (piece.position, piece.rotation.eulerAngles, piece.localScale));
        // With the camera's starting 60 and CutLevel's zoomingDistance of 20, the field of view
        // must end at 40.
        Assert.Equal(fieldOfView - level.zoomingDistance, Camera.main.fieldOfView);
        Assert.True(Shown(CanvasManager.Instance.levelWinPanel) && Shown(level.LastEffect));
    }

    [Fact]
    public void StripsWinOnlyWhenAllAreDownInTheirCorrectOrder()
    {
        Rollers[] strips = Scenes.StripLevel(3);
        // Taps the strips of order 2, 1, 3 and then 2 again; the test expects the second tap on
        // the order-2 strip to leave only [1, 3].
        Array.ForEach(new[] { 1, 0, 2, 1 }, i => Scenes.Tap(strips[i]));
        Assert.Equal(new[] { 1, 3 }, LevelCompleteManager.instance.currentOrder);
        // Strip 3 was tapped later, so it must sit higher in the stack.
        Assert.True(strips[2].transform.localPosition.y > strips[0].transform.localPosition.y);
        Assert.False(Shown(CanvasManager.Instance.levelWinPanel));

        strips = Scenes.StripLevel(3);
        Scenes.Tap(strips[0]);
        Scenes.Tap(strips[1]);
        Assert.False(Shown(CanvasManager.Instance.levelWinPanel));
        Scenes.Tap(strips[2]);
        Assert.True(Shown(CanvasManager.Instance.levelWinPanel));
    }

    [Fact]
    public void PermutationsLogsEveryOrderingAndNothingForAnEmptyString()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Scenes.Words("abc");
        Scenes.Words("");
        // Each ordering ends with a newline, turned into a space before comparing; the empty word
        // must add nothing to the log.
        Assert.Equal("abc acb bac bca cba cab ", log.ToString().Replace(Environment.NewLine, " "));
    }
}
