/// <summary>
/// Plain holder for one team's data.
/// </summary>
public class Team
{
	/// <summary>
	/// Track.addTeam keys teams by this id, so it must be set before the team is added.
	/// </summary>
	private int id;
	private string name;
	/// <summary>
	/// On a blank Team from Track.getTeam, this is false and the name is null.
	/// </summary>
	private bool kersEnabled;

	public int getId()
	{
		return this.id;
	}

	public void setId(int id)
	{
		this.id = id;
	}

	public string getName()
	{
		return this.name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public bool isKersEnabled()
	{
		return this.kersEnabled;
	}

	public void setKersEnabled(bool kersEnabled)
	{
		this.kersEnabled = kersEnabled;
	}
}
