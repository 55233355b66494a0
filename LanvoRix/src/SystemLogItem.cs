/*
 * Holds one log entry's message, severity, source, caller location and timestamps as settable
 * properties, and ToString gives a one-line summary.
 */
using System;

namespace LanvoRix
{
	public class SystemLogItem
	{
		string _logString = "---";
		public string LogString
		{
			get => _logString;
			set => _logString = value;
		}

		LogType _typeLog = LogType.INFO;
		public LogType TypeLog
		{
			get => _typeLog;
			set => _typeLog = value;
		}

		LogSrcType _typeLogSrc = LogSrcType.PC;
		public LogSrcType TypeLogSrc
		{
			get => _typeLogSrc;
			set => _typeLogSrc = value;
		}

		string? _caller;
		public string? Caller
		{
			get => _caller;
			set => _caller = value;
		}

		string? _callerFilePath;
		public string? CallerFilePath
		{
			get => _callerFilePath;
			set => _callerFilePath = value;
		}

		int _callerLineNum;
		public int CallerLineNum
		{
			get => _callerLineNum;
			set => _callerLineNum = value;
		}

		/// <summary>
		/// Stamped with local time when the instance is constructed, unless overwritten later.
		/// </summary>
		DateTime _timeCreate = DateTime.Now;
		public DateTime TimeCreate
		{
			get => _timeCreate;
			set => _timeCreate = value;
		}

		/// <summary>
		/// Stays DateTime.MinValue until something assigns it.
		/// </summary>
		DateTime _timeClear;
		public DateTime TimeClear
		{
			get => _timeClear;
			set => _timeClear = value;
		}

		/// <summary>
		/// Leaves out the caller fields and TimeClear, and formats the timestamp with the current
		/// culture's default format.
		/// </summary>
		public override string ToString()
		{
			return $"Level: {TypeLog} / LogSrc: {TypeLogSrc} / Message: {LogString} / TimeStamp: {TimeCreate}";
		}
	} //class end

} //namespace end
