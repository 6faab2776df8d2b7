namespace ZenviNex
{
	/// <summary>
	/// Severities of a logged entry or exception, read by <see cref="Log4NetLoggingSource"/>.
	/// Constants rather than an enum, because <see cref="ILog"/> carries the severity as an int.
	/// </summary>
	public static class LoggingSeverity
	{
		public const int Debug = 0;
		public const int Information = 1;
		public const int Warning = 2;
		public const int Fatal = 3;
		public const int Emergency = 4;
	}

	/// <summary>
	/// Levels of a logged entry or exception, read by <see cref="ApplicationLoggingSource"/>.
	/// They share the values of <see cref="LoggingSeverity"/>.
	/// </summary>
	public static class LoggingLevel
	{
		public const int Information = LoggingSeverity.Information;
		public const int Warning = LoggingSeverity.Warning;
		public const int Error = LoggingSeverity.Fatal;
	}
}
