/// <summary>
/// A point in 2D.
/// </summary>
public abstract class Point2D
{
	public abstract double getX();
	public abstract double getY();

	/// <summary>
	/// Compares exact values. Floats widen to double without loss, so two Float(0.1f, 0) points are
	/// equal. The argument other must not be null.
	/// </summary>
	public bool equals(Point2D other)
	{
		return getX() == other.getX() && getY() == other.getY();
	}

	public class Float : Point2D
	{
		public float x;
		public float y;

		public Float(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override double getX()
		{
			return x;
		}

		public override double getY()
		{
			return y;
		}
	}
}
