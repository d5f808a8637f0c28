using UnityEngine;

/// <summary>
/// The loader's view, shown until the race starts.
/// </summary>
public class obraNo_Site_Loader : MonoBehaviour
{
	public static obraNo_Site_Loader instance;
	public GameObject view;

	void Awake()
	{
		instance = this;
	}

	public void HideView()
	{
		RenderActive.Hide(view);
	}
}
