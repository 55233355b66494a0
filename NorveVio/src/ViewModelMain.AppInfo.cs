/*
 * Holds the main window view model's shared state as observable properties: task handles with
 * their run flags and delegates, product and build information, clock and uptime values, privilege
 * and language settings, application and configuration paths, and two DispatcherTimers. One lazily
 * created instance is reached through Instance. Almost every property is stored through
 * SetProperty so that bound views are told of changes. ProductCode also fills in ProductName and
 * ProductDescription, and TestProp re-notifies three other properties on each assignment.
 */
using EldaVio;
using MelvaNex;
using PellaRen;
using FenteTro;
using NorveVio.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using Google.Protobuf.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Xaml.Permissions;

namespace NorveVio;
public sealed partial class ViewModelMain : WindowViewModel
{
   
    /// <summary>
    /// Lazy&lt;T&gt; in its default mode runs the factory once, on the first read of Instance, even
    /// if several threads race to read it. Every later read returns that same object.
    /// </summary>
    static readonly Lazy<ViewModelMain> _instance = new(() => new ViewModelMain());
    public static ViewModelMain Instance => _instance.Value;

    // 내부 Prop...
    #region <<Prop>>
    //------------------------------------------------------------------
    public Task TaskMain { get => _taskMain; set => SetProperty(ref _taskMain, value); }
    public bool IsMainTaskRun { get => _isMainTaskRun; set => SetProperty(ref _isMainTaskRun, value); }

    public Task TaskSub { get => _taskSub; set => SetProperty(ref _taskSub, value); }
    public bool IsSubTaskRun { get => _isSubTaskRun; set => SetProperty(ref _isSubTaskRun, value); }

    /// <summary>
    /// These only hold the delegates and task handles. Starting a task from ActionMain and keeping
    /// IsMainTaskRun in step are left to whoever assigns them, and the same goes for the Sub, Test
    /// and MiniViewAlarm groups.
    /// </summary>
    public Func<Task> ActionMain { get => _actionMain; set => SetProperty(ref _actionMain, value); }
    public Func<Task> ActionSub { get => _actionSub; set => SetProperty(ref _actionSub, value); }

    public Task TaskTest { get => _taskTest; set => SetProperty(ref _taskTest, value); }
    public bool IsTestTaskRun { get => _isTestTaskRun; set => SetProperty(ref _isTestTaskRun, value); }

    public Func<Task> ActionTest { get => _actionTest; set => SetProperty(ref _actionTest, value); }

    public Task TaskMiniViewAlarm { get => _taskMiniViewAlarm; set => SetProperty(ref _taskMiniViewAlarm, value); }
    public bool IsMiniViewAlarmRun { get => _isMiniViewAlarmRun; set => SetProperty(ref _isMiniViewAlarmRun, value); }
    public Func<Task> ActionMiniViewAlarm { get => _actionMiniViewAlarm; set => SetProperty(ref _actionMiniViewAlarm, value); }

    //Test...
    public bool TestBoolProp { get => _testBoolProp; set => SetProperty(ref _testBoolProp, value); }
    public string TestProp
    {
       get => _testProp;
       // OnPropertiesChanged runs on every assignment, even when the value is unchanged, so views
       // bound to ExtAppPath, SwVer and BuildDate refresh whenever TestProp is set.
       set
       {
          SetProperty(_testProp, value,
                      t => { Console.WriteLine($"_testProp: {_testProp}"); });

          // 꼭 ExtAppPath가 바인딩돼있으므로 
          OnPropertiesChanged(nameof(ExtAppPath), nameof(SwVer), nameof(BuildDate));
       }
    }

    public string ExtraInfoString { get => _extraInfoString; set => SetProperty(ref _extraInfoString, value); }
    public string ExtraLogOutMessage { get => _extraLogOutMessage; set => SetProperty(ref _extraLogOutMessage, value); }
    public string ExtraShutdownMessage { get => _extraShutdownMessage; set => SetProperty(ref _extraShutdownMessage, value); }

