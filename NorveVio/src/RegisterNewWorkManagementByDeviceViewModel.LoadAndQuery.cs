/*
 * Loads the device-based work registration dialog and runs its queries. On load it resets the
 * dirty state and then takes one of three paths, chosen by the load parameter. The first
 * pre-selects filter items named in a durability list, then runs the status projection and a
 * query. The second shows a supplied row list as a single unpaged page. The third checks the
 * project ids and then queries. Error text collected in LogStr is logged and shown in an alert;
 * QueryAsync always clears it. A targeted reload message, registered in InitMessaging and
 * unregistered in Dispose, re-runs the company work status step.
 */
#nullable disable
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NorveVio;

public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
{
    /// <summary>
    /// The type test on loadParam decides the path. A durability filter takes precedence over a
    /// supplied row list, and the project-id path runs only when neither applies.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // The dirty flag and its message list are cleared before any filter values are set below,
        // so a fresh load starts clean.
        IsDirtyMessageList = [];
        IsDirty = false;

        // The null-conditional call does nothing if the apply command has not been created yet.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel param)
        {
            if (param.IsUseDurabilityFilter)
            {
                // Each case looks up every item name in the matching filter list, marks each hit
                // as selected and skips names with no match. The single selected item is set only
                // while it is null or a placeholder, so the first hit wins. For example, names A
                // and B that are both found in BlockList are both selected, and SelectedBlock
                // becomes A if it was empty.
                switch (param.DurabilityItem)
                {
                    case MeterRemainingDurabilityItem.블록:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                // FirstOrDefault means that when a name appears twice in
                                // BlockList, only its first entry is selected.
                                var blockVM = QueryParameterVM.QueryFilterBySuyonggaVM.BlockList.Where(c => c.Payload?.BlockName == row.ItemName).FirstOrDefault();

                                if (blockVM != null)
                                {
                                    blockVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlock == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlock.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlock = blockVM;
                                }
                            }

                            // The block count is taken from the items actually selected, while the
                            // other cases count the incoming names. With 3 names of which 2 match,
                            // this count is 2, but the caliber case would record 3.
                            QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlockListCount = QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlockList.Count();
                        }
                        break;
                    case MeterRemainingDurabilityItem.구경:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                var caliberVM = QueryParameterVM.QueryFilterBySuyonggaVM.CaliberTypeList.Where(c => c.MeterCaliberName == row.ItemName).FirstOrDefault();

                                if (caliberVM != null)
                                {
                                    caliberVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberType == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberType.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberType = caliberVM;
                                }
                            }

                            QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberTypeListCount = param.DurabilityItemsList.Count();
                        }
                        break;
                    case MeterRemainingDurabilityItem.계량기형식:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                var meterUnitTypeVM = QueryParameterVM.QueryFilterBySuyonggaVM.MeterUnitTypeList.Where(c => c.MstName == row.ItemName).FirstOrDefault();

                                if (meterUnitTypeVM != null)
                                {
                                    meterUnitTypeVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitType == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitType.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitType = meterUnitTypeVM;
                                }
                            }

                            QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitTypeListCount = param.DurabilityItemsList.Count();
                        }
                        break;
                    case MeterRemainingDurabilityItem.조정코드:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                var faucetStatusVM = QueryParameterVM.QueryFilterBySuyonggaVM.FaucetStatusList.Where(c => c.MstName == row.ItemName).FirstOrDefault();

                                if (faucetStatusVM != null)
                                {
                                    faucetStatusVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedFaucetStatus == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedFaucetStatus.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedFaucetStatus = faucetStatusVM;
                                }
                            }
                        }

                        // This count assignment sits outside the braces but still inside the case,
                        // so it runs once after the loop, as in the other cases.
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedFaucetStatusListCount = param.DurabilityItemsList.Count();
                        break;
                    case MeterRemainingDurabilityItem.업종:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                var businessSectorVM = QueryParameterVM.QueryFilterBySuyonggaVM.BusinessSectorList.Where(c => c.MstName == row.ItemName).FirstOrDefault();

                                if (businessSectorVM != null)
                                {
                                    businessSectorVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSector == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSector.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSector = businessSectorVM;
                                }
                            }
                        }

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSectorListCount = param.DurabilityItemsList.Count();
                        break;
                    case MeterRemainingDurabilityItem.검침원:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                var meterManVM = QueryParameterVM.QueryFilterBySuyonggaVM.MeterManList.Where(c => c.MeterManName == row.ItemName).FirstOrDefault();

                                if (meterManVM != null)
                                {
                                    meterManVM.IsSelected = true;

                                    // Meter readers are treated as a placeholder when MeterManId
                                    // is 0, rather than by an IsDummy flag.
                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterMan == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterMan.MeterManId == 0))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterMan = meterManVM;
                                }
                            }
                        }

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterManListCount = param.DurabilityItemsList.Count();
                        break;
                    case MeterRemainingDurabilityItem.사업소:
                        {
                            foreach (var row in param.DurabilityItemsList)
                            {
                                // Divisions are matched by DisplayName, not by an id.
                                var divisionVM = QueryParameterVM.QueryFilterBySuyonggaVM.DivisionList.Where(c => c.DisplayName == row.ItemName).FirstOrDefault();

                                if (divisionVM != null)
                                {
                                    divisionVM.IsSelected = true;

                                    if ((QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDidivison == null) || (QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDidivison.IsDummy))
                                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDidivison = divisionVM;
                                }
                            }
                        }

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDivisionListCount = param.DurabilityItemsList.Count();
                        break;
                    // An unrecognised item pre-selects nothing, but the status projection and the
                    // query below still run.
                    default:
                        break;
                }

                // The status projection is awaited before the query starts.
                await ProjectWorkRegistMngStatusAsync();

                await Task.Delay(10);

                // The query is built from QueryParameterVM, not from param, so the selections made
                // above are what filter it.
                await QueryAsync(QueryParameterVM);
            }
            else if (!param.SuyonggaTotalInfoList.IsNullOrEmpty())
            {
                // A supplied row list is shown directly on the AS request tab, and no query is
                // run.
                IsASRequestTabSelected = true;

                SuyonggaTotalInfoListVM.LoadData(param.SuyonggaTotalInfoList);
                // Paging is switched off and all rows form one page. For example, 250 rows give
                // TotalItemsCount 250, TotalPagesCount 1 and CurrentPageIndex 1.
                SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;

                SuyonggaTotalInfoListVM.TotalItemsCount = param.SuyonggaTotalInfoList.Count();
                SuyonggaTotalInfoListVM.TotalPagesCount = 1;
                SuyonggaTotalInfoListVM.CurrentPageIndex = 1;
            }
            else
            {
                SelectedProjectId = param.SelectedProjectId;
                SelectedProjectCompanyMapId = param.SelectedProjectCompanyMapId;

                // A project id of 0 or less records an error and skips the query, and the alert
                // comes from the check at the end of this method.
                if (SelectedProjectId <= 0)
                {
                    LogStr = $"Invalid SelectedProjectId: {SelectedProjectId}";
                }
                else
                {
                    // An invalid company map id records an error but the query still runs.
                    // QueryAsync then alerts this text and clears it, so the check at the end
                    // finds nothing.
                    if (SelectedProjectCompanyMapId <= 0)
                    {
                        LogStr = $"Invalid SelectedProjectCompanyMapId: {SelectedProjectCompanyMapId}";
                    }

                    await QueryAsync(loadParam);
                }
            }
        }
        else
        {
            // Without a query parameter object, only the status projection runs and no rows are
            // fetched.
            await ProjectWorkRegistMngStatusAsync();
        }

        // LogStr is not cleared here, so text left from this load stays until QueryAsync next
        // clears it.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(this.Overlay, LogStr);
        }
    }

    /// <summary>
    /// The argument is ignored, and a reload only repeats the company work status step.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await CompanyWorkManRegistStatusAsync();
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        // Every received message is logged, but a reload happens only when the target list
        // contains the new-registration menu.
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            if (message != null && message.TargetList.Contains(MenuType.계량기작업등록관리_신규등록))
            {
                await ReLoadAsync();
            }
        });
    }

    /// <summary>
    /// Dispose runs before base teardown, so the handlers are detached while the list view model is
    /// still in place.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();

        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // The eight weak-event handlers on the list view model and the reload message subscription
        // are removed only when disposing is true. After that, this instance no longer reacts to
        // list events or reload requests.
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Nothing is added to the base close behaviour.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    public async Task QueryAsync(object? loadParam)
    {
        try
        {
            if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel inputQueryParamVM)
            {
                // The fetch runs inside the parent overlay's progress action, which shows
                // Res.common_OnQuery while it runs.
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Begin}");

                    // The query always asks for page 1 with 100 rows per page, as a
                    // designated-page move. It uses QueryParameterVM rather than the parameter
                    // passed in.
                    var toFetchItemsPerPage = 100;
                    var pageNo = 1;
                    var pageQueryParam = new PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel>
                        (PageMoveType.DesignatedPage, 0, pageNo, toFetchItemsPerPage, QueryParameterVM)
                    { AsAsync = false };

                    // The same object stored in LastPageQueryParam is the one handed to the page
                    // command.
                    LastPageQueryParam = pageQueryParam;

                    // 비동기로 실행
                    await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

                    progress?.Report($"{Res.common_End}");
                }
                , Res.common_OnQuery);
            }
            else
            {
                // A mismatch message is appended after a separator when earlier error text exists,
                // so earlier text is kept.
                var logStr = $"loadParam type mismatch: {loadParam}";

                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = logStr;
                else
                    LogStr += "\r\n---------------\r\n" + logStr;
            }

            // Any collected error text, including text set before this call, clears the busy flag,
            // is logged and is shown in an alert.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            // Exceptions are only logged, and no alert is shown.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // LogStr is cleared and IsBusy reset on every exit, including after a caught
            // exception.
            LogStr = "";
            IsBusy = false;
        }
    }

    public void MapSuyonggaMarkerInit()
    {
        try
        {
            if (SuyonggaTotalInfoListVM == null)
                return;

            // One map dot is made per loaded row, holding its name, address, GIS X/Y and main key.
            // Select is deferred, so the payloads are read when the command enumerates the
            // sequence. Because that enumeration happens inside this try block, any exception from
            // it is caught and logged below.
            var suyonggaItems = SuyonggaTotalInfoListVM.Items.Select(c => new SuyonggaMapDot(c.Payload, c.Payload.SuyonggaInfo.SuyName, c.Payload.SuyonggaInfo.SuyAddr1, c.Payload.MeterUnitInfo.GisX, c.Payload.MeterUnitInfo.GisY) { SuyPKMain = c.Payload.SuyonggaInfo.SuyPkMain });

            MapVM.SuyonggaDisplayItemsChangeCommand.Execute(suyonggaItems);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
}
