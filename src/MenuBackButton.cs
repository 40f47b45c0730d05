/*
 * Handles a back press by handing it to the parent's exit button or options screen when either
 * exists, otherwise deactivating the enclosing screen and activating another by name.
 */
using UnityEngine;

public class MenuBackButton : MenuButton
{
    public MenuScreen PreviousMenuScreen;

    public override void OnClick()
    {
        if (transform.parent.GetComponentInChildren<MenuExitButton>() != null)
        {
            transform.parent.GetComponentInChildren<MenuExitButton>().ReturnMenu();
        }
        else if (transform.parent.GetComponent<OptionsScreen>() != null)
        {
            transform.parent.GetComponent<OptionsScreen>().ReturnMenu();
        }
        else
        {
            // With no previous screen assigned, the screen named Main is the target.
            if (PreviousMenuScreen != null)
            {
                gameObject.GetComponentInParent<MenuScreen>().Active = false;
                Menu.Activate(PreviousMenuScreen.name);
            }
            else
            {
                gameObject.GetComponentInParent<MenuScreen>().Active = false;
                Menu.Activate("Main");
            }
        }
    }
}
