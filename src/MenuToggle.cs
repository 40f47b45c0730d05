using UnityEngine;

public class MenuToggle : MenuControl
{
    public string Text = string.Empty;
    bool toggled;

    /// <summary>
    /// Sets the shown state; a click instead calls OnToggle with the flipped state.
    /// </summary>
    public void Toggle(bool toggled)
    {
        this.toggled = toggled;
    }

    public override void Draw()
    {
        if (GUI.Toggle(Position, toggled, Text, Style) != toggled)
        {
            OnToggle(!toggled);
        }
    }

    public virtual void OnToggle(bool toggled)
    {
        Toggle(toggled);
    }
}
