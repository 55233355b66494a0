/*
 * Backs a dialog that registers an exception to the abnormal-usage detection criteria, either per
 * customer or per business sector and meter caliber. The constructor builds default choice lists
 * with a dummy first entry and blank criteria items. LoadAsync then swaps in the criteria loaded
 * from the server, copies the load parameter into QueryParameterVM and the selected lists, and
 * sets SelectedMenuType last, whose setter reconciles the setting key through
 * LoadViewBySelectedMenu. Ok validates the reason, copies typed inputs into value slots for each
 * detection type, builds the target rows for the chosen mode, and saves as INSERT or UPDATE.
 * IsDirty is shared by the add and remove commands, reason edits, save and Cancel.
 */
#pragma warning disable IDE1006
#pragma warning disable IDE0008, IDE0017
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

namespace NorveVio;
/// <summary>
/// 사용량/지침 이상 감지 예외등록 VM
/// </summary>
public class AbnormalUsagedDetectExceptionRegisterViewModel : DialogViewModel {
    #region 속성
    /// <summary>
    /// Taken from ViewModelMain.Instance in the constructor; supplies code lists, navigation and
    /// the query and save calls used below.
    /// </summary>
    public ViewModelMain MainVM { get; set; }

    /// <summary>
    /// Taken from the app config; its UserID and UserSeqId are stamped through UpdateBaseDmlData on
    /// every record that Ok sends.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }
    /// <summary>
    /// 조회 파라미터
    /// </summary>
    private AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Holds the detail record that Ok saves: the exception header, the criteria list and the
    /// target lists. LoadAsync copies values from the load parameter into this instance instead of
    /// replacing it.
    /// </summary>
    public AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel QueryParameterVM {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }
    /// <summary>
    /// 선택된 메뉴타입
    /// </summary>
    private MenuType _selectedMenuType;
    /// <summary>
    /// 선택된 메뉴타입
    /// </summary>
    public MenuType SelectedMenuType {
        get => _selectedMenuType;
        set {
            // SetProperty returns true only on a real change, so assigning the same menu again
            // does not rerun LoadViewBySelectedMenu. LoadAsync assigns this last because
            // LoadViewBySelectedMenu reads the key and lists from QueryParameterVM.
            if (SetProperty(ref _selectedMenuType, value))
                LoadViewBySelectedMenu(_selectedMenuType, QueryParameterVM.SuyonggaTotalInfoList);
        }
    }

    /// <summary>
    /// 수용가 정보 목록
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;
    /// <summary>
    /// 수용가 정보 목록
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList {
        get => _suyonggaTotalInfoList;
        set {
            // The display name is rebuilt only when the list reference changes. Changing the items
            // inside the same list leaves it stale.
            if (SetProperty(ref _suyonggaTotalInfoList, value)) {
                // A null or empty list sets the display name to null, not to an empty string.
                if (_suyonggaTotalInfoList.IsNullOrEmpty()) {
                    SuyonggaTotalInfoListDisplayName = null;
                }
                else {
                    // Each entry is formatted as number(name), for example number 1001 with name A
                    // gives 1001(A). The pieces are then passed to AggregatedPrint with a comma
                    // separator, 3 and a suffix word.
                    SuyonggaTotalInfoListDisplayName = _suyonggaTotalInfoList.Select(i => i.SuyonggaInfo.SuyonggaNumber + "(" + i.SuyonggaInfo.SuyName + ")").AggregatedPrint(false, ",", 3, "항목");
                }
            }
        }
    }

    /// <summary>
    /// 수용가 정보 표시명
    /// </summary>
    private string _suyonggaTotalInfoListDisplayName;
    /// <summary>
    /// 수용가 정보 표시명
    /// </summary>
    public string SuyonggaTotalInfoListDisplayName {
        get => _suyonggaTotalInfoListDisplayName;
        set => SetProperty(ref _suyonggaTotalInfoListDisplayName, value);
    }

    /// <summary>
    /// 업종 코드 목록
    /// </summary>
    private IEnumerable<CommonCodeInfoDtoViewModel> _businessSectorList;
    /// <summary>
    /// 업종 코드 목록
    /// </summary>
    public IEnumerable<CommonCodeInfoDtoViewModel> BusinessSectorList {
        get => _businessSectorList;
        set => SetProperty(ref _businessSectorList, value);
    }

    /// <summary>
    /// 선택된 업종
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedBusinessSector;
    /// <summary>
    /// 선택된 업종
    /// </summary>
    public CommonCodeInfoDtoViewModel SelectedBusinessSector {
        get => _selectedBusinessSector;
        set => SetProperty(ref _selectedBusinessSector, value);
    }


    /// <summary>
    /// 선택된 업종 목록
    /// </summary>
    private ObservableCollection<CommonCodeInfoDtoViewModel> _selectedBusinessSectorList = new();
    /// <summary>
    /// 선택된 업종 목록
    /// </summary>
    public ObservableCollection<CommonCodeInfoDtoViewModel> SelectedBusinessSectorList {
        get => _selectedBusinessSectorList;
        set => SetProperty(ref _selectedBusinessSectorList, value);
    }

    /// <summary>
    /// 구경 목록
    /// </summary>
    private IEnumerable<MeterCaliberInfoDtoViewModel> _meterCaliberInfoList;
    /// <summary>
    /// 구경 목록
    /// </summary>
    public IEnumerable<MeterCaliberInfoDtoViewModel> MeterCaliberInfoList {
        get => _meterCaliberInfoList;
        set => SetProperty(ref _meterCaliberInfoList, value);
    }

    /// <summary>
    /// 선택된 구경
    /// </summary>
    private MeterCaliberInfoDtoViewModel _selectedMeterCaliber;
    /// <summary>
    /// 선택된 구경
    /// </summary>
    public MeterCaliberInfoDtoViewModel SelectedMeterCaliber {
        get => _selectedMeterCaliber;
        set => SetProperty(ref _selectedMeterCaliber, value);
    }

    /// <summary>
    /// 선택된 구경 목록
    /// </summary>
    private ObservableCollection<MeterCaliberInfoDtoViewModel> _selectedMeterCaliberInfoList = new();
    /// <summary>
    /// 선택된 구경 목록
    /// </summary>
    public ObservableCollection<MeterCaliberInfoDtoViewModel> SelectedMeterCaliberInfoList {
        get => _selectedMeterCaliberInfoList;
        set => SetProperty(ref _selectedMeterCaliberInfoList, value);
    }



