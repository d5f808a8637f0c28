namespace Network
{
	/// <summary>
	/// Ids of the messages between the viewer and the game server.
	/// </summary>
	public enum message
	{
		REQUEST_REFRESH = 1,		// viewer asks for the whole race state again
		REQUEST_START_RACE = 2,		// viewer asks the server to start the race

		/* Race events, read by EventsSystem.getEvent */
		EVENT_54 = 54,
		EVENT_55 = 55,
		EVENT_56 = 56,
		EVENT_57 = 57,
		EVENT_58 = 58,
		EVENT_59 = 59,
	}
}
