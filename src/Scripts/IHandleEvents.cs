/// <summary>
/// Lets a component answer an event; callers stop at the first Handled.
/// </summary>
public interface IHandleEvents
{
    EventResponse HandleEvent(string type, string action);
}

public enum EventResponse { Handled, Unhandled }
