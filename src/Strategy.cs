/// <summary>
/// A driver's strategic decisions: push from 0 (defend) to 1 (attack).
/// </summary>
public class Strategy
{
	private float driverPush = 0.5f;

	public float getDriverPush()
	{
		return this.driverPush;
	}

	public void setDriverPush(float driverPush)
	{
		this.driverPush = driverPush;
	}
}
