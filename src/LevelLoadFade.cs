using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen out, then reloads the current level.
/// </summary>
public class LevelLoadFade : MonoBehaviour
{
    public void FadeAndLoadLevel2(Color color, float fadeLength, bool fadeIn)
    {
        StartCoroutine(Fade(fadeLength));
    }

    IEnumerator Fade(float fadeLength)
    {
        yield return new WaitForSeconds(fadeLength);
        Application.LoadLevelAsync(Application.loadedLevel);
    }
}
