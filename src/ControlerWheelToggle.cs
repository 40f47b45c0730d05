/*
 * Selects wheel control; Awake registers this instance for sibling toggles to refresh.
 */
using MoreGamers;

public class ControlerWheelToggle : ControlerToggle
{

	public static ControlerToggle I;

    public void Awake()
	{
		I = this;
	}

    public override ControlType GetControlType()
    {
	    return ControlType.Wheel;
    }   
}
