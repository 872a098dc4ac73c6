using System;
using System.Linq;
using UnityEngine;

// Does Unity's part for one scene: makes its objects with the game's behaviours, plays frames
// and hands in the player's commands, one a line on standard input:
//   use OBJECT ACTION    click (Click), hug (Hug) or drop an item (its name) on OBJECT
//   send OBJECT METHOD   call a method of OBJECT's behaviours, as SendMessage does
//   item NAME / flag NAME    what a saved game brings
public class Program
{
    static GameObject Make(string name, float x, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    public static void BuildScene()
    {
        Make("Director", 0).AddComponent<Director>();
        var dropsy = Make("Dropsy", 400);
        dropsy.AddComponent<Dropsy>();
        dropsy.AddComponent<AnimationManager>();
        dropsy.AddComponent<AnimationController>();
        dropsy.AddComponent<Walker>();

        // Left of the guard is the airport side, with the locked door.
        var door = Make("Door", -10);
        door.AddComponent<BehaviourLockedDoor>();
        door.AddComponent<Clickable>();
        var guard = Make("Guard", 0);
        guard.AddComponent<BehaviourAirportGuard>();
        guard.AddComponent<AnimationManager>();
        guard.AddComponent<AnimationController>();
        guard.AddComponent<Walker>();
        guard.AddComponent<Clickable>();
        Make("GuardHugPoint", 30);

        var scooter = Make("Scooter", 150);
        scooter.AddComponent<BehaviourRascalScooter>();
        scooter.AddComponent<AnimationController>();
        scooter.AddComponent<Clickable>();
        var exit = Make("Exit", 320).AddComponent<Clickable>();
        var tollbooth = Make("Tollbooth", 250);
        tollbooth.AddComponent<BehaviourTollbooth>().exit = exit;
        tollbooth.AddComponent<Clickable>();
        Make("Tollbooth Arm", 270).AddComponent<AnimationController>();

        var alien = Make("Alien", 600);
        alien.AddComponent<BehaviourAlien>();
        alien.AddComponent<AnimationManager>();
        alien.AddComponent<AnimationController>();
        alien.AddComponent<SpriteRenderer>();
        alien.AddComponent<Walker>();
        alien.AddComponent<Clickable>();
        alien.AddComponent<DialogueRandomBanter>().Lines = new[] { "Blorp", "Crystals?" };
        Make("Glowing Rings", 600);
        Make("AlienHugPoint", 570);

        Make("GooglePlay", 0).AddComponent<GooglePlayScript>();
    }

    // Plays frames until the Director and every custom animation are done.
    public static void PlayUntilIdle()
    {
        // Stops only after two frames in a row with nothing queued and no custom clip playing; any
        // busy frame starts the count again. It never returns while a step never finishes.
        for (int idleFrames = 0; idleFrames < 2; )
        {
            Engine.Frame();
            bool busy = Director.BlockControl || GameObject.All.Any(g => g.GetComponents<AnimationManager>().Any(m => !m.NotPlayingCustom()));
            idleFrames = busy ? 0 : idleFrames + 1;
        }
    }

    public static void Main()
    {
        BuildScene();
        // Start runs on this first frame, so Dropsy's walker and manager exist before any command
        // uses them.
        PlayUntilIdle();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Splits into at most three parts, so the last keeps its spaces: "use Guard Rascal
            // Tyre" gives use, Guard and Rascal Tyre.
            var words = line.Split(' ', 3);
            // A blank or one-word line is skipped without an echo.
            if (words.Length < 2) { continue; }
            Console.WriteLine("> " + line);
            var target = GameObject.Find(words[1]);
            // rest is the action. Click and Hug need nothing held; any other action must be in the
            // inventory.
            var rest = words.Length > 2 ? words[2] : "";
            // Substring(5) drops "item " or "flag " and keeps a name with spaces whole, which
            // words[1] would cut.
            if (words[0] == "item") { Inventory.Contents.Add(line.Substring(5)); }
            else if (words[0] == "flag") { GameState.Flags[line.Substring(5)] = true; }
            else if (target == null) { Console.WriteLine("there is no " + words[1]); }
            else if (words[0] == "use" && rest != "Click" && rest != "Hug" && !Inventory.Has(rest)) { Console.WriteLine("Dropsy has no " + rest); }
            else if (words[0] == "use") { target.GetComponent<Clickable>().Use(rest); }
            else if (words[0] == "send")
            {
                // Behaviours without a parameterless method of that name are passed over.
                foreach (var behaviour in target.GetComponents<MonoBehaviour>()) { Engine.Call(behaviour, rest); }
            }
            PlayUntilIdle();
            var position = Player.Dropsy.transform.position;
            Console.WriteLine("  Dropsy at (" + position.x + ", " + position.y + ")");
            Console.WriteLine("  flags: " + string.Join(", ", GameState.Flags.Where(f => f.Value).Select(f => f.Key)));
            Console.WriteLine("  inventory: " + string.Join(", ", Inventory.Contents));
            Console.WriteLine("  achievements: " + string.Join(", ", Achievements.All.Where(Achievements.Get)));
        }
    }
}
