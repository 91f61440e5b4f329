using UnityEngine;

/// <summary>
/// Scene 0: keeps one instance with the ad count across scenes, then opens the main menu.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int adcount;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        Application.LoadLevel(1);
    }
}
