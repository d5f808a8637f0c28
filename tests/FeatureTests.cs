/*
 * Exercises each viewer feature once on the scene that SceneTest builds. Each test finds scripts
 * by object name and then calls them or writes a framed message to the server socket. It advances
 * frames with Host.Frame and checks Text labels, Host.labels, AudioListener or what the viewer
 * sent back.
 */
using System.Linq;
using System.Reflection;
using Network;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the viewer does.
public class FeatureTests : SceneTest
{
	[Fact]
	public void Volume()
	{
		AudioControl audio = find<AudioControl>("MainScriptObject");
		// Starting from 30, a step up shows 40 and a step down sets AudioListener.volume to 0.3,
		// so the label is a percentage and the listener gets a fraction of 1.
		audio.setVolume(30);
		audio.increaseVolume();
		Assert.Equal("40", text("Volume"));
		audio.decreaseVolume();
		Assert.Equal(0.3f, AudioListener.volume, 3);
		audio.muteAudio(true);
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
		// Setting 60 while muted is what comes back on unmute: the listener ends at 0.6 rather
		// than the 0.3 it had before the mute.
		audio.setVolume(60);
		audio.muteAudio(false);
		Assert.False(AudioListener.pause);
		Assert.Equal(0.6f, AudioListener.volume, 3);
	}

	[Fact]
	public void BuildLabel()
	{
		Assert.Contains("Build: 1.5 Server: 2.3", Host.labels);
	}

	[Fact]
	public void CameraEffect()
	{
		RenderTexture source = new RenderTexture(2, 1);
		// The material turns white into (1, 0.5, 0.5, 1); with mat cleared, the pixel passes
		// through unchanged.
		source.pixels[0] = new Color(1, 1, 1, 1);
		Assert.True(Host.Render(source).pixels[0] == new Color(1, 0.5f, 0.5f, 1));
		find<CameraShader>("Main Camera").mat = null;
		Assert.True(Host.Render(source).pixels[0] == new Color(1, 1, 1, 1));
	}

	[Fact]
	public void TimingRow()
	{
		DetailedTimeRowInterface row = find<DetailedTimeRowInterface>("Row1");
		row.addTyre(3);
		ExpandTyreView badge = row.tyreLabel.GetChild(0).GetComponent<ExpandTyreView>();
		Assert.Equal("M", badge.tyreLabel.text);
		// Tyre code 3 gives a badge labelled M on a 217 grey tint, and Row1's detail shading stays
		// off.
		Assert.True(badge.tyreImage.color == new Color32(217, 217, 217, 255));
		Assert.False(row.imgDetailed.enabled);
	}

	[Fact]
	public void DriverDash()
	{
		Assert.Equal("Ann Avery", text("Car1 Name"));
		Assert.Equal(new[] { "1", "S", "13", "50%" }, new[] { text("Car1 Position"), text("Car1 TyreType"), text("Car1 LapsLeft"), text("Car1 Boost") });
		Assert.Equal("Ben Brooks", text("Car2 Name"));

		DriverInterface dash = find<DriverInterface>("DriverInterface1");
		// Pointing the first dash at car 2 rebinds its panel at once, but the Car1 labels only
		// show the new driver after a frame.
		dash.setCar(2);
		Assert.Same(track.getCar(2), dash.car_panel.car_class);
		Host.Frame();
		Assert.Equal("Ben Brooks", text("Car1 Name"));
		dash.updateDriverImagePanel();
		Assert.Same(track.getCar(2).getDriver().getPhotoTexture(), dash.driverImagePanel[0].sprite.texture);
		dash.setFollow();
		Assert.Same(GameObject.Find("CarInterface2").transform, Camera.main.transform.parent);
	}

