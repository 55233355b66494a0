/*
 * Manages which customers get SNS notifications of metering values, and the notification settings
 * of each one. Two search view models feed it. Rows checked in the register search become an
 * INSERT request, and rows checked in the notification-target search become a DELETE request. The
 * single selected notification-target row is copied into NotiTargetConfigItem, where the user
 * edits it through commands that rebuild lists and reassign them. OnSave checks that copy and
 * sends it to the server. Each successful server call broadcasts a reload request, and the handler
 * registered in InitMessaging reloads this dialog.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using DevExpress.Xpf.Map;
using Grpc.Core;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Visuals.Axes;

namespace NorveVio;

/// <summary>
/// The constructor and InitMessaging set up event subscriptions and message registrations, and
/// Dispose(bool) removes them. The two child search view models are created in the constructor and
/// disposed in Dispose(bool).
/// </summary>
public class MeteringSnsNotificationManagementByTargetViewModel : DialogViewModel
{
    #region 멤버 변수
    // -------------------------------------------------
    // ✅ 검색관련
    // -------------------------------------------------

    // ---------- 대상 등록 검색결과관련
    // 수용가정보조회 뷰모델
    private SuyonggaSearchByMeteringSnsNotiViewModel? _suyonggaSearchByRegisterTargetVM;

    // 선택된 단일 수용가
    private MeteringSnsNotificationHistoryInfoDtoViewModel? _selectedSuyonggaByRegisterTarget;

    // 선택된 수용가 리스트
    private IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel>? _selectedSuyonggaByRegisterTargetList = null;

    // 선택된 항목
    private int _selectedSuyonggaByRegisterTargetListCount = 0;


    // --------- 알림 대상 검색결과관련
    // 수용가정보조회 뷰모델
    private SuyonggaSearchByMeteringSnsNotiViewModel? _suyonggaSearchByNotiTargetVM;

    // 선택된 단일 수용가
    private MeteringSnsNotificationHistoryInfoDtoViewModel? _selectedSuyonggaByNotiTarget;

    // 선택된 수용가 리스트
    private IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel>? _selectedSuyonggaByNotiTargetList = null;

    // 선택된 항목
    private int _selectedSuyonggaByNotiTargetListCount = 0;

    // 항목 설정
    private MeteringSnsNotificationHistoryInfoDtoViewModel? _notiTargetConfigItem = null;
    #endregion


    #region 생성자
    /// <summary>
    /// Gives both search children this instance as their parent and subscribes to their selection
    /// and check events through WeakEventManager. WeakEventManager holds this listener weakly, so
    /// the children's events alone do not keep the dialog alive.
    /// </summary>
    public MeteringSnsNotificationManagementByTargetViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "검침값SNS알림관리 - 대상관리 VM";

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        TitleText = Res.common_MeteringSnsNotiManagementByTarget;


        // Starts with an empty config item so bindings see a non-null object before any row is
        // chosen. CanSave stays false until a notification-target row is also selected.
        NotiTargetConfigItem = new MeteringSnsNotificationHistoryInfoDtoViewModel();


        // The two search children differ only in SearchTargetActionType. Dispose(bool) must remove
        // the handlers added below from these same instances, before it sets the properties to
        // null.
        SuyonggaSearchByRegisterTargetVM = new SuyonggaSearchByMeteringSnsNotiViewModel(MainVM.CustomerInfoVM, this)
        {
            AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
            IsTitleVisible = false,
            HasUpperRoundCorner = true,
            LayoutType = ControlLayoutType.HORIZONTAL,
            SearchTargetActionType = SuyonggaSearchTargetActionType.METERING_SNS_REGISTER_TARGET
        };
        WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchByRegisterTargetVM, nameof(SuyonggaSearchByRegisterTargetVM.DataItemSelected), SuyonggaSearchByRegisterTargetDataItemSelected);
        WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.AddHandler(SuyonggaSearchByRegisterTargetVM, nameof(SuyonggaSearchByRegisterTargetVM.DataItemsChecked), SuyonggaSearchByRegisterTargetDataItemsChecked);

        SuyonggaSearchByNotiTargetVM = new SuyonggaSearchByMeteringSnsNotiViewModel(MainVM.CustomerInfoVM, this)
        {
            AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
            IsTitleVisible = false,
            HasUpperRoundCorner = true,
            LayoutType = ControlLayoutType.HORIZONTAL,
            SearchTargetActionType = SuyonggaSearchTargetActionType.METERING_SNS_NOTI_TARGET
        };
        WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchByNotiTargetVM, nameof(SuyonggaSearchByNotiTargetVM.DataItemSelected), SuyonggaSearchByNotiTargetDataItemSelected);
        WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.AddHandler(SuyonggaSearchByNotiTargetVM, nameof(SuyonggaSearchByNotiTargetVM.DataItemsChecked), SuyonggaSearchByNotiTargetDataItemsChecked);

    }
    #endregion

    #region 프로퍼티
    public ViewModelMain MainVM { get; set; }

    public UserItemInfo UserInfo { get; set; }


    // -------------------------------------------------
    // ✅ 대상 등록 검색결과 항목 관련
    // -------------------------------------------------

    public SuyonggaSearchByMeteringSnsNotiViewModel? SuyonggaSearchByRegisterTargetVM
    {
        get => _suyonggaSearchByRegisterTargetVM;
        set
        {
            SetProperty(ref _suyonggaSearchByRegisterTargetVM, value);
        }
    }

    // 선택된 단일 수용가
    public MeteringSnsNotificationHistoryInfoDtoViewModel? SelectedSuyonggaByRegisterTarget
    {
        get => _selectedSuyonggaByRegisterTarget;
        set
        {
            SetProperty(ref _selectedSuyonggaByRegisterTarget, value);
        }
    }


    // 선택된 수용가 리스트
    public IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel>? SelectedSuyonggaByRegisterTargetList
    {
        get => _selectedSuyonggaByRegisterTargetList;
        set
        {
            // Recounts only when SetProperty reports a new reference. For example, three checked
            // rows give a count of 3 and enable RegisterCommand, while null or an empty sequence
            // gives 0 and disables it.
            if (SetProperty(ref _selectedSuyonggaByRegisterTargetList, value))
            {
                if (_selectedSuyonggaByRegisterTargetList.IsNullOrEmpty())
                {
                    SelectedSuyonggaByRegisterTargetListCount = 0;
                    return;
                }

                // Count() walks the sequence once, so the stored count is a snapshot taken at
                // assignment time.
                SelectedSuyonggaByRegisterTargetListCount = _selectedSuyonggaByRegisterTargetList!.Count();
            }
        }
    }

    // 선택된 항목
    public int SelectedSuyonggaByRegisterTargetListCount
    {
        get => _selectedSuyonggaByRegisterTargetListCount;
        set
        {
            SetProperty(ref _selectedSuyonggaByRegisterTargetListCount, value);
            // RegisterCommand's getter creates this field lazily, so it can still be null here,
            // and the null check skips the notification. RelayCommand re-evaluates CanRegister
            // only when this call is made.
            _registerCommand?.NotifyCanExecuteChanged();
        }
    }


    // -------------------------------------------------
    // ✅ 알림대상 검색결과 항목 관련
    // -------------------------------------------------

    public SuyonggaSearchByMeteringSnsNotiViewModel? SuyonggaSearchByNotiTargetVM
    {
        get => _suyonggaSearchByNotiTargetVM;
        set
        {
            SetProperty(ref _suyonggaSearchByNotiTargetVM, value);
        }
    }

    // 선택된 단일 수용가
    public MeteringSnsNotificationHistoryInfoDtoViewModel? SelectedSuyonggaByNotiTarget
    {
        get => _selectedSuyonggaByNotiTarget;
        set
        {
            SetProperty(ref _selectedSuyonggaByNotiTarget, value);
            // CanSave and CanTargetClear depend on the selected row, as register/unregister on their counts.
            _saveCommand?.NotifyCanExecuteChanged();
            _targetClearCommand?.NotifyCanExecuteChanged();
        }
    }


    // 선택된 수용가 리스트
    public IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel>? SelectedSuyonggaByNotiTargetList
    {
        get => _selectedSuyonggaByNotiTargetList;
        set
        {
            // Same recount as the register list, but here the count drives UnRegisterCommand's
            // enabled state.
            if (SetProperty(ref _selectedSuyonggaByNotiTargetList, value))
            {
                if (_selectedSuyonggaByNotiTargetList.IsNullOrEmpty())
                {
                    SelectedSuyonggaByNotiTargetListCount = 0;
                    return;
                }

                SelectedSuyonggaByNotiTargetListCount = _selectedSuyonggaByNotiTargetList!.Count();
            }
        }
    }

    // 선택된 항목
    public int SelectedSuyonggaByNotiTargetListCount
    {
        get => _selectedSuyonggaByNotiTargetListCount;
        set
        {
            SetProperty(ref _selectedSuyonggaByNotiTargetListCount, value);
            // Refreshes UnRegisterCommand, whose CanUnRegister reads this count.
            _unRegisterCommand?.NotifyCanExecuteChanged();
        }
    }

    // 항목 설정
    public MeteringSnsNotificationHistoryInfoDtoViewModel? NotiTargetConfigItem
    {
        get => _notiTargetConfigItem;
        set
        {
            SetProperty(ref _notiTargetConfigItem, value);
        }
    }
    #endregion


    #region 커맨드

    // 등록
    private RelayCommand<object>? _registerCommand;
    /// <summary>
    /// CanRegister is checked again when the count setter raises NotifyCanExecuteChanged, and
    /// OnRegister also calls it directly.
    /// </summary>
    public ICommand RegisterCommand => _registerCommand ?? (_registerCommand = new RelayCommand<object>(OnRegister, CanRegister));

    // 등록 해제
    private RelayCommand<object>? _unRegisterCommand;
    public ICommand UnRegisterCommand => _unRegisterCommand ?? (_unRegisterCommand = new RelayCommand<object>(OnUnRegister, CanUnRegister));

    // 저장
    private RelayCommand<object>? _saveCommand;
    /// <summary>
    /// CanSave and CanTargetClear use the same condition, and both are refreshed from the
    /// SelectedSuyonggaByNotiTarget setter.
    /// </summary>
    public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand<object>(OnSave, CanSave));

    // 저장 대상 초기화
    private RelayCommand<object>? _targetClearCommand;
    public ICommand TargetClearCommand => _targetClearCommand ?? (_targetClearCommand = new RelayCommand<object>(OnTargetClear, CanTargetClear));


    // -------------------------------------------------
    // ✅ 알림대상 검색결과 항목 관련
    // -------------------------------------------------
    // 수용가 검색
    private RelayCommand<object>? _suyonggaSearchByNotiTargetCommand;
    public ICommand SuyonggaSearchByNotiTargetCommand => _suyonggaSearchByNotiTargetCommand ?? (_suyonggaSearchByNotiTargetCommand = new RelayCommand<object>(OnSuyonggaSearchByNotiTarget, CanSuyonggaSearchByNotiTarget));


    // -------------------------------------------------
    // ✅ 항목설정
    // -------------------------------------------------
    // 알림 설정시간 toggle
    private RelayCommand<object>? _notiTimeToggleCommand;
    public ICommand NotiTimeToggleCommand => _notiTimeToggleCommand ?? (_notiTimeToggleCommand = new RelayCommand<object>(OnNotiTimeToggle, CanNotiTimeToggle));

    // 알림 설정시간 toggle ON
    private RelayCommand<object>? _notiTimeToggleOnCommand;
    public ICommand NotiTimeToggleOnCommand => _notiTimeToggleOnCommand ?? (_notiTimeToggleOnCommand = new RelayCommand<object>(OnNotiTimeToggleOn, CanNotiTimeToggleOn));

    // 알림 설정시간 toggle OFF
    private RelayCommand<object>? _notiTimeToggleOffCommand;
    public ICommand NotiTimeToggleOffCommand => _notiTimeToggleOffCommand ?? (_notiTimeToggleOffCommand = new RelayCommand<object>(OnNotiTimeToggleOff, CanNotiTimeToggleOff));

    // 알림대상: 수신 전화번호 추가
    private RelayCommand<object>? _addReceiveNumberCommand;
    public ICommand AddReceiveNumberCommand => _addReceiveNumberCommand ?? (_addReceiveNumberCommand = new RelayCommand<object>(OnAddReceiveNumber, CanAddReceiveNumber));

    // 알림대상: 수신 전화번호 삭제
    private RelayCommand<object>? _removeReceiveNumberCommand;
    public ICommand RemoveReceiveNumberCommand => _removeReceiveNumberCommand ?? (_removeReceiveNumberCommand = new RelayCommand<object>(OnRemoveReceiveNumber, CanRemoveReceiveNumber));
    #endregion


    #region 사용자정의함수
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }
    public override void OnManualView(object obj)
    {
        // Runs the base handling, then asks the overlay to open the manual menu with ManualLinkUrl
        // as its load parameter. Overlay is dereferenced with !, so it must be set before this
        // command runs.
        base.OnManualView(obj);

        // 매뉴얼 링크
        Overlay!.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }



    // -------------------------------------------------
    // ✅ 대상 등록 액션
    // -------------------------------------------------
    private bool CanRegister(object? obj)
    {
        // 선택된 수용가가 0 보다 크면
        if (SelectedSuyonggaByRegisterTargetListCount > 0)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Checks CanRegister again because the handler can also be called directly. Exceptions are
    /// caught and logged here because an async void method has no caller that could observe them.
    /// </summary>
    private async void OnRegister(object? obj)
    {
        try
        {
            if (!CanRegister(obj))
            {
                return;
            }

            LogUtil.AddLog($"등록: obj={obj}");

            string? errorLog = null;

            // errorLog is written inside this lambda and read by the queued BeginInvoke callback,
            // so the alert shows the text set in the failure branch.
            await RunActionInProgressAsync(async (progress) =>
            {              
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report($"{Res.common_Register}: {Res.common_Begin}");

                // 등록:
                var messageToServer = await MainVM.DataQueryMeteringSnsNotiTargetManagementRegisterUnregister(SelectedSuyonggaByRegisterTargetList!.Select(i => i.SuyonggaInfo.SuyPkMain), SetType.INSERT);
                // One request carries the SuyPkMain key of every checked row with SetType.INSERT.
                // IsSuccess covers the request as a whole, while the outcome for each row comes
                // back in SuccessList and FailList.
                if (messageToServer.QueryResult.IsSuccess)
                {
                    var successList = messageToServer.ResultData.SuccessList;
                    var failList = messageToServer.ResultData.FailList;
                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                    // A partial failure still runs the cleanup below. For example, 5 keys with 4
                    // successes and 1 failure show an alert reading 4 and 1, then clear the checks
                    // and reload.
                    if (failList.Any())
                    {
                        // Alerts are queued with BeginInvoke so they are raised on the dispatcher,
                        // not on whatever thread runs this lambda, which the log line above
                        // records.
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }

                    // 대상 ItemsClear
                    SuyonggaSearchByRegisterTargetVM?.SuyonggaSearchResultVM?.SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
                    // 대상 재검색
                    SuyonggaSearchByNotiTargetCommand?.Execute(null);

                    // 데이터 리로드 메시지(this ==> Listener)
                    var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.검침값SNS알림관리 }.Distinct().ToList(), MenuType.검침값SNS알림관리_대상관리);
                    // The reload request goes out through the shared messaging service. The
                    // handler in InitMessaging reloads this dialog when the message's TargetList
                    // contains the target-management menu.
                    MessagingService!.SendMessage(message);
                }
                else
                {
                    // The failure text puts the server's ErrorLog, result code, displayed error
                    // code and reason on separate lines, and the same text is logged and alerted.
                    errorLog = $"{messageToServer.ErrorLog}\r\n- {messageToServer.QueryResult.ResultCode}({Res.common_ErrorCode}: {messageToServer.QueryResult.ResultErrorCodeDisplay})\r\n- {messageToServer.QueryResult.Reason}";
                    LogUtil.AddLog(errorLog);
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errorLog);
                    });
                }
                progress?.Report($"{Res.common_Register}: {Res.common_End}");
            }, "SNS알림관리-대상관리:대상 등록", true, false, false, true);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    private bool CanUnRegister(object? obj)
    {
        // 선택된 수용가가 0 보다 크면
        if (SelectedSuyonggaByNotiTargetListCount > 0)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Works like OnRegister, but uses the checked rows of the notification-target search and
    /// SetType.DELETE. After success it clears those checks and broadcasts a reload, but unlike
    /// OnRegister it does not run the notification-target search itself.
    /// </summary>
    private async void OnUnRegister(object? obj)
    {
        try
        {
            if (!CanUnRegister(obj))
            {
                return;
            }

            LogUtil.AddLog($"등록 해지: obj={obj}");

            string? errorLog = null;

            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report($"{Res.common_UnRegister}: {Res.common_Begin}");

                // 등록 삭제:
                var messageToServer = await MainVM.DataQueryMeteringSnsNotiTargetManagementRegisterUnregister(SelectedSuyonggaByNotiTargetList!.Select(i => i.SuyonggaInfo.SuyPkMain), SetType.DELETE);
                if (messageToServer.QueryResult.IsSuccess)
                {
                    // SuccessList is turned into a list once here, so both Count() calls in the
                    // alert read the same items.
                    var successList = messageToServer.ResultData.SuccessList.ToList();
                    var failList = messageToServer.ResultData.FailList;
                    if (failList.Any())
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }

                    // 대상 ItemsClear
                    SuyonggaSearchByNotiTargetVM?.SuyonggaSearchResultVM?.SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);


                    // 데이터 리로드 메시지(this ==> Listener)
                    var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.검침값SNS알림관리 }.Distinct().ToList(), MenuType.검침값SNS알림관리_대상관리);
                    MessagingService!.SendMessage(message);
                }
                else
                {
                    errorLog = $"{messageToServer.ErrorLog}\r\n- {messageToServer.QueryResult.ResultCode}({Res.common_ErrorCode}: {messageToServer.QueryResult.ResultErrorCodeDisplay})\r\n- {messageToServer.QueryResult.Reason}";
                    LogUtil.AddLog(errorLog);
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errorLog);
                    });
                }
                progress?.Report($"{Res.common_UnRegister}: {Res.common_End}");
            }, "SNS알림관리-대상관리:대상 삭제", true, false, false, true);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Requires both a config object and a selected notification-target row. It is refreshed
    /// whenever the selected row changes.
    /// </summary>
    private bool CanSave(object? obj)
    {
        // 설정객체 && 항목
        if (NotiTargetConfigItem != null && SelectedSuyonggaByNotiTarget != null)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Checks the edited copy in a fixed order: send hours, then sender, then date range. It stops
    /// at the first failure with a toast and calls the server only after every check passes.
    /// </summary>
    private async void OnSave(object? obj)
    {
        try
        {
            if (!CanSave(obj))
            {
                return;
            }

            LogUtil.AddLog($"저장: obj={obj}");
            string? errorLog = null;

            if (NotiTargetConfigItem == null)
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }


            // 알림 설정시간 리스트
            if (NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty())
            {
                errorLog = $"알람 설정 시간을 지정하세요.";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }
            else
            {
                // Accepts one or two hours. For example, [8, 20] passes and [8, 12, 20] is
                // rejected; null or empty was already caught by the branch above.
                if (NotiTargetConfigItem.SendConfigTime.Count() > 2)
                {
                    errorLog = $"알람 설정 시간은 최대 2까지만 지정할 수 있습니다.";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }
            }

            // 요청자
            if (string.IsNullOrWhiteSpace(NotiTargetConfigItem.Sender))
            {
                errorLog = $"요청자를 입력하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }

            // 전송일자
            if (NotiTargetConfigItem.SendStartDate > NotiTargetConfigItem.SendEndDate)
            {
                // The > comparison lets a start date equal to the end date pass, as a one-day
                // range.
                errorLog = $"전송 종료일은 시작일 보다 빠를 수 없습니다.";
                LogUtil.AddLog(errorLog);
                // After the toast, the end date moves to the day after the start and the save is
                // abandoned so the user can retry. For example, a start on the 10th and an end on
                // the 5th leaves the end on the 11th.
                Overlay!.ToastAsync(errorLog);

                // 종료일 초기화
                NotiTargetConfigItem.SendEndDate = NotiTargetConfigItem.SendStartDate.AddDays(1);

                return;
            }


            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report($"{Res.common_Save}: {Res.common_Begin}");

                // 저장:
                var messageToServer = await MainVM.DataQueryMeteringSnsNotiTargetManagementSaveNotiConfig(NotiTargetConfigItem!);

                if (messageToServer.QueryResult.IsSuccess)
                {
                    var successList = messageToServer.ResultData.SuccessList;
                    var failList = messageToServer.ResultData.FailList;
                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                    if (failList.Any())
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }

                    // After a successful save, TargetClearCommand rebuilds the config from the
                    // selected row. That rebuild also resets IsDirty, so the next row change does
                    // not ask about unsaved edits.
                    TargetClearCommand?.Execute(null);


                    // 데이터 리로드 메시지(this ==> Listener)
                    var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.검침값SNS알림관리 }.Distinct().ToList(), MenuType.검침값SNS알림관리_대상관리);
                    MessagingService!.SendMessage(message);
                }
                else
                {
                    errorLog = $"{messageToServer.ErrorLog}\r\n- {messageToServer.QueryResult.ResultCode}({Res.common_ErrorCode}: {messageToServer.QueryResult.ResultErrorCodeDisplay})\r\n- {messageToServer.QueryResult.Reason}";
                    LogUtil.AddLog(errorLog);
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errorLog);
                    });
                }
                progress?.Report($"{Res.common_Save}: {Res.common_End}");
            }, "SNS알림관리: 알림설정 저장", true, false, false, true);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    private bool CanTargetClear(object? obj)
    {
        // 설정객체 && 항목
        if (NotiTargetConfigItem != null && SelectedSuyonggaByNotiTarget != null)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Discards pending edits by rebuilding NotiTargetConfigItem from the selected row. The null
    /// check repeats CanTargetClear's condition for direct calls.
    /// </summary>
    private async void OnTargetClear(object? obj)
    {
        try
        {
            if (!CanTargetClear(obj))
            {
                return;
            }

            LogUtil.AddLog($"저장 대상 초기화: obj={obj}");

            // 대상 선택 ==> 설정객체
            if (SelectedSuyonggaByNotiTarget is not null)
            {
                InitNotiTargetConfigItem(SelectedSuyonggaByNotiTarget);
            }
            else
            {
                LogUtil.AddLog($"선택 항목 없음: obj={obj}");
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }


    // -------------------------------------------------
    // ✅ 알림대상 검색결과 항목 관련
    // -------------------------------------------------

    // 수용가 검색
    private bool CanSuyonggaSearchByNotiTarget(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Runs the child's SearchAllCommand to list every notification target. LoadAsync calls it at
    /// load, and OnRegister calls it after a successful register so new targets appear.
    /// </summary>
    private async void OnSuyonggaSearchByNotiTarget(object? obj)
    {
        try
        {
            if (!CanSuyonggaSearchByNotiTarget(obj))
            {
                return;
            }

            LogUtil.AddLog($"알림대상수용가 전체 검색: obj={obj}");

            if (SuyonggaSearchByNotiTargetVM is not null)
            {
                SuyonggaSearchByNotiTargetVM.SearchAllCommand?.Execute(null);
            }
            else
            {
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, "SuyonggaSearchByNotiTargetVM is NULL. Cannot Call Command!");
                });
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }



    // -------------------------------------------------
    // ✅ 항목설정
    // -------------------------------------------------
    // 수신 전화번호 추가
    private bool CanAddReceiveNumber(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Takes the typed number as the command parameter, normalizes it, and appends it to a copy of
    /// the receive list, which holds at most five entries.
    /// </summary>
    private async void OnAddReceiveNumber(object? obj)
    {
        try
        {
            if (!CanAddReceiveNumber(obj))
            {
                return;
            }

            LogUtil.AddLog($"수신 전화번호 추가: obj={obj}");

            string? errorLog = null;

            var num = obj as string;
            if (num == null || string.IsNullOrWhiteSpace(num))
            {
                errorLog = $"전화번호를 입력하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }

            if (NotiTargetConfigItem != null)
            {
                // 최대 수량 체크
                if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty() && NotiTargetConfigItem.ReceiveTargetNumberList!.Count() >= 5)
                {
                    // The cap is checked before the input is normalized, so a sixth number is
                    // refused even if it would also be a duplicate.
                    errorLog = $"더 이상 추가할 수 없습니다.최대 추가 가능한 갯수는 5개 입니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }

                // 단일 번호
                num = num.Replace(" ", "");
                // Spaces and dashes are removed before IsValidCellPhoneNumber runs, so inputs
                // typed with or without separators are checked as the same digits.
                num = num.Replace("-", "");

                // 유효성 점검
                if (!num.IsValidCellPhoneNumber())
                {
                    errorLog = $"유효한 휴대전화번호가 아닙니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }

                // Dash 문자를 포함하는 통일된 포맷으로 변경
                // Clone
                var receiveNumbers = new List<string>();
                if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty())
                {
                    receiveNumbers.AddRange(NotiTargetConfigItem.ReceiveTargetNumberList!);
                }
                // Formatting happens after validation and before the duplicate check, so Contains
                // compares the formatted value against the copied list.
                num = num.FormatAsCellPhoneNumber();

                // 존재여부 확인
                if (receiveNumbers.Contains(num))
                {
                    errorLog = $"이미 존재하는 번호입니다.";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }

                // The list is replaced with a new instance instead of being edited in place, so
                // the property setter runs. The input field is cleared only after a successful
                // add.
                receiveNumbers.Add(num!);
                NotiTargetConfigItem.ReceiveTargetNumberList = receiveNumbers;
                NotiTargetConfigItem.ReceiveTargetNumberUserInput = null;
            }
            else
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);

                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    // 수신 전화번호 삭제
    private bool CanRemoveReceiveNumber(object? obj)
    {
        var targetNum = obj as string;
        if (targetNum is not null && !string.IsNullOrWhiteSpace(targetNum))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Removes the number passed as the parameter while keeping at least one. Removal is refused
    /// when the list is empty or holds a single entry.
    /// </summary>
    private async void OnRemoveReceiveNumber(object? obj)
    {
        try
        {
            if (!CanRemoveReceiveNumber(obj))
            {
                return;
            }

            LogUtil.AddLog($"수신 전화번호 삭제: obj={obj}");

            string? errorLog = null;

            if (NotiTargetConfigItem != null)
            {
                // 최소 수량 체크
                if (NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty())
                {
                    errorLog = $"수신 전화번호 목록이 비어있습니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }
                else
                {
                    if (NotiTargetConfigItem.ReceiveTargetNumberList.Count() <= 1)
                    {
                        errorLog = $"더 이상 삭제할 수 없습니다.최소 1개 항목은 존재해야합니다";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);
                        return;
                    }
                }

                // 단일 번호
                var targetNum = obj as string;

                // 리스트 제거는 새로 생성해서 치환
                var clone = new List<string>();
                // Where drops every entry equal to the parameter, so duplicates disappear
                // together. A number that is not in the list leaves an equal copy; for example,
                // removing C from [A, B] yields [A, B].
                var newList = NotiTargetConfigItem.ReceiveTargetNumberList!.Where(i => i != targetNum);
                if (!newList.IsNullOrEmpty())
                {
                    clone.AddRange(newList!);
                }
                // A new list instance is always assigned, even when nothing was removed.
                NotiTargetConfigItem.ReceiveTargetNumberList = clone;
            }
            else
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);

                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }


    // 알림 설정시간 목록
    private bool CanNotiTimeToggle(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Rebuilds SendConfigTime from SendConfigTimeToggleList, where index i stands for hour i, so
    /// the flags and the hour list stay in step. For example, flags set only at index 6 give [6].
    /// </summary>
    private async void OnNotiTimeToggle(object? obj)
    {
        try
        {
            if (!CanNotiTimeToggle(obj))
            {
                return;
            }

            LogUtil.AddLog($"알림 시간 토글: obj={obj}");

            string? errorLog = null;

            if (NotiTargetConfigItem != null)
            {
                // 최소 수량 체크
                if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                {
                    errorLog = $"알림 설정 시간 목록이 비어있습니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }
                else
                {
                    // More than 24 flags cannot map to hours 0 to 23, so that case is rejected
                    // before any index is read.
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24)
                    {
                        errorLog = $"알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);
                        return;
                    }

                    // 최대 수량 체크
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() >= 2)
                    {
                        // When two or more flags are set, the set flag with the highest index is
                        // cleared and SendConfigTime is left as it was. For example, flags at 7
                        // and 19 clear 19.
                        errorLog = $"더 이상 추가할 수 없습니다.최대 2개 까지 설정가능합니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);

                        int lastIndex = -1;
                        lastIndex = NotiTargetConfigItem.SendConfigTimeToggleList.LastIndexOf(i => i == true);
                        if (lastIndex != -1)
                        {
                            NotiTargetConfigItem.SendConfigTimeToggleList[lastIndex] = false;
                        }

                        return;
                    }

                    // 선택된 시간 리스트 갱신
                    // Clone
                    var selectedTimeList = new List<int>();
                    // The index of each set flag is added as an hour, in ascending order.
                    for (int i = 0; i < NotiTargetConfigItem.SendConfigTimeToggleList.Count(); i++)
                    {
                        if (NotiTargetConfigItem.SendConfigTimeToggleList[i] == true)
                        {
                            selectedTimeList.Add(i);
                        }
                    }
                    NotiTargetConfigItem.SendConfigTime = selectedTimeList;
                }
            }
            else
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    private bool CanNotiTimeToggleOn(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Appends the hour passed as the parameter to a copy of SendConfigTime. The cast below needs
    /// obj to be a boxed int; any other type throws, and the exception is only logged.
    /// </summary>
    private async void OnNotiTimeToggleOn(object? obj)
    {
        try
        {
            if (!CanNotiTimeToggleOn(obj))
            {
                return;
            }

            LogUtil.AddLog($"알림 시간 토글 ON: obj={obj}");

            string? errorLog = null;

            if (NotiTargetConfigItem != null)
            {
                // 최소 수량 체크
                if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                {
                    errorLog = $"알림 설정 시간 목록이 비어있습니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }
                else
                {
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24)
                    {
                        errorLog = $"알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);
                        return;
                    }

                    // 선택된 시간 리스트 갱신
                    // Clone
                    var selectedTimeList = new List<int>();
                    if (!NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty())
                    {
                        selectedTimeList.AddRange(NotiTargetConfigItem.SendConfigTime);
                    }

                    // 최대 수량 체크
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() >= 2)
                    {
                        // The limit counts the flags in SendConfigTimeToggleList, not the entries
                        // in SendConfigTime. On refusal the unchanged copy is reassigned.
                        errorLog = $"더 이상 추가할 수 없습니다.최대 2개 까지 설정가능합니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);

                        // 강제 이벤트 발생
                        // 컬렉션 변경 노티 가능하게끔
                        NotiTargetConfigItem.SendConfigTime = selectedTimeList;
                        return;
                    }


                    int selectedTime = (int)obj!;
                    selectedTimeList.Add(selectedTime);

                    // Clone Set
                    NotiTargetConfigItem.SendConfigTime = selectedTimeList;
                }
            }
            else
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    private bool CanNotiTimeToggleOff(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Removes the hour passed as the parameter from a copy of SendConfigTime. It refuses when one
    /// flag or none is set, so at least one hour remains.
    /// </summary>
    private async void OnNotiTimeToggleOff(object? obj)
    {
        try
        {
            if (!CanNotiTimeToggleOff(obj))
            {
                return;
            }

            LogUtil.AddLog($"알림 시간 토글 OFF: obj={obj}");

            string? errorLog = null;

            if (NotiTargetConfigItem != null)
            {
                // 최소 수량 체크
                if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                {
                    errorLog = $"알림 설정 시간 목록이 비어있습니다";
                    LogUtil.AddLog(errorLog);
                    Overlay!.ToastAsync(errorLog);
                    return;
                }
                else
                {
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24)
                    {
                        errorLog = $"알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);
                        return;
                    }

                    // Clone
                    var timeList = new List<int>();
                    if (!NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty())
                    {
                        timeList.AddRange(NotiTargetConfigItem.SendConfigTime);
                    }

                    // 최소 수량 체크
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() <= 1)
                    {
                        errorLog = $"더 이상 삭제할 수 없습니다.적어도 1개 항목은 존재해야 합니다.";
                        LogUtil.AddLog(errorLog);
                        Overlay!.ToastAsync(errorLog);

                        // As in OnNotiTimeToggleOn, the unchanged copy is reassigned so the setter
                        // runs even though nothing was removed.
                        NotiTargetConfigItem.SendConfigTime = timeList;

                        return;
                    }

                    int selectedTime = (int)obj!;

                    // List.Remove drops only the first matching hour. For example, [6, 18] with 18
                    // gives [6], and an hour that is not listed leaves the copy unchanged.
                    timeList.Remove(selectedTime);

                    // 선택된 시간 리스트 갱신
                    NotiTargetConfigItem.SendConfigTime = timeList;
                }
            }
            else
            {
                errorLog = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                LogUtil.AddLog(errorLog);
                Overlay!.ToastAsync(errorLog);
                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    #endregion


    #region 오버라이딩 - 부모창
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 초기화시
    /// </summary>
    /// <returns></returns>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // After base loading, starts a full notification-target search. LogStr is logged and
        // alerted if it holds text once loading finishes.
        await base.LoadAsync(loadParam, caller);


        // 초기 자료 로드
        SuyonggaSearchByNotiTargetCommand?.Execute(null);

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Called by the reload message handler registered in InitMessaging.
        await base.ReLoadAsync(LoadParam, caller);
    }

    // 메시징 수신 준비
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // The singleton is stored before the registrations so that Dispose(bool) unregisters
        // through the same service.
        MessagingService = MessagingManager.Instance;

        // --------------------------------------------------------
        // 리로드 메시지 수신
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            if (message is not null)
            {
                // Only messages whose TargetList contains the target-management menu trigger a
                // reload; any other message is only logged.
                if (message.TargetList.Contains(MenuType.검침값SNS알림관리_대상관리))
                {
                    await ReLoadAsync();
                }
            }
        });


        // --------------------------------------------------------
        // 다중 항목 선택 메시지 수신
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {
            // Multi-item selection messages are logged and cause no further action.
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
        });

    }
    #endregion

    #region Dispose
    public override void Destroyed()
    {
        // Disposes this view model before the base teardown, so event handlers and message
        // registrations are removed first.
        Dispose();
        base.Destroyed();
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// 삭제시
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // disposedValue stops the cleanup from running twice, while base.Dispose is still called
        // on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Handlers are removed while the child properties still point at their sources.
                // Once those properties are set to null below, RemoveHandler would receive null
                // sources.
                WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchByRegisterTargetVM, nameof(SuyonggaSearchByRegisterTargetVM.DataItemSelected), SuyonggaSearchByRegisterTargetDataItemSelected);
                WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.RemoveHandler(SuyonggaSearchByRegisterTargetVM, nameof(SuyonggaSearchByRegisterTargetVM.DataItemsChecked), SuyonggaSearchByRegisterTargetDataItemsChecked);

                WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchByNotiTargetVM, nameof(SuyonggaSearchByNotiTargetVM.DataItemSelected), SuyonggaSearchByNotiTargetDataItemSelected);
                WeakEventManager<SuyonggaSearchByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.RemoveHandler(SuyonggaSearchByNotiTargetVM, nameof(SuyonggaSearchByNotiTargetVM.DataItemsChecked), SuyonggaSearchByNotiTargetDataItemsChecked);


                SuyonggaSearchByRegisterTargetVM?.Dispose();
                SuyonggaSearchByRegisterTargetVM = null;
                SuyonggaSearchByNotiTargetVM?.Dispose();
                SuyonggaSearchByNotiTargetVM = null;

                // Unregisters both message types that InitMessaging registered for this recipient.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }
    #endregion


    #region 서버 엑세스
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // LogStr is cleared on entry, and the finally block clears LogStr and IsBusy on every
            // exit, including after an exception.
            LogStr = "";

            #region 1. 파라미터 유효성 검사
            // Only a MeteringSnsNotificationManagementQueryParameterDtoViewModel starts the
            // progress action; any other type is recorded in LogStr and alerted below.
            if (loadParam is MeteringSnsNotificationManagementQueryParameterDtoViewModel)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report($"{Res.common_Begin}");

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery, true, false, false, true);
            }
            else
            {
                var errStr = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = errStr;
                }
                else
                {
                    // Later errors are appended below a separator line, so a single alert shows
                    // all of them.
                    LogStr += "\r\n---------------\r\n" + errStr;
                }
            }


            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
            #endregion

            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
            return;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }
    #endregion



    #region 조작처리 - 대상 설정 관련
    /// <summary>
    /// Builds a new config object from a notification-target row and fills in defaults for unset
    /// dates. It returns false on null input or when an exception is caught.
    /// </summary>
    private bool InitNotiTargetConfigItem(MeteringSnsNotificationHistoryInfoDtoViewModel fromItem)
    {
        try
        {
            if (fromItem == null)
            {
                Overlay!.ToastAsync($"fromItem is NULL!");
                return false;
            }

            // A new instance replaces the old one rather than being edited, so pending edits on
            // the previous config are dropped.
            NotiTargetConfigItem = new MeteringSnsNotificationHistoryInfoDtoViewModel();

            if (fromItem != null)
            {
                // 대상 수용가
                NotiTargetConfigItem.SuyonggaInfo = fromItem.SuyonggaInfo;
                NotiTargetConfigItem.SuyonggaName = fromItem.SuyonggaName;

                // 대상 등록 일시
                NotiTargetConfigItem.RegisterDateTime = fromItem.RegisterDateTime;

                // 알림 설정시간
                NotiTargetConfigItem.SendConfigTime = fromItem.SendConfigTime;

                // 전송종료일(포함)
                if (fromItem.SendEndDate <= DateTime.UnixEpoch)
                {
                    // 다음날
                    NotiTargetConfigItem.SendEndDate = DateTime.Today.AddDays(1);
                }
                else
                {
                    // End dates at or before the Unix epoch count as unset and become tomorrow in
                    // the branch above. For example, with today on the 3rd, an epoch end date
                    // gives the 4th.
                    NotiTargetConfigItem.SendEndDate = fromItem.SendEndDate;
                }

                NotiTargetConfigItem.SendEndDateTimeRangeStart = fromItem.SendEndDateTimeRangeStart;

                // 전송시작일(포함)
                if (fromItem.SendStartDate <= DateTime.UnixEpoch)
                {
                    // 오늘
                    NotiTargetConfigItem.SendStartDate = DateTime.Today;
                }
                else
                {
                    // Start dates at or before the Unix epoch count as unset and become today. A
                    // row with neither date set therefore starts today and ends tomorrow, which
                    // passes OnSave's date check.
                    NotiTargetConfigItem.SendStartDate = fromItem.SendStartDate;
                }

                NotiTargetConfigItem.SendStartDateTimeRangeStart = fromItem.SendStartDateTimeRangeStart;

                // 휴무일 설정
                NotiTargetConfigItem.IsHoliday = fromItem.IsHoliday;

                // 요청자
                NotiTargetConfigItem.Sender = fromItem.Sender;

                // 수신번호 
                NotiTargetConfigItem.ReceiveTargetNumberList = fromItem.ReceiveTargetNumberList;

                // IsDirty is reset after all values are copied, so the new config starts clean.
                // The selection handler reads this flag to decide whether to ask before switching
                // rows.
                NotiTargetConfigItem.IsDirty = false;
            }


            return true;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            return false;
        }
    }
    #endregion



    #region 조작처리 - 대상 등록 관련
    private void SuyonggaSearchByRegisterTargetDataItemSelected(object? sender, DataItemSelectedEventArgs e)
    {
        // 조작
        var selItem = SuyonggaSearchByRegisterTargetVM!.SelectedSuyongga;
        // Copies the register search's current single selection into
        // SelectedSuyonggaByRegisterTarget.
        SelectedSuyonggaByRegisterTarget = selItem;
    }


    private void SuyonggaSearchByRegisterTargetDataItemsChecked(object? sender, DataItemCheckedEventArgs e)
    {
        // 조작
        var selList = SuyonggaSearchByRegisterTargetVM!.SuyonggaSearchResultVM!.SuyonggaTotalInfoListVM!.CheckedRawItems;
        // Reads CheckedRawItems after each check change. Assigning it through the list setter
        // recounts the rows and refreshes RegisterCommand.
        SelectedSuyonggaByRegisterTargetList = selList;
    }
    #endregion


    #region 조작처리 - 대상 해지 관련
    private void SuyonggaSearchByNotiTargetDataItemSelected(object? sender, DataItemSelectedEventArgs e)
    {
        // 저장되지 않은 변경사항 존재시
        // 조작전 백업
        var orgSelItem = SelectedSuyonggaByNotiTarget;
        // The new row is read from the child view model, while the check below compares the
        // original selection with the event's ItemSelected.
        var selItem = SuyonggaSearchByNotiTargetVM!.SelectedSuyongga;

        // 같은 항목 클릭한 경우는 무시
        if (orgSelItem == e.ItemSelected)
        {
            // Clicking the row that is already selected changes nothing and keeps any pending
            // edits.
            return;
        }

        // 편집중인 경우
        if (NotiTargetConfigItem != null && NotiTargetConfigItem.IsDirty)
        {
            // The message names the customer whose config would be discarded, not the row just
            // clicked.
            string msg = $"[{NotiTargetConfigItem.SuyonggaNumberDisplay} / {NotiTargetConfigItem.SuyonggaName}]에 대한 \r\n알림설정이 저장되지 않았습니다.\r\n삭제 후 선택 변경 하시겠습니까 ?";


            // UI 스레드에서 동작함
            UiDispatcher.Invoke(() =>
            {
                // 메시지 박스 출력
                var res = DialogManager.Confirm(Overlay!, msg, iconType: MessageBoxIconType.WARN);

                // Yes
                if (res == DialogReturnType.YES || res == DialogReturnType.OK)
                {
                    // YES or OK accepts the switch: the new row is selected and the config is
                    // rebuilt, dropping the unsaved edits.
                    SelectedSuyonggaByNotiTarget = selItem;
                    InitNotiTargetConfigItem(SelectedSuyonggaByNotiTarget);
                }
                // No Select original
                else
                {
                    // 콤보박스 선택 취소(원본으로 설정)
                    SuyonggaSearchByNotiTargetVM!.SuyonggaSearchResultVM!.SuyonggaTotalInfoListVM!.SelectedItem = SuyonggaSearchByNotiTargetVM!.SuyonggaSearchResultVM!.SuyonggaTotalInfoListVM!.Items.Where(i => i.Payload == orgSelItem).FirstOrDefault();
                    // Any other answer sets the grid's SelectedItem back to the row whose Payload
                    // is the original selection and restores the child's SelectedSuyongga. The
                    // config and its edits stay untouched.
                    SuyonggaSearchByNotiTargetVM.SelectedSuyongga = orgSelItem;
                }
            });
        }
        else
        {
            // With no unsaved edits, the switch happens without a prompt and the config is rebuilt
            // from the new row.
            SelectedSuyonggaByNotiTarget = selItem;
            InitNotiTargetConfigItem(SelectedSuyonggaByNotiTarget);
        }
    }


    private void SuyonggaSearchByNotiTargetDataItemsChecked(object? sender, DataItemCheckedEventArgs e)
    {
        // 조작
        var selList = SuyonggaSearchByNotiTargetVM!.SuyonggaSearchResultVM!.SuyonggaTotalInfoListVM!.CheckedRawItems;
        // Same pattern as the register side. Here the list setter drives UnRegisterCommand's
        // enabled state.
        SelectedSuyonggaByNotiTargetList = selList;
    }
    #endregion
}
