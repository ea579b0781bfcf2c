/*
 * Plays each level from its walkthrough script, then checks single stage rules that the scripts do
 * not reach: exercise timing, crane stage calls, part placement, hook detach, walkers and
 * machines. Stage progress is read from MissionAI.instance.StageCount, and panels and objects
 * through Play.Active by name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each level played to level complete through its stages, and the stage rules the walkthroughs skip.
public class LevelTests
{
    [Theory]
    [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
    [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
    public void WalkthroughCompletesTheLevelAndUnlocksTheNext(int level)
    {
        // Unlock equals the level, so completing it raises LevelUnlock by one, capped at 10: level
        // 3 gives 4, level 10 stays 10.
        Play.Start(level, level);
        Play.Walkthrough(level);
        Assert.True(Play.Active("pnLevelComplete"));
        Assert.False(Play.Active("pnGameOver"));
        Assert.Equal(Math.Min(level + 1, 10), Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void ExerciseHoldsAddUpToTheTimer()
    {
        Play.Start(8);
        // A 3 s hold and release leave the bar at 0.4 to one decimal and the level incomplete; a
        // further 2.1 s hold completes it, so holds add up across releases.
        Play.Run("wait 30;tap MissionAI PlayAnimation;wait 3;tap MissionAI StopAnimation;wait 2");
        Assert.Equal(0.4f, Play.Get<Image>("ExerciseBar").fillAmount, 1);
        Assert.False(Play.Active("pnLevelComplete"));
        Play.Run("tap MissionAI PlayAnimation;wait 2.1;wait 1.5");
        Assert.True(Play.Active("pnLevelComplete"));
    }

    [Fact]
    public void InProgressCraneCallsHoldTheStage()
    {
        Play.Start(2);
        // Two in-progress calls (true) leave StageCount at 0 and the next destination hidden; only
        // the false call advances the stage.
        Play.Run("wait 0.1;tap GameManager MiddleStage true;tap GameManager MiddleStage true");
        Assert.Equal(0, MissionAI.instance.StageCount);
        Assert.False(Play.Active("RodDestination2"));
        Play.Run("tap GameManager MiddleStage false");
        Assert.Equal(1, MissionAI.instance.StageCount);
        Assert.True(Play.Active("RodDestination2"));
    }

    [Fact]
    public void LockedPartsAndWrongSlotsAreNotPlacedAndEachPlacementShowsTheNextCamera()
    {
        Play.Start(6);
        Play.Run("wait 0.1");
        // A spare sprite beyond the six models, which DraggableB allows.
        DraggableB drag = Play.Get<DraggableB>("AssemblyPanel");
        GameObject spare = new GameObject("Part7", typeof(RectTransform), typeof(Button));
        spare.transform.SetParent(drag.transform);
        drag.draggableSprite = drag.draggableSprite.Append(spare).ToArray();
        // Drives forward to reach the assembly; Model1's renderer is enabled afterwards.
        Play.Run("axis Vertical 1;wait 5;axis Vertical 0;wait 3");
        Assert.True(Play.Get<MeshRenderer>("Model1").enabled);
        // Part2 dropped first is refused, and Part1 on the wrong slot returns to (-300, 250, 0);
        // StageCount stays 1.
        Play.Run("drag Part2 Slot2;wait 1;drag Part1 Slot2;wait 1");
        Assert.Equal(1, MissionAI.instance.StageCount);
        Assert.True(Play.Active("Part1"));
        Assert.Equal(new Vector3(-300, 250, 0), Play.Obj("Part1").transform.localPosition);
        // The right slot places Part1: it is hidden and StageCount rises to 2.
        Play.Run("drag Part1 Slot1");
        Assert.Equal(2, MissionAI.instance.StageCount);
        Assert.False(Play.Active("Part1"));
        Play.Run("wait 1;drag Part2 Slot2;wait 1;drag Part3 Slot3;wait 1.1");
        // After parts 2 and 3, only Level6Cam2 of cameras 0 to 4 is active.
        for (int i = 0; i < 5; i++) Assert.Equal(i == 2, Play.Active("Level6Cam" + i));
    }

    [Fact]
    public void HookDetachRepeatsUnlessOnceOnlyIsTicked()
    {
        Play.Start(2);
        Play.Run("wait 0.1");
        Collider rod = Play.Get<Collider>("Rod1");
        // Tagged Detach so both HookDetach triggers react to the rod.
        rod.tag = "Detach";
        int detached = 0;
        // Each detach gets the rod twice: the repeating one fires 2 events, the once-only one
        // fires 1, giving 3.
        foreach (bool once in new[] { false, true })
        {
            HookDetach detach = Play.Get<HookDetach>(once ? "RodDestination2" : "RodDestination1");
            detach.OnceOnly = once;
            detach.DeactivateSelf = false;
            detach.DetachEvent.AddListener(() => detached++);
            detach.OnTriggerEnter(rod);
            detach.OnTriggerEnter(rod);
        }
        Assert.Equal(3, detached);
    }

    [Fact]
    public void AWalkerMetTwiceCountsOnce()
    {
        Play.Start(7);
        Play.Run("axis Vertical 1;wait 4;axis Vertical 0;wait 1");
        // Meets Walker1 twice with a move away between; the second meeting adds no stage, so
        // StageCount ends at 2.
        Play.Run("move Player Walker1;wait 1;move Player 0 1 20;wait 1;move Player Walker1;wait 1;move Player 0 1 20;wait 1");
        Assert.Equal(2, MissionAI.instance.StageCount);
        Assert.False(Play.Active("Brochure"));
    }

    [Fact]
    public void AMachineIsUsedOnceAndOtherTagsDoNotTrigger()
    {
        Play.Start(10);
        // The bench press stage counts once and hands the trainee back with its controls hidden.
        Play.Run("wait 0.5;move Trainee BenchPressMachine;wait 2.5;tap MissionAI StartBenchPress;wait 5.1;wait 2.5");
        Assert.Equal(1, MissionAI.instance.StageCount);
        Assert.True(Play.Active("Trainee"));
        Assert.False(Play.Active("BenchPressControls"));
        // In level 3 the pallet jack reaching Destination does not trigger it: the player stays
        // active and no stage is added.
        Play.Start(3);
        Play.Run("wait 3;move PalletJack Destination;wait 1");
        Assert.True(Play.Active("Player"));
        Assert.Equal(0, MissionAI.instance.StageCount);
    }
}
