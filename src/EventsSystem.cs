using Network;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Turns server event messages into translated commentary lines passed to the viewer manager.
/// </summary>
public class EventsSystem : MonoBehaviour
{
	public static EventsSystem instance;
	private TrackObject track;	
	
	void Awake()
	{
		if( instance == null )
		{
			instance = this;
		}
		else if( instance != this )
		{
			Destroy( gameObject );
		}
	}

    /// <summary>
    /// Every event message starts with three ints (event id, priority, seconds), followed by extra
    /// fields per message type. These must be read in the order the sender wrote them. Returns the
    /// bytes left unread.
    /// </summary>
    public int getEvent(Network.message msgID, MessageStruct data)
	{
		
		int eventIntData = data.getInt();
		int eventPriority = data.getInt();
		int eventSeconds = data.getInt();
		
		// The cast is unchecked: an id missing from EVENT keeps its number, and ToString then
		// yields the digits as the translation key.
		EVENT eventData = (EVENT) eventIntData;
		
		// A msgID not listed here reads only the three header ints and produces no commentary.
		switch (msgID) {
		case message.EVENT_54:
			translateEventCommentary(eventData,eventPriority,eventSeconds);
			break;
			
		case message.EVENT_55:
			int data1_55 = data.getInt();
			translateEventCommentary(eventData,eventPriority,eventSeconds, data1_55);
			break;
			
		case message.EVENT_56:
			int data1_56 = data.getInt();
			int data2_56 = data.getInt();
			translateEventCommentary(eventData,eventPriority,eventSeconds, data1_56,data2_56);
			break;
			
		case message.EVENT_57:
			int data1_57 = data.getInt();
			int data2_57 = data.getInt();
			int data3_57 = data.getInt();
			translateEventCommentary(eventData,eventPriority,eventSeconds, data1_57,data2_57,data3_57);
			break;
			
		case message.EVENT_58:
			int data1_58 = data.getInt();
			// EVENT_58 and EVENT_59 carry the float in different positions. The argument types
			// pick the matching overload.
			float data2_58 = data.getFloat();
			int data3_58 = data.getInt();
			translateEventCommentary(eventData,eventPriority,eventSeconds, data1_58,data2_58,data3_58);
			break;
			
		case message.EVENT_59:
			int data1_59 = data.getInt();
			int data2_59 = data.getInt();
			float data3_59 = data.getFloat();
			translateEventCommentary(eventData,eventPriority,eventSeconds, data1_59,data2_59,data3_59);
			break;
		}
		
		return data.getBytesLeft();
	}
	
	// All commentary lines are stored in translations, where parts of them are parsed into this code to give the commentary the ability to use vital parts of the race state in their messages
	// It will store the eventMessage as string as the dictionary key and then continue through to store any extra parameters as string parameters for the sendCommentary custom function for
	// primarily switch statements handled through each main commentary calloing function :: translateEventCommentary.
	public enum EVENT {
		/* Undercut Events : 100s */
		COMMENTARY_100 = 100,
		COMMENTARY_101 = 101,
		COMMENTARY_102 = 102,
		COMMENTARY_103 = 103,
		COMMENTARY_104 = 104,
		COMMENTARY_105 = 105,
		COMMENTARY_106 = 106,
		
		/* Overtake Events : 200s */
		COMMENTARY_200 = 200,
		COMMENTARY_201 = 201,
		COMMENTARY_202 = 202,
		COMMENTARY_203 = 203,
		
		/* Pitstop Events : 300s */
		COMMENTARY_300 = 300,
		COMMENTARY_301 = 301,
		COMMENTARY_302 = 302,
		COMMENTARY_303 = 303,
		COMMENTARY_304 = 304,
		COMMENTARY_305 = 305,
		COMMENTARY_306 = 306,
		COMMENTARY_307 = 307,
		COMMENTARY_308 = 308,
		COMMENTARY_309 = 309,
		COMMENTARY_310 = 310,
		COMMENTARY_311 = 311,
		COMMENTARY_312 = 312,
		COMMENTARY_313 = 313,
		COMMENTARY_314 = 314,
		COMMENTARY_315 = 315,
		COMMENTARY_316 = 316,
		COMMENTARY_317 = 317,
		COMMENTARY_318 = 318,
		COMMENTARY_319 = 319,
		