    /// <summary>
    /// 감지 기준 목록
    /// </summary>
    private IEnumerable<AbnormalUsageCriteriaItemExceptTypeDtoViewModel> _abnormalUsageCriteriaItemList;
    /// <summary>
    /// 감지 기준 목록
    /// </summary>
    public IEnumerable<AbnormalUsageCriteriaItemExceptTypeDtoViewModel> AbnormalUsageCriteriaItemList {
        get => _abnormalUsageCriteriaItemList;
        set {
            // Keeps AbnormalUsageCriteriaItemCount in step with the list. Null and empty both give
            // 0, and a list of 7 items gives 7.
            if (SetProperty(ref _abnormalUsageCriteriaItemList, value)) {
                if (_abnormalUsageCriteriaItemList.IsNullOrEmpty()) {
                    AbnormalUsageCriteriaItemCount = 0;
                }
                else {
                    AbnormalUsageCriteriaItemCount = _abnormalUsageCriteriaItemList.Count();
                }
            }
        }
    }

    /// <summary>
    /// 감지기준 목록 항목 수
    /// </summary>
    private int _abnormalUsageCriteriaItemCount;
    /// <summary>
    /// 감지기준 목록 항목 수
    /// </summary>
    public int AbnormalUsageCriteriaItemCount {
        get => _abnormalUsageCriteriaItemCount;
        set => SetProperty(ref _abnormalUsageCriteriaItemCount, value);
    }

    /// <summary>
    /// 예외 사유 입력 ViewModel
    /// </summary>
    private TextContentsInputViewModel _contentsInputSectionVM;
    /// <summary>
    /// 예외 사유 입력 ViewModel
    /// </summary>
    public TextContentsInputViewModel ContentsInputSectionVM {
        get => _contentsInputSectionVM;
        set => SetProperty(ref _contentsInputSectionVM, value);
    }


    /// <summary>
    /// 신규 여부
    /// </summary>
    private bool _asNew;
    /// <summary>
    /// 신규 여부
    /// </summary>
    public bool AsNew {
        // Ok uses this flag to choose INSERT or UPDATE. LoadAsync and LoadViewBySelectedMenu set
        // it, and a successful save clears it.
        get => _asNew;
        set => SetProperty(ref _asNew, value);
    }

    #endregion

    #region 정의

    public SettingByMenu MenuSetting { get; set; }

    /// <inheritdoc />
    public override bool CanManualView(object obj) {
        return base.CanManualView(obj);
    }

    /// <inheritdoc />
    public override void OnManualView(object obj) {
        base.OnManualView(obj);
        // Opens the manual through the overlay's MANUAL_WEB menu, using ManualLinkUrl.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
    }
    #endregion

    #region 명령
    /// <summary>
    /// 업종/구경 항목 추가 명령
    /// </summary>
    private RelayCommand<object> _addCriteriaItemCommand;
    /// <summary>
    /// 업종/구경 항목 추가 명령
    /// </summary>
    public ICommand AddCriteriaItemCommand => _addCriteriaItemCommand ??= new(OnAddCriteriaItem, CanAddCriteriaItem);

    /// <summary>
    /// 업종/구경 항목 추가 가능여부 판단
    /// </summary>
    /// <param name="obj">더미</param>
    /// <returns>업종/구경 항목 추가 가능여부</returns>
    private bool CanAddCriteriaItem(object obj) {
        // Always true, so the add command is always enabled and the guard in OnAddCriteriaItem
        // never returns early.
        return true;
    }

