/*
 * Mirrors the achievement table in Achievements to Google Play Games. Start keeps one persistent
 * instance, seeds a cache with every platform id as false, activates the Play Games platform and
 * starts sign-in. Once the local user is authenticated, Update compares each mapped achievement
 * with the cache every frame. It reports only the ones whose state changed, as 100 or 0 progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class GooglePlayScript : MonoBehaviour
{

    /// <summary>
    /// Keys are the names used by Achievements; values are the ids passed to Social.ReportProgress.
    /// Only achievements listed here are ever reported.
    /// </summary>
    private static Dictionary<string, string> playAchievementMapping = new Dictionary<string, string> {
        { "ACH_STORY1" , "ACHIEVEMENT_ID_STORY1" }, { "ACH_STORY2" , "ACHIEVEMENT_ID_STORY2" },
        { "ACH_STORY3" , "ACHIEVEMENT_ID_STORY3" }, { "ACH_STORY4" , "ACHIEVEMENT_ID_STORY4" },
        { "ACH_STORY5" , "ACHIEVEMENT_ID_STORY5" }, { "ACH_STORY6" , "ACHIEVEMENT_ID_STORY6" },
        { "ACH_STORY7" , "ACHIEVEMENT_ID_STORY7" }, { "ACH_STORY8" , "ACHIEVEMENT_ID_STORY8" },
        { "ACH_STORY9" , "ACHIEVEMENT_ID_STORY9" }, { "ACH_STORY10" , "ACHIEVEMENT_ID_STORY10" },
        { "ACH_TAPEWORM" , "ACHIEVEMENT_ID_TAPEWORM" }, { "ACH_HUGGALO" , "ACHIEVEMENT_ID_HUGGALO" },
        { "ACH_TREEHUGGER" , "ACHIEVEMENT_ID_TREEHUGGER" }, { "ACH_MOISTENING" , "ACHIEVEMENT_ID_MOISTENING" },
        { "ACH_TIGHTPANTS" , "ACHIEVEMENT_ID_TIGHTPANTS" }, { "ACH_SECRETINGREDIENT" , "ACHIEVEMENT_ID_SECRETINGREDIENT" },
        { "ACH_CLOWNOGRAPHER" , "ACHIEVEMENT_ID_CLOWNOGRAPHER" }, { "ACH_TREASUREHUNTER" , "ACHIEVEMENT_ID_TREASUREHUNTER" },
        { "ACH_CLOWNFISH" , "ACHIEVEMENT_ID_CLOWNFISH" }, { "ACH_PISSUP" , "ACHIEVEMENT_ID_PISSUP" },
        { "ACH_DREAMWEAVER" , "ACHIEVEMENT_ID_DREAMWEAVER" }, { "ACH_CLOWNABOUTTOWN" , "ACHIEVEMENT_ID_CLOWNABOUTTOWN" },
        { "ACH_GASSY" , "ACHIEVEMENT_ID_GASSY" }, { "ACH_REGULARCLOWN" , "ACHIEVEMENT_ID_REGULARCLOWN" },
        { "ACH_GREENNUBS" , "ACHIEVEMENT_ID_GREENNUBS" }, { "ACH_CHURCHOFCLOWN" , "ACHIEVEMENT_ID_CHURCHOFCLOWN" },
        { "ACH_PROBINGFORHUGS" , "ACHIEVEMENT_ID_PROBINGFORHUGS" }, { "ACH_REUNION" , "ACHIEVEMENT_ID_REUNION" },
        { "ACH_GOODSAMARICLOWN" , "ACHIEVEMENT_ID_GOODSAMARICLOWN" }, { "ACH_CLOWNLEVEL" , "ACHIEVEMENT_ID_CLOWNLEVEL" }
    };

    /// <summary>
    /// Holds the last state sent for each platform id and is shared by every instance. Start resets
    /// every entry to false, so anything already unlocked is reported on the first authenticated
    /// frame.
    /// </summary>
    private static Dictionary<string, bool> achievementCache = new Dictionary<string, bool>();

    private void Start()
    {
        // GameObject.Find returns the first object with this name. If that is another object, this
        // component (not its object) removes itself, so only one reporter survives scene loads.
        if(GameObject.Find(gameObject.name) != gameObject)
        {
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(gameObject);

        foreach(var a in playAchievementMapping)
        {
            achievementCache[a.Value] = false;
        }

        Debug.Log("PGP Activate");
        GooglePlayGames.PlayGamesPlatform.Activate();
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        Debug.Log("Social Authenticate");
        // The callback only logs; Update checks authentication itself each frame, so nothing waits
        // on this result.
        Social.localUser.Authenticate((bool succeeded) => {
            Debug.Log("auth " + (succeeded ? "succeeded" : "failed"));
            var token = GooglePlayGames.PlayGamesPlatform.Instance.GetToken();
            Debug.Log("token: " + (string.IsNullOrEmpty(token) ? "missing" : "received"));
        });
    }

	private void Update()
    {
        // Before sign-in nothing is reported and the cache is left as it is, so changes made
        // earlier are picked up once the user is authenticated.
        if (!Social.localUser.authenticated) { return; }
        foreach(var a in playAchievementMapping)
        {
            UpdatePlayAchievementState(a.Value, Achievements.Get(a.Key));
        }
    }

    private void UpdatePlayAchievementState(string key, bool value)
    {
        // The indexer throws for a key that Start did not seed. Update passes only values from the
        // same mapping, so every key it sends is seeded.
        if(achievementCache[key] == value) { return; }
        // The cache is updated before the report completes, so a failed report is not retried
        // until the value changes again.
        achievementCache[key] = value;
        Debug.Log("reporting " + key + " to " + value);
        Social.ReportProgress(key, value ? 100 : 0, (bool succeeded) => {
            Debug.Log("ach " + key + (succeeded ? " succeeded" : " failed"));
        });
    }
}
