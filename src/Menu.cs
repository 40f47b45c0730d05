using UnityEngine;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// While set, menu buttons ignore clicks.
    /// </summary>
    public bool Loading;

    public void Activate(string screenName)
    {
        foreach (MenuScreen screen in GetComponentsInChildren<MenuScreen>())
        {
            if (screen.name == screenName)
            {
                screen.Active = true;
            }
        }
    }
}
