/*
 * Starts a Flurry analytics session when this object starts, and offers two static helpers that
 * each send a named event with one key/value parameter.
 */
using UnityEngine;
using System.Collections.Generic;
using FlurrySDK;

public class AnalyticsManager : MonoBehaviour {
	
	public AnalyticsManager () {
		
	}

	void Start () {

		new Flurry.Builder()
			.WithLogEnabled(true)
			.WithLogLevel(Flurry.LogLevel.VERBOSE)
			.WithCrashReporting(true)
			.WithIncludeBackgroundSessionsInMetrics(true)
			.WithContinueSessionMillis(6000)
			.Build("YOUR_FLURRY_API_KEY");

	}

	/// <summary>
	/// The screen name becomes the parameter key and "Viewed" its value.
	/// </summary>
	public static void LogScreen_GA( string ScreenName ) {
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add(ScreenName, "Viewed");
		Flurry.LogEvent("ScreenView", dictionary);
	}

	/// <summary>
	/// The category is the event name; the event name and value form its single parameter.
	/// </summary>
	public static void LogEvent_GA( string EventCategory , string EventName , string EventValue ) {
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add(EventName, EventValue);
		Flurry.LogEvent(EventCategory, dictionary);
	}
}
