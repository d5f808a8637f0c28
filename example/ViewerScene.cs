// The host's part: builds the viewer's scene as the engine would load it, with the names that
// the scripts look up, and sets the fields that the scene's inspector would set.
using Network;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the same objects the scripts expect to find, with the same names, and fills the inspector
/// fields by hand, since nothing here is loaded from a scene file.
/// </summary>
public static class ViewerScene
{
	/// <summary>
	/// A null parent leaves the object at the root of the hierarchy.
	/// </summary>
	public static GameObject node(string name, Transform parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		return gameObject;
	}

	/// <summary>
	/// Creates the named child with node and returns only the new component; callers reach the
	/// object through its gameObject or transform.
	/// </summary>
	public static T add<T>(string name, Transform parent) where T : Component, new()
	{
		return node(name, parent).AddComponent<T>();
	}

	// A tyre badge with its label and colour
	public static GameObject tyrePanel(Transform parent)
	{
		ExpandTyreView view = add<ExpandTyreView>("TYRE", parent);
		view.tyreLabel = add<Text>("TYRE_TEXT", view.transform);
		view.tyreImage = add<Image>("TYRE_IMAGE", view.transform);
		return view.gameObject;
	}

	// The race: two teams with a car and a driver each
	public static Track race()
	{
		Track track = new Track();
		string[] teams = { "Red Arrow", "Blue Comet" };
		string[] drivers = { "Ann Avery", "Ben Brooks" };
		// Ids start at 1 because Track hands out a blank Car or Team with id 0 for any id it
		// lacks; id - 1 indexes the name arrays.
		for (int id = 1; id <= 2; id++)
		{
			Team team = new Team();
			// The id must be set before addTeam, because Track keys teams by getId at the moment
			// they are added.
			team.setId(id);
			team.setName(teams[id - 1]);
			team.setKersEnabled(true);
			track.addTeam(team);

			Car car = new Car();
			Driver driver = new Driver();
			driver.setId(id);
			driver.setName(drivers[id - 1]);
			driver.setHealth(0.9f);
			// Driver and car point at each other, and both point at the team.
			driver.setTeam(team);
			driver.setCar(car);
			// Gives car 1 a push of 0.4 and car 2 a push of 0.7.
			driver.getStrategy().setDriverPush(0.4f + 0.3f * (id - 1));
			car.setId(id);
			car.setDriver(driver);
			car.setTeam(team);
			// Places follow the ids, so car 1 starts first. Fuel below is 12.5 litres for car 1
			// and 25 for car 2.
			car.setPlace(id);
			car.setKersFraction(0.5f);
			car.setFuelLitres(12.5f * id);
			// Car 1 gets compound 2 and car 2 gets compound 3.
			car.setTyreCompound(id + 1);
			car.getCarCondition().setTyreCondition(0.8f);
			car.getCarCondition().setTyreTemperature(70);
			track.addCar(car);
		}
		return track;
	}

