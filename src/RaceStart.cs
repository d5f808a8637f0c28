using UnityEngine;

/// <summary>
/// Shows that a race has started.
/// </summary>
public class RaceStart : MonoBehaviour
{

    /// <summary>
    /// Hides the starting text and sends a call to start the race.
    /// </summary>
    public void shouldStart()
    {
        // The overlay is hidden before the director starts the race.
        obraNo_Site_Loader.instance.HideView();
        GameDirector.gameDirector.shouldStart();
    }
}
