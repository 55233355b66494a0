/*
 * Holds the remote-unit and customer (Suyongga) search-filter state of the shared query filter
 * view model: bindable values, the lists they are picked from, and display text derived from them.
 * Several filters pair a value property with an IsDirtyBy flag. The value setter decides whether
 * the filter is active (a checked box, a real selection, or non-blank text), and the flag setter
 * reports the filter's title to UpdateFilterItemStatus with a count of 1, but only when the flag
 * actually changes and IsDirtyUpdateImplicitly is false. Multi-select lists are read live from
 * each item's IsSelected flag and turned into a title-led row list, a joined display string and a
 * count. Customer and management numbers keep a display value and a cleaned internal value, and
 * the cleaning runs inside the setters, so assigning the display property is what keeps both in
 * step.
 */
using FensaTia.Localization;
using LanvoRix;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System;
using System.Linq;
namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        #region IsDirtyBySelectedRemoteUnitRemarkTypeDisplayName: string - 
        /// <summary>
        /// Plain bindable string. Its setter only stores the value through SetProperty and triggers
        /// no other filter updates.
        /// </summary>
        public string IsDirtyBySelectedRemoteUnitRemarkTypeDisplayName
        {
            get { return _isDirtyBySelectedRemoteUnitRemarkTypeDisplayName; }
            set { SetProperty(ref _isDirtyBySelectedRemoteUnitRemarkTypeDisplayName, value); }
        }
        #endregion

        #region SelectedRemoteUnitRemarkTypeListDisplayName: string - 
        /// <summary>
        /// Joined names of the selected remark types. It is built by AggregatedPrint when
        /// IsDirtyUpdateBySelectedRemoteUnitRemarkType turns true, and set to null when there is no
        /// selection sequence at all.
        /// </summary>
        public string SelectedRemoteUnitRemarkTypeListDisplayName
        {
            get { return _selectedRemoteUnitRemarkTypeListDisplayName; }
            set { SetProperty(ref _selectedRemoteUnitRemarkTypeListDisplayName, value); }
        }
        #endregion

        #region SelectedRemoteUnitRemarkTypeListDisplayNameList: List<string> - 
        /// <summary>
        /// Display rows for the remark-type filter: RemarkTitle first, then each selected item's
        /// MstDisplayName. The refresh clears and refills this same list in place, so the list must
        /// already exist before that refresh runs. Replacing the whole list through this setter is
        /// the only change here that goes through SetProperty.
        /// </summary>
        public List<string> SelectedRemoteUnitRemarkTypeListDisplayNameList
        {
            get { return _selectedRemoteUnitRemarkTypeListDisplayNameList; }
            set { SetProperty(ref _selectedRemoteUnitRemarkTypeListDisplayNameList, value); }
        }
        #endregion

        #region SelectedRemoteUnitRemarkTypeListCount: int - 
        /// <summary>
        /// Number of selected remark types at the last refresh, or 0 when the selection sequence is
        /// null. It is a stored snapshot, so later IsSelected changes are not reflected until the
        /// refresh runs again.
        /// </summary>
        public int SelectedRemoteUnitRemarkTypeListCount
        {
            get { return _selectedRemoteUnitRemarkTypeListCount; }
            set { SetProperty(ref _selectedRemoteUnitRemarkTypeListCount, value); }
        }
        #endregion

        #region IsDirtyUpdateBySelectedRemoteUnitRemarkType: bool - 기준일 종류 필터 갱신 여부.
        /// <summary>
        /// 기준일 종류 필터 갱신 여부.
        /// </summary>
        public bool IsDirtyUpdateBySelectedRemoteUnitRemarkType
        {
            get { return _isDirtyUpdateBySelectedRemoteUnitRemarkType; }
            set
            {
                // Work happens only when SetProperty reports a change and the new value is true,
                // so the refresh runs on a false-to-true transition only. Assigning true again
                // while already true does nothing, and a caller must set false first to force
                // another refresh.
                if (SetProperty(ref _isDirtyUpdateBySelectedRemoteUnitRemarkType, value))
                {
                    // 새로 갱신 처리한 경우, 속성 값 갱신.
                    if (_isDirtyUpdateBySelectedRemoteUnitRemarkType)
                    {
                        // Takes the first item in RemoteUnitRemarkTypeList whose IsSelected is set
                        // as the single SelectedRemoteUnitRemarkType. If the list is null, empty
                        // or has nothing checked, the previous single selection is kept unchanged.
                        if (!RemoteUnitRemarkTypeList.IsNullOrEmpty())
                        {
                            var selectedItem = RemoteUnitRemarkTypeList.Where(i => i.IsSelected).FirstOrDefault();
                            if (selectedItem != null)
                            {
                                SelectedRemoteUnitRemarkType = selectedItem;
                            }
                        }
                        // The row list is rebuilt from scratch on each refresh, so names from an
                        // earlier selection do not linger.
                        SelectedRemoteUnitRemarkTypeListDisplayNameList.Clear();

                        if (SelectedRemoteUnitRemarkTypeList != null)
                        {
                            // Example: with items X and Y selected, the rows become [RemarkTitle,
                            // X, Y], the count becomes 2 and the dirty flag becomes true. With
                            // none selected, the rows hold only RemarkTitle, the count is 0 and
                            // the flag is false.
                            var selectedItemNameEnumerable = SelectedRemoteUnitRemarkTypeList.Select(i => i.MstDisplayName);

                            // 선택된 항목 명
                            this.SelectedRemoteUnitRemarkTypeListDisplayNameList.Add(this.RemarkTitle);
                            this.SelectedRemoteUnitRemarkTypeListDisplayNameList.AddRange(selectedItemNameEnumerable);

                            // AggregatedPrint receives the same names without the title, so the
                            // joined text and the row list differ by the leading RemarkTitle row.
                            SelectedRemoteUnitRemarkTypeListDisplayName = selectedItemNameEnumerable.AggregatedPrint(false, ",", 1, "항목");
                            SelectedRemoteUnitRemarkTypeListCount = SelectedRemoteUnitRemarkTypeList.Count();

                            if (!SelectedRemoteUnitRemarkTypeList.IsNullOrEmpty())
                            {
                                IsDirtyBySelectedRemoteUnitRemarkType = true;
                            }
                            else
                            {
                                IsDirtyBySelectedRemoteUnitRemarkType = false;
                            }
                        }
                        else
                        {
                            // Without a selection sequence, the text and count are reset and the
                            // filter is marked inactive. The row list stays cleared and does not
                            // get the RemarkTitle row.
                            SelectedRemoteUnitRemarkTypeListDisplayName = null;
                            SelectedRemoteUnitRemarkTypeListCount = 0;

                            IsDirtyBySelectedRemoteUnitRemarkType = false;
                        }

                    }
                }
            }
        }
        #endregion

        #region RemoteUnitPeriodFilterTypeList: IEnumerable<RmPeriodFilterType> - RmPeriodFilterType 목록: 단말기 기본정보(기간: 설치일, 업그레이드 일/펌웨어 변경 일, ...)
        /// <summary>
        /// RmPeriodFilterType 목록: 단말기 기본정보(기간: 설치일, 업그레이드 일/펌웨어 변경 일, ...)
        /// </summary>
        public IEnumerable<RmPeriodFilterType> RemoteUnitPeriodFilterTypeList
        {
            // Choices for the remote-unit period filter. Storing a new list does not change
            // RemoteUnitPeriodFilterType or its dirty flag.
            get { return _remoteUnitPeriodFilterTypeList; }
            set { SetProperty(ref _remoteUnitPeriodFilterTypeList, value); }
        }
        #endregion

        #region RemoteUnitPeriodFilterType: RmPeriodFilterType - RmPeriodFilterType 
        /// <summary>
        /// RmPeriodFilterType
        /// </summary>
        public RmPeriodFilterType RemoteUnitPeriodFilterType
        {
            get { return _remoteUnitPeriodFilterType; }
            set
            {
                // Any assignment marks the period filter dirty, even when SetProperty finds the
                // value unchanged. Nothing in this setter sets the flag back to false.
                SetProperty(ref _remoteUnitPeriodFilterType, value);
                IsDirtyByRemoteUnitPeriodFilterType = true;
            }
        }
        #endregion

        #region IsDirtyByRemoteUnitPeriodFilterType: bool - 
        /// <summary>
        /// Unlike the IsDirtyBy setters written out with bodies in this file, this one only stores
        /// the value and calls nothing in UpdateFilterItemStatus.
        /// </summary>
        public bool IsDirtyByRemoteUnitPeriodFilterType
        {
            get { return _isDirtyByRemoteUnitPeriodFilterType; }
            set { SetProperty(ref _isDirtyByRemoteUnitPeriodFilterType, value); }
        }
        #endregion


        #region IsRemoteUnitLowVoltageWarning: bool - 
        public bool IsRemoteUnitLowVoltageWarning
        {
            get { return _isRemoteUnitLowVoltageWarning; }
            set
            {
                // The checkbox value is mirrored into IsDirtyByIsRemoteUnitLowVoltageWarning only
                // on a real change: true activates the filter and false deactivates it.
                if (SetProperty(ref _isRemoteUnitLowVoltageWarning, value))
                {
                    if (_isRemoteUnitLowVoltageWarning)
                    {
                        IsDirtyByIsRemoteUnitLowVoltageWarning = true;
                    }
                    else
                    {
                        IsDirtyByIsRemoteUnitLowVoltageWarning = false;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyByIsRemoteUnitLowVoltageWarning: bool - 
        public bool IsDirtyByIsRemoteUnitLowVoltageWarning
        {
            get { return _isDirtyByIsRemoteUnitLowVoltageWarning; }
            set
            {
                // The report is sent only when the flag actually changes, so repeated assignments
                // of the same value send nothing. isItemVallid always ends up equal to the new
                // flag value.
                if (SetProperty(ref _isDirtyByIsRemoteUnitLowVoltageWarning, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyByIsRemoteUnitLowVoltageWarning)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    // When IsDirtyUpdateImplicitly is true, the flag value still changes but
                    // UpdateFilterItemStatus is skipped for this change, and nothing here replays
                    // the report later.
                    if (!IsDirtyUpdateImplicitly)
                    {
                        // The label is the localized Res.common_RemoteUnitLowVoltageWarning text.
                        // The count is fixed at 1, the same count every report in this file
                        // passes.
                        UpdateFilterItemStatus(isItemVallid, Res.common_RemoteUnitLowVoltageWarning, 1);
                    }
                }
            }
        }
        #endregion

        #region IsRemoteUnitReceiveFail: bool - 지정기간 동안 에러
        /// <summary>
        /// 지정기간 동안 에러
        /// </summary>
        public bool IsRemoteUnitReceiveFail
        {
            get { return _isRemoteUnitReceiveFail; }
            set
            {
                // Mirrors the receive-fail checkbox into its dirty flag, only when the checkbox
                // value actually changes.
                if (SetProperty(ref _isRemoteUnitReceiveFail, value))
                {
                    if (_isRemoteUnitReceiveFail)
                    {
                        IsDirtyByIsRemoteUnitReceiveFail = true;
                    }
                    else
                    {
                        IsDirtyByIsRemoteUnitReceiveFail = false;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyByIsRemoteUnitReceiveFail: bool - 
        public bool IsDirtyByIsRemoteUnitReceiveFail
        {
            get { return _isDirtyByIsRemoteUnitReceiveFail; }
            set
            {
                // Same change-only report pattern as the low-voltage flag, with one extra step
                // when the filter is switched off.
                if (SetProperty(ref _isDirtyByIsRemoteUnitReceiveFail, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyByIsRemoteUnitReceiveFail)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        // Turning the filter off restores SelectedRemoteUnitReceiveFailDuration to
                        // 3 before the report is sent. Turning it on leaves whatever duration is
                        // currently selected.
                        isItemVallid = false;

                        // 프론트 엔드에서 변경되는 항목이기 때문에. LoadDataAsync  메소드에서 초기화하나 플래그가 false로 설정되더라도 콤보박스 값은 갱신되지 않는다. 
                        SelectedRemoteUnitReceiveFailDuration = 3;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        // Reported under the localized Res.common_ReceiveFail label.
                        UpdateFilterItemStatus(isItemVallid, Res.common_ReceiveFail, 1);
                    }
                }
            }
        }
        #endregion

        #region RemoteUnitReceiveFailDurationList: IEnumerable<int> - 지정기간 동안 에러
        /// <summary>
        /// 지정기간 동안 에러
        /// </summary>
        public IEnumerable<int> RemoteUnitReceiveFailDurationList
        {
            // Options for the duration choice. The reset value 3 used when the filter is cleared
            // is assigned directly and is not checked against this list.
            get { return _remoteUnitReceiveFailDurationList; }
            set { SetProperty(ref _remoteUnitReceiveFailDurationList, value); }
        }
        #endregion

        #region SelectedRemoteUnitReceiveFailDuration: int - 
        /// <summary>
        /// Plain storage. Changing the duration alone does not mark the receive-fail filter dirty;
        /// only the checkbox does.
        /// </summary>
        public int SelectedRemoteUnitReceiveFailDuration
        {
            get { return _selectedRemoteUnitReceiveFailDuration; }
            set { SetProperty(ref _selectedRemoteUnitReceiveFailDuration, value); }
        }
        #endregion


        #region UseRemoteUnitExpirationType: bool - 
        public bool UseRemoteUnitExpirationType
        {
            get { return _useRemoteUnitExpirationType; }
            set
            {
                // Mirrors the expiration checkbox into IsDirtyByUseRemoteUnitExpirationType on a
                // real change only.
                if (SetProperty(ref _useRemoteUnitExpirationType, value))
                {
                    if (_useRemoteUnitExpirationType)
                    {
                        IsDirtyByUseRemoteUnitExpirationType = true;
                    }
                    else
                    {
                        IsDirtyByUseRemoteUnitExpirationType = false;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyByUseRemoteUnitExpirationType: bool - 
        public bool IsDirtyByUseRemoteUnitExpirationType
        {
            get { return _isDirtyByUseRemoteUnitExpirationType; }
            set
            {
                if (SetProperty(ref _isDirtyByUseRemoteUnitExpirationType, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyByUseRemoteUnitExpirationType)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        // Turning the filter off resets SelectedRemoteUnitExpirationType to 12.
                        // Turning it on keeps the current choice.
                        isItemVallid = false;
                        // 프론트 엔드에서 변경되는 항목이기 때문에. LoadDataAsync  메소드에서 초기화하나 플래그가 false로 설정되더라도 콤보박스 값은 갱신되지 않는다. 
                        SelectedRemoteUnitExpirationType = 12;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        // This filter is reported under a fixed literal label rather than a Res
                        // resource or a title property.
                        UpdateFilterItemStatus(isItemVallid, "단말기 내구연한(미사용)", 1);
                    }
                }
            }
        }
        #endregion

        #region RemoteUnitExpirationTypeList: IEnumerable<int> - 단말기 내구 연한
        /// <summary>
        /// 단말기 내구 연한
        /// </summary>
        public IEnumerable<int> RemoteUnitExpirationTypeList
        {
            // Options for the expiration choice. The reset value 12 is assigned without being
            // checked against this list.
            get { return _remoteUnitExpirationTypeList; }
            set { SetProperty(ref _remoteUnitExpirationTypeList, value); }
        }
        #endregion

        #region SelectedRemoteUnitExpirationType: int - 
        /// <summary>
        /// Plain storage. Changing it does not touch the expiration filter's dirty flag.
        /// </summary>
        public int SelectedRemoteUnitExpirationType
        {
            get { return _selectedRemoteUnitExpirationType; }
            set { SetProperty(ref _selectedRemoteUnitExpirationType, value); }
        }
        #endregion


        #region CommChargeInfoList: ObservableCollection<CommChargeInfoDtoViewModel> - 통신요금 상품목록(사업자별)
        /// <summary>
        /// 통신요금 상품목록(사업자별)
        /// </summary>
        public ObservableCollection<CommChargeInfoDtoViewModel> CommChargeInfoList
        {
            // Contract list for the communication charge filter. Each item's IsSelected flag is
            // what defines the multi-selection.
            get { return _commChargeInfoList; }
            set { SetProperty(ref _commChargeInfoList, value); }
        }
        #endregion

        #region SelectedCommChargeInfoList: IEnumerable<CommChargeInfoDtoViewModel> - 
        public IEnumerable<CommChargeInfoDtoViewModel> SelectedCommChargeInfoList
        {
            get
            {
                // Evaluated lazily on each read. It re-filters the current CommChargeInfoList by
                // IsSelected, so it reflects checkbox state at the moment it is enumerated, and
                // nothing is cached.
                return CommChargeInfoList.Where(i => i.IsSelected);
            }
        }
        #endregion

        #region SelectedCommChargeInfo: CommChargeInfoDtoViewModel - SelectedCommChargeInfo와 단일 값으로 지정하여 Model 바인딩시 어노테이션 오류 무시.
        /// <summary>
        /// SelectedCommChargeInfo와 단일 값으로 지정하여 Model 바인딩시 어노테이션 오류 무시.
        /// </summary>
        public CommChargeInfoDtoViewModel SelectedCommChargeInfo
        {
            get { return _selectedCommChargeInfo; }
            set
            {
                // The display text is rebuilt on every assignment, even when SetProperty finds the
                // same item, so re-assigning the current item refreshes the joined names after
                // checkboxes change. Example: with contracts A and C checked, AggregatedPrint
                // receives the names A and C.
                SetProperty(ref _selectedCommChargeInfo, value);

                SelectedCommChargeInfoListDisplayName = SelectedCommChargeInfoList
                    .Select(i => i.ContractName)
                    .AggregatedPrint(false, ",", 1, "항목");
            }
        }
        #endregion

        #region SelectedCommChargeInfoListDisplayName: string - 
        /// <summary>
        /// Stored result of the join done in the SelectedCommChargeInfo setter. Writing it directly
        /// is not undone until that setter runs again.
        /// </summary>
        public string SelectedCommChargeInfoListDisplayName
        {
            get { return _selectedCommChargeInfoListDisplayName; }
            set { SetProperty(ref _selectedCommChargeInfoListDisplayName, value); }
        }
        #endregion


        #region RmAssetDateTypeList: IEnumerable<RmAssetDateType> - 
        /// <summary>
        /// Options for the reference date type. Replacing the list leaves SelectedRmAssetDateType
        /// and UseDate as they are.
        /// </summary>
        public IEnumerable<RmAssetDateType> RmAssetDateTypeList
        {
            get { return _rmAssetDateTypeList; }
            set { SetProperty(ref _rmAssetDateTypeList, value); }
        }
        #endregion

        #region SelectedRmAssetDateType: RmAssetDateType - 
        public RmAssetDateType SelectedRmAssetDateType
        {
            get { return _selectedRmAssetDateType; }
            set
            {
                // Only a real change re-derives UseDate, so a UseDate value set elsewhere stays in
                // place until the date type changes again.
                if (SetProperty(ref _selectedRmAssetDateType, value))
                {
                    // 참조 데이터 유형이 미사용인 경우, 상세 필터의 기간을 사용하지 않음.
                    if (_selectedRmAssetDateType == RmAssetDateType.NONE)
                    {
                        UseDate = false;
                    }
                    else
                    {
                        UseDate = true;
                    }
                }
            }
        }
        #endregion

        #region RmAssetItemTypeList: IEnumerable<RmAssetItemType> - 
        public IEnumerable<RmAssetItemType> RmAssetItemTypeList
        {
            get { return _rmAssetItemTypeList; }
            set { SetProperty(ref _rmAssetItemTypeList, value); }
        }
        #endregion

        #region SelectedRmAssetItemType: RmAssetItemType - 
        public RmAssetItemType SelectedRmAssetItemType
        {
            get { return _selectedRmAssetItemType; }
            set
            {
                // The NONE check below runs on every assignment, changed or not.
                SetProperty(ref _selectedRmAssetItemType, value);


                // Choosing NONE clears RemoteUnitUniqueId to null. Any other item type leaves the
                // current id untouched.
                if (_selectedRmAssetItemType == RmAssetItemType.NONE)
                {
                    RemoteUnitUniqueId = null;
                }
            }
        }
        #endregion

        #region DefectExpirationDateTypeList: IEnumerable<RmDefectExpirationFilterType> - RmDefectExpirationType
        /// <summary>
        /// RmDefectExpirationType
        /// </summary>
        public IEnumerable<RmDefectExpirationFilterType> DefectExpirationDateTypeList
        {
            // Options for the defect expiration filter. Storing them has no side effects.
            get { return _defectExpirationDateTypeList; }
            set { SetProperty(ref _defectExpirationDateTypeList, value); }
        }
        #endregion

        #region SelectedDefectExpirationDateType: RmDefectExpirationFilterType - 
        public RmDefectExpirationFilterType SelectedDefectExpirationDateType
        {
            get { return _selectedDefectExpirationDateType; }
            // Plain storage. The selected expiration filter type has no dirty flag or status
            // report in this file.
            set { SetProperty(ref _selectedDefectExpirationDateType, value); }
        }
        #endregion


        #region RmAssetItemText: string - 
        public string RmAssetItemText
        {
            get { return _rmAssetItemText; }
            // Plain storage with no dirty flag. A value here is not counted by this file's filter
            // reports.
            set { SetProperty(ref _rmAssetItemText, value); }
        }
        #endregion

        #region DeliveryMethod:DeliveryMethod - 엑셀 생성시 배송 방법 - DB에 저장되며, 저장되는 데이터는 정수형 값 변환.
        /// <summary>
        /// 엑셀 생성시 배송 방법 - DB에 저장되며, 저장되는 데이터는 정수형 값 변환.
        /// </summary>
        public DeliveryMethod DeliveryMethod
        {
            get { return _deliveryMethod; }
            // Plain storage. No conversion to a number happens in this setter.
            set { SetProperty(ref _deliveryMethod, value); }
        }
        #endregion

        #region SuyPk1: string - 수용가고유번호 채널1...
        /// <summary>
        /// 수용가고유번호 채널1...
        /// </summary>
        public string SuyPk1
        {
            // SuyPk1 through SuyPk5, SuyPkFull, SuyPkMain and SuyPkRm are plain stored strings.
            // None of them sets a dirty flag or sends a status report here.
            get { return _suyPk1; }
            set { SetProperty(ref _suyPk1, value); }
        }
        #endregion

        #region SuyPk2: string - 
        public string SuyPk2
        {
            get { return _suyPk2; }
            set { SetProperty(ref _suyPk2, value); }
        }
        #endregion

        #region SuyPk3: string - 
        public string SuyPk3
        {
            get { return _suyPk3; }
            set { SetProperty(ref _suyPk3, value); }
        }
        #endregion

        #region SuyPk4: string - 
        public string SuyPk4
        {
            get { return _suyPk4; }
            set { SetProperty(ref _suyPk4, value); }
        }
        #endregion

        #region SuyPk5: string - 
        public string SuyPk5
        {
            get { return _suyPk5; }
            set { SetProperty(ref _suyPk5, value); }
        }
        #endregion

        #region SuyPkFull: string - 멀티 수용가의 경우 통합 고유 번호
        /// <summary>
        /// 멀티 수용가의 경우 통합 고유 번호
        /// </summary>
        public string SuyPkFull
        {
            get { return _suyPkFull; }
            set { SetProperty(ref _suyPkFull, value); }
        }
        #endregion

        #region SuyPkMain: string - 
        public string SuyPkMain
        {
            get { return _suyPkMain; }
            set { SetProperty(ref _suyPkMain, value); }
        }
        #endregion

        #region SuyPkRm: string - 멀티 수용가 수용가 고유번호.
        /// <summary>
        /// 멀티 수용가 수용가 고유번호.
        /// </summary>
        public string SuyPkRm
        {
            get { return _suyPkRm; }
            set { SetProperty(ref _suyPkRm, value); }
        }
        #endregion


        #region SuyonggaSearchType: SuyonggaSearchType - 
        /// <summary>
        /// Plain storage. Changing the search type does not re-evaluate any of the customer filters
        /// below.
        /// </summary>
        public SuyonggaSearchType SuyonggaSearchType
        {
            get { return _suyonggaSearchType; }
            set { SetProperty(ref _suyonggaSearchType, value); }
        }
        #endregion


        #region SiGunGuTitle: string - 시군구 타이틀 텍스트
        /// <summary>
        /// 시군구 타이틀 텍스트
        /// </summary>
        public string SiGunGuTitle
        {
            // Label passed to UpdateFilterItemStatus when the district filter changes. It is read
            // at report time, so it must already hold the intended text before the selection
            // changes.
            get { return _siGunGuTitle; }
            set { SetProperty(ref _siGunGuTitle, value); }
        }
        #endregion


        #region SiGunGuList: ObservableCollection<CommonCodeInfoDtoViewModel> - 시군구 목록
        public ObservableCollection<CommonCodeInfoDtoViewModel> SiGunGuList
        {
            get { return _siGunGuList; }
            // Replacing the district list leaves SelectedSiGunGu and its dirty flag unchanged.
            set { SetProperty(ref _siGunGuList, value); }
        }
        #endregion

        #region SelectedSiGunGu: CommonCodeInfoDtoViewModel - 현재 선택한 시군구 (단일선택)
        /// <summary>
        /// 현재 선택한 시군구 (단일선택)
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedSiGunGu
        {
            get { return _selectedSiGunGu; }
            set
            {
                // Decides whether the district filter is active. Null, a dummy placeholder item,
                // or an item whose MstIndex is CommonIndex.NONE leaves it inactive; any other item
                // activates it. Example: switching from a real district to the NONE entry sets
                // IsDirtyBySelectedSiGunGu to false and sends an inactive report under
                // SiGunGuTitle.
                if (SetProperty(ref _selectedSiGunGu, value))
                {
                    if (_selectedSiGunGu is not null)
                    {
                        if (_selectedSiGunGu.IsDummy)
                        {
                            IsDirtyBySelectedSiGunGu = false;
                        }
                        else if (_selectedSiGunGu.MstIndex == CommonIndex.NONE)
                        {
                            IsDirtyBySelectedSiGunGu = false;
                        }
                        else
                        {
                            IsDirtyBySelectedSiGunGu = true;
                        }
                    }
                    else
                    {
                        IsDirtyBySelectedSiGunGu = false;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyBySelectedSiGunGu: bool - 
        public bool IsDirtyBySelectedSiGunGu
        {
            get { return _isDirtyBySelectedSiGunGu; }
            set
            {
                // Change-only report under SiGunGuTitle, skipped while IsDirtyUpdateImplicitly is
                // true.
                if (SetProperty(ref _isDirtyBySelectedSiGunGu, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyBySelectedSiGunGu)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, SiGunGuTitle, 1);
                    }
                }
            }
        }
        #endregion

        #region SuyonggaCustomerNumberTitle: string - 
        public string SuyonggaCustomerNumberTitle
        {
            get { return _suyonggaCustomerNumberTitle; }
            // Label used in the customer number report. It is read when the flag changes, not when
            // the label is stored.
            set { SetProperty(ref _suyonggaCustomerNumberTitle, value); }
        }
        #endregion

        #region SuyonggaCustomerNumber: string - 수용가 번호
        /// <summary>
        /// 수용가 번호
        /// </summary>
        public string SuyonggaCustomerNumber
        {
            get { return _suyonggaCustomerNumber; }
            set
            {
                // Only a real change re-derives the internal value. The display value itself is
                // stored unaltered, so any formatting characters stay in it while
                // SuyonggaCustomerNumberInternal carries the cleaned form.
                if (SetProperty(ref _suyonggaCustomerNumber, value))
                {
                    // 수용가 번호에 자동으로 하이폰('-')이 추가되지 않도록 포맷 처리
                    // WinForm에서 사용하던 프로퍼티 이름을 Controller 단에서 수용가 번호 검색에 그대로 사용하고 있기 때문에..
                    // SuyonggaCustomerNumber을 표시하고, SuyonggaCustomerNumberInternal을 추가하였다.
                    // 서버 측 또는 다른 클라이언트 측에서 수용가 번호 검색이 하이픈 없이 진행될 수 있도록 조치함.
                    // 호출 경로는 다음과 같음. (개체 -> 뷰)
                    // 1) - 1-1) - 1-1-1) 사용자가 IPT 컨트롤에 접근하여 값을 입력 시도
                    //  - 1-1) SuyonggaCustomerNumber에 입력 값을 설정
                    //  - 1-2) 1-1의 값이 변경된 것을 재감지.
                    //  - 1-3) 1-2 수용가번호의 내부 관리 프로퍼티에 숫자 포맷을 제외한 값을 다시 설정 => SuyonggaCustomerNumberInternal
                    //         해당 프로퍼티는 이 ValueChanged 이벤트를 호출하지 않음.
                    // 2) 개체 단에서 직접 SuyonggaCustomerNumber를 호출 시도.
                    SuyonggaCustomerNumberInternal = UtilExtensions.ExtractDigitsOnly(_suyonggaCustomerNumber);
                }
            }
        }
        #endregion

        #region SuyonggaCustomerNumberInternal: string - 내부 사용.
        /// <summary>
        /// 내부 사용.
        /// </summary>
        public string SuyonggaCustomerNumberInternal
        {
            get { return _suyonggaCustomerNumberInternal; }
            set
            {
                // The incoming value is stored first, then trimmed and stripped of '_' and '-'
                // directly in the field, so later reads return the cleaned text. Example: a direct
                // assignment of " 12-34_5 " is trimmed to "12-34_5" and then stored as "12345",
                // which marks the filter active.
                if (SetProperty(ref _suyonggaCustomerNumberInternal, value))
                {
                    if (_suyonggaCustomerNumberInternal != null)
                    {
                        // A null value skips trimming and all the cleaning below, and is treated
                        // as blank when the filter's activity is decided.
                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal?.Trim();
                    }


                    if (!String.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal))
                    {
                        string dial = "-";
                        string emptyString = "_";

                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal.Replace(emptyString, "").Replace(dial, "");
                    }


                    // Activity is judged after cleaning, so a value made only of separators, such
                    // as "-_-", ends up empty and leaves the filter inactive.
                    if (string.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal))
                    {
                        IsDirtyBySuyonggaCustomerNumber = false;
                    }
                    else
                    {
                        IsDirtyBySuyonggaCustomerNumber = true;
                    }
                }
            }
        }
        #endregion

        #region SuyonggaCustomerNumberFormat: string - QuarelixMod.Basic.Utility.UtilExtensions.FormatPhoneNumber
        /// <summary>
        /// QuarelixMod.Basic.Utility.UtilExtensions.FormatPhoneNumber
        /// </summary>
        public string SuyonggaCustomerNumberFormat
        {
            get { return _suyonggaCustomerNumberFormat; }
            // Plain stored format string. The setters in this file do not read it when cleaning
            // the number.
            set { SetProperty(ref _suyonggaCustomerNumberFormat, value); }
        }
        #endregion


        #region IsDirtyBySuyonggaCustomerNumber: bool - 
        public bool IsDirtyBySuyonggaCustomerNumber
        {
            get { return _isDirtyBySuyonggaCustomerNumber; }
            set
            {
                // Change-only report under SuyonggaCustomerNumberTitle.
                if (SetProperty(ref _isDirtyBySuyonggaCustomerNumber, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyBySuyonggaCustomerNumber)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, SuyonggaCustomerNumberTitle, 1);
                    }
                }
            }
        }
        #endregion

        #region SuyonggaManagementNumberTitle: string - 
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            // Label used in the management number report, read when that flag changes.
            set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }
        #endregion

        #region SuyonggaThingNumberTitle: string - 
        public string SuyonggaThingNumberTitle
        {
            get { return _suyonggaThingNumberTitle; }
            // Plain stored label.
            set { SetProperty(ref _suyonggaThingNumberTitle, value); }
        }
        #endregion

        #region SuyonggaManagementNumber: string - 수용가 번호
        /// <summary>
        /// 수용가 번호
        /// </summary>
        public string SuyonggaManagementNumber
        {
            get { return _suyonggaManagementNumber; }
            set
            {
                // Follows the same path as the customer number: only a change pushes the result of
                // ExtractDigitsOnly into the internal property, which then decides the management
                // filter's activity.
                if (SetProperty(ref _suyonggaManagementNumber, value))
                {
                    // 관리 번호에 자동으로 하이폰('-')이 추가되지 않도록 포맷 처리
                    // WinForm에서 사용하던 프로퍼티 이름을 Controller 단에서 수용가 번호 검색에 그대로 사용하고 있기 때문에..
                    // SuyonggaManagementNumber을 표시하고, SuyonggaManagementNumberInternal을 추가하였다.
                    // 서버 측 또는 다른 클라이언트 측에서 수용가 번호 검색이 하이픈 없이 진행될 수 있도록 조치함.
                    SuyonggaManagementNumberInternal = UtilExtensions.ExtractDigitsOnly(_suyonggaManagementNumber);
                }
            }
        }
        #endregion

        #region SuyonggaManagementNumberInternal: string - 
        public string SuyonggaManagementNumberInternal
        {
            get { return _suyonggaManagementNumberInternal; }
            set
            {
                // Same cleaning as the customer number. Trim, then remove '_' and '-' in the
                // field, so "0-1_2" is stored as "012" and activates the filter.
                if (SetProperty(ref _suyonggaManagementNumberInternal, value))
                {
                    if (_suyonggaManagementNumberInternal != null)
                    {
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();
                    }


                    if (!String.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
                    {
                        string dial = "-";
                        string emptyString = "_";

                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(emptyString, "").Replace(dial, "");
                    }


                    // Judged on the cleaned text, so blank or separator-only input deactivates the
                    // management filter.
                    if (string.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
                    {
                        IsDirtyBySuyonggaManagementNumber = false;
                    }
                    else
                    {
                        IsDirtyBySuyonggaManagementNumber = true;
                    }
                }
            }
        }
        #endregion

        #region SuyonggaManagementNumberFormat: string - QuarelixMod.Basic.Utility.UtilExtensions.FormatPhoneNumber
        /// <summary>
        /// QuarelixMod.Basic.Utility.UtilExtensions.FormatPhoneNumber
        /// </summary>
        public string SuyonggaManagementNumberFormat
        {
            get { return _suyonggaManagementNumberFormat; }
            // Plain stored format string, not read by the cleaning in this file.
            set { SetProperty(ref _suyonggaManagementNumberFormat, value); }
        }
        #endregion


        #region IsDirtyBySuyonggaManagementNumber: bool - 
        public bool IsDirtyBySuyonggaManagementNumber
        {
            get { return _isDirtyBySuyonggaManagementNumber; }
            set
            {
                // Change-only report under SuyonggaManagementNumberTitle.
                if (SetProperty(ref _isDirtyBySuyonggaManagementNumber, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyBySuyonggaManagementNumber)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, SuyonggaManagementNumberTitle, 1);
                    }
                }
            }
        }
        #endregion


        #region SuyonggaNameTitle: string - 
        public string SuyonggaNameTitle
        {
            get { return _suyonggaNameTitle; }
            // Label used in the name filter report.
            set { SetProperty(ref _suyonggaNameTitle, value); }
        }
        #endregion


        #region SuyonggaName: string - 수용가 명 or 단말기 고유번호
        /// <summary>
        /// 수용가 명 or 단말기 고유번호
        /// </summary>
        public string SuyonggaName
        {
            get { return _suyonggaName; }
            set
            {
                // Active whenever the name contains any non-whitespace character. Unlike the
                // number fields, the name is not trimmed or cleaned, so the stored text is exactly
                // what was assigned.
                if (SetProperty(ref _suyonggaName, value))
                {
                    if (string.IsNullOrWhiteSpace(_suyonggaName))
                    {
                        IsDirtyBySuyonggaName = false;
                    }
                    else
                    {
                        IsDirtyBySuyonggaName = true;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyBySuyonggaName: bool - 
        public bool IsDirtyBySuyonggaName
        {
            get { return _isDirtyBySuyonggaName; }
            set
            {
                // Change-only report under SuyonggaNameTitle.
                if (SetProperty(ref _isDirtyBySuyonggaName, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyBySuyonggaName)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, SuyonggaNameTitle, 1);
                    }
                }
            }
        }
        #endregion

        #region BunGuList: IEnumerable<string> - 
        public IEnumerable<string> BunGuList
        {
            get { return _bunGuList; }
            // Options for BunGu. BunGu itself is not checked against this list.
            set { SetProperty(ref _bunGuList, value); }
        }
        #endregion

        #region BunGuTitle: string - 
        public string BunGuTitle
        {
            get { return _bunGuTitle; }
            set { SetProperty(ref _bunGuTitle, value); }
        }
        #endregion

        #region BunGu: string - 
        public string BunGu
        {
            get { return _bunGu; }
            set
            {
                // Any non-blank BunGu activates the filter. A null, empty or whitespace-only value
                // deactivates it.
                if (SetProperty(ref _bunGu, value))
                {
                    if (string.IsNullOrWhiteSpace(_bunGu))
                    {
                        IsDirtyByBunGu = false;
                    }
                    else
                    {
                        IsDirtyByBunGu = true;
                    }
                }
            }
        }
        #endregion

        #region IsDirtyByBunGu: bool - 
        public bool IsDirtyByBunGu
        {
            get { return _isDirtyByBunGu; }
            set
            {
                // Change-only report under BunGuTitle.
                if (SetProperty(ref _isDirtyByBunGu, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyByBunGu)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, BunGuTitle, 1);
                    }
                }
            }
        }
        #endregion


        #region MeterUnitNumberTitle: string - 
        public string MeterUnitNumberTitle
        {
            get { return _meterUnitNumberTitle; }
            // Label used in the meter value report.
            set { SetProperty(ref _meterUnitNumberTitle, value); }
        }
        #endregion

        #region MeterUnitNumber: string - 지침 값을 필터 조건으로 설정한 경우.
        /// <summary>
        /// 지침 값을 필터 조건으로 설정한 경우.
        /// </summary>
        public string MeterUnitNumber
        {
            get { return _meterUnitNumber; }
            set
            {
                // Unlike most setters here, the derivation below runs on every assignment, changed
                // or not. The raw value and the dirty flag are therefore recomputed from the
                // current text each time.
                SetProperty(ref _meterUnitNumber, value);

                // Example: "1,234,567" yields "1234567" and activates the filter. A blank value
                // sets the raw number to an empty string, not null, and deactivates it. Only
                // commas are removed, so "1,234.5" becomes "1234.5".
                if (!string.IsNullOrWhiteSpace(_meterUnitNumber))
                {
                    // The raw value is the entered text with commas removed.
                    MeterUnitNumberAsRawNumber = _meterUnitNumber.Replace(",", "");

                    IsDirtyByMeterUnitNumber = true;
                }
                else
                {
                    MeterUnitNumberAsRawNumber = "";

                    IsDirtyByMeterUnitNumber = false;
                }
            }
        }
        #endregion

        #region MeterUnitNumberAsRawNumber: string - 쉼표가 제거된 `필터 지침 값`
        /// <summary>
        /// 쉼표가 제거된 `필터 지침 값`
        /// </summary>
        public string MeterUnitNumberAsRawNumber
        {
            // Kept in step only by the MeterUnitNumber setter. Assigning it directly changes
            // neither MeterUnitNumber nor the dirty flag.
            get { return _meterUnitNumberAsRawNumber; }
            set { SetProperty(ref _meterUnitNumberAsRawNumber, value); }
        }
        #endregion

        #region IsDirtyByMeterUnitNumber: bool - 
        public bool IsDirtyByMeterUnitNumber
        {
            get { return _isDirtyByMeterUnitNumber; }
            set
            {
                // Change-only report under MeterUnitNumberTitle.
                if (SetProperty(ref _isDirtyByMeterUnitNumber, value))
                {
                    bool isItemVallid = false;
                    if (_isDirtyByMeterUnitNumber)
                    {
                        isItemVallid = true;
                    }
                    else
                    {
                        isItemVallid = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                    {
                        UpdateFilterItemStatus(isItemVallid, MeterUnitNumberTitle, 1);
                    }
                }
            }
        }
        #endregion


        #region MeterUnitTypeTitle: string - 
        public string MeterUnitTypeTitle
        {
            get { return _meterUnitTypeTitle; }
            // Label placed first in the meter type rows. It is read when those rows are rebuilt.
            set { SetProperty(ref _meterUnitTypeTitle, value); }
        }
        #endregion

        #region MeterUnitTypeList: ObservableCollection<CommonCodeInfoDtoViewModel> - 
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
        {
            get { return _meterUnitTypeList; }
            // Items whose IsSelected flags define the meter type multi-selection.
            set { SetProperty(ref _meterUnitTypeList, value); }
        }
        #endregion

        #region SelectedMeterUnitTypeList: IEnumerable<CommonCodeInfoDtoViewModel> - 
        public IEnumerable<CommonCodeInfoDtoViewModel> SelectedMeterUnitTypeList
        {
            get
            {
                // Lazily re-filters MeterUnitTypeList by IsSelected on each read, so the counts
                // and names built from it reflect the checkboxes at that moment.
                return MeterUnitTypeList.Where(i => i.IsSelected);
            }
        }
        #endregion

        #region SelectedMeterUnitType: CommonCodeInfoDtoViewModel - 
        public CommonCodeInfoDtoViewModel SelectedMeterUnitType
        {
            get { return _selectedMeterUnitType; }
            set
            {
                if (SetProperty(ref _selectedMeterUnitType, value))
                {
                    // The reset item is recognised when MstIndex is CommonIndex.NONE and MstName
                    // is exactly "-----". Choosing it unchecks every item, clears
                    // IsSmartMeterUnitTypeOnly and marks the filter inactive. This branch runs
                    // only when the selected item actually changes.
                    if (_selectedMeterUnitType != null && _selectedMeterUnitType.MstIndex == CommonIndex.NONE && _selectedMeterUnitType.MstName == "-----")
                    {
                        MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });

                        // 0.6.0.0 - 지자체 스마트 미터링 대응 - 전체 지자체 또는 전체 통신방법
                        IsSmartMeterUnitTypeOnly = false;

                        IsDirtyBySelectedMeterUnitType = false;
                    }
                }


                // The rebuild below runs on every assignment, so re-assigning the same item
                // refreshes the rows, text and count after checkbox changes. After a reset every
                // item is unchecked, so the rebuild leaves only MeterUnitTypeTitle in the rows, a
                // count of 0 and the flag false.
                SelectedMeterUnitTypeListDisplayNameList.Clear();

                if (SelectedMeterUnitTypeList != null)
                {
                    // Example: with types A and B checked, the rows become [MeterUnitTypeTitle, A,
                    // B], the count becomes 2 and the dirty flag becomes true.
                    var selectedItemNameEnumerable = SelectedMeterUnitTypeList.Select(i => i.MstDisplayName);

                    // 선택된 항목 명
                    this.SelectedMeterUnitTypeListDisplayNameList.Add(this.MeterUnitTypeTitle);
                    this.SelectedMeterUnitTypeListDisplayNameList.AddRange(selectedItemNameEnumerable);

                    SelectedMeterUnitTypeListDisplayName = selectedItemNameEnumerable.AggregatedPrint(false, ",", 1, "항목");
                    SelectedMeterUnitTypeListCount = SelectedMeterUnitTypeList.Count();

                    if (!SelectedMeterUnitTypeList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedMeterUnitType = true;
                    }
                    else
                    {
                        IsDirtyBySelectedMeterUnitType = false;
                    }
                }
                else
                {
                    // With no selection sequence, the text and count are reset and the filter is
                    // marked inactive, while the row list stays empty, without the title row.
                    SelectedMeterUnitTypeListDisplayName = null;
                    SelectedMeterUnitTypeListCount = 0;


                    IsDirtyBySelectedMeterUnitType = false;
                }
            }
        }
        #endregion
    }
}
