using System;

// A step for the Director: it does its action, runs until its condition holds, then runs its Finally.
public class ScriptEvent
{
    Action action;
    Func<bool> condition;
    Action final;

    public static ScriptEvent Do(Action action)
    {
        return new ScriptEvent { action = action };
    }

    /// <summary>
    /// The argument is captured now. The action runs only when the Director begins the step.
    /// </summary>
    public static ScriptEvent Do(Action<string> action, string argument)
    {
        return Do(() => action(argument));
    }

    public ScriptEvent Until(Func<bool> condition)
    {
        this.condition = condition;
        return this;
    }

    public ScriptEvent Finally(Action final)
    {
        this.final = final;
        return this;
    }

    public void Begin()
    {
        if (action != null) { action(); }
    }

    public bool Done()
    {
        // No condition means done at once, so the Director moves on in the same frame.
        return condition == null || condition();
    }

    public void End()
    {
        if (final != null) { final(); }
    }
}
