/*
 * Displays one row of a detailed timing table: labels for each split time plus a strip of tyre
 * badges. addTyre takes a badge from a shared pool, or loads a prefab when the pool is empty, then
 * labels and colours it by compound code. Update stripes the row by its position among its
 * siblings. Awake must run first to find the pool and the row's container image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DetailedTimeRowInterface : MonoBehaviour {

	public Text positionLabel;
	public Text nameLabel;
	public Text s1Label;
	public Text s2Label;
	public Text s3Label;
	public Text s1BestLabel;
	public Text s2BestLabel;
	public Text s3BestLabel;
	public Text timeLabel;
	public Text gapLabel;
	public Text leadLabel;
	public Text bestLabel;
	public Text pitsLabel;
	public Text driverLabel;
	public Image driverNumBack;

	public Transform tyreLabel;
	public Transform tyrePool;

	public Image imgDetailed;
	/// <summary>
	/// Starts at -1 so the first Update always applies the striping.
	/// </summary>
	public int lastSiblingIndex = -1;

	public void Awake () {
		if (tyrePool == null)
			tyrePool = GameObject.Find ("OBJECT_POOL").transform.Find ("TYRE_PANELS");

		imgDetailed = transform.Find ("Container").GetComponent<Image> ();
	}

	public GameObject getPoolObject () {
		GameObject newTyre = null;
		if (tyrePool != null && tyrePool.childCount > 0) {
			// Reparenting in addTyre takes this child out of the pool, so the next call gets a
			// different child.
			newTyre = tyrePool.GetChild (0).gameObject;
		} else {
			newTyre = (GameObject)GameObject.Instantiate(Resources.Load("DETAILED_TYRE_PANEL"));
		}

		return newTyre;
	}

	public void addTyre (int tyre) {
		// int.Parse throws if the text is not an integer. Badges are capped at pit stops plus one,
		// so "2" allows three.
		if (tyreLabel.childCount > int.Parse(pitsLabel.text)) {
			return;
		}
		if (tyreLabel.childCount >= 5)
			return;

		GameObject newTyre = getPoolObject();
		newTyre.transform.SetParent(tyreLabel);
		newTyre.transform.localScale = Vector3.one;

		ExpandTyreView tyreView = newTyre.GetComponent<ExpandTyreView>();

		Text tyreText = tyreView.tyreLabel;
		Image tyreImage = tyreView.tyreImage;

		switch (tyre) {
		case 1: // SS
			tyreText.text = "SS";
			tyreImage.color = new Color32(214, 94, 86, 255);
			break;
		case 2: // S
			tyreText.text = "S";
			tyreImage.color = new Color32(217, 195, 98, 255);
			break;
		case 3: // M
			tyreText.text = "M";
			tyreImage.color = new Color32(217, 217, 217, 255);
			break;
		case 4: // H
			tyreText.text = "H";
			tyreImage.color = new Color32(217, 143, 65, 255);
			break;
		case 5: // I
			tyreText.text = "I";
			tyreImage.color = new Color32(118, 166, 99, 255);
			break;
		// Any code other than 1 to 5, including 0, falls through to W.
		default: // W
			tyreText.text = "W";
			tyreImage.color = new Color32(54, 126, 179, 255);
			break;
		}
	}

	void Update () {
		int siblingIndex = transform.GetSiblingIndex ();
		// Runs only when the row moves, so reordering rows restripes them; odd indices get a faint
		// white overlay (alpha 21 of 255).
		if (siblingIndex != lastSiblingIndex) {
			if (siblingIndex % 2 == 1) {
				imgDetailed.enabled = true;
				imgDetailed.color = new Color32 (255, 255, 255, 21);
			} else {
				imgDetailed.enabled = false;
			}
			lastSiblingIndex = siblingIndex;
		}
	}
}
