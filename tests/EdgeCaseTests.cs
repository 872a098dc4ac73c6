/*
 * Checks edge cases: achievement counts one short of and at their targets, the Director's order
 * and waits, a disabled target, an action no handler takes, and a refused hug.
 */
using System.Linq;
using Xunit;

public class EdgeCaseTests : SceneTest
{
    [Fact]
    public void CountedAchievementsNeedTheirExactCounts()
    {
        // The first half sets each count one below what the second half reaches. Thing items go
        // from 11 to 12, Dug flags (all false) from 15 to 16, true Marked flags from 9 to 10, and
        // map points from one to all. The 13 cassettes stay, while ChurchFloorCassette gets set.
        Inventory.Contents.AddRange(Enumerable.Range(0, 13).Select(i => "Cassette " + i));
        Inventory.Contents.AddRange(Enumerable.Range(0, 11).Select(i => "Thing " + i));
        for (int i = 0; i < 15; i++) { GameState.Flags["Dug " + i] = false; }
        for (int i = 0; i < 9; i++) { GameState.Flags["Marked " + i] = true; }
        GameState.Flags["Marked 9"] = false;
        GameState.Flags["MapPoint Bus Station"] = true;
        Achievements.CheckAchievements();
        Assert.DoesNotContain(Achievements.All, Achievements.Get);

        Strings.ChurchFloorCassette = "Cassette 13";
        Inventory.Contents.Add("Thing 11");
        GameState.Flags["Dug 15"] = false;
        GameState.Flags["Marked 9"] = true;
        foreach (var point in MapPoint.AchievementPoints) { GameState.Flags[point] = true; }
        Achievements.CheckAchievements();
        Assert.Equal(new[] { "ACH_TAPEWORM", "ACH_TIGHTPANTS", "ACH_CLOWNOGRAPHER", "ACH_TREASUREHUNTER", "ACH_PISSUP" }, Achievements.All.Where(Achievements.Get));
    }

    [Fact]
    public void DirectorRunsStepsInOrderWaitsSkipsNullsAndBlocksControlUntilDone()
    {
        var log = "";
        // Step a ends at once and null is skipped. Then 1f waits a second, so b begins within the
        // 1.1 s played. The step after b lasts until log passes two characters, which only the
        // hand-added x brings; f then runs, and the double 0.5 waits before c.
        Director.Enqueue(ScriptEvent.Do(() => log += "a"), null, 1f, ScriptEvent.Do(() => log += "b").Until(() => log.Length > 2).Finally(() => log += "f"), 0.5, ScriptEvent.Do(() => log += "c"));
        Assert.True(Director.BlockControl);
        Play(0.5f);
        Assert.Equal("a", log);
        Play(0.6f);
        Assert.Equal("ab", log);
        log += "x";
        Play(0.2f);
        Assert.Equal("abxf", log);
        Assert.True(Director.BlockControl);
        Play(0.5f);
        Assert.Equal("abxfc", log);
        Assert.False(Director.BlockControl);
    }

    [Fact]
    public void DisabledClickableIgnoresAClick()
    {
        Use("Exit", "Click");
        // Exit starts disabled, as the tollbooth test also asserts, so no walk is queued and
        // Dropsy stays at his built x of 400.
        Assert.Equal(400, dropsy.position.x);
    }

    [Fact]
    public void AnActionNobodyHandlesLeavesTheStateAsItWas()
    {
        Inventory.Contents.Add("Crystals");
        Use("Scooter", "Crystals");
        // The walk still happens, hence 150; only the unhandled item leaves inventory, flags and
        // sound untouched.
        Assert.Equal(150, dropsy.position.x);
        Assert.Equal(new[] { "Crystals" }, Inventory.Contents);
        Assert.Equal(new[] { "TollboothOpen" }, GameState.Flags.Keys);
        Assert.DoesNotContain("sound", output.ToString());
    }

    [Fact]
    public void HungryAlienRefusesAHug()
    {
        Get<BehaviourAlien>("Alien").Appear();
        Use("Alien", "Hug");
        Assert.False(Flags.HuggedAlien);
        Assert.Contains("Alien says: Hungry", output.ToString());
        Assert.Contains("Dropsy animates: Shrug", output.ToString());
    }
}
