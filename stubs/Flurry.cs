// Stand-in for the Flurry analytics SDK (FlurrySDK): no analytics service here. Build keeps the settings;
// LogEvent prints the event and its values while logging is enabled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlurrySDK {

	public static class Flurry {
		public enum LogLevel { VERBOSE, DEBUG, INFO, WARN, ERROR }

		internal static bool logEnabled;

		public class Builder {
			bool log;
			public Builder WithLogEnabled(bool enabled) { log = enabled; return this; }
			public Builder WithLogLevel(LogLevel level) => this;
			public Builder WithCrashReporting(bool enabled) => this;
			public Builder WithIncludeBackgroundSessionsInMetrics(bool enabled) => this;
			public Builder WithContinueSessionMillis(long millis) => this;
			public void Build(string apiKey) => logEnabled = log;
		}

		public static void LogEvent(string eventId, IDictionary<string, string> parameters) {
			if (logEnabled) Console.WriteLine("Flurry " + eventId + ": " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
