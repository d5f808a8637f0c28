/*
 * Checks the limits, branches and failure paths behind the features on the same shared scene. It
 * covers clamped settings, retired and hidden dash parts, commentary layouts per message id, a
 * message split across two writes, and hotkeys that need both modifiers.
 */
using System.Linq;
using System.Threading;
using Network;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the features rest on.
public class RuleTests : SceneTest
{
	[Fact]
	public void VolumeStopsAtTheEnds()
	{
		AudioControl audio = find<AudioControl>("MainScriptObject");
		audio.setVolume(95);
		// From 95, a step up stops at 100 and 1.0; from 15, a step down lands on 0, not 5.
		audio.increaseVolume();
		Assert.Equal("100", text("Volume"));
		Assert.Equal(1f, AudioListener.volume);
		audio.setVolume(15);
		audio.decreaseVolume();
		Assert.Equal("0", text("Volume"));
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void RetiredDashShowsRetiredLook()
	{
		// For a retired car: the name is prefixed with (Ret), the tyre is blank, boost is hidden,
		// its button is disabled, the photo is at alpha 51 of 255, and the pit image is red.
		track.getCar(1).setDrivingMode(Car.DrivingMode.CAR_RETIRED);
		Host.Frame();
		Assert.Equal("(Ret)Ann Avery", text("Car1 Name"));
		Assert.Equal(string.Empty, text("Car1 TyreType"));
		Assert.Null(GameObject.Find("Car1 Boost"));
		Assert.False(find<Button>("Car1 BoostButton").interactable);
		Assert.True(find<Image>("Car1 Photo").color == new Color32(255, 255, 255, 51));
		Assert.True(find<Image>("Car1 Pit").color == new Color32(255, 0, 0, 255));
	}

	[Fact]
	public void PitPanelFlashesWhileGoingToPits()
	{
		Text pitText = find<Text>("PIT_TEXT");
		track.getCar(1).goToPits = true;
		// Twenty-two frames of going to pits leave the text white; one frame after that clears,
		// the text is back to the 157 grey.
		for (int i = 0; i < 22; i++)
			Host.Frame();
		Assert.True(pitText.color == new Color32(255, 255, 255, 255));
		track.getCar(1).goToPits = false;
		Host.Frame();
		Assert.True(pitText.color == new Color32(157, 157, 157, 255));
	}

	[Fact]
	public void BoostNeedsKersAndCharge()
	{
		// Either no charge on car 1 or KERS turned off for team 2 is enough to hide a boost.
		track.getCar(1).setKersFraction(0);
		track.getTeam(2).setKersEnabled(false);
		Host.Frame();
		Assert.Null(GameObject.Find("Car1 Boost"));
		Assert.Null(GameObject.Find("Car2 Boost"));
	}

	[Fact]
	public void PushSyncsSliderAndStrategyImage()
	{
		DriverInterface dash1 = find<DriverInterface>("DriverInterface1");
		DriverInterface dash2 = find<DriverInterface>("DriverInterface2");
		Assert.Same(dash1.defend_image, dash1.currentStrategyImage[0].sprite);
		Assert.Same(dash2.attack_image, dash2.currentStrategyImage[0].sprite);
		Assert.Equal(3, dash2.pushPanel[0].value);
		track.getCar(1).getDriver().getStrategy().setDriverPush(0.55f);
		dash1.updatePush();
		Host.Frame();
		Assert.Null(GameObject.Find("Car1 Strategy"));
	}

	[Fact]
	public void TyreTemperatureGaugeAroundTheWindow()
	{
		DriverInterface dash = find<DriverInterface>("DriverInterface1");
		// A temperature of 50 turns the needle to -45 and 90 turns it to 22.5; with the second
		// argument, 110 gives a 180 turn about y and 45 on z.
		dash.updateTyreTemp(50);
		Assert.Equal(-45f, dash.tyreTemp[0].transform.eulerAngles.z);
		dash.updateTyreTemp(90);
		Assert.Equal(22.5f, dash.tyreTemp[0].transform.eulerAngles.z);
		dash.updateTyreTemp(110, true);
		Assert.Equal(new Vector3(0, 180, 45), dash.tyreTemp[0].transform.eulerAngles);
	}

	[Fact]
	public void HealthColourBandsAndLapsLeft()
	{
		DriverInterface dash = find<DriverInterface>("DriverInterface1");
		Image health = dash.driverHealth[0];
		dash.updateDriverHealth(0.7f);
		Assert.True(health.color == new Color32(95, 153, 73, 255));
		dash.updateDriverHealth(0.5f);
		Assert.True(health.color == new Color32(226, 140, 78, 255));
		dash.updateDriverHealth(0.2f);
		Assert.True(health.color == new Color32(204, 82, 82, 255));
		// 7.46 shows one decimal as 7.5, while 12.1 shows 13, a whole number rounded up.
		dash.updateLapsLeftPanel(7.46f);
		Assert.Equal("7.5", text("Car1 LapsLeft"));
		dash.updateLapsLeftPanel(12.1f);
		Assert.Equal("13", text("Car1 LapsLeft"));
	}

	[Fact]
	public void UnsetDashIsHidden()
	{
		// Car 0 means no car; GameObject.Find skips inactive and removed objects, so null shows
		// the visuals are gone.
		find<DriverInterface>("DriverInterface1").setCar(0);
		Assert.Null(GameObject.Find("Car1 Visuals"));
	}

	[Theory]
	[InlineData(54, "The race has started.", 401, 1, 0)]
	[InlineData(55, "", 100, 1, 0, 9)]
	[InlineData(56, "Ann Avery is overtaken with a damaged front wing.", 200, 1, 0, 1, 1)]
	[InlineData(56, "Ann Avery takes super soft tyres.", 302, 1, 0, 1, 1)]
	[InlineData(56, "Red Arrow call in Ben Brooks.", 306, 1, 0, 1, 2)]
	[InlineData(56, "Ann Avery is stationary for 33 seconds.", 310, 1, 0, 1, 33)]
	[InlineData(56, "Ann Avery retires, a sad day for Blue Comet.", 400, 1, 0, 1, 2)]
	[InlineData(56, "Ben Brooks wins the race.", 403, 1, 0, 2, 1)]
	[InlineData(57, "Red Arrow bring their car in 4 seconds ahead of Ben Brooks.", 101, 1, 0, 1, 4, 2)]
	[InlineData(58, "Red Arrow bring their car in 2.5 seconds ahead of Ben Brooks.", 101, 1, 0, 1, 2.5f, 2)]
	[InlineData(59, "Red Arrow bring their car in 3.5 seconds ahead of Ben Brooks.", 101, 1, 0, 1, 2, 3.5f)]
	public void EventLayoutsReadInOrder(int id, string line, params object[] values)
	{
		// payload writes each value as a little-endian int, or as a float for the float literals,
		// with no length prefix; the message id decides how those values are read.
		Assert.Equal(0, EventsSystem.instance.getEvent((message)id, new MessageStruct(payload(values))));
		Assert.Equal(line, text("Commentary"));
	}

	[Fact]
	public void MessageInTwoPiecesIsHandedOnWhole()
	{
		// The frame is 24 bytes: a length of 20, then five ints. The first 10 bytes alone must
		// give no line, and the sleep lets them arrive before the frame runs.
		byte[] frame = framed(55, 100, 1, 12, 1);
		server.Write(frame, 0, 10);
		Thread.Sleep(100);
		Host.Frame();
		Assert.Equal(string.Empty, text("Commentary"));
		server.Write(frame, 10, frame.Length - 10);
		frameUntil(() => text("Commentary") != string.Empty);
		Assert.Equal("Ann Avery tries the undercut.", text("Commentary"));
	}

	[Fact]
	public void WebViewMessageWithoutSchemeOrWithEscapes()
	{
		// Without a scheme there are no args at all; with one, %20 and %26 decode to a space and
		// an ampersand.
		Assert.Null(new UniWebViewMessage("path?k=v").args);
		Assert.Equal("a b&c", new UniWebViewMessage("uniwebview://p?k=a%20b%26c").args["k"]);
	}

	[Fact]
	public void TyreBadgesFromPoolThenPrefabWithinLimits()
	{
		DetailedTimeRowInterface row = find<DetailedTimeRowInterface>("Row1");
		row.addTyre(9);
		Assert.Equal(0, row.tyrePool.childCount);
		row.addTyre(1);
		row.addTyre(2);
		Assert.Equal(2, row.tyreLabel.childCount);
		Assert.Equal(new[] { "W", "SS" }, new[] { 0, 1 }.Select(i => row.tyreLabel.GetChild(i).GetComponent<ExpandTyreView>().tyreLabel.text));
		row.pitsLabel.text = "9";
		// With the pits label at 9, five more badges on top of the two leave five, not seven.
		for (int i = 0; i < 5; i++)
			row.addTyre(4);
		Assert.Equal(5, row.tyreLabel.childCount);
	}

	[Fact]
	public void OddTimingRowsAreShaded()
	{
		DetailedTimeRowInterface row = find<DetailedTimeRowInterface>("Row1");
		ViewerScene.node("Row0", row.transform.parent);
		// SetParent removes Row1 and appends it after the Row0 node just made, so Row1 no longer
		// sits first among its siblings.
		row.transform.SetParent(row.transform.parent);
		Host.Frame();
		Assert.True(row.imgDetailed.enabled);
		Assert.True(row.imgDetailed.color == new Color32(255, 255, 255, 21));
	}

	[Fact]
	public void HotkeyNeedsBothModifiers()
	{
		// Shift alone and Ctrl alone, each with a hotkey, must neither write chat nor send bytes.
		Host.Frame(KeyCode.LeftShift, KeyCode.S);
		Host.Frame();
		Host.Frame(KeyCode.RightControl, KeyCode.M);
		Host.Frame();
		Assert.Equal(string.Empty, text("Chat"));
		Assert.Equal(0f, find<NetworkMonitor>("MainScriptObject").bytesOut);
	}
}
