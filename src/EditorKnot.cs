using UnityEngine;

/// <summary>
/// A knot of the Monument editor, told by its EditorVectors when they move.
/// </summary>
[ExecuteInEditMode]
public class EditorKnot : MonoBehaviour
{
	public EditorVector[] vectors;
	public bool moved;

	void Start()
	{
		foreach (EditorVector vector in vectors)
		{
			vector.knot = this;
		}
		resetPositions();
	}

	void Update()
	{
		foreach (EditorVector vector in vectors)
		{
			vector.positionChange();
		}
	}

	// Marks the knot moved, and takes the vectors' current positions as their old ones
	public void positionChange(bool changed)
	{
		moved = changed;
		if (changed)
		{
			resetPositions();
		}
	}

	private void resetPositions()
	{
		foreach (EditorVector vector in vectors)
		{
			vector.oldPosition = (Point2D.Float)vector.getPosition();
		}
	}
}
