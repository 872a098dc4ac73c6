// The character the player controls, and Dropsy.
public class Player
{
    public static Dropsy Current;
    public static Dropsy Dropsy;

    /// <summary>
    /// Stops at the first handler returning Handled; Current stays null until a Dropsy's Awake sets
    /// it.
    /// </summary>
    public static void FireEvent(string type, string action)
    {
        foreach (var handler in Current.GetComponents<IHandleEvents>())
        {
            if (handler.HandleEvent(type, action) == EventResponse.Handled) { return; }
        }
    }
}
