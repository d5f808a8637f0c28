/// <summary>
/// Plain holder for one car's race data. The CarCondition is created here, like Driver's Strategy.
/// </summary>
public class Car
{
	public enum DrivingMode
	{
		CAR_RACING,
		CAR_RETIRED
	}

	private int id;
	private Driver driver;
	private Team team;
	/// <summary>
	/// Defaults to CAR_RACING, the enum's zero value.
	/// </summary>
	private DrivingMode drivingMode;
	private int place;
	private float kersFraction;		// boost left, 0..1
	private float fuelLitres;
	private int tyreCompound;		// 1 = SS, 2 = S, 3 = M, 4 = H, 5 = I, 6 = W
	/// <summary>
	/// Created in the constructor and never replaced, so getCarCondition always returns the same
	/// object and its setters change this car.
	/// </summary>
	private CarCondition carCondition;

	/// <summary>
	/// These public fields are set directly, not through setters; ViewerScene.Build fills
	/// car_interface.
	/// </summary>
	public bool AllowCamera;
	public bool goToPits;
	public CarInterface car_interface;

	public Car()
	{
		this.carCondition = new CarCondition();
	}

	public int getId()
	{
		return this.id;
	}

	public void setId(int id)
	{
		this.id = id;
	}

	public Driver getDriver()
	{
		return this.driver;
	}

	public void setDriver(Driver driver)
	{
		this.driver = driver;
	}

	public Team getTeam()
	{
		return this.team;
	}

	public void setTeam(Team team)
	{
		this.team = team;
	}

	/// <summary>
	/// Throws a NullReferenceException when no team is set, for example on the blank Car that
	/// Track.getCar returns for an unknown id.
	/// </summary>
	public int getTeamId()
	{
		return this.team.getId();
	}

	public DrivingMode getDrivingMode()
	{
		return this.drivingMode;
	}

	public void setDrivingMode(DrivingMode drivingMode)
	{
		this.drivingMode = drivingMode;
	}

	public int getPlace()
	{
		return this.place;
	}

	public void setPlace(int place)
	{
		this.place = place;
	}

	public float getKersFraction()
	{
		return this.kersFraction;
	}

	public void setKersFraction(float kersFraction)
	{
		this.kersFraction = kersFraction;
	}

	public float getFuelLitres()
	{
		return this.fuelLitres;
	}

	public void setFuelLitres(float fuelLitres)
	{
		this.fuelLitres = fuelLitres;
	}

	public int getTyreCompound()
	{
		return this.tyreCompound;
	}

	public void setTyreCompound(int tyreCompound)
	{
		this.tyreCompound = tyreCompound;
	}

	public CarCondition getCarCondition()
	{
		return this.carCondition;
	}
}
