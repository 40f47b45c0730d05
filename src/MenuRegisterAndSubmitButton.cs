/*
 * Passes this button's menu to IdNetManager, then opens its login dialog for the parent object.
 */
using UnityEngine;

public class MenuRegisterAndSubmitButton : MenuButton
{
    [Header("Not saved")]
    public string MenuName;

    public override void OnClick()
    {
        IdNetManager.I.Menu = Menu;
        IdNetManager.I.OpenLoginDialog(gameObject.transform.parent.gameObject, "ScoreScreenIdNet");
    }
}
