/// <summary>
/// Abstract player whose subclasses supply a string identifier.
/// </summary>
public abstract class MPPlayer
{
    public abstract string GetId();
}
