using UnityEngine;

/// <summary>
/// Interaction for each vector3 in the Monument editor.
/// </summary>
[ExecuteInEditMode]
public class EditorVector : MonoBehaviour
{
	/// <summary>
    /// Set up for positioning logic. 
    /// </summary>
	public EditorKnot knot;
	public Point2D.Float oldPosition;
	public Point2D.Float newPosition;

    /// <summary>
    /// Updates the position and tells the knot it moved if they moved.
    /// </summary>
	public void positionChange(){
		// Maps the world XZ plane to 2D with Z negated, so a transform at (3, y, 5) becomes (3,
		// -5).
		newPosition = new Point2D.Float( this.transform.position.x, -this.transform.position.z);
		// oldPosition is never updated here, so once the vector moves the knot is told on every
		// call until another owner resets it.
		if (!oldPosition.equals(newPosition)){
			knot.positionChange(true);
		}
	}

    /// <summary>
    /// Updates and returns the current position.
    /// </summary>
    /// <returns>2D Position</returns>
    public Point2D getPosition(){
		// Refreshes newPosition as a side effect, so a later positionChange compares against this
		// fresh value.
		newPosition = new Point2D.Float( this.transform.position.x, -this.transform.position.z);
		return newPosition;
    }
}
