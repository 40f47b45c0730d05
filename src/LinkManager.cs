/*
 * Each method opens one fixed site, Y8's or id.net's, with Application.OpenURL.
 */
using UnityEngine;

public class LinkManager : ALRORIOSingleton<LinkManager>
{
    public void ClickedLogo()
    {
        Application.OpenURL("https://www.y8.com");
    }

    public void ClickedIdNetLogo()
    {
        Application.OpenURL("https://www.id.net");
    }
}
