using Network;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one driver's row on the dash. Every widget field is an array, and each update writes the
/// same value to all of its entries.
/// </summary>
public class DriverInterface : MonoBehaviour
{
    public int id = -1;							// variable to hold this driver's ID
    public int carId = -1;						// variable to store the ID of the car this driver is driving
    public bool pushUpdate = true;				// handle updating of push variable
	public bool isDriver2;							// is it driver 2 on the dash. This decides which status direction to display
	
    /* Dash Panels:
	 * 
	 * Positioned by row under each other.
	 * 
	 */


    public Slider[] pushPanel;					// slider for amount of push for a driver
    public Text[] positionPanel;				// podium position of this driver
    public Text[] driverNamePanel;				// the driver name and (Ret) if retired
    public Image[] driverImagePanel;				// driver face panel
    public Image[] driverHealth;					// Driver health gauge
    public Image[] currentStrategyImage;			// Current strategy settings
    public GameObject[] tyreTemp;				// tyre temperature guage
    public Text[] tyreType;						// Tyre type text
    public Image[] tyreHealth;					// tyre health guage
    public Text[] lapsLeft;						// Laps that can be driven with current fuel load
	public Text[] boostAmount;					// kers boost amount
	public Sprite defend_image;					// Sprite to show when defending
	public Sprite attack_image;					// Sprite to show when attacking
	public Sprite neutral_image;				// Sprite to show when neutral settings
	public GameObject[] visualObjects;			// All visual items on dashboard for this driver
	public bool retired;						// driver has retired
	public Image[] pit_indicator;
	public int compound;
	public Transform[] pit_text;
	public CarPanel car_panel;
	private int flash_time;
	
	
	// awake function, finds the pit texts and loads the neutral sprite
	public void Awake()
	{
		int i = 0;
		
		// pit_text is filled by the same index, so it must be at least as long as pit_indicator.
		// An indicator with no child named "PIT_TEXT" leaves a null entry.
		foreach (Image pit_indicator_val in pit_indicator)
		{
			pit_text[i] = pit_indicator_val.transform.Find("PIT_TEXT");
			i++;
		}
		
		// Loaded at runtime, replacing any neutral sprite assigned in the inspector.
		neutral_image = (Sprite) Resources.Load("transparent",typeof(Sprite));
	}
	
	// Check if there is a driver set in this position
	public bool isIdSet()
	{
		// Both the initial -1 and 0 count as no driver.
		return id != -1 && id != 0;
	}
	
	// Check if there is a car driver set in this position
	public bool isSet()
	{
		return carId != -1 && carId != 0;
	}
	
	// Set a car for this driver panel
	public void setCar(int carID)
	{
		carId = carID;
		
		show();
		
		// Requires the parent to carry a ViewerManager whose m_track has a TrackObject. car_panel
		// is left unchanged while no track is loaded.
		Track track = transform.parent.GetComponent<ViewerManager>().m_track.GetComponent<TrackObject>().m_track;
		
		if( track != null )
		{
			car_panel.car_class = track.getCar( carId );
		}
		
		
	}
	
	// show this driver
	public void show()
	{
		if( this.isSet() )
		{
            foreach (GameObject visualObjects_val in visualObjects)
            {
                RenderActive.ShowUpdate(visualObjects_val);
            }
        }
		else
		{
			foreach (GameObject visualObjects_val in visualObjects)
            {
                RenderActive.HideUpdate(visualObjects_val);
            }
        }
	}

    // Update a driver selected at this position
    public void updateDriverID(int driverId)
    {
        this.id = driverId;
    }
	
	// Set primary driver for this car, driver 1
	public void setDriver2(bool driver2)
	{
		this.isDriver2 = driver2;
	}
	
	// Update the push display panel
	public void updatePushPanel(float pushValue)
	{
        foreach (Slider pushPanel_val in pushPanel)
        {
            // Push is scaled to slider steps, e.g. 0.75 * 5 = 3.75, floored to 3. A retired driver
            // shows 0.
            pushPanel_val.value = (retired) ? 0 : Mathf.Floor(pushValue * 5);
        }
	}
	
