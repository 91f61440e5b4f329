/*
 * Runs the level-select screen: it enables buttons up to the stored unlock count, and on a pick
 * stores "Level" and loads the next scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public GameObject loading;
    public int totalLevels;
    int lockedlevels;
    public Button[] levels;
    int unlockedlevels;
    public AudioSource aud;
    public AudioClip clp;
    // Use this for initialization
    void Start()
    {
        // Reset so that the next end dialog's showAdAction makes it 1 and shows Chartboost.
        GameManager.Instance.adcount = 0;
        ShowAds.Instance.ShowAdmobInterstitial();
        // Clamps the unlock count: with "unlockLevel" 3 and totalLevels 12, buttons 0 to 3 become
        // interactable.
        if (PlayerPrefs.GetInt("unlockLevel") <= totalLevels)
        {
            unlockedlevels = PlayerPrefs.GetInt("unlockLevel");
        }
        else
        {
            unlockedlevels = totalLevels;
        }

        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= unlockedlevels)
            {
                levels[i].GetComponent<Button>().interactable = true;


                // Removes the Image on each unlocked button's first child.
                Destroy(levels[i].transform.GetChild(0).GetComponent<Image>());
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OpenLevel(int level)
    {
        aud.PlayOneShot(clp);
        loading.SetActive(true);
        // Read by InGameUI.Start in the scene that loads next.
        PlayerPrefs.SetInt("Level", level);
        ShowAds.Instance.InitializeAdmobInterstitial();
       Application.LoadLevel(Application.loadedLevel+1);
    }
    public void Back()
    {
        aud.PlayOneShot(clp);
        ShowAds.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel(Application.loadedLevel -1);
    }
}
