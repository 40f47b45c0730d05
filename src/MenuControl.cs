using UnityEngine;

/// <summary>
/// Base of the menu's IMGUI controls: draws only while the MenuScreen it stands on is Active.
/// </summary>
public abstract class MenuControl : MonoBehaviour
{
    public Rect Position;
    public GUIStyle Style;
    public Menu Menu;

    void Start()
    {
        Init();
    }

    public virtual void Init()
    {
        Menu = GetComponentInParent<Menu>();
        Style = new GUIStyle();
    }

    void OnGUI()
    {
        if (GetComponentInParent<MenuScreen>().Active)
        {
            Draw();
        }
    }

    public abstract void Draw();
}