    // TITLE...
    public ProductCode ProductCode
    {
       get => _productCode;
       set
       {
          // SetProperty returns true only when the value actually differs, so the display strings
          // are recomputed only on a real change. Assigning the same code again leaves them as
          // they are.
          if (SetProperty(ref _productCode, value))
          {
             // ProductName takes GetDisplayAttributeInfo with its default selection, while
             // ProductDescription asks for DisplayAttrType.NAME.
             ProductName = _productCode.GetDisplayAttributeInfo();
             ProductDescription = _productCode.GetDisplayAttributeInfo(DisplayAttrType.NAME);
          }
       }
    }
    /// <summary>
    /// The setter is private, so from outside this class ProductName can only change by setting
    /// ProductCode.
    /// </summary>
    public string ProductName { get => _productName; private set => SetProperty(ref _productName, value); }
    public string ProductDescription { get => _productDescription; set => SetProperty(ref _productDescription, value); }
    public VersionInfo SwVer { get => _swVer; set => SetProperty(ref _swVer, value); }
    public DateTime BuildDate { get => _buildDate; set => SetProperty(ref _buildDate, value); }

    public string CommitInfo { get => _commitInfo; set => SetProperty(ref _commitInfo, value); }

    public string CurLangSet { get => _curLangSet;  set => SetProperty(ref _curLangSet, value); }

    public string ExtAppPath
    {
       get => _extAppPath;
       set => SetProperty(ref _extAppPath, value);
    }

    // Time...
    public DateTime CurTime { get => _curTime; set => SetProperty(ref _curTime, value); }
    public DateTime MachineOnTime { get => _machineOnTime; set => SetProperty(ref _machineOnTime, value); }
    public DateTime MachineOffTime { get => _machineOffTime; set => SetProperty(ref _machineOffTime, value); }
    public TimeSpan UpTime { get => _upTime; set => SetProperty(ref _upTime, value); }

    //---
    // Admin Privilege...
    public bool IsRunAsAdmin { get => _isRunAsAdmin; set => SetProperty(ref _isRunAsAdmin, value); }

    public NameValueCollection AppSettings { get => _appSettings; set => SetProperty(ref _appSettings, value); }
    public string RunPrivilege { get => _runPrivilege; set => SetProperty(ref _runPrivilege, value); }

    // Language...
    public string LangSetting { get => _langSetting; set => SetProperty(ref _langSetting, value); }

    // App/Path...
    public Assembly ExeAssembly { get => _exeAssembly; set => SetProperty(ref _exeAssembly, value); }
    public string AppBaseDir { get => _appBaseDir; set => SetProperty(ref _appBaseDir, value); }
    public string AppModuleName { get => _appModuleName; set => SetProperty(ref _appModuleName, value); }
    public string AppModuleDirectoryName { get => _appModuleDirectoryName; set => SetProperty(ref _appModuleDirectoryName, value); }
    public string AppFileName { get => _appFileName; set => SetProperty(ref _appFileName, value); }
    public string AppName { get => _appName; set => SetProperty(ref _appName, value); }

    /// <summary>
    /// Only the references are stored here. Assigning a new timer does not stop or start either the
    /// old one or the new one; the caller must do that.
    /// </summary>
    public System.Windows.Threading.DispatcherTimer MainTimer { get => _mainTimer; set => SetProperty(ref _mainTimer, value); }
    public System.Windows.Threading.DispatcherTimer KeyLockTimer { get => _keyLockTimer; set => SetProperty(ref _keyLockTimer, value); }

    /// <summary>
    /// All three config values are set on their own, and none is derived from another. Changing
    /// ConfigFolderPath does not update ConfigFilePath.
    /// </summary>
    public string ConfigFileName { get => _configFileName; set => SetProperty(ref _configFileName, value); }
    public string ConfigFolderPath { get => _configFolderPath; set => SetProperty(ref _configFolderPath, value); }
    public string ConfigFilePath { get => _configFilePath; set => SetProperty(ref _configFilePath, value); }
    //------------------------------------------------------------------
    #endregion

    
}
