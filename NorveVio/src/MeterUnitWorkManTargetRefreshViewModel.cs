/*
 * Drives a dialog that clears the customer targets assigned to selected meter workers. LoadAsync
 * passes the worker status list from a MeterUnitWorkerManRegistStatusDtoViewModel to a child DTO
 * view model. The refresh command checks the selection and asks for confirmation. It then calls
 * QueryAsync with the parent view model, which runs the copy-and-refresh data call under a
 * progress wrapper. On success it shows a message, sends a targeted reload message and starts the
 * parent's status reload. On failure it builds error text in LogStr and shows an alert. LogStr and
 * IsBusy are reset at the end of every run.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

public class MeterUnitWorkManTargetRefreshViewModel : DialogViewModel
{
    /// <summary>
    /// Backing field for the child DTO view model, which holds the worker list and the selected
    /// worker type that the refresh command reads.
    /// </summary>
    private MeterUnitWorkManTargetRefreshDtoViewModel _meterUnitWorkManTargetRefreshDtoVM;


    /// <summary>
    /// MainVM must be set before UserInfo because UserInfo is read from MainVM's AppConfig. The
    /// child DTO view model is created here with no parent.
    /// </summary>
    public MeterUnitWorkManTargetRefreshViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 작업자간 대상관리 - 작업자 대상 초기화 VM";

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        MeterUnitWorkManTargetRefreshDtoVM = new(null);

    }
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    public MeterUnitWorkManTargetRefreshDtoViewModel MeterUnitWorkManTargetRefreshDtoVM
    {
        get => _meterUnitWorkManTargetRefreshDtoVM;
        set => SetProperty(ref _meterUnitWorkManTargetRefreshDtoVM, value);
    }

    private RelayCommand<object>? _refreshClickCommand;
    /// <summary>
    /// The command is created on first access and then reused.
    /// </summary>
    public ICommand? RefreshClickCommand => _refreshClickCommand ??= new RelayCommand<object>(OnRefreshClick);

    /// <summary>
    /// Any exception thrown by the selection check, the confirmation or the awaited QueryAsync is
    /// caught below and logged as an error.
    /// </summary>
    public async void OnRefreshClick(object obj)
    {
        try
        {
            LogUtil.AddLog("작업자간 대상관리 적용");

            //===============================================================
            // 라디오 버튼인 경우, 체크가 되었는지 확인해서 아니면 무시하기
            //===============================================================
            if (MeterUnitWorkManTargetRefreshDtoVM.SelectedTargetMeterWorkerType == MeterWorkerType.현장작업자)
            {
                // Only for the 현장작업자 type, zero checked rows ends the click silently with no
                // confirmation. Other worker types skip this check and go straight to the
                // confirmation.
                int selectedCnt = MeterUnitWorkManTargetRefreshDtoVM.DisplayTargetMeterJobWorkerStatusInfos
                                                .Where(c => c.IsChecked == true)
                                                .Count();

                if (selectedCnt == 0)
                {
                    return;
                }

            }

            // Only a NO answer cancels. Any other returned value goes on to the query.
            if (DialogManager.Confirm("선택한 작업자에게 할당된 수용가목록을 초기화하시겠습니까?").Value == DialogReturnType.NO)
            {
                return;
            }

            // ParentViewModel becomes QueryAsync's loadParam. QueryAsync only acts on it if it is
            // a MeterUnitWorkManTargetManagementOverallViewModel; otherwise it shows a
            // type-mismatch alert.
            await QueryAsync(ParentViewModel, nameof(OnRefreshClick));

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// 수기로 보기
    /// </summary>
    /// <param name="obj"></param>
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }
    /// <summary>
    /// 수기로 보기 실행
    /// </summary>
    /// <param name="obj"></param>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        // Opens the manual web menu, with ManualLinkUrl as its load parameter.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);

    }
    /// <summary>
    /// 로딩 전에 VM의 초기화 작업(뷰가 닫힌 후 다시 열리는 경우 필요)
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    /// <summary>
    /// VM 코드 작성하기
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        //loadParam 있으면 바인딩 시작
        if (loadParam is MeterUnitWorkerManRegistStatusDtoViewModel loadParamType) 
        {
            // The child's list is bound only for this parameter type. A null or different
            // parameter leaves the child's list unchanged.
            MeterUnitWorkManTargetRefreshDtoVM.MeterJobWorkerStatusInfos = loadParamType.MeterJobWorkerStatusInfos;

            return;

        }




    }
    /// <summary>
    /// 다시 로딩
    /// </summary>
    /// <param name="loadParam"></param>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }
    /// <summary>
    /// 이벤트 수신 메시지 구독
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        //메시징 서비스 인터페이스 선언 및 사용
        MessagingService = MessagingManager.Instance;

    }
    /// <summary>
    /// VM 리소스들을 해제(취소할 이벤트 핸들러 처리)
    /// </summary>
    public override void Destroyed()
    {
        base.Destroyed();
    }
    /// <summary>
    /// 화면 단위 뷰의 닫기 버튼 클릭 처리
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }
    /// <summary>
    /// 조회 버튼
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        string? errorLog = null;
        string? errorLog2 = null;
        try
        {
            // Stays true for the whole run and is cleared in finally, even when an exception
            // occurs.
            IsBusy = true;

            // The query work runs inside the progress wrapper, with Res.common_OnQuery as its
            // caption. A null loadParam only reports the begin and end messages.
            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                progress?.Report(Res.common_Begin ?? "");

                if (loadParam != null)
                {
                    // The as-cast gives null on a type mismatch, which leads to the alert branch
                    // below.
                    var dto = loadParam as MeterUnitWorkManTargetManagementOverallViewModel;
                    
                    if (dto != null)
                    {
                        progress?.Report("작업자 대상 초기화");
                        var readResultTotal = await MainVM.DataQueryMeterUnitMeterJobWorkerCopyAndRefreshSet(dto);
                        var queryResultTotal = readResultTotal.QueryResult;

                        if (queryResultTotal.IsSuccess)
                        {
                            // The result data is read here, but nothing below uses it.
                            var queryResultTotalDataRemoteCommand = readResultTotal.ResultData;

                            DialogManager.DisplayMessage(Overlay, "초기화 되었습니다.");

                            //변경 메시지를 보내면 선택된 행 그대로 유지됨
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>
                                (
                                    new List<MenuType> { MenuType.계량기작업자간대상관리_작업자간대상관리 }
                                ));

                            // This task is not awaited. QueryAsync therefore finishes and clears
                            // IsBusy without waiting for the parent's registration status reload.
                            Task taskAutoSuyongga = Task.Run(async () =>
                            {
                                await dto.CompanyWorkManRegistStatusAsync();
                            });

                        }
                        else
                        {
                            errorLog = readResultTotal.ErrorLog;
                            // With a blank ErrorLog, the text starts directly with the "-
                            // code(label: display)" line and the "- reason" line. Otherwise a
                            // dashed separator and the server log come first.
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}" + $"\r\n- {queryResultTotal.ResultCode}({Res.common_ErrorCode}: {queryResultTotal.ResultErrorCodeDisplay})" + $"\r\n- {queryResultTotal.Reason}";
                            else
                                errorLog = $"\r\n---------------\r\n{errorLog}" + $"\r\n- {queryResultTotal.ResultCode}({Res.common_ErrorCode}: {queryResultTotal.ResultErrorCodeDisplay})" + $"\r\n- {queryResultTotal.Reason}";
                        }
                        if (!string.IsNullOrWhiteSpace(errorLog))
                            LogStr = errorLog ?? "";

                        // Appending to LogStr only works because finally clears it after each run.
                        // Without that reset, earlier error text would carry into the next alert.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                            LogStr = $"{LogStr}\r\n{errorLog2}";
                        else
                            LogStr = errorLog2 ?? "";

                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }


                    }
                    else
                    {
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                        LogUtil.AddLog(LogStr, LogType.ERROR);

                        // The mismatch alert is queued through BeginInvoke instead of being shown
                        // inline like the other alerts.
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        });

                    }
                }

                progress?.Report(Res.common_End ?? "");


            }, Res.common_OnQuery);
        }
        catch (Exception fex)
        {
            LogUtil.AddLog($"{fex.GetType()}\r\n{fex.Message}\r\n{fex.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // Clearing LogStr here keeps one run's errors out of the next run's alert.
            LogStr = "";
            IsBusy = false;
        }
    }

}
