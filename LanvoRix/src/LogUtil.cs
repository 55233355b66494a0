/*
 * Static logging hub built on NLog. AddLog formats each message with its source and caller details
 * and writes it to NLog at the matching level. When IsObjLog is on and the level reaches the
 * threshold, AddLog also queues a SystemLogItem. A background task started by the static
 * constructor drains that queue item by item. When IsUseLogInfoView is set, the task appends each
 * item to the observable LogInfo collection and clears it once it grows past LogObjMaxCount.
 */
using NLog;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Text;
using static LanvoRix.LogUtil;

namespace LanvoRix
{
    public static class LogUtil
    {
        /// <summary>
        /// The logger is named after this class, so NLog rules match on the LogUtil logger name
        /// rather than on the caller's name.
        /// </summary>
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        public static string LogRootFolder { get; set; } = "C:\\QUARELIX\\DATA\\";
        /// <summary>
        /// Set from LogRootFolder and LogFolder when the background task starts, and set again by
        /// SetLogFolder.
        /// </summary>
        private static string LogSaveFolder;

        private static DateTime oldFileCheckTime;
        private static DateTime fileSaveTime;
        public static TimeSpan FileSavePeriod { get; set; } = TimeSpan.FromMinutes(1);
        public static TimeSpan OldFileCheckPeriod { get; set; } = TimeSpan.FromHours(24);

        private static DateTime curTime;

        public static StringBuilder sb = new StringBuilder(10000);

        private static Task logTask;

        /// <summary>
        /// AddLog enqueues from any thread and only the background task dequeues, so no lock is
        /// taken around this queue.
        /// </summary>
        private static ConcurrentQueue<SystemLogItem> logQue = new();
        private static string LogFolder { get; set; } = "LOG";

        #region Console Log
        public static ConsoleColor ConsoleTxtColorDebug { get; set; } = ConsoleColor.DarkCyan;
        public static ConsoleColor ConsoleTxtColorInfo { get; set; } = ConsoleColor.DarkGreen;
        public static ConsoleColor ConsoleTxtColorWarn { get; set; } = ConsoleColor.DarkYellow;
        public static ConsoleColor ConsoleTxtColorError { get; set; } = ConsoleColor.DarkRed;
        public static ConsoleColor ConsoleTxtColorFatal { get; set; } = ConsoleColor.DarkRed;
        public static ConsoleColor ConsoleBgColor { get; set; } = ConsoleColor.Black;
        #endregion Console Log

        /// <summary>
        /// Log Upload 기능 사용 여부
        /// </summary>
        public static bool IsObjLog { get; set; } = false;

        /// <summary>
        /// Log의 Text 파일을 저장할 것인지 여부
        /// </summary>
        private static bool IsSaveLogTxtFile = true;

        /// <summary>
        /// When true, the background task copies each dequeued item into LogInfo; when false, items
        /// are dequeued and dropped.
        /// </summary>
        public static bool IsUseLogInfoView { get; set; } = false;

        /// <summary>
        /// Checked once per pass of the background task. Setting it false ends the task after the
        /// current pass, and nothing restarts the task.
        /// </summary>
        public static bool IsLogTaskRun { get; set; } = true;

        /// <summary>
        /// Only controls which items AddLog queues; NLog output is filtered by NLog's own
        /// configuration.
        /// </summary>
        private static LogType logLevelThreshold = LogType.DEBUG;

        public static int LogFileBaseSize = 10 * 1024 * 1024;

        private static int _traceMaxDay = 30;
        /// <summary>
        /// Values of zero or below are stored as 1, so setting -5 reads back as 1.
        /// </summary>
        public static int TraceMaxDay
        {
            get
            {
                return _traceMaxDay;
            }
            set
            {
                if(value <= 0)
                {
                    _traceMaxDay = 1;
                }
                else
                {
                    _traceMaxDay = value;
                }
            }
        }

        /// <summary>
        /// Cap on LogInfo. The background task clears the whole collection once Count exceeds it,
        /// which with the default happens on the 10,001st item.
        /// </summary>
        public static uint LogObjMaxCount = 10_000;
        /// <summary>
        /// Set false while the task is draining items and true after each pass, including passes
        /// where IsObjLog is off.
        /// </summary>
        public static bool IsLogQueEmpty { get; set; }

        private static object _logInfoCollectionLock = new object();
        private static object _addLogLock = new object();
        /// <summary>
        /// LogInfo is changed from the background task, not the UI thread; a bound view may need a
        /// dispatcher or collection synchronisation. Changes here are made under
        /// _logInfoCollectionLock; _addLogLock is never taken in this class.
        /// </summary>
        public static ObservableCollection<SystemLogItem> LogInfo { get; set; } = new ObservableCollection<SystemLogItem>();