		/* Race Events : 400s */
		COMMENTARY_400 = 400,
		COMMENTARY_401 = 401,
		COMMENTARY_402 = 402,
		COMMENTARY_403 = 403,
	}
	
	public enum PARTENUM {
		PART_ENGINE = 0,
		PART_FRONT_WING = 1,
		PART_REAR_WING = 2,
		PART_SIDEPOD = 3,
		PART_SUSPENSION = 4,
		PART_ELECTRONICS = 5,
	};
	
	public enum TYRE {
		INFO_TYRE_TEXT_US, /* US - Ultra Soft */
		INFO_TYRE_TEXT_SS, /* SS - Super Soft */
		INFO_TYRE_TEXT_S, /* S - Soft */
		INFO_TYRE_TEXT_M, /* M - Medium */
		INFO_TYRE_TEXT_H, /* H - Hard */
		INFO_TYRE_TEXT_I, /* I - Intermediate */
		INFO_TYRE_TEXT_W, /* W - Wet */
	};
	
	// LOGIC: Commentary Translation :: 
	//		(string) Message Selected : The informational commentary line chosen by identifier from the translations (EVENT enum)
	//		(string) Driver/Team Replacement : The driver/team name placeholder in the translation replaced with the name from the track data
	//		(string) Data2 Replacement : The second placeholder replaced with a name, part, tyre type or seconds value
	//		(string) Data3 Replacement : The third placeholder replaced for multi-id messages
	//				Placeholders are written in braces in the translation, e.g. {driverName}
	
