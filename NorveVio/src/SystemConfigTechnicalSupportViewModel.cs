namespace NorveVio;

/// <summary>
/// 환경설정-기술지원 VM: the page of SystemConfigTechnicalSupportView in the 환경설정 window, loaded
/// with no query parameter when its menu is picked. It runs the tech-support calls (SQL query or
/// execute, log file list, one log file's data, cache reload) with QueryParameterVM's inputs and
/// shows the last reply in Result.
/// </summary>
public class SystemConfigTechnicalSupportViewModel : DialogViewModel
{
    private TechSupportItemInfo _result;
    private ICommand _sqlQueryCommand, _logFileListCommand, _logFileDataCommand, _cachingReloadCommand;

    public SystemConfigTechnicalSupportViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "환경설정-기술지원 VM";
        QueryParameterVM = new(this)
        {
            DatabaseSelectType = Enum.GetValues<DatabaseSelectType>(),
            SelectedDatabaseSelectType = DatabaseSelectType.DB_MAIN,
            IsGetQuery = true,
            LogSelectTypeList = Enum.GetValues<LogSelectType>(),
            SelectedLogSelectType = LogSelectType.LOG_MAIN,
            LogStartDate = DateTime.Today,
            LogEndDate = DateTime.Now,
            CachingDataTypeList = Enum.GetValues<CachingDataType>(),
        };
    }

    public SystemConfigQueryParameterDtoViewModel QueryParameterVM { get; }

    /// <summary>The last reply: the query's table and message, the log file list, or the reload counts.</summary>
    public TechSupportItemInfo Result { get => _result; set => SetProperty(ref _result, value); }

    public ICommand SqlQueryCommand => _sqlQueryCommand ??= new RelayCommand(async () => await RunAsync(() => ViewModelMain.Instance.DataQueryConfigSupportBySqlQueryInfo(QueryParameterVM)));

    public ICommand LogFileListCommand => _logFileListCommand ??= new RelayCommand(async () => await RunAsync(() => ViewModelMain.Instance.DataQueryConfigGetSupportByLogFileListInfo(QueryParameterVM)));

    public ICommand CachingReloadCommand => _cachingReloadCommand ??= new RelayCommand(async () => await RunAsync(() => ViewModelMain.Instance.DataQueryConfigGetSupportByCachingReloadInfo(QueryParameterVM)));

    /// <summary>
    /// Reads the chosen log file (of the log type the list was queried with) and saves its bytes
    /// where the user picks.
    /// </summary>
    public ICommand LogFileDataCommand => _logFileDataCommand ??= new RelayCommand<LogFileItemInfo>(async item =>
    {
        item.LogSelectType = QueryParameterVM.SelectedLogSelectType;
        await RunAsync(() => ViewModelMain.Instance.DataQueryConfigGetSupportByLogFileDataInfo(item), data =>
        {
            var path = UtilUI.SaveFileDialog(fileName: item.FileName);
            if (!string.IsNullOrEmpty(path)) File.WriteAllBytes(path, data.LogData ?? []);
        });
    }, item => item is not null);

    /// <summary>Runs one call; its reply goes to Result (or to onSuccess), its failure to an alert.</summary>
    private async Task RunAsync(Func<Task<DataQueryResult<TechSupportItemInfo>>> query, Action<TechSupportItemInfo> onSuccess = null)
    {
        try
        {
            var qr = await query();
            if (!qr.QueryResult.IsSuccess) DialogManager.Alert(Overlay, qr.ErrorLog);
            else if (onSuccess is null) Result = qr.ResultData;
            else onSuccess(qr.ResultData);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
}
