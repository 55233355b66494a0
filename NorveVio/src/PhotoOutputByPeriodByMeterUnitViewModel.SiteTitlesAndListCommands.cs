/*
 * Sets the captions of the customer-number and management-number columns from the chosen server
 * site, and exposes the dialog's commands as lazily built relay commands, each pairing an On
 * handler with a Can check. The column, bookmark and memo handlers each re-run their Can check,
 * log the action, and catch any exception into the error log, so a failure never escapes to the
 * UI. Applying bookmarks has two paths. When there are only removals, it deletes them through
 * MainVM under a progress indicator. Otherwise it passes the combined add and remove items to the
 * interest-group menu. Memo viewing accepts either a collection, which requires exactly one
 * checked row, or a single row item.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace NorveVio
{
    //미터기 장치별: 90
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DorleZo.DialogViewModel
    {
        /// <summary>
        /// Changing the site relabels the number columns. Only the first site group and the default
        /// branch set SuyonggaCustomerNumberTitle, so every other branch leaves that caption as it
        /// was. For example, switching to a 고양 site sets the management caption to
        /// common_ManagementNumber and keeps whatever customer caption was there before.
        /// </summary>
        public LanvoRix.ServerCode CustomerSite
        {
            get
            {
                return _customerSite;
            }
            set
            {
                // SetProperty returns false when the new value equals the current one, so
                // assigning the same site again skips the switch and raises no title changes.
                if (SetProperty(ref _customerSite, value))
                {
                    switch (_customerSite)
                    {
                        case LanvoRix.ServerCode.인천:
                        case LanvoRix.ServerCode.인천_외부:
                            SuyonggaCustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                        case LanvoRix.ServerCode.부천:
                        case LanvoRix.ServerCode.부천_외부:
                        case LanvoRix.ServerCode.부천_운영:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                        case LanvoRix.ServerCode.시흥:
                        case LanvoRix.ServerCode.시흥_외부:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                        case LanvoRix.ServerCode.고양:
                        case LanvoRix.ServerCode.고양_외부:
                        case LanvoRix.ServerCode.고양_DMZ:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            break;
                        case LanvoRix.ServerCode.구리:
                        case LanvoRix.ServerCode.구리_외부:
                        case LanvoRix.ServerCode.구리_DMZ:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            break;
                        case LanvoRix.ServerCode.충주:
                        case LanvoRix.ServerCode.충주_외부:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            break;
                        case LanvoRix.ServerCode.담양:
                        case LanvoRix.ServerCode.담양_외부:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                        case LanvoRix.ServerCode.안성:
                        case LanvoRix.ServerCode.안성_외부:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            break;
                        case LanvoRix.ServerCode.시연:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                        case LanvoRix.ServerCode.개발서버:
                        case LanvoRix.ServerCode.포팅서버:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            break;
                        default:
                            SuyonggaCustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                            break;
                    }
                }
            }
        }

        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set
            {
                SetProperty(ref _customerSiteName, value);
            }
        }

        /// <summary>
        /// Assigned by the CustomerSite setter in every branch of its switch, so this caption
        /// follows the last site that actually changed.
        /// </summary>
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set
            {
                SetProperty(ref _suyonggaManagementNumberTitle, value);
            }
        }

        /// <summary>
        /// Within this class, only the CustomerSite branches for the 인천 sites and the default
        /// branch write this caption.
        /// </summary>
        public string SuyonggaCustomerNumberTitle
        {
            get { return _suyonggaCustomerNumberTitle; }
            set
            {
                SetProperty(ref _suyonggaCustomerNumberTitle, value);
            }
        }

        /// <summary>
        /// Each command is created on first read and cached in its backing field, so bindings reuse
        /// one instance. RelayCommand&lt;object&gt; consults the Can method to decide whether the
        /// bound control is enabled.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged));

        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));

        public ICommand PhotoViewCommand => _photoViewCommand ?? (_photoViewCommand = new RelayCommand<object>(OnPhotoView, CanPhotoView));

        public ICommand Photo2SaveCommand => _photo2SaveCommand ?? (_photo2SaveCommand = new RelayCommand<object>(OnPhoto2Save, CanPhoto2Save));

        public ICommand PhotoSaveCommand => _photoSaveCommand ?? (_photoSaveCommand = new RelayCommand<object>(OnPhotoSave, CanPhotoSave));

        public ICommand PhotoSaveAllCommand => _photoSaveAllCommand ?? (_photoSaveAllCommand = new RelayCommand<object>(OnPhotoSaveAll, CanPhotoSaveAll));

        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));

        public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));

        #region 도움말:매뉴얼
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // Opens the web manual page at ManualLinkUrl through the overlay after the base
            // handling has run.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion

        #region 컬럼 선택
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) { return; }
                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");

                // This logs the value before it is flipped, so the log shows the state the user
                // toggled away from.
                LanvoRix.LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }
        #endregion

        #region 관심수용가 적용
        /// <summary>
        /// Applying bookmarks is enabled only while IsDirty is set; the command is disabled when
        /// there are no pending bookmark changes.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This is async void, so the surrounding try/catch is the only place where failures from
        /// the awaited calls are observed.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) { return; }
                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                Exception errorLog = null;
                // Remove-only changes skip the group popup entirely, because deleting bookmarks
                // needs no group choice.
                if (HasOnlyRemoveItems)
                {
                    LanvoRix.LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LanvoRix.LogType.DEBUG);

                    await RunActionInProgressAsync(
                        asyncAction: async (progress) =>
                        {
                            // "즐겨찾기" 해제(DB에서 삭제)
                            var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                            // The lambda captures errorLog. It is set to null on success, or to an
                            // exception carrying the result's ErrorLog text on failure.
                            errorLog = result.QueryResult.IsSuccess ? null : new Exception(result.ErrorLog);
                        },
                        message: FensaTia.Localization.Res.common_BookmarkSuyongga
                    );
                    // The return stops the remove-only path from falling through into the popup
                    // path below.
                    return;
                }

                // If there are additions and ShowBookMarkGroupPopup is false, the handler does
                // nothing.
                if (ShowBookMarkGroupPopup)
                {
                    // Union drops duplicates, so an item listed in both sets is passed once. For
                    // example, add {A,B} and remove {B,C} give {A,B,C}, a count of 3.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // An empty target set throws. The catch below only logs it, so the menu is
                    // never opened with nothing to show.
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // 오류
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LanvoRix.LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LanvoRix.LogType.DEBUG);

                    // 관심수용가 검색 팝업 제공
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.사진저장_기간별_계량기, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }
        #endregion

        #region 메모보기
        private bool CanShowMemo(object obj)
        {
            // A non-empty collection or a single row enables the command. Null, an empty
            // collection or any other type disables it.
            if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            if(obj is SuyonggaTotalInfoDtoViewModel item)
            {
                return true;
            }

            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }
                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                // For a collection argument, its contents are not used directly. The decision
                // rests on the list view model's checked rows, which must number exactly one.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    // 복수 선택된 항목의 경우 1개만 체크되어 있는지 확인
                    if(SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        // The toast is not awaited, so the handler returns at once while the
                        // message shows. For example, zero checked rows gives this toast, and
                        // three checked rows gives the single-item toast below.
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    if(SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // The two checks above guarantee exactly one checked row, so FirstOrDefault
                    // returns that row here.
                    var dummy = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo detail view opens only when the row holds a valid memo; otherwise
                    // the user gets a toast saying no memo is registered.
                    if(dummy.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: dummy);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    // Single-row path, such as a command raised from one grid row. It applies the
                    // same memo-validity rule as the collection path, but without the
                    // checked-count checks.
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        {
                            await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                        }
                        else
                        {
                            Overlay.ToastAsync("등록된 메모가 없습니다!");
                        }
                    }
                    else
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }
        #endregion

        #region 엑셀로 내보내기
        /// <summary>
        /// Always returns true, so the export command is never disabled by this check.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        #endregion
    }
}
