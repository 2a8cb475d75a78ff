// Stand-in for the Unity engine: Debug, the log (to Application.logMessageReceived, or else the console).
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public static class Debug
	{
		sealed class Logger : ILogger
		{
			public bool logEnabled { get; set; } = true;
		}

		static readonly ILogger s_logger = new Logger();

		public static ILogger unityLogger { get { return s_logger; } }

		/// <summary>
		/// Log, LogWarning and LogError hand Application.RaiseLog an empty stack trace, whereas
		/// Unity by default passes the calling script's stack.
		/// </summary>
		public static void Log(object message) { Write(Text(message), "", LogType.Log); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Write(Text(message), "", LogType.Warning); }
		public static void LogError(object message) { Write(Text(message), "", LogType.Error); }
		public static void LogException(Exception exception)
		{
			Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		static void Write(string condition, string stackTrace, LogType type)
		{
			if (!s_logger.logEnabled) return;
			if (Application.RaiseLog(condition, stackTrace, type)) return;
			switch (type)
			{
				case LogType.Log: Console.Out.WriteLine(condition); break;
				case LogType.Exception: Console.Out.WriteLine(condition + Environment.NewLine + stackTrace); break;
				default: Console.Out.WriteLine(type + ": " + condition); break;
			}
		}
	}
}
