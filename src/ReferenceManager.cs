/// <summary>
/// Singleton that hands out the shared ScoreSystem through I.scoreSystem.
/// </summary>
public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
    public ScoreSystem scoreSystem;
}