	// Calling functions for each data type
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds)
	{
		// The translation key is the enum name, e.g. "COMMENTARY_100".
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
	
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds, int data1)
	{
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		
		// Extra1
		string extra1Id = "{driverName}";
		
		// A car whose id is 0 counts as no car, and the event is dropped without commentary.
		if( GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getId() == 0 )
		  return;
		  
		string extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getDriver().getName();
		
		// Replacement sequence through string
		messageSend = Regex.Replace(messageSend,extra1Id,extra1Replacement);
		
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
	
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds, int data1, int data2)
	{
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		
		// Extra1
		string extra1Id = "{driverName}";
		
		if( GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getId() == 0 )
		  return;

		string extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getDriver().getName();
		
		// Extra2
		string extra2Id = string.Empty;
		string extra2Replacement = string.Empty;
		
		// How data2 is read depends on the event: a part index, a tyre index, a second car id, or
		// a seconds count.
		switch (eventMessage) {
			case EVENT.COMMENTARY_200:
			case EVENT.COMMENTARY_201:
				extra2Id = "{worstDamagedPart}";
				extra2Replacement = Translations._translate.getTranslation( ((PARTENUM)data2).ToString() );
				break;
			
			case EVENT.COMMENTARY_302:
			case EVENT.COMMENTARY_303:
				extra2Id = "{tyreType}";
				// TYRE counts from 0 with US first, unlike the dashboard's 1 = SS numbering. E.g.
				// data2 = 1 gives INFO_TYRE_TEXT_SS.
				extra2Replacement = Translations._translate.getTranslation( ((TYRE)data2).ToString() );
				break;
				
			case EVENT.COMMENTARY_306:
			case EVENT.COMMENTARY_307:
			case EVENT.COMMENTARY_311:
			case EVENT.COMMENTARY_312:
			case EVENT.COMMENTARY_314:
			case EVENT.COMMENTARY_315:
			case EVENT.COMMENTARY_316:
			case EVENT.COMMENTARY_319:
				// For these events data1's car supplies the team name and data2's car the driver
				// name, replacing the default driver placeholder.
				extra1Id = "{teamName}";
				extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getTeam().getName();
				
				extra2Id = "{driverName}";
				extra2Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data2).getDriver().getName();
				break;
			
			case EVENT.COMMENTARY_310:
			case EVENT.COMMENTARY_313:
				extra2Id = "{seconds}";
				extra2Replacement = data2.ToString();
				break;
		
			case EVENT.COMMENTARY_400:
				extra2Id = "{teamName}";
				extra2Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data2).getTeam().getName();
				break;
			
			case EVENT.COMMENTARY_403:
				extra2Id = "{driverName}";
				extra2Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data2).getDriver().getName();
				break;
			
		}
		
		// Replacement sequence through string
		messageSend = Regex.Replace(messageSend,extra1Id,extra1Replacement);
		// For events not in the switch, extra2Id is empty. An empty pattern matches only empty
		// spans, so replacing them with an empty string leaves the text unchanged.
		messageSend = Regex.Replace(messageSend,extra2Id,extra2Replacement);
		
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
	
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds, int data1, int data2, int data3)
	{
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		
		// Extra1
		string extra1Id = "{teamName}";
		
		if( GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getId() == 0 )
		  return;
		  
		string extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getTeam().getName();
		
		// Extra2
		string extra2Id = "{seconds}";
		string extra2Replacement = data2.ToString();
		
		// Extra3
		string extra3Id = "{driverName}";
		string extra3Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data3).getDriver().getName();
		
		// Replacement sequence through string
		messageSend = Regex.Replace(messageSend,extra1Id,extra1Replacement);
		messageSend = Regex.Replace(messageSend,extra2Id,extra2Replacement);
		messageSend = Regex.Replace(messageSend,extra3Id,extra3Replacement);
		
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
	
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds, int data1, float data2, int data3)
	{
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		
		// Extra1
		string extra1Id = "{teamName}";
		
		if( GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getId() == 0 )
		  return;
		  
		string extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getTeam().getName();
		
		// Extra2
		string extra2Id = "{seconds}";
		// Default float formatting uses the current culture, e.g. 2.5 may appear as "2,5".
		string extra2Replacement = data2.ToString();
		
		// Extra3
		string extra3Id = "{driverName}";
		string extra3Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data3).getDriver().getName();
		
		// Replacement sequence through string
		messageSend = Regex.Replace(messageSend,extra1Id,extra1Replacement);
		messageSend = Regex.Replace(messageSend,extra2Id,extra2Replacement);
		messageSend = Regex.Replace(messageSend,extra3Id,extra3Replacement);
		
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
	
	private void translateEventCommentary(EVENT eventMessage, int priority, int seconds, int data1, int data2, float data3)
	{
		string messageSend = Translations._translate.getTranslation(eventMessage.ToString());
		
		// Extra1
		string extra1Id = "{teamName}";
		
		if( GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getId() == 0 )
		  return;
		  
		string extra1Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data1).getTeam().getName();
		
		// Extra2
		string extra2Id = "{driverName}";
		// In this layout data1's car gives the team and data2's car the driver, with seconds last.
		string extra2Replacement = GameDirector.gameDirector.viewerManager.track_object.m_track.getCar(data2).getDriver().getName();
		
		// Extra3
		string extra3Id = "{seconds}";
		string extra3Replacement = data3.ToString();
		
		// Replacement sequence through string
		messageSend = Regex.Replace(messageSend,extra1Id,extra1Replacement);
		messageSend = Regex.Replace(messageSend,extra2Id,extra2Replacement);
		messageSend = Regex.Replace(messageSend,extra3Id,extra3Replacement);
		
		GameDirector.gameDirector.viewerManager.addCommentary( messageSend, priority, seconds);
	}
}
