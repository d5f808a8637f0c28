/*
 * Holds one driver's data (id, team, car, name, photo, local flag, health, nation) behind plain
 * getters and setters. The constructor is the only place a Strategy is created, and there is no
 * setter for it, so getStrategy always returns that same instance. The dash photo texture is
 * created only when first asked for.
 */
using UnityEngine;


public class Driver
{
    private int id;			// ID of the driver
	private Team team;		// Team the driver belongs to
	private Car car;		// Car the driver is driving
	private Strategy strategy; // Strategic decisions
	
	private string name;
	private string photo;
	private bool local;
	
	private float health;
	
	/// <summary>
	/// Public, so other code can assign a texture directly; getPhotoTexture then returns it
	/// unchanged.
	/// </summary>
	public Texture2D driverTexture;

	private string nation;

	public Driver() : base()
	{	
		this.strategy = new Strategy();
	}

    public int getId()
    {
        return this.id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public string getNation()
    {
        return nation;
    }

    public void setNation(string nation)
    {
        this.nation = nation;
    }

    public float getHealth()
    {
        return this.health;
    }

    public void setHealth(float health)
    {
        this.health = health;
    }

    public void setTeam(Team team)
    {
        this.team = team;
    }

    public void setCar(Car car)
    {
        this.car = car;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public void setPhoto(string url)
    {
        this.photo = url;
    }

    public void setLocal(bool local)
    {
        this.local = local;
    }

    public Team getTeam()
    {
        return this.team;
    }

    public Car getCar()
    {
        return this.car;
    }

    public string getName()
    {
        return this.name;
    }
	
	public Strategy getStrategy()
	{
		return this.strategy;
	}
	
	public string getPhoto()
	{
		return this.photo;
	}
	
	public bool isLocal()
	{
		return this.local;
	}
	
	// Return texture file for driver dash
	public Texture2D getPhotoTexture()
	{
		// Only when no texture has been assigned yet is a new 512 by 512 texture made. It is kept
		// in the field, so later calls return the same object.
		if(driverTexture == null)
		{
			driverTexture = new Texture2D(512,512);
		}
		
		return this.driverTexture;
	}
}
