/*
 * Plays the scene's puzzles and checks what they print, move and set: the locked door, the airport
 * guard, the scooter, the tollbooth, the alien, achievement checks and the Google Play report.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    [Fact]
    public void LockedDoorSoundsAndDropsyShrugs()
    {
        Use("Door", "Click");
        // The exact text pins the order: the door's sound, then Dropsy back to Idle once his walk
        // ends, then the queued Shrug.
        Assert.Contains("sound: Audio/Sounds/new sounds/skyscraper sounds/door-locked\nDropsy animates: Idle\nDropsy animates: Shrug", output.ToString());
    }

    [Fact]
    public void AirportGuardHaltsDropsyTakesTheTyreAndHugsOnceTheScooterIsFixed()
    {
        // Putting Dropsy at the door's x, on the airport side, is enough for the guard to stop him
        // and move him to x 50 without any command.
        dropsy.position = new Vector3(-10, 0, 0);
        Program.PlayUntilIdle();
        Assert.Contains("Guard says: Halt", output.ToString());
        Assert.Equal(50, dropsy.position.x);

        Inventory.Contents.Add("Rascal Tyre");
        Use("Guard", "Rascal Tyre");
        Assert.True(Flags.ShowedAirportGuardTyre);
        Assert.Contains("Guard says: You Found My Tyre?", output.ToString());

        Use("Guard", "Hug");
        Assert.False(Flags.HuggedAirportGuard);
        Flags.AttachedRascalTyre = true;
        // The hug succeeds only once AttachedRascalTyre is set, and Dropsy ends at x 30, the
        // GuardHugPoint's position in BuildScene.
        Use("Guard", "Hug");
        Assert.True(Flags.HuggedAirportGuard);
        Assert.Equal(30, dropsy.position.x);
    }

    [Fact]
    public void ScooterTakesTheTyreAndIsFixed()
    {
        Inventory.Contents.Add("Rascal Tyre");
        Use("Scooter", "Rascal Tyre");
        Assert.Empty(Inventory.Contents);
        Assert.True(Flags.AttachedRascalTyre);
        Assert.Equal("Fixed", Get<AnimationController>("Scooter").Playing);
    }

    [Fact]
    public void MousyOpensAndClosesTheTollboothAndItsExit()
    {
        var exit = Get<Clickable>("Exit");
        var arm = Get<AnimationController>("Tollbooth Arm");
        Assert.True(exit.Disabled);

        // The same use toggles: the first opens the arm and enables Exit, and the second closes
        // both again.
        Use("Tollbooth", "Mousy");
        Assert.True(Flags.TollboothOpen && Flags.DropsyHasOpenedTollbooth);
        Assert.Equal("Open", arm.Playing);
        Assert.False(exit.Disabled);

        Use("Tollbooth", "Mousy");
        Assert.False(Flags.TollboothOpen);
        Assert.Equal("Close", arm.Playing);
        Assert.True(exit.Disabled);
    }

    [Fact]
    public void AlienAppearsEatsTheCrystalsAndIsHugged()
    {
        Assert.True(Get<Clickable>("Alien").Disabled);
        Get<BehaviourAlien>("Alien").Appear();
        Program.PlayUntilIdle();
        Assert.True(Get<SpriteRenderer>("Alien").enabled && !Get<Clickable>("Alien").Disabled);

        Inventory.Contents.Add("Crystals");
        Use("Alien", "Crystals");
        Assert.True(Flags.FedAlien);
        Assert.Empty(Inventory.Contents);
        Assert.True(GameObject.Find("Glowing Rings").activeSelf);

        Use("Alien", "Hug");
        Assert.True(Flags.HuggedAlien);
        Assert.True(Achievements.Get("ACH_PROBINGFORHUGS"));
    }

    [Fact]
    public void CheckAchievementsUnlocksFromFlagsInventoryAndNumbersButLeavesTheOthersToTheirCalls()
    {
        // Every value is set directly. CheckAchievements unlocks the three that come from flags,
        // inventory and the Tree Happiness number. HUGGALO, GASSY, CLOWNLEVEL and DREAMWEAVER stay
        // locked until their own calls below.
        Flags.MousyRescued = true;
        Flags.DropsyHasLiveFish = true;
        Inventory.Contents.Add("Pearl Necklace");
        Flags.HuggedSadTree = true;
        GameState.Numbers["Tree Happiness"] = 6;
        Flags.HuggedDrummer = Flags.HuggedVocalist = Flags.HuggedBassist = true;
        FileWindow.FartCount = 100;
        Dropsy.ClownSteps = 9001;
        Achievements.CheckAchievements();
        Assert.True(Achievements.Get("ACH_STORY2") && Achievements.Get("ACH_CLOWNFISH") && Achievements.Get("ACH_TREEHUGGER"));
        Assert.False(Achievements.Get("ACH_HUGGALO") || Achievements.Get("ACH_GASSY") || Achievements.Get("ACH_CLOWNLEVEL") || Achievements.Get("ACH_DREAMWEAVER"));

        Achievements.CheckHuggalo();
        Achievements.CheckJohnWayneGassy();
        Achievements.CheckScouter();
        Achievements.SetDreamweaver();
        Assert.True(Achievements.Get("ACH_HUGGALO") && Achievements.Get("ACH_GASSY") && Achievements.Get("ACH_CLOWNLEVEL") && Achievements.Get("ACH_DREAMWEAVER"));
    }

    [Fact]
    public void GooglePlayReportsAnUnlockedAchievementOnceUnderItsPlayId()
    {
        // Nothing is reported before an unlock. Half a second of frames lets a Director Update run
        // CheckAchievements, and the story flag then reaches Google Play once, at 100, under its
        // ACHIEVEMENT_ID_ name.
        Assert.Empty(PlayGamesPlatform.Instance.Reported);
        Flags.MousyRescued = true;
        Play(0.5f);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_STORY2 100" }, PlayGamesPlatform.Instance.Reported);
    }
}
