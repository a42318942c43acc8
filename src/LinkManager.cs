/*
 * Opens fixed web pages through Application.OpenURL. Each public method takes no arguments,
 * returns nothing and opens one hard-coded address, the shape a Unity button click event can call
 * directly. The class keeps no state of its own.
 */
using System.Collections.Generic; //lists
using UnityEngine;
using TMPro; //using TMpro text

public class LinkManager : SingletonMonoBehaviour<LinkManager> {

    public void GetSourceCode() {
        Application.OpenURL("http://www.author-site.example/phd");
    }
    /// <summary>
    /// Opens the Creative Commons Attribution 4.0 license page, the same as the other methods but
    /// for a license rather than a profile.
    /// </summary>
    public void CreativeCommons4() {
        Application.OpenURL("https://creativecommons.org/licenses/by/4.0/");
    }
    public void OpenZenteraWebsite() {
        Application.OpenURL("http://www.author-site.example");
    }

    public void OpenZenteraFacebook() {
        Application.OpenURL("http://www.facebook.com/authorpage");
    }
    
    public void OpenZenteraTwitter() {
        Application.OpenURL("http://www.twitter.com/authorpage");
    }

    public void OpenZenteraInsta() {
        Application.OpenURL("http://www.instagram.com/authorpage");
    }

    public void OpenTalvitiaInsta() {
        Application.OpenURL("https://www.instagram.com/artistpage/");
    }

    public void OpenTalvitiaPatreon() {
        Application.OpenURL("https://www.patreon.com/artistpage");
    }

    public void OpenEvvadexWebsite() {
        Application.OpenURL("https://www.composer-site.example/");
    }
}
