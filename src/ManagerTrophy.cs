/*
 * Shows the collectable count for the current level as "Collectables: collected/total". The total
 * comes from TrohpiesInLevel at index Level - 1, so Level 2 reads TrohpiesInLevel[1]. All
 * finish-position objects start hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerTrophy : MonoBehaviour
{

    [HideInInspector]
    public int TrophyCounter;
    public Text TextTrophyCounter;

    private bool LevelCompletedOnce;

    public List<GameObject> LevelsFinishPositions;
    public List<bool> LevelsFinishPositionsStatus;

    public List<int> TrohpiesInLevel;


    // Use this for initialization
    void Start()
    {
        LevelCompletedOnce = false;

        for (int i = 0; i < LevelsFinishPositions.Count; i++)
        {
            LevelsFinishPositions[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        TextTrophyCounter.text = "Collectables: " + TrophyCounter.ToString() + "/" + TrohpiesInLevel[PlayerPrefs.GetInt("Level") - 1];
    }
}
