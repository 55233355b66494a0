/*
 * Backs a dialog that, after the user confirms, resets the targets assigned to the workers
 * selected in a parent management dialog. The click command asks for confirmation and then runs
 * QueryAsync inside a progress wrapper. QueryAsync reads the project ids and the selected worker
 * list from the parent view model passed as the load parameter, and sends one request through the
 * main view model. On success it shows a message, broadcasts a reload request for the worker
 * target menu and starts the parent's status refresh; on failure it shows an alert with the
 * composed error text.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using CommunityToolkit.Mvvm.Input;
using DorleZo;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorveVio;

public class RemoteUnitWorkManTargetRefreshViewModel : DialogViewModel
{
    /// <summary>
    /// MainVM and UserInfo come from the ViewModelMain singleton, so its AppConfig must already be
    /// set when this dialog is built.
    /// </summary>
    public RemoteUnitWorkManTargetRefreshViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "원격단말기 작업자간 대상관리 - 작업자 대상 초기화 VM";

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
    }

    public ViewModelMain MainVM { get; init; }

    private RelayCommand<object>? _refreshClickCommand;

    public UserItemInfo UserInfo { get; set; }

    public ICommand RefreshClickCommand
    {
        get
        {
            // The command is created on first access and the same instance is returned afterwards.
            return _refreshClickCommand ??= new RelayCommand<object>(OnRefreshClick);
        }
    }

    /// <summary>
    /// Because this is async void, every exception is caught and logged here and never reaches the
    /// caller.
    /// </summary>
    public async void OnRefreshClick(object? obj)
    {
        try
        {
            LogUtil.AddLog($"작업자간 대상관리 적용", LogType.INFO, LogSrcType.PC, true, nameof(OnRefreshClick));

            var confirmResult = DialogManager.Confirm("선택한 작업자에게 할당된 수용가목록을 초기화하시겠습니까?");
            // Only an explicit NO cancels; any other confirm result goes on to the query.
            if (confirmResult.Value == DialogReturnType.NO) return;
            // ParentViewModel is passed as the load parameter, so the parent must be the overall
            // management dialog view model or the query only logs a type mismatch.
            await QueryAsync(ParentViewModel, nameof(OnRefreshClick));
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true, nameof(OnRefreshClick));
        }
    }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // MessagingService is assigned here, and QueryAsync needs it to broadcast the reload
        // message after a successful reset.
        MessagingService = MessagingManager.Instance;
    }

    public override void Destroyed()
    {
        base.Destroyed();
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }
    public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        string? errorLog = null;
        string? errorLog2 = null;
        try
        {
            IsBusy = true;
            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true, nameof(QueryAsync));

                progress?.Report(Res.common_Begin ?? "");

                // A null load parameter skips the request entirely, and only the begin and end
                // progress messages are reported.
                if (loadParam != null)
                {
                    var dto = loadParam as RemoteUnitWorkManTargetManagementOverallDialogViewModel;
                    if (dto != null)
                    {
                        progress?.Report("작업자 대상 초기화");

                        // The checked workers' targets are reset (the remote-unit job action).
                        var dsr = await MainVM.DataQueryRemoteUnitWorkerCopyAndRefreshSet(new PellaRen.RmJobWorkerCopySetRequestDTO
                        {
                            RmWorkerMngType = RmWorkerMngType.작업자간_대상초기화,
                            ProjectId = dto.SelectedProjectId,
                            ProjectCompanyMapId = dto.SelectedProjectCompanyMapId,
                            TgtRmWorkerType = RmWorkerType.현장작업자,
                            DataList = dto.MeterUnitWorkerManRegistStatusDtoVM?.SelectedMeterJobWorkerList.ToList() ?? [],
                        });
                        // QueryResult holds the success flag, the result code, the error code
                        // display and the reason used to build the error text below.
                        var runResult = dsr.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var rdata = dsr.ResultData;

                            DialogManager.DisplayMessage(Overlay, "초기화 되었습니다.");

                            // The reload request names only the worker target management menu,
                            // both as its list of menus and as its target.
                            var dlrm = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.원격단말기작업자간대상관리_작업자간대상관리 }.Distinct().ToList(), MenuType.원격단말기작업자간대상관리_작업자간대상관리);

                            MessagingService.SendMessage(dlrm);

                            // The parent's status refresh is not awaited, so the progress wrapper
                            // and IsBusy can finish before the refresh completes.
                            _ = Task.Run(async () =>
                            {
                                await dto.ProjectWorkRegistMngStatusAsync();
                            });
                        }
                        else
                        {
                            errorLog = dsr.ErrorLog;
                            // With a blank server log, the text becomes a line break followed by
                            // the result code, the display error code and the reason, each on a
                            // line starting with "- ".
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogStr = errorLog ?? "";
                        }

                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr += $"\r\n{errorLog2}";
                        }
                        else
                        {
                            LogStr = errorLog2 ?? "";
                        }
                        // On success errorLog stays null, so LogStr normally remains empty and no
                        // alert is raised; on failure the composed text is shown.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }
                    }
                    else
                    {
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC, true, nameof(QueryAsync));
                        // The alert for this branch is raised through BeginInvoke, while the other
                        // dialogs in this lambda are called directly.
                        BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));

                    }
                }

                progress?.Report(Res.common_End ?? "");

            }, Res.common_OnQuery, true, false, false, true);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true, nameof(QueryAsync));
            IsBusy = false;
        }
        finally
        {
            // LogStr is cleared so the next run does not append to the text from this one, and
            // IsBusy is released even when an exception was caught.
            LogStr = "";
            IsBusy = false;
        }
    }
}
