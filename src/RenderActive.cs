using UnityEngine;

/// <summary>
/// Shows and hides scene objects. The Update forms only touch an object whose state changes.
/// </summary>
public static class RenderActive
{
	public static void Show(GameObject obj)
	{
		obj.SetActive(true);
	}

	public static void Hide(GameObject obj)
	{
		obj.SetActive(false);
	}

	public static void ShowUpdate(GameObject obj)
	{
		if (!obj.activeSelf)
			Show(obj);
	}

	public static void HideUpdate(GameObject obj)
	{
		if (obj.activeSelf)
			Hide(obj);
	}
}
