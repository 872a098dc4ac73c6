/*
 * Static saved-game stores that every script shares: flags and numbers by name, the inventory list
 * and one string.
 */
using System.Collections.Generic;

// The saved game: its flags and numbers by name.
public class GameState
{
    public static Dictionary<string, bool> Flags = new Dictionary<string, bool>();
    public static Dictionary<string, int> Numbers = new Dictionary<string, int>();

    public static int GetNumber(string name)
    {
        int value;
        return Numbers.TryGetValue(name, out value) ? value : 0;
    }
}

public class Inventory
{
    /// <summary>
    /// This is a list, so duplicates are allowed, and Remove drops only the first match.
    /// </summary>
    public static List<string> Contents = new List<string>();

    public static bool Has(string item)
    {
        return Contents.Contains(item);
    }

    public static void Remove(string item)
    {
        Contents.Remove(item);
    }
}

public class Strings
{
    public static string ChurchFloorCassette;
}
