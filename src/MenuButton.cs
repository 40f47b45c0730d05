/*
 * Base for clickable menu controls: Init copies the inspector fields into the GUI style, and Draw
 * renders the button, playing a click and calling OnClick when pressed.
 */
using UnityEngine;

public abstract class MenuButton : MenuControl
{
    public abstract void OnClick();

    public Vector2 ContentOffset;
    [Header("Background")]
    public Texture2D Background;
    public Texture2D BackgroundTap;

    [Header("Content")]
    public TextAnchor TextAnchor = TextAnchor.MiddleCenter;
    [Multiline]
    public string Text = string.Empty;
    public Color TextColor = Color.black;
    public int TextSize = 36;

    public override void Init()
    {
        base.Init();

        Style.alignment = TextAnchor;
        Style.contentOffset = ContentOffset;

        Style.normal.textColor = TextColor;
        Style.active.textColor = TextColor;
        Style.fontSize = TextSize;

        Style.normal.background = Background;
        // Without a tap texture, the pressed state reuses the normal background.
        Style.active.background = BackgroundTap == null ? Background : BackgroundTap;

        Style.onNormal.background = Style.active.background;
    }

    public override void Draw()
    {
        OnDraw();
    }

    public virtual void OnDraw()
    {
        // The button is still drawn while the menu is loading, but clicks then are ignored.
        if (GUI.Button(Position, Text, Style) && !Menu.Loading)
        {
            SoundManager.Instance.PlayClick();
            OnClick();
        }
    }
}
