using UnityEngine;

/// <summary>
/// Level timer. LevelsArchitecture sets TimerVal at start; when it runs out the level-failed
/// dialog opens once.
/// </summary>
public class TimeScript : MonoBehaviour
{
    public float TimerVal;

    void Update()
    {
        if (TimerVal > 0)
        {
            TimerVal -= Time.deltaTime;
            if (TimerVal <= 0)
            {
                GetComponent<Gameplay_Script_Handler>().level_failed_dailoug();
            }
        }
    }
}
