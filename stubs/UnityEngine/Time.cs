// A stand-in of the Unity engine: the clock of the frame loop, and the log.
using System;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get; internal set; }
	}

	public enum LogType { Log }

	public static class Application {
		public static event Action<string, string, LogType> logMessageReceived;

		internal static void Reset() {
			logMessageReceived = null;
		}

		internal static void Raise(string message) {
			if (logMessageReceived != null)
				logMessageReceived(message, "", LogType.Log);
		}
	}

	public static class Debug {
		/// <summary>Writes the line to standard output and to Application.logMessageReceived.</summary>
		public static void Log(object message) {
			Console.WriteLine(message);
			Application.Raise(message.ToString());
		}
	}
}
