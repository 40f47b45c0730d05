namespace MoreGamers
{
    /// <summary>
    /// Holds the control scheme the player chose.
    /// </summary>
    public class InputManager : ALRORIOSingleton<InputManager>
    {
        public ControlType ControlType;
    }
}
