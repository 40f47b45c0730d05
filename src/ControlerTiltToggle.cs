/*
 * Selects tilt control; Awake stores this instance so sibling toggles can refresh it.
 */
using MoreGamers;

public class ControlerTiltToggle : ControlerToggle
{
    public static ControlerToggle I;

    public void Awake()
    {
        I = this;
    }

    public override ControlType GetControlType()
    {
	    return ControlType.Tilt;
    }   
}
