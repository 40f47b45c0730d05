/*
 * Forwards a logo click to the link manager, choosing the handler by the configured logo type.
 */
using UnityEngine;

public class MenuLogoLinkButton : MenuButton
{
    public enum LogoType
    {
        Y8, IDNET
    }

    public LogoType MenuLogoType;

    public override void OnClick()
    {
        if (MenuLogoType == LogoType.Y8)
        {
            LinkManager.I.ClickedLogo();
        }
        else
        {
            LinkManager.I.ClickedIdNetLogo();
        }
    }
}
