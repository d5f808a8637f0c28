/// <summary>
/// A car's wear: tyre condition from 0 (worn out) to 1 (new), tyre temperature in degrees.
/// </summary>
public class CarCondition
{
	private float tyreCondition = 1.0f;
	private int tyreTemperature;

	public float getTyreCondition()
	{
		return this.tyreCondition;
	}

	public void setTyreCondition(float tyreCondition)
	{
		this.tyreCondition = tyreCondition;
	}

	public int getTyreTemperature()
	{
		return this.tyreTemperature;
	}

	public void setTyreTemperature(int tyreTemperature)
	{
		this.tyreTemperature = tyreTemperature;
	}
}
