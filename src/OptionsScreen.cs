using UnityEngine;

public class OptionsScreen : MonoBehaviour
{
    /// <summary>
    /// Closes this screen and opens "Main".
    /// </summary>
    public void ReturnMenu()
    {
        GetComponent<MenuScreen>().Active = false;
        GetComponentInParent<Menu>().Activate("Main");
    }
}
