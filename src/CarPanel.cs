using UnityEngine;

/// <summary>
/// Dash panel of the car shown on a DriverInterface.
/// </summary>
public class CarPanel : MonoBehaviour
{
	public Car car_class;
}
