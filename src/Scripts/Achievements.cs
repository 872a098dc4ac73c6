/*
 * Keeps a static table of unlocked achievement names and fills it by testing game progress. Each
 * Check method reads static game state such as Flags, GameState, Inventory and a few behaviour
 * counters, and writes true for its own name when its condition holds. None of them ever writes
 * false, so an unlock lasts for the life of the table. CheckAchievements runs a batch of these
 * checks in one pass, while other code can unlock directly through Add or SetDreamweaver. Get is
 * the read side, which GooglePlayScript polls to mirror the table to Google Play.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Linq;
using System.Collections.Generic;

using System;
public class Achievements
{

    /// <summary>
    /// Keyed by achievement names; a name that is absent counts as locked.
    /// </summary>
    private static Dictionary<string, bool> dict = new Dictionary<string, bool> { };

    public static void Add(string name)
    {
        dict[name] = true;
    }

    public static bool Get(string name)
    {
        // Returns false both for an unknown name and for one stored as false, so callers need no
        // key check of their own.
        return dict.ContainsKey(name) && dict[name];
    }

    /// <summary>
    /// The 30 names here match the keys of GooglePlayScript's mapping, and that mapping, not this
    /// array, decides what gets reported.
    /// </summary>
    public static string[] All = new string[] {"ACH_STORY1", "ACH_STORY2", "ACH_STORY3", "ACH_STORY4", "ACH_STORY5", "ACH_STORY6", "ACH_STORY7",
        "ACH_STORY8", "ACH_STORY9", "ACH_STORY10", "ACH_TAPEWORM", "ACH_HUGGALO", "ACH_TREEHUGGER", "ACH_MOISTENING", "ACH_TIGHTPANTS",
        "ACH_SECRETINGREDIENT", "ACH_CLOWNOGRAPHER", "ACH_TREASUREHUNTER", "ACH_CLOWNFISH", "ACH_PISSUP", "ACH_DREAMWEAVER", "ACH_CLOWNABOUTTOWN",
        "ACH_GASSY", "ACH_REGULARCLOWN", "ACH_GREENNUBS", "ACH_CHURCHOFCLOWN", "ACH_PROBINGFORHUGS", "ACH_REUNION", "ACH_GOODSAMARICLOWN", "ACH_CLOWNLEVEL"
    };

    /// <summary>
    /// Order does not matter, since each check only reads game state and writes its own entry.
    /// CheckHuggalo, CheckJohnWayneGassy and CheckScouter are not in this batch, so they take
    /// effect only when called on their own.
    /// </summary>
    public static void CheckAchievements()
    {
        CheckHappyBirthday();
        CheckFurryFriend();
        CheckMousepionage();
        CheckAnimalLover();
        CheckGainfullyEmployed();
        CheckDayWalker();
        CheckSpelunking();
        CheckRamsayTheClown();
        CheckFinalForm();
        CheckLongestHug();
        CheckTapeworm();
        CheckTreehugger();
        CheckMoistening();
        CheckTightPants();
        CheckSecretIngredient();
        CheckClownographer();
        CheckTreasureHunter();
        CheckClownFish();
        CheckPissUp();
        CheckClownAboutTown();
        CheckARegularClown();
        CheckGreenNubs();
        CheckChurchOfClown();
        CheckProbingForHugs();
        CheckFamilyReunion();
        CheckGoodSamariclown();
    }

    public static void CheckHappyBirthday()
    {
        if (Flags.DropsyHasPlacedDrawing && Flags.DropsyHasPlacedSock)
        {
            dict["ACH_STORY1"] = true;
        }
    }

    public static void CheckFurryFriend()
    {
        if (Flags.MousyRescued)
        {
            dict["ACH_STORY2"] = true;
        }
    }

    public static void CheckMousepionage()
    {
        if (Flags.DropsyHasMiracleCake)
        {
            dict["ACH_STORY3"] = true;
        }
    }

    public static void CheckAnimalLover()
    {
        if (Flags.BirdyAskedForHelp)
        {
            dict["ACH_STORY4"] = true;
        }
    }

    public static void CheckGainfullyEmployed()
    {
        if (Flags.DropsyHasTakenJob)
        {
            dict["ACH_STORY5"] = true;
        }
    }

    public static void CheckDayWalker()
    {
        if (Flags.DropsyCanEnterRCV)
        {
            dict["ACH_STORY6"] = true;
        }
    }

    private static void CheckSpelunking()
    {
        if (Flags.MineUsedCrank1 && Flags.MineUsedCrank2)
        {
            dict["ACH_STORY7"] = true;
        }
    }

    public static void CheckRamsayTheClown()
    {
        if (Flags.JunkSoupFinished)
        {
            dict["ACH_STORY8"] = true;
        }
    }

    public static void CheckFinalForm()
    {
        if (Flags.PoliceChase)
        {
            dict["ACH_STORY9"] = true;
        }
    }

    public static void CheckLongestHug()
    {
        if (Flags.HuggedSpaceMom)
        {
            dict["ACH_STORY10"] = true;
        }
    }

    public static void CheckTapeworm()
    {
        // Counts inventory items whose name contains "Cassette" and adds one if a cassette is
        // recorded on the church floor; for example, 13 carried plus the floor tape gives 14. The
        // test is exact equality, so a total above 14 does not unlock.
        if (Inventory.Contents.Count(i => i.Contains("Cassette")) + (string.IsNullOrEmpty(Strings.ChurchFloorCassette) ? 0 : 1) == 14)
        {
            dict["ACH_TAPEWORM"] = true;
        }
    }

    public static void CheckHuggalo()
    {
        if (Flags.HuggedDrummer && Flags.HuggedVocalist && Flags.HuggedBassist)
        {
            dict["ACH_HUGGALO"] = true;
        }
    }

    public static void CheckTreehugger()
    {
        if (Flags.HuggedSadTree && GameState.GetNumber("Tree Happiness") >= 6)
        {
            dict["ACH_TREEHUGGER"] = true;
        }
    }

    public static void CheckMoistening()
    {
        // Counts only flags that are set and whose key contains "Hugged"; 57 or more unlocks.
        if (GameState.Flags.Count(f => f.Value && f.Key.Contains("Hugged")) >= 57)
        {
            dict["ACH_MOISTENING"] = true;
        }
    }

    public static void CheckTightPants()
    {
        // The test is strictly more than 24, so 25 items is the first count that unlocks.
        if (Inventory.Contents.Count > 24)
        {
            dict["ACH_TIGHTPANTS"] = true;
        }
    }

    public static void CheckSecretIngredient()
    {
        if (Flags.JunkHelperHasSkeleton)
        {
            dict["ACH_SECRETINGREDIENT"] = true;
        }
    }

    public static void CheckClownographer()
    {
        // Returns at the first unvisited point; if AchievementPoints is empty the loop is skipped
        // and the achievement unlocks at once.
        foreach (var id in MapPoint.AchievementPoints)
        {
            if (!Flags.Get(id)) { return; }
        }
        dict["ACH_CLOWNOGRAPHER"] = true;
    }

    public static void CheckTreasureHunter()
    {
        // Counts keys containing "Dug" without reading their values, so a flag stored as false
        // still counts; the total must be exactly 16.
        if (GameState.Flags.Keys.Count(f => f.Contains("Dug")) == 16)
        {
            dict["ACH_TREASUREHUNTER"] = true;
        }
    }

    public static void CheckClownFish()
    {
        if (Flags.DropsyHasLiveFish)
        {
            // Needs the live fish plus any one of these three conditions.
            if (Inventory.Has("Pearl Necklace") || Inventory.Has("Retro Game 1") || Flags.HuggedCop)
            {
                dict["ACH_CLOWNFISH"] = true;
            }
        }
    }

    public static void CheckPissUp()
    {
        // Needs exactly 10 set flags with "Marked" in the key. Reaching 11 before this runs skips
        // the unlock, though an earlier unlock stays.
        if (GameState.Flags.Count(f => f.Key.Contains("Marked") && f.Value) == 10)
        {
            dict["ACH_PISSUP"] = true;
        }
    }

    /// <summary>
    /// Unconditional; the caller decides when the condition is met.
    /// </summary>
    public static void SetDreamweaver()
    {
        dict["ACH_DREAMWEAVER"] = true;
    }

    public static void CheckClownAboutTown()
    {
        // Uses the same set-and-"Hugged" count as CheckMoistening with a lower bar: 31 or more.
        if (GameState.Flags.Count(f => f.Key.Contains("Hugged") && f.Value) > 30)
        {
            dict["ACH_CLOWNABOUTTOWN"] = true;
        }
    }

    public static void CheckJohnWayneGassy()
    {
        if (FileWindow.FartCount >= 100)
        {
            dict["ACH_GASSY"] = true;
        }
    }

    public static void CheckARegularClown()
    {
        // Both static Used fields must be true at the moment of the check.
        if (BehaviourBathroomToilet.Used && BehaviourPotty.Used)
        {
            dict["ACH_REGULARCLOWN"] = true;
        }
    }

    public static void CheckGreenNubs()
    {
        if (Flags.HuggedFlowerGirl)
        {
            dict["ACH_GREENNUBS"] = true;
        }
    }

    public static void CheckChurchOfClown()
    {
        if (Flags.HuggedPreacher)
        {
            dict["ACH_CHURCHOFCLOWN"] = true;
        }
    }

    public static void CheckProbingForHugs()
    {
        if (Flags.HuggedAlien)
        {
            dict["ACH_PROBINGFORHUGS"] = true;
        }
    }

    public static void CheckFamilyReunion()
    {
        if (Flags.PlacedStatuePiece4)
        {
            dict["ACH_REUNION"] = true;
        }
    }

    public static void CheckGoodSamariclown()
    {
        if (Flags.HuggedCop)
        {
            dict["ACH_GOODSAMARICLOWN"] = true;
        }
    }

    public static void CheckScouter()
    {
        // The test is strictly above 9000, so 9001 steps is the first value that unlocks.
        if (Dropsy.ClownSteps > 9000)
        {
            dict["ACH_CLOWNLEVEL"] = true;
        }
    }
}