	// Update the position panel
	public void updatePositionPanel(int positionValue)
	{
        foreach (Text positionPanel_val in positionPanel)
        {
            positionPanel_val.text = positionValue.ToString();
        }
	}
	
	// Update the driver name panel
	public void updatedriverNamePanel(string driverName)
	{
        foreach (Text driverNamePanel_val in driverNamePanel)
        {
            driverNamePanel_val.text = (retired ? "(Ret)": string.Empty) + driverName;
        }
	}
	
	// Update the driver image panel
	public void updateDriverImagePanel()
    {
        Track track = transform.parent.GetComponent<ViewerManager>().m_track.GetComponent<TrackObject>().m_track;
        if ( track != null )
        {
			Car car = track.getCar( carId );
			if (car != null)
			{
				Texture2D driverImage = car.getDriver().getPhotoTexture();
				// A new Sprite covering the whole texture, pivoted at its centre, is built on
				// every call.
				Sprite driverToSprite = Sprite.Create(driverImage, new Rect(0, 0, driverImage.width, driverImage.height), new Vector2(0.5f,0.5f) );
	
	            foreach (Image driverImagePanel_val in driverImagePanel)
	            {
	                driverImagePanel_val.sprite = driverToSprite;
	            }
			}
        }
    }

    // Update the driver image panel
    public void updateDriverImagePanel(Texture2D driverImage)
    {
        Sprite driverToSprite = Sprite.Create(driverImage, new Rect(0, 0, driverImage.width, driverImage.height), new Vector2(0.5f,0.5f) );
        foreach (Image driverImagePanel_val in driverImagePanel)
        {
            driverImagePanel_val.sprite = driverToSprite;
        }
    }
	
	// Fade driver image when driver is retired
	public void fadeDriverImagePanel()
	{
        foreach (Image driverImagePanel_val in driverImagePanel)
        {
            // Alpha 51 of 255 leaves the photo at 20% opacity.
            driverImagePanel_val.color = new Color32(255, 255, 255, 51);
        }
	}
	
	// Update driver health panel
	public void updateDriverHealth(float healthValue)
	{
        foreach (Image driverHealth_val in driverHealth)
        {
            driverHealth_val.fillAmount = healthValue;
            // Bands: above 0.6 is green, above 0.25 up to 0.6 is orange, and 0.25 or less is red.
            // Unity clamps fillAmount to 0..1.
            if (healthValue > 0.6f)
            {
                driverHealth_val.color = new Color32(95, 153, 73, 255); //"5F9949" green
            }
            else if (healthValue <= 0.6f && healthValue > 0.25f)
            {
                driverHealth_val.color = new Color32(226, 140, 78, 255); //"E28C4E" orange
            }
            else
            {
                driverHealth_val.color = new Color32(204, 82, 82, 255); //"CC5252" red
            }
        }
	}
	
	// Update strategy panel
	public void updateStrategyImage(bool pushing)
	{
		if( carId == 0 )
		{
			return;
		}
		
		if( retired)
		{
			return;
		}
		
        Track track = transform.parent.GetComponent<ViewerManager>().m_track.GetComponent<TrackObject>().m_track;
        if ( track != null )
		{
            Car car = track.getCar(carId);
            // The sprite follows the car's current push: above 0.6 is attack, below 0.5 is defend,
            // and 0.5 to 0.6 is neutral.
            float driverPush = car.getDriver().getStrategy().getDriverPush();

            foreach (Image currentStrategyImage_val in currentStrategyImage)
            {
                RenderActive.Show(currentStrategyImage_val.gameObject);
                if (driverPush > 0.6f) //Attack
                {
                    currentStrategyImage_val.sprite = attack_image;
                }
                else if (driverPush < 0.5f) //Defend
                {
                    currentStrategyImage_val.sprite = defend_image;
                }
                else //Neutral
                {
                    currentStrategyImage_val.sprite = neutral_image;
                }
            }
        }
	}
	