        static LogUtil()
        {
            // The application name comes from the executable's file name without its extension, so
            // App.exe gives App.
            LogManager.Configuration.Variables["myAppName"] = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            LogManager.Configuration.Variables["appCategory"] = "CLIENT";
            LogManager.Configuration.Variables["appType"] = "MAIN";
            LogManager.Setup().ReloadConfiguration();

            // The task is started here, on first use of LogUtil, and runs for the life of the
            // process unless IsLogTaskRun is cleared.
            logTask = Task.Run(async () =>
            {
                Console.WriteLine("*LogTask: Start!");
                LogSaveFolder = Path.Combine(LogRootFolder, LogFolder);

                while (IsLogTaskRun)
                {
                    try
                    {
                        if (IsObjLog)
                        {
                            // Drains everything queued before sleeping. The 20 ms pause between
                            // items limits LogInfo growth to about 50 items per second.
                            while (logQue.Count > 0)
                            {
                                IsLogQueEmpty = false;

                                SystemLogItem logItem = null;
                                // If a dequeue fails despite a positive count, the task waits one
                                // second and rechecks the count.
                                if (logQue.TryDequeue(out logItem) == false)
                                {
                                    Console.WriteLine("*LogTask: TryDeque FALSE");
                                    logItem = null;

                                    await Task.Delay(1_000);
                                    continue;
                                }

                                if (logItem != null)
                                {
                                    // The lock is shared with ClearLogInfo, so Add and Clear do
                                    // not run at the same time.
                                    if (IsUseLogInfoView)
                                        lock (_logInfoCollectionLock)
                                            LogInfo.Add(logItem);
                                }

#pragma warning disable CS0162 // Unreachable code detected
                                if (IsSaveLogTxtFile)
                                {
                                    curTime = DateTime.Now;

                                    // ClearLogInfo itself calls AddLog twice, so with IsObjLog on
                                    // and the default DEBUG threshold, two new items are queued
                                    // right after the clear.
                                    if (LogInfo.Count > LogObjMaxCount)
                                    {
                                        Console.WriteLine($"*LogTask: LogInfo Collection Clear: Cur Count = {LogInfo.Count}");
                                        ClearLogInfo();
                                    }
                                }
#pragma warning restore CS0162 // Unreachable code detected

                                await Task.Delay(20);
                            }
                        }

                        IsLogQueEmpty = true;

                        // Reached after each drain, and every second while IsObjLog is off, so the
                        // loop polls at one-second intervals.
                        await Task.Delay(1_000);
                    }
                    catch (Exception ex)
                    {
                        // Any exception is written to the console and the loop continues without
                        // the one-second wait.
                        Console.WriteLine(ex);
                    }
                }
                Console.WriteLine("*LogTask: End!");
            });
        }

