/*
 * A menu control that draws its Text as an IMGUI label.
 */
using UnityEngine;

public class MenuText : MenuControl
{
    [Multiline]
    public string Text = string.Empty;

    public override void Draw()
    {
        GUI.Label(Position, Text, Style);
    }
}
