using UnityEngine;

/// <summary>
/// Scene object that holds the race's track.
/// </summary>
public class TrackObject : MonoBehaviour
{
	public Track m_track;
}
