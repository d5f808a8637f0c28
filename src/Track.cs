using System.Collections.Generic;

/// <summary>
/// The race: its cars and teams by id. An unknown id gives a blank Car or Team whose id is 0.
/// </summary>
public class Track
{
	private Dictionary<int, Car> cars = new Dictionary<int, Car>();
	private Dictionary<int, Team> teams = new Dictionary<int, Team>();

	public void addCar(Car car)
	{
		cars[car.getId()] = car;
	}

	public void addTeam(Team team)
	{
		teams[team.getId()] = team;
	}

	public Car getCar(int id)
	{
		Car car;
		return cars.TryGetValue(id, out car) ? car : new Car();
	}

	public Team getTeam(int id)
	{
		Team team;
		return teams.TryGetValue(id, out team) ? team : new Team();
	}
}