    /// <summary>
    /// 업종/구경 항목 추가
    /// </summary>
    /// <param name="obj">수용가 번호 목록</param>
    private async void OnAddCriteriaItem(object obj) {
        // The handler is async void, so any exception is logged as ERROR and dropped here rather
        // than passed to the caller.
        try {
            if (!CanAddCriteriaItem(obj))
                return;

            LogUtil.AddLog($"기준항목(업종/구경) 추가: obj={obj}");

            #region 업종 선택항목 추가
            // A real sector is added only if no entry with the same MstCode is already listed.
            // IsDirty is set only when the list actually grows.
            if (SelectedBusinessSector != null && !SelectedBusinessSector.IsDummy) {
                if (!SelectedBusinessSectorList.Any(i => i.MstCode == SelectedBusinessSector.MstCode)) {
                    SelectedBusinessSectorList.Add(SelectedBusinessSector);
                    IsDirty = true;
                }
            }
            else {
                // Selecting the dummy "-----" entry, or nothing, and pressing add clears the whole
                // sector list. For example, two listed codes are cleared and the dialog turns
                // dirty, while an already empty list stays clean.
                bool anyItems = SelectedBusinessSectorList.Any();
                SelectedBusinessSectorList.Clear();
                if (anyItems)
                    IsDirty = true;
            }
            #endregion

            #region 구경 선택항목 추가
            // This section runs on every call together with the sector section. One click can add
            // a sector and also clear the calibers if the caliber choice sits on the dummy entry.
            if (SelectedMeterCaliber != null && !SelectedMeterCaliber.IsDummy) {
                // Duplicates are detected by MeterCaliberNumber, not by object identity.
                if (!SelectedMeterCaliberInfoList.Any(i => i.MeterCaliberNumber == SelectedMeterCaliber.MeterCaliberNumber)) {
                    SelectedMeterCaliberInfoList.Add(SelectedMeterCaliber);
                    IsDirty = true;
                }
            }
            else {
                // As with sectors, the dummy caliber choice acts as a reset. IsDirty is raised
                // only if something was removed.
                bool anyItems = SelectedMeterCaliberInfoList.Any();
                SelectedMeterCaliberInfoList.Clear();
                if (anyItems)
                    IsDirty = true;
            }
            #endregion
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }




    /// <summary>
    /// 수용가보기 명령
    /// </summary>
    private RelayCommand<object> _showSuyonggaListCommand;
    /// <summary>
    /// 수용가보기 명령
    /// </summary>
    public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??= new(OnShowSuyonggaList, CanShowSuyonggaList);

    /// <summary>
    /// 수용가보기 가능여부 판단
    /// </summary>
    /// <param name="obj">더미</param>
    /// <returns>수용가보기 가능여부</returns>
    private bool CanShowSuyonggaList(object obj) {
        // Always true, so whether the list can be shown is decided inside OnShowSuyonggaList.
        return true;
    }

    /// <summary>
    /// 수용가보기
    /// </summary>
    /// <param name="obj">수용가 번호 목록</param>
    private async void OnShowSuyonggaList(object obj) {
        try {
            if (!CanShowSuyonggaList(obj))
                return;

            LogUtil.AddLog($"수용가 목록 보기: obj={obj}");

            // With no customers loaded, a toast is shown and no screen opens.
            if (SuyonggaTotalInfoList.IsNullOrEmpty()) {
                Overlay.ToastAsync(Res.common_NoSelectedSuyongga);
                return;
            }

            // Builds the search-result screen in view-only mode. All action flags are off and the
            // OK button is hidden, so the list can only be looked at and closed.
            var svm = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false);
            svm.Title = Res.common_SuyonggaList;
            svm.OkContents = Res.common_Select;
            svm.CancelContents = Res.common_Exit;
            svm.OkButtonWidth = 140;
            svm.CancelButtonWidth = 140;
            svm.IsShowMemoEnabled = false;
            svm.IsRegisterMemoEnabled = false;
            svm.IsRegisterASEnabled = false;
            svm.IsInstallDoneManagementEnabled = false;
            svm.IsInstallChangeManagementEnabled = false;
            svm.IsRemoteUnitDumpAsNotAvailableEnabled = false;
            svm.IsRemoteUnitDumpAsLostEnabled = false;
            svm.IsRemoteUnitInstallCancelRetrieveEnabled = false;
            svm.IsOkButtonVisible = false;

            var data = SuyonggaTotalInfoList;
            // Loads the current customer list into the result view before navigating.
            svm.SuyonggaTotalInfoListVM.LoadData(data, false, true, false);
            // Navigation goes through MainVM, so the result screen opens as a menu of the main
            // view model.
            MainVM.RequestMenu(MenuType.수용가검색결과, svm);
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", caller: "OnShowSuyonggaList", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// 업종/구경 항목 제거 명령
    /// </summary>
    private RelayCommand<object> _removeCriteriaItemCommand;
    /// <summary>
    /// 업종/구경 항목 제거 명령
    /// </summary>
    public ICommand RemoveCriteriaItemCommand => _removeCriteriaItemCommand ??= new(OnRemoveCriteriaItem, CanRemoveCriteriaItem);

    /// <summary>
    /// 업종/구경 항목 제거 가능여부 판단
    /// </summary>
    /// <param name="obj">수용가 번호 목록</param>
    /// <returns>업종/구경 항목 제거 가능여부</returns>
    private bool CanRemoveCriteriaItem(object obj) {
        // The remove command is enabled only for a sector or caliber item. Any other parameter,
        // including null, disables it.
        if (obj is CommonCodeInfoDtoViewModel || obj is MeterCaliberInfoDtoViewModel)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 업종/구경 항목 제거
    /// </summary>
    /// <param name="obj">설정제거 대상 항목</param>
    private async void OnRemoveCriteriaItem(object obj) {
        try {
            if (!CanRemoveCriteriaItem(obj))
                return;

            LogUtil.AddLog($"기준항목(업종/구경) 삭제: obj={obj}");

            // Removal matches through the collection's Contains and Remove, which use the item's
            // Equals. The add path matches by code instead.
            if (obj is CommonCodeInfoDtoViewModel businessSector) {
                if (SelectedBusinessSectorList.Contains(businessSector)) {
                    SelectedBusinessSectorList.Remove(businessSector);
                    IsDirty = true;
                }
            }
            else if (obj is MeterCaliberInfoDtoViewModel meterCaliber) {
                // If the item is not in the list, nothing changes and IsDirty keeps its value.
                if (SelectedMeterCaliberInfoList.Contains(meterCaliber)) {
                    SelectedMeterCaliberInfoList.Remove(meterCaliber);
                    IsDirty = true;
                }
            }
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }



    /// <summary>
    /// 엑셀 내보내기 명령
    /// </summary>
    private RelayCommand<object> _excelExportCommand;
    /// <summary>
    /// 엑셀 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ??= new(OnExcelExport, CanExcelExport);

    /// <summary>
    /// 엑셀 내보내기 가능여부 판단
    /// </summary>
    /// <param name="obj">더미</param>
    /// <returns>엑셀 내보내기 가능여부</returns>
    private bool CanExcelExport(object obj) {
        // A null command parameter disables the export command.
        if (obj == null)
            return false;
        return true;
    }

    /// <summary>
    /// 엑셀 내보내기
    /// </summary>
    /// <param name="obj">수용가 번호 목록</param>
    private async void OnExcelExport(object obj) {
        try {
            if (!CanExcelExport(obj))
                return;

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    /// <summary>
    /// 조회 명령
    /// </summary>
    private RelayCommand<object> _queryCommand;
    /// <summary>
    /// 조회 명령
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new(OnQuery, CanQuery);

    /// <summary>
    /// 조회 가능여부 판단
    /// </summary>
    /// <param name="obj">조회 파라미터</param>
    /// <returns>조회 가능여부</returns>
    private bool CanQuery(object obj) {
        // Always true, so the query command is always enabled.
        return true;
    }

    /// <summary>
    /// 조회
    /// </summary>
    /// <param name="obj">조회 파라미터</param>
    private async void OnQuery(object obj) {
        try {
            if (!CanQuery(obj))
                return;

            LogUtil.AddLog($"조회: obj={obj}");

            // Passes QueryParameterVM rather than the command parameter. The type check in
            // QueryAsync therefore passes whenever QueryParameterVM is set.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// Save path. Validation runs only after the user confirms, and the dialog closes only when the
    /// save call reports success.
    /// </summary>
    public override async void Ok(object obj) {
        // A null result, or any answer other than OK or YES, leaves the dialog open and saves
        // nothing.
        var result = Overlay.ConfirmSave("변경사항은 즉시 반영됩니다. 진행하시겠습니까? \r\n-이상 사용량 감지기준 설정확인");
        LogUtil.AddLog($"확인메시지 결과={result}");
        if (result != null) {
            if (result == DialogReturnType.OK || result == DialogReturnType.YES) {
                // If QueryParameterVM has no detail, a fresh detail with an empty header is used.
                // In per-customer mode this fresh detail has no selected customers, so the alert
                // below stops the save.
                var save = QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail ?? new AbnormalUsageCriteriaItemExceptDetailDtoViewModel() {
                    AbnormalUsageCriteriaItemExcept = new AbnormalUsageCriteriaItemExceptDtoViewModel()
                };
                var anomalyDetectedCriteriaSettingKey = save.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;

                // One timestamp is shared by every record stamped in this save, so all saved rows
                // carry the same time.
                var dtSaveDateTime = DateTime.Now;

                #region 사유 입력 검사
                // The reason is required. With the limits set in the constructor, 3 characters
                // fail the minimum of 5 and 201 characters fail the maximum of 200. Each failure
                // shows an alert and returns without saving.
                if (!ContentsInputSectionVM.IsContentsExists) {
                    DialogManager.Alert(Overlay, "내용을 입력하세요!");
                    return;
                }

                if (ContentsInputSectionVM.IsContentsExists) {
                    if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length) {
                        DialogManager.Alert(Overlay, Res.common_ExceedMaxLength + "\r\n- " + Res.common_MaxLength + ": " + ContentsInputSectionVM.ContentsMaxLength);
                        return;
                    }

                    if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length) {
                        DialogManager.Alert(Overlay, Res.common_BelowMinLength + "\r\n- " + Res.common_MinLength + ": " + ContentsInputSectionVM.ContentsMinLength);
                        return;
                    }
                }
                #endregion
                // The reason is copied onto the header only after it passes the length checks.
                save.AbnormalUsageCriteriaItemExcept.Reason = ContentsInputSectionVM.Contents;

                /*기본정보설정*/
                save.AbnormalUsageCriteriaItemExcept.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, false);

                // Every criteria item is stamped, but value slots are rewritten only for items
                // with IsUse set. Unused items keep their old values.
                foreach (var item in AbnormalUsageCriteriaItemList) {
                    item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, false);
                    if (item.IsUse) {
                        var item2 = item.ItemVlu2;
                        if (!string.IsNullOrWhiteSpace(item.Item2))
                            item2 = Convert.ToDouble(item.Item2);

                        var item4 = item.ItemVlu4;
                        if (!string.IsNullOrWhiteSpace(item.Item4))
                            item4 = Convert.ToDouble(item.Item4);

                        // Decides which value slots each detection type writes. Some types copy
                        // Item1 into slot 1 and the parsed Item2 into slot 2, some copy Item1 into
                        // slot 3, and a few use slot 3 with slot 2. Types not listed leave every
                        // slot unchanged.
                        switch (item.AbnormalUsedType) {
                            //누수추정
                            case AbnormalUsedType.CONTINUE:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;


                                // For CONTINUE, slots 3 and 4 hold the second input pair only when
                                // UseActionArea is on. Otherwise they are reset to null, so
                                // turning the option off clears previously saved values.
                                if (item.UseActionArea) {
                                    item.ItemVlu3 = item.Item3;
                                    item.ItemVlu4 = item4;
                                }
                                else {
                                    item.ItemVlu3 = null;
                                    item.ItemVlu4 = null;
                                }
                                break;
                            //문자보정감지
                            case AbnormalUsedType.ZERO_USE:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //사용량없음
                            case AbnormalUsedType.ZERO_GUMCHIM:
                                // ZERO_GUMCHIM, REFLUX, FIX_GUMCHIM and FIX_USE store Item1 in
                                // slot 3, not slot 1, and leave slots 1, 2 and 4 untouched.
                                item.ItemVlu3 = item.Item1;
                                break;
                            //사용량음수
                            case AbnormalUsedType.REFLUX:
                                item.ItemVlu3 = item.Item1;
                                break;
                            //사용량이전달동일
                            case AbnormalUsedType.FIX_GUMCHIM:
                                item.ItemVlu3 = item.Item1;
                                break;
                            //현재지침<이전지침
                            case AbnormalUsedType.FIX_USE:
                                item.ItemVlu3 = item.Item1;
                                break;
                            //사용계수
                            case AbnormalUsedType.RECENT_MONTH_OVER:
                                // RECENT_MONTH_OVER and SAME_MONTH_OVER use the same slot 1 and
                                // slot 2 pattern as ZERO_USE and DISCORD_MAIN_PRIV.
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //계량기가동중지
                            case AbnormalUsedType.SAME_MONTH_OVER:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //2개월 연속사용량0
                            case AbnormalUsedType.DA_PATTERN_OVER:
                                // The two pattern types pair slot 3 (from Item1) with slot 2 (the
                                // parsed Item2).
                                item.ItemVlu3 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //3개월 연속사용량0
                            case AbnormalUsedType.HO_PATTERN_OVER:
                                item.ItemVlu3 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //1개월 사용량>0 AND 1개월 전 사용량<=0
                            case AbnormalUsedType.DISCORD_MAIN_PRIV:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;
                            //연평균 이상(TEXT)
                            case AbnormalUsedType.OVER_USE_DAY:
                                // OVER_USE_DAY and OVER_USE_HOUR store only Item1 in slot 1. The
                                // parsed Item2 and Item4 are ignored for them.
                                item.ItemVlu1 = item.Item1;
                                break;
                            case AbnormalUsedType.OVER_USE_HOUR:
                                item.ItemVlu1 = item.Item1;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // The header's criteria list becomes the same list instance that the view is bound
                // to, so the values rewritten above are what gets saved.
                save.AbnormalUsageCriteriaItemExceptTypeList = AbnormalUsageCriteriaItemList;


                // Per-customer mode needs at least one selected customer row. These rows are built
                // in LoadAsync from SuyonggaTotalInfoList when the load parameter supplied none.
                if (SelectedMenuType == MenuType.이상사용량감지예외등록_수용가별) {
                    save.AbnormalUsageCriteriaItemExcept.SettingType = SettingType.PerSuyongga;

                    if (save.AbnormalUsageCriteriaItemBySuyonggaSelectedList.IsNullOrEmpty()) {
                        DialogManager.Alert(Overlay, Res.common_NoSelectedSuyongga);
                        return;
                    }
                    else {
                        foreach (var item in save.AbnormalUsageCriteriaItemBySuyonggaSelectedList) {
                            item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, false);
                        }
                    }
                    // The selected rows are stamped, then copied with ToList into the list that is
                    // actually saved.
                    save.AbnormalUsageCriteriaItemBySuyonggaList = save.AbnormalUsageCriteriaItemBySuyonggaSelectedList.ToList();
                }
                else if (SelectedMenuType == MenuType.이상사용량감지예외등록_업종_구경별) {
                    // Per-sector and caliber mode saves one row per selected sector and one row
                    // per selected caliber.
                    save.AbnormalUsageCriteriaItemExcept.SettingType = SettingType.PerUpjongMetergu;


                    bool emptyBusinessSector = false;
                    bool emptyMeterCaliber = false;
                    if (SelectedBusinessSectorList.IsNullOrEmpty()) {
                        emptyBusinessSector = true;
                    }

                    if (SelectedMeterCaliberInfoList.IsNullOrEmpty()) {
                        emptyMeterCaliber = true;
                    }

                    // At least one of the two lists must have entries. For example, two sectors
                    // and no calibers save two sector rows and an empty caliber list.
                    if (emptyBusinessSector && emptyMeterCaliber) {
                        DialogManager.Alert(Overlay, "업종/구경 목록이 모두 비어있습니다!");
                        return;
                    }

                    // Starting from an empty list means the saved property is an empty list, never
                    // null, when no sector is selected.
                    List<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel> businessSectorRegisterList = new List<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel>();
                    if (!SelectedBusinessSectorList.IsNullOrEmpty()) {
                        // Each row links the exception key to one sector code (MstCode), and the
                        // key is read at build time. The caliber list is built the same way, from
                        // MeterCaliberNumber.
                        businessSectorRegisterList = SelectedBusinessSectorList.Select(i => new AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel() {
                            AbnormalThresSettingExceptKey = save.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey,
                            UpJongCode = i.MstCode
                        }).ToList();

                        foreach (var item in businessSectorRegisterList) {
                            item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, false);
                        }
                    }
                    save.AbnormalUsageCriteriaItemByBusinessSectorList = businessSectorRegisterList;


                    List<AbnormalUsageCriteriaItemByCaliberDtoViewModel> caliberRegisterList = new List<AbnormalUsageCriteriaItemByCaliberDtoViewModel>();
                    if (!SelectedMeterCaliberInfoList.IsNullOrEmpty()) {
                        caliberRegisterList = SelectedMeterCaliberInfoList.Select(i => new AbnormalUsageCriteriaItemByCaliberDtoViewModel() {
                            AbnormalThresSettingExceptKey = save.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey,
                            Caliber = i.MeterCaliberNumber
                        }).ToList();

                        foreach (var item in caliberRegisterList) {
                            item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, false);
                        }
                    }
                    save.AbnormalUsageCriteriaItemByCaliberList = caliberRegisterList;
                }
                else {
                    // Any other menu type stops the save by throwing before the server call.
                    throw new Exception("유효하지 않은 메뉴타입입니다!");
                }

                // Set inside the progress action and read after the await, so base.Ok below runs
                // only when the server call succeeded.
                bool isSaved = false;
                await RunActionInProgressAsync(asyncAction: async (progress) => {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                    progress?.Report(Res.common_Begin);

                    string errorLog = null;

                    // The save call takes a list, so the single detail is wrapped in a one-element
                    // list.
                    var list = new List<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>() { save };

                    // AsNew picks INSERT for a new exception and UPDATE for an existing one.
                    var dataQueryResult = await MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionSave(list, AsNew ? SetType.INSERT : SetType.UPDATE, true, true);
                    var result = dataQueryResult.QueryResult;
                    // On success AsNew is cleared on both this view model and QueryParameterVM, so
                    // a second save from the same dialog is sent as UPDATE. Clearing IsDirty lets
                    // a later Cancel close without asking.
                    if (result.IsSuccess) {
                        isSaved = true;
                        QueryParameterVM.AsNew = false;
                        AsNew = false;
                        IsDirty = false;

                        var successList = dataQueryResult.ResultData.SuccessList;
                        var failList = dataQueryResult.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure still counts as saved. For example, 3 successes and 1
                        // failure show an alert with those counts, and the dialog still closes.
                        if (failList.Any())
                        {
                            // The alert is posted through BeginInvoke because this code runs
                            // inside the progress action, whose thread is logged above.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Asks the exception management menu to reload its data so it shows the
                        // new or changed exception.
                        var dataReloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() {
                            MenuType.이상사용량감지예외관리
                        }.Distinct().ToList(), MenuType.이상사용량감지예외관리);

                        MessagingService.SendMessage(dataReloadMessage);
                    }
                    else {
                        // The error text joins the query's error log, the result code with its
                        // display code, and the reason. It is logged, then shown on the UI thread.
                        errorLog = $"{dataQueryResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        BeginInvoke(() => {
                            DialogManager.Alert(Overlay, errorLog);
                        });
                    }

                    progress?.Report(Res.common_End);
                }, message: "이상 사용량 감지 예외 등록");

                // The dialog closes only after a successful save. After a failure it stays open
                // with the alert, so the entries are kept for another try.
                if (isSaved) {
                    base.Ok(obj);
                }
            }
        }
    }


    /// <summary>
    /// Asks for confirmation only when IsDirty is set. A null or negative answer keeps the dialog
    /// open, and a clean dialog closes at once.
    /// </summary>
    public override async void Cancel(object obj) {
        if (this.IsDirty) {
            var result = Overlay.Confirm("변경사항은 저장되지 않습니다. 진행하시겠습니까? \r\n-이상 사용량 감지 예외등록 창닫기 확인");
            LogUtil.AddLog($"확인메시지 결과={result}");
            if (result != null) {
                if (result == DialogReturnType.OK || result == DialogReturnType.YES) {
                    base.Cancel(obj);
                }
            }
        }
        else {
            base.Cancel(obj);
        }
    }
    #endregion

    #region VM 초기화
    /// <summary>
    /// Builds the defaults that LoadAsync later replaces: an empty detail, the choice lists with a
    /// dummy head, blank criteria items and the reason editor.
    /// </summary>
    public AbnormalUsagedDetectExceptionRegisterViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
        WhoAmI = "사용량/지침 이상 감지 예외등록 VM";

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        TitleText = "사용량/지침 이상 감지 예외등록";

        #region 조회파라미터정보
        // Starting with an empty detail and header lets later code read the key without checking
        // for null.
        QueryParameterVM = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this) {
            AbnormalUsageCriteriaItemExceptDetail = new AbnormalUsageCriteriaItemExceptDetailDtoViewModel() {
                AbnormalUsageCriteriaItemExcept = new AbnormalUsageCriteriaItemExceptDtoViewModel()
            }
        };

        // The header's current key is stamped on each default criteria item below.
        var anomalyDetectedCriteriaSettingKey = QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;


        #region 업종코드 검색조건 초기화
        // The dummy "-----" entry heads the sector list and is selected first. OnAddCriteriaItem
        // treats its IsDummy flag as a request to clear the selected sectors.
        var dummyBusinessSector = new CommonCodeInfoDtoViewModel() { MstType = default, MstIndex = default, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
        var initData = new List<CommonCodeInfoDtoViewModel>();
        initData.Add(dummyBusinessSector);
        initData.AddRange(MainVM.CommonCodeByBusinessSectorCodeList);

        BusinessSectorList = initData;
        SelectedBusinessSector = BusinessSectorList.FirstOrDefault();

        #endregion
        #region 구경 검색조건 초기화
        // Same scheme for calibers: a dummy head that starts selected and acts as the clear
        // choice.
        var dummyMeterCaliber = new MeterCaliberInfoDtoViewModel() { MeterCaliberName = "-----", IsDummy = true };
        var initData2 = new List<MeterCaliberInfoDtoViewModel>();
        initData2.Add(dummyMeterCaliber);
        initData2.AddRange(MainVM.MeterCaliberInfoList);

        MeterCaliberInfoList = initData2;
        SelectedMeterCaliber = MeterCaliberInfoList.FirstOrDefault();

        #endregion

        #endregion

        #region 감지기준 초기화
        // One shared timestamp for all default items created here.
        var dtSaveDateTime = DateTime.Now;
        var tuningParameteritemList = new List<AbnormalUsageCriteriaItemExceptTypeDtoViewModel>();

        // Default criteria items are one per enum value in the first display group, ordered by
        // description, followed by the values of the second group. Enum values in neither group
        // get no item. Items are stamped with true here, while Ok stamps them with false.
        foreach (var i in Enum.GetValues<AbnormalUsedType>().Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상").OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION))) {
            var item = new AbnormalUsageCriteriaItemExceptTypeDtoViewModel() { AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey };
            item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, true);
            item.AbnormalUsedType = i;
            tuningParameteritemList.Add(item);
        }

        foreach (var i in Enum.GetValues<AbnormalUsedType>().Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상").OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION))) {
            var item = new AbnormalUsageCriteriaItemExceptTypeDtoViewModel() { AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey };
            item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtSaveDateTime, UserInfo, true);
            item.AbnormalUsedType = i;
            tuningParameteritemList.Add(item);
        }

