using UnityEngine;

/// <summary>
/// The level timer. Counts levelTime down while the game is neither paused nor timed out, shows the
/// whole seconds left in this object's TextMesh and opens the time's-up dialog at 0.
/// </summary>
public class TimeController : MonoBehaviour
{
    /// <summary>
    /// Set by GameDialogs while a dialog or the mission statement is up.
    /// </summary>
    public static bool isGamePaused;
    public static bool isTimeOver;
    public float levelTime = 120;

    void Start()
    {
        isTimeOver = false;
    }

    void Update()
    {
        if (isGamePaused || isTimeOver)
        {
            return;
        }
        // deltaTime is 0 while time is frozen, so the timer stands still then too.
        levelTime -= Time.deltaTime;
        if (levelTime <= 0)
        {
            levelTime = 0;
            isTimeOver = true;
            Camera.main.GetComponent<GameDialogs>().Dia_TimesUp();
        }
        GetComponent<TextMesh>().text = ((int)levelTime).ToString();
    }
}