	// Update strategy neutral when setting current, not 'want'
	public void updateStrategyNeutral()
	{
        foreach (Image currentStrategyImage_val in currentStrategyImage)
        {
            currentStrategyImage_val.sprite = neutral_image;
            // Neutral means the strategy image is hidden, not shown with the neutral sprite.
            RenderActive.Hide(currentStrategyImage_val.gameObject);
        }
	}
	
	// Update the tyre temp panel
	public void updateTyreTemp(int tempValue, bool driver2 = false)
	{
		// Optimum compound temps, and display limits
		float fOptTempLow, fOptTempHigh, fDisplayMax;
		// Per-compound window, numbered as in updateTyreType. Any value outside 1..5 gets the last
		// set (30/50/70).
		if( compound == 1 )
		{
			fOptTempLow = 50f;
			fOptTempHigh = 70f;
			fDisplayMax = 90f;
		}
		else if( compound == 2 )
		{
			fOptTempLow = 60f;
			fOptTempHigh = 80f;
			fDisplayMax = 100f;
		}
		else if( compound == 3 )
		{
			fOptTempLow = 70f;
			fOptTempHigh = 90f;
			fDisplayMax = 110f;
		}
		else if( compound == 4 )
		{
			fOptTempLow = 80f;
			fOptTempHigh = 100f;
			fDisplayMax = 120f;
		}
		else if( compound == 5)
		{
			fOptTempLow = 50f;
			fOptTempHigh = 65f;
			fDisplayMax = 80f;
		}
		else
		{
			fOptTempLow = 30f;
			fOptTempHigh = 50f;
			fDisplayMax = 70f;
		}
		
		// Target valued in range 0.0 to 1.0
		float fTemp = 0.5f;
		if(tempValue <= fOptTempLow)
		{
			fTemp = 0.0f;
		}
		else if(tempValue >= fDisplayMax)
		{
			fTemp = 1.0f;
		}
		else
		{
			// Puts the top of the optimum at 0.5. E.g. compound 2 (60/80/100): 90 gives 10/40 +
			// 0.5 = 0.75, 80 gives 0.5, and 61 gives 0.025.
			fTemp = ( (tempValue - fOptTempHigh) / (fDisplayMax-fOptTempLow) ) + 0.5f;
		}

        if (retired)
        {
            fTemp = 0.5f;
        }

        foreach (GameObject tyreTemp_val in tyreTemp)
        {
            // fTemp 0..1 turns the needle from -45 to +45 degrees, e.g. 0.75 gives 22.5. Driver
            // 2's needle is mirrored by a 180 degree turn about Y.
            tyreTemp_val.transform.eulerAngles = new Vector3(0, (driver2) ? 180 : 0, ((fTemp * 90) - 45));
        }
		
	}

	// Update the tyre type panel and set images texts
	// 1 = SS, 2 = S, 3 = M, 4 = H, 5 = I, 6 = W.
	public void updateTyreType(int tyreCompound)
	{
		string sOutText = string.Empty;
		// Stored for updateTyreTemp. Update sets the temperature before calling this, so a
		// compound change reaches the gauge on the next frame.
		compound = tyreCompound;
		
		Color32 colImg;
		colImg = new Color32(0,0,0,0);
		
		switch (tyreCompound){
		
			case 1:
				sOutText = "SS";
				colImg = new Color32(214,94,86,255);
				break;
				
			case 2:
				sOutText = "S";
				colImg = new Color32(217,195,98,255);
				break;
			
			case 3:
				sOutText = "M";
				colImg = new Color32(217,217,217,255);
				break;
				
			case 4:
				sOutText = "H";
				colImg = new Color32(217,143,65,255);
				break;
			
			case 5:
				sOutText = "I";
				colImg = new Color32(118,166,99,255);
				break;
			
			default:
				sOutText = "W";
				colImg = new Color32(54,126,179,255);
				break;
		}
		
        foreach (Text tyreType_val in tyreType)
        {
            tyreType_val.text = (retired)? string.Empty : sOutText;
        }

        foreach (Image tyreHealth_val in tyreHealth)
        {
            tyreHealth_val.color = (retired) ? new Color32(0, 0, 0, 255) : colImg;
        }
	}
	
