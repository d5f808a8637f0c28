using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tyre badge on a timing row.
/// </summary>
public class ExpandTyreView : MonoBehaviour
{
	public Text tyreLabel;
	public Image tyreImage;
}
