using UnityEngine;
/// <summary>
/// Sits on each level object of ManagerGame.Levels. While its level is active, LevelTimer (seconds
/// left) counts down with game time; at 0 the rewarded-video offer opens once. ManagerGame's Yes
/// gives 20 seconds more and clears LevelOverOnce, so the level can end again.
/// </summary>
public class TriggerLevelOver : MonoBehaviour
{
    public float LevelTimer;
    public bool LevelOverOnce;
    // Update is called once per frame
    void Update()
    {
        LevelTimer -= Time.deltaTime;
        if (LevelTimer <= 0 && !LevelOverOnce)
        {
            LevelOverOnce = true;
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().FunctionRewardedVideo();
        }
    }
}