	// Set the indiattor so it is a percentage (1.0) along the bar
	public void updateTyreHealth(float tyreHealthValue)
	{
        foreach (Image tyreHealth_val in tyreHealth)
        {
            if (retired)
            {
                tyreHealthValue = 0;
            }
            tyreHealth_val.fillAmount = tyreHealthValue;
        }
    }
	
	public void updateFuelPanel(float fuelValue)
	{
	}
	
	// Update the laps lefft panel
	// Below ten laps one decimal is shown, otherwise the laps are rounded up
	public void updateLapsLeftPanel(float lapsLeftValue)
	{
        if (retired)
        {
            lapsLeftValue = 0;
        }

        foreach (Text lapsLeft_val in lapsLeft)
        {
            // E.g. 7.46 shows "7.5" and 12.1 shows "13".
            if (lapsLeftValue < 10f)
            {
                lapsLeft_val.text = lapsLeftValue.ToString("F1");
            }
            else
            {
                lapsLeft_val.text = Mathf.CeilToInt(lapsLeftValue).ToString();
            }
        }
	}
	
	// Set boost on or off gauge display panel
	public void updateBoostPanel(float boostValue)
	{
		if(retired) boostValue = 0f;
		
		foreach (Text boostAmount_val in boostAmount) {
			// The fraction is shown as a percentage with no rounding, e.g. 0.5 gives "50%".
			boostAmount_val.text = (boostValue*100).ToString() + "%";
		}
	}
	
	// Enable boost to be activated
	public void enableBoost(bool boostEnable)
	{
		if(retired) boostEnable = false;
		
		foreach (Text boostAmount_val in boostAmount) {
			// Expects a Button on each boost text's direct parent. The text is hidden while boost
			// is disabled.
			Button button = boostAmount_val.transform.parent.gameObject.GetComponent<Button>();
			button.interactable = boostEnable;
			boostAmount_val.gameObject.SetActive(boostEnable);
		}
	}
	
	// set the follow me function to this driver
	public void setFollow()
	{
		if( carId == 0)
		{
			return;
		}
		
		Track track = transform.parent.GetComponent<ViewerManager>().m_track.GetComponent<TrackObject>().m_track;
		
		if( track != null )
		{
			Car car = track.getCar( carId );
			
			if(car != null)
			{
				car.car_interface.followMeFunction();
			}
		}
	}
	