	// Builds the scene; the network client is pointed at localhost and this port
	public static ViewerManager Build(int port)
	{
		Track track = race();
		TrackObject trackObject = add<TrackObject>("Track", null);
		trackObject.m_track = track;

		GameObject mainCamera = node("Main Camera", null);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraShader>().mat = new Material { color = new Color(1, 0.5f, 0.5f, 1) };

		ViewerManager viewer = add<ViewerManager>("Viewer", null);
		// ViewerManager.Awake runs in the first Host.Frame, after Build returns, and reads the
		// TrackObject from this object when track_object is unset.
		viewer.m_track = trackObject.gameObject;
		Transform canvas = add<Canvas>("Canvas", viewer.transform).transform;
		viewer.commentaryText = add<Text>("Commentary", canvas);
		viewer.chatText = add<Text>("Chat", canvas);

		GameObject main = node("MainScriptObject", null);
		// NetworkClient.Start looks up its NetworkMonitor with GetComponent on its own object, so
		// both must share MainScriptObject.
		NetworkMonitor monitor = main.AddComponent<NetworkMonitor>();
		NetworkClient client = main.AddComponent<NetworkClient>();
		client.host = "localhost";
		// These are set before the client's Start opens the TCP connection in the first frame. If
		// no server answers, the client logs this and never reads or sends.
		client.port = port;
		viewer.m_Network = client;
		main.AddComponent<FPSDisplay>();
		main.AddComponent<KeyDebug>();
		main.AddComponent<EventsSystem>();
		main.AddComponent<GameDirector>().viewerManager = viewer;
		main.AddComponent<AudioControl>().sound_text = add<Text>("Volume", canvas);
		main.AddComponent<BuildNumber>();
		MouseUI mouse = main.AddComponent<MouseUI>();
		// Each Load returns a registered object or a new blank Sprite read from
		// Resources/transparent.png; when neither exists it returns null.
		mouse._default = (Sprite)Resources.Load("transparent", typeof(Sprite));
		mouse._pointer = (Sprite)Resources.Load("transparent", typeof(Sprite));
		mouse._hand_open = (Sprite)Resources.Load("transparent", typeof(Sprite));
		mouse._hand_closed = (Sprite)Resources.Load("transparent", typeof(Sprite));

		GameObject loader = node("Loader", null);
		loader.AddComponent<obraNo_Site_Loader>().view = node("LoaderView", loader.transform);
		loader.AddComponent<RaceStart>();

		for (int id = 1; id <= 2; id++)
		{
			CarInterface carInterface = add<CarInterface>("CarInterface" + id, viewer.transform);
			carInterface.profilePic = node("ProfilePic" + id, carInterface.transform);
			// getCar finds the car that race added under this id, so the interface is attached to
			// the live car and not to a throwaway blank one.
			track.getCar(id).car_interface = carInterface;

			DriverInterface dash = add<DriverInterface>("DriverInterface" + id, viewer.transform);
			Transform panels = dash.transform;
			// The trailing space gives names such as "Car1 Panel".
			string car = "Car" + id + " ";
			dash.carId = id;
			dash.isDriver2 = id == 2;
			dash.car_panel = add<CarPanel>(car + "Panel", panels);
			// Each dash field is an array that holds a single element.
			dash.pushPanel = new[] { add<Slider>(car + "Push", panels) };
			dash.positionPanel = new[] { add<Text>(car + "Position", panels) };
			dash.driverNamePanel = new[] { add<Text>(car + "Name", panels) };
			dash.driverImagePanel = new[] { add<Image>(car + "Photo", panels) };
			dash.driverHealth = new[] { add<Image>(car + "Health", panels) };
			dash.currentStrategyImage = new[] { add<Image>(car + "Strategy", panels) };
			dash.tyreTemp = new[] { node(car + "TyreTemp", panels) };
			dash.tyreType = new[] { add<Text>(car + "TyreType", panels) };
			dash.tyreHealth = new[] { add<Image>(car + "TyreHealth", panels) };
			dash.lapsLeft = new[] { add<Text>(car + "LapsLeft", panels) };
			// The boost Text sits inside a Button object, not directly under the dash.
			dash.boostAmount = new[] { add<Text>(car + "Boost", add<Button>(car + "BoostButton", panels).transform) };
			dash.attack_image = (Sprite)Resources.Load("transparent", typeof(Sprite));
			dash.defend_image = (Sprite)Resources.Load("transparent", typeof(Sprite));
			dash.visualObjects = new[] { node(car + "Visuals", panels) };
			dash.pit_indicator = new[] { add<Image>(car + "Pit", panels) };
			add<Text>("PIT_TEXT", dash.pit_indicator[0].transform);
			dash.pit_text = new Transform[1];
		}

		// This badge stays in the scene under OBJECT_POOL/TYRE_PANELS.
		tyrePanel(node("TYRE_PANELS", node("OBJECT_POOL", null).transform).transform);
		// Register removes this badge and all its children from Host.scene. It can then be reached
		// only through Resources.Load("DETAILED_TYRE_PANEL").
		Host.Register("DETAILED_TYRE_PANEL", tyrePanel(null));

		DetailedTimeRowInterface row = add<DetailedTimeRowInterface>("Row1", node("Timing", null).transform);
		add<Image>("Container", row.transform);
		row.pitsLabel = add<Text>("Pits", row.transform);
		row.pitsLabel.text = "1";
		row.tyreLabel = node("Tyres", row.transform).transform;
		return viewer;
	}
}
