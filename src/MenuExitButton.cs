public class MenuExitButton : MenuButton
{
    public override void OnClick()
    {
        ReturnMenu();
    }

    /// <summary>
    /// Closes the screen this button stands on and opens "Main".
    /// </summary>
    public void ReturnMenu()
    {
        GetComponentInParent<MenuScreen>().Active = false;
        Menu.Activate("Main");
    }
}
