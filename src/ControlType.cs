/*
 * The three control schemes; InputManager keeps the one chosen.
 */
namespace MoreGamers
{
    public enum ControlType
    {
        Wheel, Tilt, Cursor
    }
}
