using UnityEngine;

/// <summary>
/// One screen of the menu; its controls draw only while it is Active.
/// </summary>
public class MenuScreen : MonoBehaviour
{
    public bool Active;
}
