/*
 * Runs the main menu: it stores the control scheme in three PlayerPrefs keys, opens a settings
 * dialog and an exit dialog through animator bools, and loads the next scene index on Play. Tilt
 * sets MobileControll, TiltCont and Steeringcont to 1, 1, 0; Steering sets them to 1, 0, 1; and
 * Buttons sets them to 1, 0, 0. Dialogs open with Exit true and NoExit false, and close with the
 * reverse pair.
 */
using UnityEngine;

/// <summary>
/// A simple example showing a Main Menu.
/// </summary>
public class MainMenuScript : MonoBehaviour
{

    public GameObject ExitDailog;
    public Animator anim,anim2;
    public AudioSource aud;
    public AudioClip clp;
    public static GameObject bgsound;

    void Start()
    {
        // Runs each time the menu starts, so an earlier Tilt or Buttons choice is replaced by the
        // steering scheme.
        PlayerPrefs.SetInt("MobileControll", 1);
        PlayerPrefs.SetInt("TiltCont", 0);
       PlayerPrefs.SetInt("Steeringcont", 1);
        // Any value other than 1, including an unset key (read as 0), opens the settings dialog as
        // soon as the menu starts.
        if (PlayerPrefs.GetInt("FirstTime")!=1)
        {
            anim2.SetBool("NoExit", false);
            anim2.SetBool("Exit", true);
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Escape opens the exit dialog; YesBtn then quits and NoBtn closes it again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            aud.PlayOneShot(clp);
            anim.SetBool("NoExit", false);
            anim.SetBool("Exit", true);
        }
    }

    public void Play()
    {
        Application.LoadLevel(Application.loadedLevel+1);
        aud.PlayOneShot(clp);

    }

    public void More()
    {
        aud.PlayOneShot(clp);
        Debug.Log("More Button press");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }



    public void YesBtn()
    {
        Application.Quit();
        aud.PlayOneShot(clp);
    }

    public void NoBtn()
    {
        anim.SetBool("Exit", false);
        anim.SetBool("NoExit", true);
        aud.PlayOneShot(clp);
    }
    public void SettingBtn()
    {
        
        anim2.SetBool("NoExit", false);
        anim2.SetBool("Exit", true);
        aud.PlayOneShot(clp);


    }
    public void SettingClose()
    {
        anim2.SetBool("Exit", false);
        anim2.SetBool("NoExit", true);
        aud.PlayOneShot(clp);
    }
    /// <summary>
    /// Each scheme button also closes the settings dialog, the same way SettingClose does.
    /// </summary>
    public void Tilt()
    {
        PlayerPrefs.SetInt("MobileControll", 1);
        PlayerPrefs.SetInt("TiltCont", 1);
        PlayerPrefs.SetInt("Steeringcont", 0);
        aud.PlayOneShot(clp);
        anim2.SetBool("Exit", false);
        anim2.SetBool("NoExit", true);

    }
    public void Steering()
    {
        PlayerPrefs.SetInt("MobileControll", 1);
        PlayerPrefs.SetInt("TiltCont", 0);
        PlayerPrefs.SetInt("Steeringcont", 1);
        aud.PlayOneShot(clp);
        anim2.SetBool("Exit", false);
        anim2.SetBool("NoExit", true);
    }
    public void Buttons()
    {
        PlayerPrefs.SetInt("MobileControll", 1);
        PlayerPrefs.SetInt("TiltCont", 0);
        PlayerPrefs.SetInt("Steeringcont", 0);

        aud.PlayOneShot(clp);
        anim2.SetBool("Exit", false);
        anim2.SetBool("NoExit", true);
    }
}