        // The setter also updates AbnormalUsageCriteriaItemCount.
        AbnormalUsageCriteriaItemList = tuningParameteritemList;

        // The detail gets the same list instance, so edits made through the view reach the record
        // that Ok saves.
        QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExceptTypeList = AbnormalUsageCriteriaItemList;
        #endregion


        // The reason editor allows 5 to 200 characters, and Ok enforces both limits. Its height is
        // fixed at 120 because the minimum and maximum heights are equal.
        ContentsInputSectionVM = new TextContentsInputViewModel(this) {
            ContentsMinHeight = 120,
            ContentsLabel = "예외 사유",
            ContentsMaxLength = 200,
            ContentsMinLength = 5,
            ContentsMaxHeight = 120
        };

        // 내용 속성변경시 IsDirty 설정
        ContentsInputSectionVM.DataChanged += (sender, e) => {
            // Any reason change marks the dialog dirty, so Cancel will ask before closing.
            IsDirty = true;
        };
    }
    #endregion

    #region VM 로드초기화

    public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);



    /// <summary>
    /// VM 로드
    /// </summary>
    /// <param name="loadParam">로드파라미터</param>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") {
        // Base loading runs first, before the criteria query and before the load parameter is
        // applied.
        await base.LoadAsync(loadParam, caller);
        LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

        // Replaces the constructor's default criteria with the items loaded from the server.
        await RunActionInProgressAsync(asyncAction: async (progress) => {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

            progress?.Report(Res.common_Begin);

            string errorLog = null;

            #region 감지기준 초기로딩
            var abnormalUsageCriteriaItemList = new List<AbnormalUsageCriteriaItemExceptTypeDtoViewModel>();

            var anomalyDetectedCriteriaSettingKey = QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;

            // Loads all detection criteria from the server.
            var queryResult = await MainVM.DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteria(null, false);
            var result = queryResult.QueryResult;
            if (result.IsSuccess) {
                // Each server item is converted with the current exception key. Select is lazy, so
                // the conversion runs again each time the filters below enumerate resultData.
                var resultData = queryResult.ResultData.Items.Select(i => i.ToAbnormalUsageCriteriaItemExceptTypeDtoViewModel(anomalyDetectedCriteriaSettingKey));

                // Grouping and ordering match the constructor: the first group sorted by
                // description, then the second group.
                var exceptionSmartCommReceiptAlarm = resultData.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상");

                if (!exceptionSmartCommReceiptAlarm.IsNullOrEmpty()) {
                    abnormalUsageCriteriaItemList.AddRange(exceptionSmartCommReceiptAlarm.OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)));
                }

                var exceptionSmartCommStopAlarm = resultData.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상");
                if (!exceptionSmartCommStopAlarm.IsNullOrEmpty()) {
                    abnormalUsageCriteriaItemList.AddRange(exceptionSmartCommStopAlarm.OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)));
                }
            }
            else {
                // On failure the error is logged and shown on the UI thread.
                errorLog = $"{queryResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                BeginInvoke(() => {
                    DialogManager.Alert(Overlay, errorLog);
                });
            }

            // Assigned even when the query failed, so a failure leaves an empty criteria list with
            // a count of 0.
            AbnormalUsageCriteriaItemList = abnormalUsageCriteriaItemList;
            QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExceptTypeList = AbnormalUsageCriteriaItemList;


            #endregion

            progress?.Report(Res.common_End);
        }, message: "이상 사용량 감지 기준 조회");

        // Only the query-parameter type is accepted. Any other value, including null, is reported
        // through LogStr and treated as a new entry.
        var param = loadParam as AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel;
        if (param != null) {


            #region 공통 파라미터
            QueryParameterVM.AsNew = param.AsNew;
            AsNew = QueryParameterVM.AsNew;
            // A new exception starts dirty, so closing it unsaved asks for confirmation.
            IsDirty = AsNew;
            QueryParameterVM.SelectedMenuType = param.SelectedMenuType;

            QueryParameterVM.SuyonggaTotalInfoList = param.SuyonggaTotalInfoList;
            QueryParameterVM.BusinessSectorList = param.BusinessSectorList;
            QueryParameterVM.MeterCaliberInfoList = param.MeterCaliberInfoList;
            #endregion


            #region 메뉴 lod info
            // When the parameter carries a detail, it replaces the current one, and its key is
            // stamped on every criteria item just loaded from the server.
            if (param.AbnormalUsageCriteriaItemExceptDetail != null) {
                QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail = param.AbnormalUsageCriteriaItemExceptDetail;

                var anomalyDetectedCriteriaSettingKey1 = QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;
                if (!AbnormalUsageCriteriaItemList.IsNullOrEmpty()) {
                    foreach (var item in AbnormalUsageCriteriaItemList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey1;
                    }
                }
            }

            // The extra filter item is copied only when the parameter has one.
            if (param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null) {
                QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
            }

            // Assigning the customer list also rebuilds its display name. Both selected lists are
            // then rebuilt from the parameter, replacing anything chosen before.
            SuyonggaTotalInfoList = param.SuyonggaTotalInfoList;
            SelectedBusinessSectorList.Clear();
            if (!QueryParameterVM.BusinessSectorList.IsNullOrEmpty()) {
                SelectedBusinessSectorList.AddRange(QueryParameterVM.BusinessSectorList.ToList());
            }
            SelectedMeterCaliberInfoList.Clear();
            if (!QueryParameterVM.MeterCaliberInfoList.IsNullOrEmpty()) {
                SelectedMeterCaliberInfoList.AddRange(QueryParameterVM.MeterCaliberInfoList.ToList());
            }

            // In per-customer mode with no customers, a toast is shown through the parent overlay
            // and loading goes on.
            if (param.SelectedMenuType == MenuType.이상사용량감지예외등록_수용가별) {
                if (SuyonggaTotalInfoList.IsNullOrEmpty()) {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!");
                }
            }

            // Despite its name, this local holds the detail record, not the parameter view model.
            var queryParameterVM = QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail;
            if (queryParameterVM != null) {
                if (queryParameterVM.AbnormalUsageCriteriaItemExcept != null) {
                    var anomalyDetectedCriteriaSettingKey2 = queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;
                    // The current key is kept as the old key. In per-customer mode
                    // LoadViewBySelectedMenu writes it back if the key has changed.
                    queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKeyOld = anomalyDetectedCriteriaSettingKey2;


                }

                // The reason editor is filled from QueryParameterVM.ExceptionReason.
                ContentsInputSectionVM.Contents = QueryParameterVM.ExceptionReason;

                #region 수용가 초기 셋업
                // Selected customer rows are built only when customers exist and the detail has
                // none. For example, 3 customers give 3 rows, each with the current key and the
                // customer's SuyPkMain. An existing selection is left as it is.
                if (!SuyonggaTotalInfoList.IsNullOrEmpty() && queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList.IsNullOrEmpty()) {
                    var plist = new List<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>();
                    foreach (var item in SuyonggaTotalInfoList) {
                        var i = new AbnormalUsageCriteriaItemBySuyonggaDtoViewModel() {
                            AbnormalThresSettingExceptKey = queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey,
                            SuyonggaTotalInfo = item,
                            SuyPkMain = item.SuyonggaInfo.SuyPkMain
                        };
                        plist.Add(i);
                    }
                    queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList = plist;
                }
                #endregion


                #region 조회파라미터 로딩
                // Criteria carried in the detail replace the server-loaded list, regrouped and
                // reordered the same way. If there are none, a toast is shown and the server list
                // stays.
                var tuningParameterItemDtoList = queryParameterVM.AbnormalUsageCriteriaItemExceptTypeList;
                if (!tuningParameterItemDtoList.IsNullOrEmpty()) {
                    List<AbnormalUsageCriteriaItemExceptTypeDtoViewModel> tuningParameteritemList = new List<AbnormalUsageCriteriaItemExceptTypeDtoViewModel>();

                    var exceptionSmartCommReceiptAlarm = tuningParameterItemDtoList.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상");

                    if (!exceptionSmartCommReceiptAlarm.IsNullOrEmpty()) {
                        tuningParameteritemList.AddRange(exceptionSmartCommReceiptAlarm.OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)));
                    }

                    var exceptionSmartCommStopAlarm = tuningParameterItemDtoList.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상");
                    if (!exceptionSmartCommStopAlarm.IsNullOrEmpty()) {
                        tuningParameteritemList.AddRange(exceptionSmartCommStopAlarm.OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)));
                    }

                    AbnormalUsageCriteriaItemList = tuningParameteritemList;
                    QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExceptTypeList = AbnormalUsageCriteriaItemList;
                }
                else {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("감지기준 설정 정보가 없습니다!");
                }
                #endregion
            }
            else {
                (this.ParentViewModel as IOverlay)?.ToastAsync("예외대상 상세항목 정보가 없습니다!");
            }

            // Set last so that LoadViewBySelectedMenu sees the fully loaded key, lists and AsNew.
            // It runs only if this value differs from the current one.
            SelectedMenuType = param.SelectedMenuType;
            #endregion


        }
        else {
            // A mismatched parameter starts a new, dirty entry and records the mismatch for the
            // alert below.
            LogStr = $"loadParam type mismatch: {loadParam}";
            AsNew = true;
            IsDirty = true;
        }


        // Any text in LogStr at this point is logged as ERROR and shown in an alert.
        if (!string.IsNullOrWhiteSpace(LogStr)) {
            LogUtil.AddLog(LogStr, logType: LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    /// <summary>
    /// 선택된 메뉴에 따른 화면 로드
    /// </summary>
    /// <param name="selectedMenuType">선택된 메뉴 타입</param>
    /// <param name="suyonggaTotalInfoList">수용가 정보 목록</param>
    private void LoadViewBySelectedMenu(MenuType selectedMenuType, IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList) {
        // If QueryParameterVM has no detail, a temporary detail is used instead, so the key
        // changes below do not reach QueryParameterVM.
        var queryParameterVM = this.QueryParameterVM.AbnormalUsageCriteriaItemExceptDetail;
        if (queryParameterVM == null) {
            queryParameterVM = new AbnormalUsageCriteriaItemExceptDetailDtoViewModel() {
                AbnormalUsageCriteriaItemExcept = new AbnormalUsageCriteriaItemExceptDtoViewModel()
            };
        }

        var anomalyDetectedCriteriaSettingKey = queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey;
        var anomalyDetectedCriteriaSettingKeyOld = queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKeyOld;

        // Per-customer mode: with no old key the entry is treated as new and nothing changes. With
        // an old key, that key is written back to the header, every target list and the criteria
        // items, and AsNew is restored from QueryParameterVM.
        if (selectedMenuType == MenuType.이상사용량감지예외등록_수용가별) {
            if (string.IsNullOrWhiteSpace(anomalyDetectedCriteriaSettingKeyOld)) {
                //신규작성
            }
            else {
                queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKeyOld;
                anomalyDetectedCriteriaSettingKey = anomalyDetectedCriteriaSettingKeyOld;


                if (!queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }
                if (!queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }

                if (!queryParameterVM.AbnormalUsageCriteriaItemByBusinessSectorList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemByBusinessSectorList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }
                if (!queryParameterVM.AbnormalUsageCriteriaItemByCaliberList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemByCaliberList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }

                if (!AbnormalUsageCriteriaItemList.IsNullOrEmpty()) {
                    foreach (var item in AbnormalUsageCriteriaItemList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }


                AsNew = QueryParameterVM.AsNew;
            }
        }
        else if (selectedMenuType == MenuType.이상사용량감지예외등록_업종_구경별) {
            // Sector and caliber mode: if the entry is new or both selected lists are empty, a new
            // UUID key replaces the current one everywhere and AsNew is forced to true. An
            // existing record opened with no sectors and no calibers will therefore be saved as an
            // INSERT under a fresh key.
            var initNew = false;

            if (SelectedBusinessSectorList.IsNullOrEmpty() && SelectedMeterCaliberInfoList.IsNullOrEmpty()) {
                initNew = true;
            }

            if (AsNew || initNew) {
                anomalyDetectedCriteriaSettingKey = Util.CreateUniqueKeyOnUUID();
                queryParameterVM.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;


                if (!queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }
                if (!queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemBySuyonggaSelectedList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }

                if (!queryParameterVM.AbnormalUsageCriteriaItemByBusinessSectorList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemByBusinessSectorList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }
                if (!queryParameterVM.AbnormalUsageCriteriaItemByCaliberList.IsNullOrEmpty()) {
                    foreach (var item in queryParameterVM.AbnormalUsageCriteriaItemByCaliberList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }

                if (!AbnormalUsageCriteriaItemList.IsNullOrEmpty()) {
                    foreach (var item in AbnormalUsageCriteriaItemList) {
                        item.AbnormalThresSettingExceptKey = anomalyDetectedCriteriaSettingKey;
                    }
                }


                AsNew = true;
            }
        }
    }
    #endregion

    #region VM 자료조회
    /// <summary>
    /// 자료조회
    /// </summary>
    /// <param name="loadParam">조회파라미터</param>
    public async Task QueryAsync(object loadParam) {
        try {
            // Other parameter types add a mismatch message to LogStr, separated by a dashed line
            // when LogStr already has text.
            if (loadParam is AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel) {
                if (QueryParameterVM == null) {
                    LogStr = "조회 파라미터가 없습니다!";
                }
                else if (QueryParameterVM.SuyonggaTotalInfoList.IsNullOrEmpty()) {
                    LogStr = Res.common_NoSelectedSuyongga + " \r\n수용가를 검색하여 대상 수용가를 선택하세요!";
                }
                else {
                    await RunActionInProgressAsync(asyncAction: async (progress) => {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report(Res.common_Begin);

                        progress?.Report(Res.common_End);
                    }, message: Res.common_OnQuery);
                }
            }
            else {
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr)) {
                    LogStr = log ?? "";
                }
                else {
                    LogStr = $"{LogStr}\r\n---------------\r\n{log}";
                }
            }

            // Errors collected in LogStr clear IsBusy, are logged and are shown in an alert.
            if (!string.IsNullOrWhiteSpace(LogStr)) {
                IsBusy = false; //로딩 실패로 인해 바로 IsBusy를 false로 설정.
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            IsBusy = false; //예외 발생으로 인해 바로 IsBusy를 false로 설정.
        }
        finally {
            // Always clears LogStr and IsBusy, so the next query or load starts without old
            // messages.
            LogStr = "";
            IsBusy = false;
        }
    }
    #endregion

    #region VM 리셋
    /// <summary>
    /// VM 리셋
    /// </summary>
    public override void ResetVM([CallerMemberName] string caller = "") {
        base.ResetVM(caller);
    }
    #endregion

    #region VM 재로딩
    /// <summary>
    /// VM 재로딩
    /// </summary>
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "") {
        await base.ReLoadAsync(LoadParam, caller);
    }
    #endregion

    #region 메신져 초기화
    /// <summary>
    /// 메신져 초기화
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "") {
        base.InitMessaging(caller);

        // Set after the base setup. Ok's reload message and the unregister call in Destroyed both
        // go through this service.
        this.MessagingService = MessagingManager.Instance;
    }
    #endregion

    #region VM 종료
    public override void Destroyed() {
        base.Destroyed();
        // Unregisters this view model's reload-request messages after the base teardown.
        MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
    }
    #endregion

    #region 창닫기
    /// <summary>
    /// 창닫기
    /// </summary>
    protected override void OnCloseRequested() {
        base.OnCloseRequested();
    }
    #endregion
}
