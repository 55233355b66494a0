/*
 * Handles the dialog's commands that open other screens. Each handler builds a query-parameter
 * view model from the current selection or the side-panel filter and passes it to
 * Overlay.RequestMenu with a MenuType. Register first runs a customer search held in the
 * SuyonggaSearchVM field. When a customer is confirmed, it opens the work-info screen in NEW mode
 * for that customer. The detail and overall handlers accept exactly one selected
 * SuyonggaTotalInfoDtoViewModel and show a toast otherwise, and the async void handlers catch
 * every exception and log its type, message and stack trace at ERROR level.
 */
using System.Data;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;

namespace NorveVio;

public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
{
    /// <summary>
    /// Turns the side panel's checked tree items into target IDs for the frozen-history screen;
    /// which ID is read depends on SelectedTargetFilterType, e.g. the 사업소_블록 filter sends each
    /// item's BlockId.
    /// </summary>
    private async void OnFrozenHistory(object obj)
    {
        try
        {
            if (!CanFrozenHistory(obj)) return;

            LogUtil.AddLog($"동파이력: obj={obj}");

            var frozenHistoryParamVM = new MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel();

            // TargetIdList is set only when something is checked and at least one checked item has
            // the type the filter expects; otherwise, and for the default case, it keeps whatever
            // the new parameter view model started with.
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                        var projectCompanyInfoVMs = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!projectCompanyInfoVMs.IsNullOrEmpty())
                        {
                            // OfType and Select are deferred LINQ, so TargetIdList holds a query
                            // over CheckedItems that only runs when the receiving screen
                            // enumerates it.
                            frozenHistoryParamVM.TargetIdList = projectCompanyInfoVMs.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                        break;
                    case TargetFilterType.사업소_검침원:
                        var meterManInfoVMs = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!meterManInfoVMs.IsNullOrEmpty())
                        {
                            frozenHistoryParamVM.TargetIdList = meterManInfoVMs.Select(i => i.Payload.MeterManId);
                        }
                        break;
                    case TargetFilterType.사업소_블록:
                        var blockInfoVMs = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!blockInfoVMs.IsNullOrEmpty())
                        {
                            frozenHistoryParamVM.TargetIdList = blockInfoVMs.Select(i => i.Payload.BlockId);
                        }
                        break;
                    // The 사업소_행정동 and 사업소_법정동 cases read the same item type and the same LocGovId,
                    // so both send identical ID lists.
                    case TargetFilterType.사업소_행정동:
                        var districtInfoVMs = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!districtInfoVMs.IsNullOrEmpty())
                        {
                            frozenHistoryParamVM.TargetIdList = districtInfoVMs.Select(i => i.Payload.LocGovId);
                        }
                        break;
                    case TargetFilterType.사업소_법정동:
                        var districtInfoVMs2 = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!districtInfoVMs2.IsNullOrEmpty())
                        {
                            frozenHistoryParamVM.TargetIdList = districtInfoVMs2.Select(i => i.Payload.LocGovId);
                        }
                        break;
                    default:
                        break;
                }
            }

            // The filter type is sent even when nothing is checked, so the receiving screen still
            // knows which filter was selected.
            frozenHistoryParamVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
            await Overlay.RequestMenu(MenuType.계량기작업동파이력, null, false, null, MenuType.NONE, frozenHistoryParamVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Always true, so OnMeterUnitWorkRegister never stops at its guard.
    /// </summary>
    private bool CanMeterUnitWorkRegister(object obj) => true;
    /// <summary>
    /// Opens the customer search, then, if the user confirms a customer with a non-blank key, opens
    /// the meter work info screen to register a new work entry for that customer.
    /// </summary>
    private async void OnMeterUnitWorkRegister(object obj)
    {
        try
        {
            if (!CanMeterUnitWorkRegister(obj)) return;

            LogUtil.AddLog($"계량기 작업정보 등록 : obj={obj}");

            // The search view model stays in the SuyonggaSearchVM field while the overlay is open;
            // the finally block disposes it and clears the field on every exit.
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this)
            {
                IsSearchResultViewEmbedded = true,
                OkContents                 = Res.common_Ok,
                CancelContents             = Res.common_Exit
            };
            SuyonggaSearchVM.IsSearchResultViewEmbedded = true;
            await Overlay.RequestMenu(MenuType.수용가검색, SuyonggaSearchVM, true);

            // IsOk is read only after the awaited search returns; a cancelled search skips
            // registration entirely.
            if (SuyonggaSearchVM is not null && SuyonggaSearchVM.IsOk)
            {
                var suyName = SuyonggaSearchVM.SuyName;
                var suyPk = SuyonggaSearchVM.SuyPkMain;
                // selectedSuyongga feeds the new SuyonggaTotalInfoDtoViewModel below, where every
                // part but CityCdInfo goes through DeepCopy with ?., so a missing part stays null
                // and CityCdInfo is passed as the same reference.
                var selectedSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                // A null, empty or whitespace key stops here with a toast showing the key and
                // name; the finally block still disposes the search view model.
                if (string.IsNullOrWhiteSpace(suyPk))
                {
                    Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPk}/{suyName}");
                    return;
                }

                // 수용가정보 설정
                var targetSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel
                {
                    CityCdInfo               = selectedSuyongga.CityCdInfo,
                    SuyonggaInfo             = selectedSuyongga.SuyonggaInfo?.DeepCopy(),
                    HistoryBySuyonggaMaintenance        = selectedSuyongga.HistoryBySuyonggaMaintenance?.DeepCopy(),
                    MeterUnitInfo            = selectedSuyongga.MeterUnitInfo?.DeepCopy(),
                    MeterModelInfo           = selectedSuyongga.MeterModelInfo?.DeepCopy(),
                    MeterManInfo             = selectedSuyongga.MeterManInfo?.DeepCopy(),
                    MeterCaliberInfo         = selectedSuyongga.MeterCaliberInfo?.DeepCopy(),
                    ProjectCompanyInfoByMeterUnit = selectedSuyongga.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                    HistoryByMeterUnitMaintenance       = selectedSuyongga.HistoryByMeterUnitMaintenance?.DeepCopy(),
                    SuyonggaPhotoOutputItem  = selectedSuyongga.SuyonggaPhotoOutputItem?.DeepCopy(),
                    SuyonggaPhotoOutputItem2 = selectedSuyongga.SuyonggaPhotoOutputItem2?.DeepCopy()
                };

                // EditMode NEW makes the work-info screen treat the copied customer data as a new
                // registration rather than an edit.
                var meterUnitWorkInfoManagementQueryParameterVM = new MeterUnitWorkInfoManagementQueryParameterDtoViewModel
                {
                    EditMode            = EditModeType.NEW,
                    SuyonggaTotalInfo   = targetSuyonggaInfo, // 등록상태
                };
                await Overlay.RequestMenu(MenuType.계량기_작업정보, null, false, null, MenuType.NONE, meterUnitWorkInfoManagementQueryParameterVM);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            // Runs after success, cancel, blank key or exception alike, so the next Register
            // builds a fresh search view model into a null field.
            SuyonggaSearchVM?.Dispose();
            SuyonggaSearchVM = null;
        }
    }

    /// <summary>
    /// True only for a non-empty IEnumerable&lt;SuyonggaTotalInfoDtoViewModel&gt;; a null obj, any
    /// other type, or an empty sequence gives false.
    /// </summary>
    private bool CanMeterUnitWorkManagement(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }

    /// <summary>
    /// Same test as CanMeterUnitWorkManagement; the Can checks that follow, through
    /// CanOverallBySuyongga, repeat it as well.
    /// </summary>
    private bool CanMeterUnitWorkManagementByDetail(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }

    private bool CanMeterUnitWorkManagementByWorkResultChange(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }

    private bool CanMeterUnitWorkManagementByInfoChange(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }

    private bool CanMaintenanceManagementDetailView(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }
    /// <summary>
    /// Reads the selection from SuyonggaTotalInfoListVM.CheckedRawItems rather than from obj, and
    /// does not call CanMaintenanceManagementDetailView.
    /// </summary>
    private async void OnMaintenanceManagementDetailView(object obj)
    {
        try
        {
            // 반드시 하나의 선택 항목만 인정 및 후속 LIST 처리 필요 없음.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
            // Count() enumerates CheckedRawItems; with two checked rows the method shows a toast
            // and returns without opening anything.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            var suyonggaTotalInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
            var historyBySuyonggaMaintenance = suyonggaTotalInfo.HistoryBySuyonggaMaintenance;
            if (historyBySuyonggaMaintenance != null)
            {
                var maintenanceKey = historyBySuyonggaMaintenance.MaintenanceKey;
                var mngType        = historyBySuyonggaMaintenance.MngType;
                // The five AS MngType values go to the after-service detail screen; every other
                // MngType goes to the maintenance board detail screen, which also receives the
                // type.
                if ( historyBySuyonggaMaintenance.MngType == MngType.AS요청 
                            || historyBySuyonggaMaintenance.MngType == MngType.AS승인
                            || historyBySuyonggaMaintenance.MngType == MngType.AS거절
                            || historyBySuyonggaMaintenance.MngType == MngType.AS처리
                            || historyBySuyonggaMaintenance.MngType == MngType.AS이력
                )
                {
                    // The after-service screen takes a list as well as a single target, so the one
                    // selected item is wrapped in a one-element list.
                    var suyonggaTotalInfoList = new List<SuyonggaTotalInfoDtoViewModel> { suyonggaTotalInfo };

                    var afterServiceItemDetailViewQueryParameterVM = new AfterServiceItemDetailViewQueryParameterDtoViewModel
                    {
                        TargetSuyonggaInfoList = suyonggaTotalInfoList,
                        TargetSuyonggaInfo = suyonggaTotalInfo,
                        MaintenanceKey = maintenanceKey
                    };
                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, MenuType.NONE, afterServiceItemDetailViewQueryParameterVM);
                }
                else
                {
                    var detailViewMaintenanceBoardItemQueryParameterVM = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel
                    {
                        SuyonggaTotalInfo = suyonggaTotalInfo,
                        MaintenanceKey = maintenanceKey,
                        MngType = mngType
                    };
                    await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null, MenuType.NONE, detailViewMaintenanceBoardItemQueryParameterVM);
                }
            }
            else
            {
                // A selected row without HistoryBySuyonggaMaintenance has no maintenance key to
                // open, so only a toast is shown.
                Overlay.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private bool CanOverallBySuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs && !suyonggaTotalInfoVMs.IsNullOrEmpty())
            return true;
        return false;
    }
    /// <summary>
    /// Opens the per-customer overall screen for exactly one selected customer, carrying over the
    /// date range of the current query filter.
    /// </summary>
    private async void OnOverallBySuyongga(object obj)
    {
        try
        {
            if (!CanOverallBySuyongga(obj)) return;

            LogUtil.AddLog($"수용가별이력: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMs)
            {
                if (suyonggaTotalInfoVMs.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // Two or more rows give the common_SelectSingleItemOnly toast and open nothing.
                if (suyonggaTotalInfoVMs.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var selectedSuyonggaInfo = suyonggaTotalInfoVMs.FirstOrDefault();
                // SuyonggaTotalInfoList receives the same one-element sequence the selected item
                // came from.
                var overallBySuyonggaQueryParameterVM = new OverallBySuyonggaQueryParameterDtoViewModel
                {
                    SuyonggaTotalInfoList = suyonggaTotalInfoVMs,
                    SelectedSuyonggaInfo = selectedSuyonggaInfo,
                };
                // Only StartDate and EndDate are copied into a new QueryFilterBaseDtoViewModel, so
                // the overall screen gets the current date range but no other filter settings.
                var srcQueryFilterVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                overallBySuyonggaQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel
                {
                    StartDate = srcQueryFilterVM.StartDate,
                    EndDate = srcQueryFilterVM.EndDate,
                };
                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, overallBySuyonggaQueryParameterVM);
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }
    /// <summary>
    /// The base handler runs first, then the web manual is requested with ManualLinkUrl as its
    /// parameter; the request is not awaited, so this method returns without waiting for it.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
    }

    /// <summary>
    /// Always returns true whatever obj is.
    /// </summary>
    private bool CanWorkResultReflectRequstDataByTaxExport(object obj) => true;
}
