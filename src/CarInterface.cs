using UnityEngine;

/// <summary>
/// A car in the viewer.
/// </summary>
public class CarInterface : MonoBehaviour
{
	public bool showProfilePic = true;
	public GameObject profilePic;

	void Update()
	{
		profilePic.SetActive(showProfilePic);
	}

	// Make the main camera follow this car
	public void followMeFunction()
	{
		Camera.main.transform.SetParent(transform);
	}
}
