/*
 * Stores settings for a DRS indicator: size, borders, arc count, fill fraction and visibility.
 * setDrsActivated and show write the same visible flag, so whichever is called last wins.
 */
using UnityEngine;


public class DrsIndicator
{
	private int backgroundArcs = 6;
	private int width = 32; //px
	private int height = 8; // px
	private int wborder = 2;
	private int hborder = 1;
	private float drsFraction = 1.0f;
	private bool visible = true;

	public DrsIndicator()
	{
	}

    public void setWidth(int width)
    {
        this.width = width;
    }

    public void setHeight(int height)
    {
        this.height = height;
    }

    public void setDrsFraction(float fraction)
    {
        // Clamped to the range 0 to 1; for example, 1.3 is stored as 1 and -0.2 as 0.
        this.drsFraction = fraction <= 0 ? 0f : fraction >= 1 ? 1f : fraction;
    }

    public void setDrsActivated(bool activated)
    {
        this.visible = activated;
    }

    public void show(bool show)
    {
        this.visible = show;
    }
}
