// A plain stand-in for the Flurry analytics service, which can't be had here: each call writes a line.
using System;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onStartSession(string apiKey) { Console.WriteLine("Flurry session started: " + apiKey); }

	public void logEvent(string eventName) { Console.WriteLine("Flurry event: " + eventName); }

	public void onEndSession() { Console.WriteLine("Flurry session ended"); }
}
