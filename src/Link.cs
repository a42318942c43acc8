/*
 * Opens fixed web pages from UI callbacks. Each public, parameterless method passes one hard-coded
 * address to openWindow, a native function imported from "__Internal". Unity resolves such a
 * function against plugin code linked into the player build, such as a JavaScript library on
 * WebGL.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;
	
public class Link : MonoBehaviour
{
	[DllImport("__Internal")]
    private static extern void openWindow(string url);
	
	//**Webpage Link**//
    public void GetSourceCode () {
		openWindow("http://www.creator.example/phd");
	}

	public void CreativeCommons4 () {
	    openWindow("https://creativecommons.org/licenses/by/4.0/");
	}

    public void OpenZenteraWebsite() {
		openWindow("http://www.creator.example/");
	}

    public void OpenZenteraInsta() {
		openWindow("http://www.instagram.com/examplecreator");
	}

	public void OpenZenteraFacebook() {
		openWindow("http://www.facebook.com/examplecreator");
	}

	public void OpenZenteraTwitter () {
		openWindow("http://www.twitter.com/examplecreator");
	}

	public void OpenTalvitiaInsta() {
		openWindow("https://www.instagram.com/exampleartist/");
	}

	public void OpenTalvitiaPatreon() {
		openWindow("https://www.patreon.com/exampleartist");
	}

	public void OpenEvvadexWebsite() {
		openWindow("https://www.composer.example/");
	}
}
