using System.IO;
using System.Reflection;
using LanvoRix;
using JalbeNex;
using FensaTia.Localization;
using Path = System.IO.Path;

namespace NorveVio;

/// <summary>
/// The program: shows the splash, reads the saved config, sets up the server channels, keeps the
/// dongle check running and opens the authentication window (site not yet authenticated) or,
/// after authenticating the saved code again, the login window; the login opens the main window.
/// </summary>
public partial class App : Application
{
    public static new App Current => (App)Application.Current;

    public CommunicationManager CommunicationService => CommunicationManager.Instance;
    public LogInOutManager LogInOutService => LogInOutManager.Instance;
    public AuthenticationManager AuthenticationService => AuthenticationManager.Instance;

    /// <summary>
    /// The splash shown while the program starts; the first window to render closes it.
    /// </summary>
    public Window SplashMainWindow { get; set; }

    /// <summary>
    /// The licence dongle.
    /// </summary>
    private IKeyLock KeyLock => RockeyManager.Instance;

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        SplashMainWindow = new SplashWindow();
        SplashMainWindow.Show();

        var vm = ViewModelMain.Instance;
        var assemblyName = Assembly.GetExecutingAssembly().GetName();
        vm.ProductCode = ProductCode.스마트_미터링_시스템;
        vm.AppName = assemblyName.Name;
        vm.AppModuleName = Environment.ProcessPath;
        vm.SwVer = new VersionInfo(assemblyName.Version.Major, assemblyName.Version.Minor, assemblyName.Version.Build, assemblyName.Version.Revision, null);
        vm.MachineOnTime = DateTime.Now;

        string appFolderPath = Path.Combine(Const.kRootPath, Const.kAppCategoryClientFolder, vm.AppName);
        vm.ConfigFolderPath = Path.Combine(appFolderPath, Const.kConfigFolder);
        vm.ConfigFileName = Const.kConfigFileName;
        vm.ConfigFilePath = Path.Combine(vm.ConfigFolderPath, vm.ConfigFileName);
        vm.UpdateDownloadFolderPath = Path.Combine(appFolderPath, Const.kUpdateFolder);
        vm.UpdateExtractFolderPath = Const.kUpdateExtractPath;
        vm.DownloadAssetsSaveFolderPath = Path.Combine(appFolderPath, Const.kDownloadFolder, Const.kAssetsFolder);

        // A missing or unreadable file gives the default config (first run).
        (RunResult loadResult, AppConfigInfo appConfig) = await ConfigManager.Instance.LoadConfig(vm.ConfigFilePath);
        vm.IsConfigLoadSuccess = loadResult.IsSuccess;
        vm.AppConfig = appConfig;

        // Without the channels the authentication falls back to the sites kept in the config.
        vm.CommunicationServiceSetupSuccess = await CommunicationService.CommunicationServiceSetup(
            new CommonServerInfo { ServerUrl = appConfig.ServerUrl ?? appConfig.AccessServerList?.FirstOrDefault(), VersionInfo = vm.SwVer },
            appConfig.ServerUrl ?? "");

        vm.KeyLockTimer = new DispatcherTimer { Interval = appConfig.KeyLockCheckTimePeriod };
        vm.KeyLockTimer.Tick += (_, _) => KeyLockCheck();
        vm.KeyLockTimer.Start();
        if (!KeyLockCheck())
        {
            return;
        }

        vm.ActionMiniViewAlarm = vm.RunMiniViewAlarm;
        vm.InitiaizeVM();

        // A start after the first authenticates the saved code again: the login gets its sites and the result,
        // whose failure it shows (the sites kept in the config are used then).
        RunResult authResult = appConfig.IsAuthenticationCompleted ? await vm.RunAuthenticate() : null;
        MainWindow = await vm.RequestMenu(appConfig.IsAuthenticationCompleted ? MenuType.LOGIN : MenuType.AUTHENTICATION, loadParam: authResult);
    }

    /// <summary>
    /// For a site that uses the dongle: without it the program ends (ExitCode.NoKeyLock). False
    /// when it ends. Runs at the start, at each tick of the timer and when the login picks a site.
    /// </summary>
    public bool KeyLockCheck()
    {
        var vm = ViewModelMain.Instance;
        if (!vm.AppConfig.IsUseKeyLock)
        {
            return true;
        }

        LogUtil.AddLog(Res.common_KeyLockCheckBegin);
        (vm.IsKeyLockExists, vm.KeyLockCheckedTime) = KeyLock.IsKeyLockExists();
        vm.AppConfig.IsKeyLockExists = vm.IsKeyLockExists;
        if (vm.IsKeyLockExists)
        {
            return true;
        }

        vm.KeyLockTimer.Stop();
        LogUtil.AddLog(Res.common_NoKeyLock, LogType.ERROR);
        vm.DisplayMessage(Res.common_NoKeyLock);
        AppShutdown(ExitCode.NoKeyLock);
        return false;
    }

    /// <summary>
    /// Saves the config to its file; a first save creates the file unless createIfNotExists is false.
    /// </summary>
    public RunResult AppSaveConfig(bool createIfNotExists = true)
    {
        var vm = ViewModelMain.Instance;
        bool exists = ConfigManager.Instance.ConfigExist(vm.ConfigFilePath).IsSuccess;
        RunResult result = exists || !createIfNotExists
            ? ConfigManager.Instance.SaveConfig(vm.ConfigFilePath, vm.AppConfig)
            : ConfigManager.Instance.CreateConfig(vm.ConfigFilePath, vm.AppConfig);
        vm.IsNewConfigFileCreated |= !exists && result.IsSuccess;
        vm.IsConfigSaveSuccess = result.IsSuccess;
        return result;
    }

    /// <summary>
    /// Ends the program with the exit code.
    /// </summary>
    public void AppShutdown(ExitCode exitCode)
    {
        LogUtil.AddLog($"AppShutdown: exitCode={exitCode}");
        Shutdown((int)exitCode);
    }
}
