/*
 * Button handlers that open the studio's social page and a donation page in the system browser.
 */
using UnityEngine;
using UnityEngine.UI;


public class Links : MonoBehaviour
{
    public void GoToFB() {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void GoToDonate() {
        Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID&source=url");
    }
}
