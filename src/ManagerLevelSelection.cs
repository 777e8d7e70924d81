/*
 * Drives the level-selection screen. Every frame it hides or shows the lock image over levels 2 to
 * 20 based on the "LevelN" completion flags that ManagerGame.FunctionGameComplete writes. Each
 * LevelNN button handler stores its number in the "Level" preference and loads the gameplay scene,
 * where ManagerGame activates Levels[number - 1]. Level 1 has no lock image, so it is always
 * selectable. The lock check is only visual: the handlers themselves store and load a level
 * regardless of its flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ManagerLevelSelection : MonoBehaviour
{
    [Header("Add Loading Panel Here")]
    [Space(10)]
    public GameObject PanelLoading;
    [Header("Add Lock Images Here")]
    [Space(10)]
    public GameObject LevelLockImage2;
    public GameObject LevelLockImage3;
    public GameObject LevelLockImage4;
    public GameObject LevelLockImage5;
    public GameObject LevelLockImage6;
    public GameObject LevelLockImage7;
    public GameObject LevelLockImage8;
    public GameObject LevelLockImage9;
    public GameObject LevelLockImage10;
    public GameObject LevelLockImage11;
    public GameObject LevelLockImage12;
    public GameObject LevelLockImage13;
    public GameObject LevelLockImage14;
    public GameObject LevelLockImage15;
    public GameObject LevelLockImage16;
    public GameObject LevelLockImage17;
    public GameObject LevelLockImage18;
    public GameObject LevelLockImage19;
    public GameObject LevelLockImage20;

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so an unlock written while this screen is open shows up without
        // reopening it. A missing key reads as 0, which keeps the lock shown.
        if (PlayerPrefs.GetInt("Level1") == 1)
        {
            LevelLockImage2.SetActive(false);
        }
        else
        {

            LevelLockImage2.SetActive(true);
        }

        // The same pattern repeats for each level. Only the exact value 1 unlocks, and any other
        // stored value shows the lock.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            LevelLockImage3.SetActive(false);
        }
        else
        {
            LevelLockImage3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            LevelLockImage4.SetActive(false);
        }
        else
        {
            LevelLockImage4.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            LevelLockImage5.SetActive(false);
        }
        else
        {
            LevelLockImage5.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            LevelLockImage6.SetActive(false);
        }
        else
        {
            LevelLockImage6.SetActive(true);
        }

        // For example, finishing level 6 saves "Level6" = 1, which hides LevelLockImage7 on the
        // next frame.
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            LevelLockImage7.SetActive(false);
        }
        else
        {
            LevelLockImage7.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            LevelLockImage8.SetActive(false);
        }
        else
        {
            LevelLockImage8.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            LevelLockImage9.SetActive(false);
        }
        else
        {
            LevelLockImage9.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            LevelLockImage10.SetActive(false);
        }
        else
        {
            LevelLockImage10.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            LevelLockImage11.SetActive(false);
        }
        else
        {
            LevelLockImage11.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            LevelLockImage12.SetActive(false);
        }
        else
        {
            LevelLockImage12.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            LevelLockImage13.SetActive(false);
        }
        else
        {
            LevelLockImage13.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            LevelLockImage14.SetActive(false);
        }
        else
        {
            LevelLockImage14.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            LevelLockImage15.SetActive(false);
        }
        else
        {
            LevelLockImage15.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            LevelLockImage16.SetActive(false);
        }
        else
        {
            LevelLockImage16.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level16") == 1)
        {
            LevelLockImage17.SetActive(false);
        }
        else
        {
            LevelLockImage17.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level17") == 1)
        {
            LevelLockImage18.SetActive(false);
        }
        else
        {
            LevelLockImage18.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level18") == 1)
        {
            LevelLockImage19.SetActive(false);
        }
        else
        {
            LevelLockImage19.SetActive(true);
        }

        // "Level20" is never read here, because there is no level 21 to unlock.
        if (PlayerPrefs.GetInt("Level19") == 1)
        {
            LevelLockImage20.SetActive(false);
        }
        else
        {
            LevelLockImage20.SetActive(true);
        }
    }
    /// <summary>
    /// Stores the 1-based number that ManagerGame turns into Levels[n - 1], then shows the loading
    /// panel and loads "GamePlay".
    /// </summary>
    public void Level01()
    {
        PlayerPrefs.SetInt("Level", 1);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Same as Level01 with the number 2. The numbers must stay in the range ManagerGame.Levels
    /// covers, or no level root activates in the gameplay scene.
    /// </summary>
    public void Level02()
    {
        PlayerPrefs.SetInt("Level", 2);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level03()
    {
        PlayerPrefs.SetInt("Level", 3);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level04()
    {
        PlayerPrefs.SetInt("Level", 4);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level05()
    {
        PlayerPrefs.SetInt("Level", 5);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level06()
    {
        PlayerPrefs.SetInt("Level", 6);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level07()
    {
        PlayerPrefs.SetInt("Level", 7);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level08()
    {
        PlayerPrefs.SetInt("Level", 8);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level09()
    {
        PlayerPrefs.SetInt("Level", 9);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Level 10 maps to Levels[9] in the gameplay scene.
    /// </summary>
    public void Level10()
    {
        PlayerPrefs.SetInt("Level", 10);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// The remaining handlers differ only in the stored number. NextBtnPressed is not set here, so
    /// ManagerGame.Start keeps this exact level.
    /// </summary>
    public void Level11()
    {
        PlayerPrefs.SetInt("Level", 11);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level12()
    {
        PlayerPrefs.SetInt("Level", 12);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level13()
    {
        PlayerPrefs.SetInt("Level", 13);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level14()
    {
        PlayerPrefs.SetInt("Level", 14);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level15()
    {
        PlayerPrefs.SetInt("Level", 15);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level16()
    {
        PlayerPrefs.SetInt("Level", 16);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level17()
    {
        PlayerPrefs.SetInt("Level", 17);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level18()
    {
        PlayerPrefs.SetInt("Level", 18);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    public void Level19()
    {
        PlayerPrefs.SetInt("Level", 19);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Level 20 is the last handler. In the gameplay scene, this number hides the next-level button
    /// on completion when Levels has 20 entries.
    /// </summary>
    public void Level20()
    {
        PlayerPrefs.SetInt("Level", 20);
        PanelLoading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }
}
