/*
 * Drives the sign-up and login forms. It switches between three panels, checks the typed e-mail
 * locally, posts the e-mail and password to the members API, then shows an error text or moves on.
 * Sign-up success opens character selection. Login success opens the room scene only after the
 * action manager has loaded data. Logout clears the stored token and returns to the membership
 * scene.
 */
using System.Net.Mail;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MembershipController : MonoBehaviour
{
    public GameObject uyeOlPanel;
    public GameObject girisYapPanel;
    public GameObject karsilamaPanel;

    [Header("Üye Ol")]
    public InputField uyeOlEmail;
    public InputField uyeOlParola;
    public Button uyeOlButon;
    public Text uyeOlHata;
    
    [Header("Giriş Yap")]
    public InputField girisYapEmail;
    public InputField girisYapParola;
    public Button girisYapButon;
    public Text girisYapHata;

    public StringVariable unknownError;
    public StringVariable invalidInput;
    public StringVariable emailExists;
    public StringVariable passwordOrEmailIncorrect;
    public StringVariable incorrectEmailFormat;

    public ActionManager actionManager;
    public void UyeOlPanel()
    {
        uyeOlPanel.SetActive(true);
        girisYapPanel.SetActive(false);
        karsilamaPanel.SetActive(false);
    }

    public void GirisYapPanel()
    {
        uyeOlPanel.SetActive(false);
        girisYapPanel.SetActive(true);
        karsilamaPanel.SetActive(false);
    }
    public void KarsilamaPanel()
    {
        uyeOlPanel.SetActive(false);
        girisYapPanel.SetActive(false);
        karsilamaPanel.SetActive(true);
    }

    public void UyeOl()
    {
        MailAddress correctEmail;
        // MailAddress throws on text it cannot parse, which is shown as a format error.
        try {
            correctEmail = new MailAddress(uyeOlEmail.text);
        } catch (System.Exception) {
            uyeOlHata.text = incorrectEmailFormat;
            return;
        }

        // Parsing alone is not enough: a display name followed by the address in angle brackets
        // parses, but Address holds only the bracketed part, so it differs from the input and is
        // rejected.
        if(correctEmail.Address != uyeOlEmail.text) {
                uyeOlHata.text = incorrectEmailFormat;
                return;
            }

        // The button stays disabled until one of the callbacks runs, so a second submit cannot
        // start while the request is open.
        uyeOlButon.interactable = false;
        uyeOlHata.text = string.Empty;

        PawpawApi.instance.Post<ApiStatus>("/members/register", new EmailPassword(uyeOlEmail.text, uyeOlParola.text),
        (ApiStatus status) => {
            uyeOlButon.interactable = true;
            CharacterSelect();
        },
        (ApiError error) => {
            uyeOlButon.interactable = true;
            // Any code not listed here shows the generic error text.
            if (error.code == "0x00") {
                uyeOlHata.text = invalidInput;
            } else if (error.code == "0x02") {
                uyeOlHata.text = emailExists;
            } else {
                uyeOlHata.text = unknownError;
            }
        });
    }

    public void GirisYap()
    {

        MailAddress correctEmail;
        try {
            correctEmail = new MailAddress(girisYapEmail.text);
        } catch (System.Exception) {
            girisYapHata.text = incorrectEmailFormat;
            return;
        }

        if(correctEmail.Address != girisYapEmail.text) {
            girisYapHata.text = incorrectEmailFormat;
            return;
        }

        girisYapButon.interactable = false;
        girisYapHata.text = string.Empty;

        PawpawApi.instance.Post<ApiStatus>("/members/login", new EmailPassword(girisYapEmail.text, girisYapParola.text),
        (ApiStatus status) => {
            girisYapButon.interactable = true;
            // The scene load waits for LoadData's callback.
            actionManager.LoadData(() => {
                MainScene();
            });
        },
        (ApiError error) => {
            girisYapButon.interactable = true;
            if (error.code == "0x00") {
                girisYapHata.text = invalidInput;
            } else if (error.code == "0x01") {
                girisYapHata.text = passwordOrEmailIncorrect;
            } else if (error.code == "0x03") {
                girisYapHata.text = passwordOrEmailIncorrect;
            } else {
                girisYapHata.text = unknownError;
            }
        });
    }

    public void MainScene()
    {
        SceneManager.LoadScene("RoomGame");
    }

    public void CharacterSelect()
    {
        SceneManager.LoadScene("SelectCharacter");
    }
    


public void Logout(){
        // The logout request goes with the token, then the local token is cleared, and the scene
        // loads without waiting for a reply.
        PawpawApi.instance.Post("/members/logout", new Dictionary<string, object>(), null, null);
        PlayerPrefs.DeleteKey("ApiToken");
        PawpawApi.instance.token = null;

        SceneManager.LoadScene("Membership");
    }
}