        /// <summary>
        /// With no logFolder, the root is kept and the subfolder is LOG or LOG\appName. With a
        /// logFolder, that folder becomes the root and the subfolder is appName or empty. For
        /// example, ("App", "") gives LOG\App under the current root, and ("", "E:\Logs") gives
        /// E:\Logs itself.
        /// </summary>
        public static void SetLogFolder(string appName = "", string logFolder = "")
        {
            try
            {

                if (string.IsNullOrWhiteSpace(logFolder))
                {
                    if (string.IsNullOrWhiteSpace(appName))
                    {
                        LogFolder = "LOG";
                    }
                    else
                    {
                        LogFolder = "LOG" + "\\" + appName;
                    }
                }
                else
                {
                    LogRootFolder = logFolder;
                    if (string.IsNullOrWhiteSpace(appName))
                    {
                        LogFolder = "";
                    }
                    else
                    {
                        LogFolder = appName ?? "";
                    }
                }

                LogSaveFolder = Path.Combine(LogRootFolder, LogFolder);

                // GetPathRoot yields a form like D:\, which is compared case-insensitively with
                // each DriveInfo.Name.
                string drive = Path.GetPathRoot(LogSaveFolder);
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                bool isDriveExist = false;
                foreach (var drv in allDrives)
                {
                    if (drv.Name.Equals(drive, StringComparison.InvariantCultureIgnoreCase))
                    {
                        isDriveExist = true;
                        break;
                    }
                }
                if (isDriveExist == false)
                {
                    AddLog("No Disk Drive for LOG: " + LogSaveFolder + " --> Change Root Drive 'C':\\", LogType.ERROR);
                    // Only D:\ is rewritten to C:\; a missing drive with any other letter is
                    // logged and the path is kept as it is.
                    LogSaveFolder = LogSaveFolder.Replace("D:\\", "C:\\");
                    AddLog("Changed LOG Folder Path: " + LogSaveFolder, LogType.INFO);
                }

                AddLog("New Log Folder = " + LogSaveFolder, LogType.INFO);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Flush to File
        /// </summary>
        public static void FlushToFile(bool isAppExit = false)
        {
#pragma warning disable CS0162 // Unreachable code detected
            try
            {
                if (IsSaveLogTxtFile == false)
                    return;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            finally
            {
                fileSaveTime = DateTime.Now;
            }
#pragma warning restore CS0162 // Unreachable code detected
        }

        /// <summary>
        /// Log를 추가하다
        /// </summary>
        /// <param name="log">string message</param>
        /// <param name="logType">LogType</param>
        public static void AddLog(string log = "---", LogType logType = LogType.INFO, LogSrcType logSrcType = LogSrcType.PC,
            bool callerInfoInNewLine = true, 
            [CallerMemberName] string caller = "",
            [CallerLineNumber] int lineNum = 0, 
            [CallerFilePath] string callerFilePath = ""
            )
        {
            try
            {
                {
                    var nl = callerInfoInNewLine == true ? "\r\n" : "";
                    log = $"[{logSrcType}] {log} {nl}@ {caller} / line {lineNum} / {callerFilePath}";
                    // Each LogType maps to the NLog method of the same level, and any other value
                    // is logged as Info.
                    switch (logType)
                    {
                        case LogType.DEBUG:
                            Logger.Debug(log);
                            break;
                        case LogType.INFO:
                            Logger.Info(log);
                            break;
                        case LogType.WARN:
                            Logger.Warn(log);
                            break;
                        case LogType.ERROR:
                            Logger.Error(log);
                            break;
                        case LogType.FATAL:
                            Logger.Fatal(log);
                            break;
                        default:
                            Logger.Info(log);
                            break;
                    }

                    if (IsObjLog)
                    {
                        // The timestamp is taken when the item is queued, not when the background
                        // task later processes it.
                        DateTime dt = DateTime.Now;

                        // Compares by LogType's underlying values, so levels ordered below the
                        // threshold still reach NLog but are never queued.
                        if (logType >= logLevelThreshold)
                        {
                            logQue.Enqueue(new SystemLogItem()
                            {
                                TimeCreate = dt,
                                TypeLog = logType,
                                TypeLogSrc = logSrcType,
                                LogString = log,
                                Caller = caller,
                                CallerLineNum = lineNum,
                                CallerFilePath = callerFilePath,
                            });

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the console and not rethrown, so AddLog does not throw
                // to its caller.
                Console.WriteLine(ex);
            }
        }

        private static void CheckRemoveFiles(string folder)
        {
#pragma warning disable CS0162 // Unreachable code detected
            try
            {
                if (IsSaveLogTxtFile == false)
                    return;

                var maxHours = TraceMaxDay * 24;
                var files = Directory.GetFiles(folder);

                for (int i = 0; i < files.Length; i++)
                {
                    var fileCreateTime = File.GetLastAccessTime(files[i]);
                    var currentElapsedHour = DateTime.Now - fileCreateTime;
                    if (currentElapsedHour.TotalHours >= maxHours)
                    {
                        File.Delete(files[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            finally
            {
                oldFileCheckTime = DateTime.Now;
            }
#pragma warning restore CS0162 // Unreachable code detected
        }

        public static void ClearLogInfo()
        {
            try
            {
                AddLog($"Log Count Before Clear= {LogInfo.Count}", LogType.DEBUG);
                // Clear runs under the same lock as the background task's Add, but the counts
                // logged around it are read without the lock.
                lock (_logInfoCollectionLock)
                    LogInfo.Clear();
                AddLog($"Log Count After Clear = {LogInfo.Count}", LogType.DEBUG);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Affects only which items AddLog queues for LogInfo; the old and new levels are printed
        /// to the console.
        /// </summary>
        public static void SetLogThreshold(LogType baseLogLevel)
        {
            try
            {
                Console.WriteLine($"Cur LogLevel= {logLevelThreshold}");
                logLevelThreshold = baseLogLevel;
                Console.WriteLine($"New LogLevel= {logLevelThreshold}");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public static void Shutdown()
        {
            // Flushes and closes NLog targets. It does not stop the background task, which keeps
            // polling until IsLogTaskRun is false.
            LogManager.Shutdown();
        }
    }
}
