/*
 * Base for mutually exclusive control-scheme toggles: each shows on when InputManager's
 * ControlType matches its own, and turning one on writes that type, then reloads the three
 * registered toggles.
 */
using MoreGamers;

public abstract class ControlerToggle : MenuToggle
{
    public override void Init()
    {
        base.Init();
        LoadState();
    }

    void LoadState()
    {
        Toggle(InputManager.I.ControlType == GetControlType());
    }

	public abstract ControlType GetControlType();

    public override void OnToggle(bool toggled)
    {
        // An off request is undone by toggling back on, so clicking the selected scheme cannot
        // clear it.
        if (!toggled)
        {
            Toggle(true);
            return;
        }

        InputManager.I.ControlType = GetControlType();

        if (ControlerWheelToggle.I != null)
        {
            ControlerWheelToggle.I.LoadState();
        }

        if (ControlerTiltToggle.I != null)
        {
            ControlerTiltToggle.I.LoadState();
        }

        if (ControlerCursorToggle.I != null)
        {
            ControlerCursorToggle.I.LoadState();
        }        
    }
}