	public void updatePush()
	{
		// Makes the next Update re-sync the push sliders and the strategy image.
		pushUpdate = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( carId == 0)
		{
			return;
		}
		
		// Once retired is set, every later frame returns here, so whatever was drawn on the
		// retiring frame stays.
		if( retired)
		{
			return;
		}
		
		Track track = transform.parent.GetComponent<ViewerManager>().m_track.GetComponent<TrackObject>().m_track;
		
		if( track != null )
		{
			Car car = track.getCar( carId );
			
			if(car != null && car.getDriver() != null)
			{
				if( car.getDrivingMode() == Car.DrivingMode.CAR_RETIRED)
				{
					car.AllowCamera = true;
					// Set first so the calls below draw their retired forms: "(Ret)" name, blank
					// tyre type, and zeroed tyre, fuel and boost figures.
					retired = true;
					updateDriverID(car.getDriver().getId());
					updatePositionPanel(car.getPlace());
					updateBoostPanel(car.getKersFraction());
					updateDriverHealth(car.getDriver().getHealth());
					updatedriverNamePanel(car.getDriver().getName());
					updateFuelPanel(car.getFuelLitres()/120);
					updateLapsLeftPanel(car.getFuelLitres());
					updateTyreHealth(car.getCarCondition().getTyreCondition());
					updateTyreTemp(car.getCarCondition().getTyreTemperature(), isDriver2);
					updateTyreType(car.getTyreCompound());
					fadeDriverImagePanel();
					enableBoost(false);
					
					int i = 0;
					
					foreach ( Transform pit_text_val in pit_text ) {
						pit_indicator[i].color = new Color32(255,0,0,255);
						
						pit_text_val.GetComponent<Text>().color = new Color32( 255, 255, 255, 255 );
						
						i++;
					}
					
					return;
				}
				
				car.AllowCamera = true;
				updateDriverID(car.getDriver().getId());
				updatePositionPanel(car.getPlace());
				updateBoostPanel(car.getKersFraction());
				updateDriverHealth(car.getDriver().getHealth());
				updatedriverNamePanel(car.getDriver().getName());
				updateFuelPanel(car.getFuelLitres()/120);
				updateLapsLeftPanel(car.getFuelLitres());
				updateTyreHealth(car.getCarCondition().getTyreCondition());
				updateTyreTemp(car.getCarCondition().getTyreTemperature(), isDriver2);
				updateTyreType(car.getTyreCompound());
				
				// Boost is usable only when the team has KERS enabled and the car has some charge
				// left.
				bool kersenabled = track.getTeam(car.getTeamId()).isKersEnabled();
				if(kersenabled)
				{
					enableBoost(car.getKersFraction() > 0.0f);
				}
				else
				{
					enableBoost(kersenabled);
				}
				
				
				// flash_time counts frames. Once it passes 20 the panel toggles and the counter
				// resets to 0, then steps to 1, so the flash rate (about every 20 frames) follows
				// the frame rate.
				if (car.goToPits) {	// Flash car pit panel
						
					//Flash:
					if( flash_time > 20 ) {
						int i = 0;
					
						foreach ( Transform pit_text_val in pit_text ) {
							// The on/off state is read back from the text colour. White means lit,
							// so the next toggle dims it to grey.
							if( pit_text_val.GetComponent<Text>().color == new Color32( 255, 255, 255, 255 ) ) {
								
								pit_indicator[i].color = new Color32( 71, 76, 89, 255 );
								
								
								
								pit_text_val.GetComponent<Text>().color = new Color32( 157, 157, 157, 255 );
							} else {
								pit_indicator[i].color = new Color32( 88, 140, 67, 255 );
								
								pit_text_val.GetComponent<Text>().color = new Color32( 255, 255, 255, 255 );
							}
							
							i++;
						}
						flash_time = 0;
					}
					
					flash_time ++;
				} else {
					int i = 0;
						
					foreach ( Transform pit_text_val in pit_text ) {
						pit_indicator[i].color = new Color32( 71, 76, 89, 255 );
						
						pit_text_val.GetComponent<Text>().color = new Color32( 157, 157, 157, 255 );
						
						i++;
					}
				}
				
				
				if(pushUpdate)
				{
					// pushUpdate starts true, so this also runs on the first live frame. The flag
					// is cleared before the sync.
					pushUpdate = false;

					bool matching = true;

                    foreach (Slider pushPanel_val in pushPanel)
                    {
                        //First check if slider and value match
                        if (pushPanel_val.value != car.getDriver().getStrategy().getDriverPush() * 5)
                        {
                            // The check compares against the unfloored value, so a push such as
                            // 0.7 (3.5) never matches and is rewritten to 3 on each sync.
                            pushPanel_val.value = Mathf.Floor(car.getDriver().getStrategy().getDriverPush() * 5);
                        }
                    }

                    //Then update the indicator image
                    if (car.getDriver().getStrategy().getDriverPush() > 0.6f) //Attack
					{
						updateStrategyImage(true);
					}
					else if (car.getDriver().getStrategy().getDriverPush() < 0.5f) //Defend
					{
						updateStrategyImage(false);
					}
					else //Neutral
					{
						updateStrategyNeutral();
					}
				}
			}
		}
	}
}