	[Fact]
	public void DrsSettings()
	{
		DrsIndicator drs = new DrsIndicator();
		// A fraction above 1 is stored as 1; the private field is read by reflection.
		drs.setDrsFraction(1.3f);
		Assert.Equal(1f, typeof(DrsIndicator).GetField("drsFraction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(drs));
	}

	[Fact]
	public void MonumentEditor()
	{
		EditorKnot knot = ViewerScene.add<EditorKnot>("Knot", null);
		EditorVector vector = ViewerScene.add<EditorVector>("Vector", knot.transform);
		knot.vectors = new[] { vector };
		Host.Frame();
		Assert.False(knot.moved);
		// A position of (3, 0, 5) is expected to give (3, -5): x is kept and z is negated.
		vector.transform.position = new Vector3(3, 0, 5);
		Host.Frame();
		Assert.True(knot.moved);
		Assert.True(vector.oldPosition.equals(new Point2D.Float(3, -5)));
	}

	[Fact]
	public void RaceCommentary()
	{
		// Message 55 carries the values 100, 1, 12, 1 after a four-byte length; frameUntil keeps
		// running frames until the commentary arrives over the socket.
		server.Write(framed(55, 100, 1, 12, 1));
		frameUntil(() => text("Commentary") != string.Empty);
		Assert.Equal("Ann Avery tries the undercut.", text("Commentary"));
	}

	[Fact]
	public void DebugHotkeys()
	{
		// The chat keeps every line, so the final check expects one line per press, in the order
		// of the presses.
		press(KeyCode.M);
		Assert.Contains(Host.labels, l => l.Contains("Memory:"));
		press(KeyCode.G);
		Assert.Contains(Host.labels, l => l.Contains("GC:"));
		press(KeyCode.N);
		Assert.Contains(Host.labels, l => l.Contains("Ping:"));
		press(KeyCode.D);
		Assert.DoesNotContain(Host.labels, l => l.Contains("fps"));
		press(KeyCode.S);
		Assert.Equal(message.REQUEST_REFRESH, received());
		press(KeyCode.W);
		Assert.Equal("Work you stupid thing, please", text("Commentary"));
		press(KeyCode.C);
		Assert.False(find<Canvas>("Canvas").enabled);
		press(KeyCode.P);
		Assert.Null(GameObject.Find("ProfilePic1"));
		string[] lines = { "TOGGLE MEMORY", "TOGGLE GARBAGE", "TOGGLE PING", "TOGGLE DEBUG", "REQUEST REFRESH", "ADD COMMENTARY", "TOGGLE GUI CANVASES", "TOGGLE SHOW PROFILE PICTURES" };
		Assert.Equal(string.Concat(lines.Select(l => "Viewer: " + l + "\n")), text("Chat"));
	}

	[Fact]
	public void WebViewMessage()
	{
		UniWebViewMessage msg = new UniWebViewMessage("uniwebview://path?k=v");
		Assert.Equal("uniwebview", msg.scheme);
		Assert.Equal("path", msg.path);
		Assert.Equal("v", msg.args["k"]);
	}

	[Fact]
	public void CursorIcon()
	{
		MouseUI mouse = find<MouseUI>("MainScriptObject");
		Assert.True(Cursor.visible);
		Assert.Same(mouse._default.texture, Cursor.texture);
		mouse.currentMouseState = MouseUI.MouseState.HAND_OPEN;
		Host.Frame();
		Assert.Same(mouse._hand_open.texture, Cursor.texture);
	}

	[Fact]
	public void TrafficReadout()
	{
		// The expected readout follows the bytes. The 20 in are this frame's 4-byte length plus
		// four 4-byte values, and the 8 out are the refresh request's length and id, as received
		// reads them.
		server.Write(framed(54, 401, 1, 0));
		viewer.m_Network.requestRefresh();
		frameUntil(() => text("Commentary") != string.Empty);
		Assert.Contains(" (20 bytesIn (8 bytesOut )", Host.labels);
	}

	[Fact]
	public void StartRace()
	{
		find<RaceStart>("Loader").shouldStart();
		Assert.Null(GameObject.Find("LoaderView"));
		Assert.Equal(message.REQUEST_START_RACE, received());
	}
}
