/*
 * Builds the lookup lists, panel slots and notification flags that the main window view model
 * exposes for binding. Each common-code list filters CommonCodeList down to one MstIndex group and
 * sorts it by MstDisplayName, and some narrow further by per-entry flags. The four action-type
 * sub-lists start from CommonCodeByAsTypeList instead. The side panel and overall view model
 * properties are plain slots set through SetProperty, and menu selections are written back to
 * AppConfig. HasNewStatNoti is shared state: the alarm setter recomputes it and copies it to
 * MainWindowSidePanelVM, while the label-value setters can only turn it on.
 */
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using LanvoRix;
using DorleZo;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        // StatClass: 공통코드 가공- 고장 처리내역(원격)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleOnRemoteUnitList
        {
            get
            {
                // The query is lazy, so each read of this getter filters CommonCodeList as it
                // stands at that moment. An entry whose IsAsReqTypeRemoteUnit is null matches
                // neither this list nor the meter list below, because both `== true` and `==
                // false` are false for null.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsReqTypeRemoteUnit == true)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 고장 처리내역(미터)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleOnMeterUnitList
        {
            get
            {
                // Entries with the remote flag set to false go here and entries with true go to
                // the list above. Entries with a null flag are left out of both.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsReqTypeRemoteUnit == false)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 고장 유형 및 처리방법(원격)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleByReRegisterOnRemoteUnitList
        {
            get
            {
                // This list splits on a different flag from the two lists above. One fault reason
                // can therefore appear in the remote or meter list and also in this re-register
                // list.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsFaultReasonHandleByReRegisterOnRemoteUnit == true)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 고장 유형 및 처리방법(미터)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleByReRegisterOnMeterUnitList
        {
            get
            {
                // This list takes the entries whose re-register flag compares equal to false.
                // Together with the list above, it splits fault reasons by that flag alone.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsFaultReasonHandleByReRegisterOnRemoteUnit == false)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 고장 유형 및 처리방법(처리불능)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleByUnresolvableList
        {
            get
            {
                // This list ignores the remote and re-register flags. An unresolvable entry
                // therefore also shows in whichever other fault-reason lists its flags pick.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsFaultReasonHandleByUnresolvable)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 고장 유형 및 처리방법(미터수량조정)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleByMeterFilterList
        {
            get
            {
                // `!= true` lets both false and null through. This keeps meter entries and entries
                // with no remote setting, and drops any entry flagged for re-registering on the
                // remote unit. Example: a reason with remote flag null and re-register flag false
                // appears here, but in neither the remote nor the meter fault-reason list.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsFaultReason && i.IsAsReqTypeRemoteUnit != true && i.IsAsFaultReasonHandleByReRegisterOnRemoteUnit != true)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- OFF-MODE 회수장소
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRmUnitRecallLocationList
        {
            get
            {
                // This list holds one MstIndex group with no extra flag filter. Like the other
                // lists, it is rebuilt on every read, so a replaced or refilled CommonCodeList
                // shows up at the next binding refresh.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.RmUnitRecallLocation)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 신청자유형
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByWorkerTypeList
        {
            get
            {
                // This list reads the WorkDivision group, not a group named after the property. A
                // search by group must use CommonIndex.WorkDivision.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.WorkDivision)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 신청자구분
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByWorkReasonList
        {
            get
            {
                // This list reads WorkReason, while the list below reads the separate WorkReason2
                // group. The two lists never share entries through this filter.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.WorkReason)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 신청자구분2
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByWorkerReason2List
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.WorkReason2)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 작업취소사유
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByJobCancelReasonList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.JobCancelReason)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 조치유형
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsTypeList
        {
            get
            {
                // This is the base for the four action-type sub-lists below. They filter this
                // already sorted sequence and sort again by the same key, so their order matches
                // this one.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AsType)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 조치유형(원격)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsTypeOnRemoteUnitList
        {
            get
            {
                // The chain stays lazy through this property, so these sub-lists see any change to
                // CommonCodeList on their next read.
                return CommonCodeByAsTypeList
                    .Where(i => i.IsAsReqTypeRemoteUnit == true)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 조치유형(미터)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsTypeOnMeterUnitList
        {
            get
            {
                return CommonCodeByAsTypeList
                    .Where(i => i.IsAsReqTypeRemoteUnit == false)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 조치유형(TBD)
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsTypeOnTbdList
        {
            get
            {
                // `is null` catches the entries left out of both the remote and meter lists above.
                // Together, those two lists and this one cover every action type exactly once.
                return CommonCodeByAsTypeList
                    .Where(i => i.IsAsReqTypeRemoteUnit is null)
                    .OrderBy(i => i.MstDisplayName);
            }
        }
        // StatClass: 공통코드 가공- 조치유형(미터설비장비) 
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsTypeOnMeterUnitEquipList
        {
            get
            {
                // This list ignores the remote flag. An entry with either the valve or the box
                // flag set is listed here and also in one of the three lists above.
                return CommonCodeByAsTypeList
                    .Where(i => i.IsAsReqTypeMeterUnitEquipByValve || i.IsAsReqTypeMeterUnitEquipByBox)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 미터 교체 사유
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterReplaceReasonList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.MeterReplaceReason)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 미터 설치구분
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterInstallDivisionList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.MeterInstallDivision)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 기관코드
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAgencyCodeList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.AgencyCode)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 건축용도
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByBuildingUseList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.BuildingUse)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 동파 원인
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByFrozenBurstReasonList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.FrozenBurstReason)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 기밀성 종류
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByLaggingTypeList
        {
            get
            {
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.LaggingType)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        // StatClass: 공통코드 가공- 계량기형식
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeteringCodeList
        {
            get
            {
                // This list reads the MeterType group even though the property is named for
                // metering codes.
                return CommonCodeList
                    .Where(i => i.MstIndex == CommonIndex.MeterType)
                    .OrderBy(i => i.MstDisplayName);
            }
        }

        /// <summary>
        /// These visibility flags are stored through SetProperty only. Nothing else in this class
        /// reacts when they change.
        /// </summary>
        public bool IsMiniViewVisible
        {
            get => _isMiniViewVisible;
            set => SetProperty(ref _isMiniViewVisible, value);
        }

        public bool IsMiniViewSubInfoVisible
        {
            get => _isMiniViewSubInfoVisible;
            set => SetProperty(ref _isMiniViewSubInfoVisible, value);
        }

        /// <summary>
        /// Each side panel slot below holds one view model per menu area. These properties only
        /// store and announce the instance they are given.
        /// </summary>
        public ProjectProgressSidePanelViewModel ProgressStatusSidePanelVM
        {
            get => _progressStatusSidePanelVM;
            set => SetProperty(ref _progressStatusSidePanelVM, value);
        }

        public ProjectManagementSidePanelViewModel ProjectManagementSidePanelVM
        {
            get => _projectManagementSidePanelVM;
            set => SetProperty(ref _projectManagementSidePanelVM, value);
        }

        public BuildStatusSidePanelViewModel BuildStatusSidePanelVM
        {
            get => _buildStatusSidePanelVM;
            set => SetProperty(ref _buildStatusSidePanelVM, value);
        }

        public MeterManagementSidePanelViewModel MeterManagementSidePanelVM
        {
            get => _meterManagementSidePanelVM;
            set => SetProperty(ref _meterManagementSidePanelVM, value);
        }

        public CommunicationManagementSidePanelViewModel CommunicationManagementSidePanelVM
        {
            get => _communicationManagementSidePanelVM;
            set => SetProperty(ref _communicationManagementSidePanelVM, value);
        }

        public MaintenanceManagementSidePanelViewModel MaintenanceManagementSidePanelVM
        {
            get => _maintenanceManagementSidePanelVM;
            set => SetProperty(ref _maintenanceManagementSidePanelVM, value);
        }

        public RemoteUniitManagementSidePanelViewModel RemoteUniitManagementSidePanelVM
        {
            get => _remoteUniitManagementSidePanelVM;
            set => SetProperty(ref _remoteUniitManagementSidePanelVM, value);
        }

        public VulnerableClassManagementSidePanelViewModel VulnerableClassManagementSidePanelVM
        {
            get => _vulnerableClassManagementSidePanelVM;
            set => SetProperty(ref _vulnerableClassManagementSidePanelVM, value);
        }

        public MeterUniitManagementOverallSidePanelViewModel MeterUniitManagementSidePanelVM
        {
            get => _meterUniitManagementSidePanelVM;
            set => SetProperty(ref _meterUniitManagementSidePanelVM, value);
        }

        public ProjectProgressOverallViewModel ProjectProgressOverallVM
        {
            get => _projectProgressOverallVM;
            set => SetProperty(ref _projectProgressOverallVM, value);
        }

        public ProjectManagementOverallViewModel ProjectManagementOverallVM
        {
            get => _projectManagementOverallVM;
            set => SetProperty(ref _projectManagementOverallVM, value);
        }

        public BuildStatusOverallViewModel BuildStatusOverallVM
        {
            get => _buildStatusOverallVM;
            set => SetProperty(ref _buildStatusOverallVM, value);
        }

        /// <summary>
        /// The property names do not always match their types: MeterHistoryOverallVM holds a
        /// MeterManagementOverallViewModel, and MeterUnitOverallVM holds a
        /// MeterUnitWorkOverallViewModel.
        /// </summary>
        public MeterManagementOverallViewModel MeterHistoryOverallVM
        {
            get => _meterHistoryOverallVM;
            set => SetProperty(ref _meterHistoryOverallVM, value);
        }

        public CommunicationManagementOverallViewModel CommunicationManagementOverallVM
        {
            get => _communicationManagementOverallVM;
            set => SetProperty(ref _communicationManagementOverallVM, value);
        }

        public MaintenanceManagementOverallViewModel MaintenanceManagementOverallVM
        {
            get => _maintenanceManagementOverallVM;
            set => SetProperty(ref _maintenanceManagementOverallVM, value);
        }

        public RemoteUnitOverallViewModel RemoteUnitOverallVM
        {
            get => _remoteUnitOverallVM;
            set => SetProperty(ref _remoteUnitOverallVM, value);
        }

        public VulnerableClassOverallViewModel VulnerableClassOverallVM
        {
            get => _vulnerableClassOverallVM;
            set => SetProperty(ref _vulnerableClassOverallVM, value);
        }

        public MeterUnitWorkOverallViewModel MeterUnitOverallVM
        {
            get => _meterUnitOverallVM;
            set => SetProperty(ref _meterUnitOverallVM, value);
        }

        public BaseFunctionMenuItemViewModel<MenuType> CurrentTotalMenuItem
        {
            get => _currentTotalMenuItem;
            set
            {
                // The AppConfig write happens only when SetProperty reports a change. Assigning
                // the same item again leaves the saved menu untouched.
                if (SetProperty(ref _currentTotalMenuItem, value))
                {
                    // With no AppConfig, the new item is still stored and announced, and only the
                    // save step is skipped.
                    if (AppConfig is null)
                        return;
                    // A null selection is saved as MenuType.NONE, not left at the
                    // previous menu. The next start then does not reopen a menu that was cleared.
                    if (_currentTotalMenuItem is not null)
                        AppConfig.LastAccessTotalMenuType = _currentTotalMenuItem.MenuID;
                    else
                        AppConfig.LastAccessTotalMenuType = MenuType.NONE;
                }
            }
        }

        public BaseFunctionMenuItemViewModel<MenuType> LastAccessMenuItem
        {
            get => _lastAccessMenuItem;
            set
            {
                // This follows the same save rule as CurrentTotalMenuItem but writes to
                // LastAccessMenuType, so the total menu and the last opened menu are kept as two
                // separate settings. A null item is recorded as MenuType.NONE.
                if (SetProperty(ref _lastAccessMenuItem, value))
                {
                    if (AppConfig is null)
                        return;
                    if (_lastAccessMenuItem is not null)
                        AppConfig.LastAccessMenuType = _lastAccessMenuItem.MenuID;
                    else
                        AppConfig.LastAccessMenuType = MenuType.NONE;
                }
            }
        }

        public BaseFunctionMenuItemGroupViewModel<MenuType> FunctionMenuItemGroupVM
        {
            get => _functionMenuItemGroupVM;
            set => SetProperty(ref _functionMenuItemGroupVM, value);
        }

        /// <summary>
        /// The field starts false, so the query counts as not yet successful until something sets
        /// this property.
        /// </summary>
        private bool _isStatNotiQuerySuccess = false;
        public bool IsStatNotiQuerySuccess
        {
            get => _isStatNotiQuerySuccess;
            set => SetProperty(ref _isStatNotiQuerySuccess, value);
        }

        /// <summary>
        /// This flag is shared by the setters below. CommonMiniViewAlarmVM overwrites it outright,
        /// while the six label-value setters only OR into it.
        /// </summary>
        public bool HasNewStatNoti
        {
            get => _hasNewStatNoti;
            set => SetProperty(ref _hasNewStatNoti, value);
        }

        public CommonMiniViewAlarmDtoViewModel CommonMiniViewAlarmVM
        {
            get => _commonMiniViewAlarmVM;
            set
            {
                if (SetProperty(ref _commonMiniViewAlarmVM, value))
                {
                    // The flag is recomputed from scratch: a null alarm or an empty list gives
                    // false; otherwise the flag is true when any entry has IsNew. This can clear a
                    // true value raised earlier by a label-value setter. Example: SystemStatNotiVM
                    // arrives with HasNew true and sets the flag to true; then an alarm arrives
                    // whose entries all have IsNew false, and the flag drops back to false.
                    if (_commonMiniViewAlarmVM is null)
                        HasNewStatNoti = false;
                    else if (_commonMiniViewAlarmVM.AlarmStatusInfoList.IsNullOrEmpty())
                        HasNewStatNoti = false;
                    else
                        HasNewStatNoti = _commonMiniViewAlarmVM.AlarmStatusInfoList.Any(i => i.IsNew);

                    // The side panel receives the same alarm object and the flag value computed
                    // just above. The label-value setters do not push to it, so the side panel's
                    // flag follows HasNewStatNoti only at alarm assignments.
                    if (MainWindowSidePanelVM is not null)
                    {
                        MainWindowSidePanelVM.CommonMiniViewAlarmVM = _commonMiniViewAlarmVM;
                        MainWindowSidePanelVM.HasNewStatNoti = HasNewStatNoti;
                    }
                }
            }
        }

        public LabelValueItemViewModel SystemStatNotiVM
        {
            get => _systemStatNotiVM;
            set
            {
                // `?.HasNew == true` treats a null view model as having nothing new, and `|=`
                // keeps any earlier true. This setter can raise the flag but never lower it.
                // Example: with the flag false, assigning an item whose HasNew is true makes it
                // true; assigning another item whose HasNew is false leaves it true.
                if (SetProperty(ref _systemStatNotiVM, value))
                    HasNewStatNoti |= _systemStatNotiVM?.HasNew == true;
            }
        }

        public LabelValueItemViewModel JobRequestStatNotiVM
        {
            get => _jobRequestStatNotiVM;
            set
            {
                // This uses the same raise-only rule as SystemStatNotiVM. Assigning null stores
                // null and leaves HasNewStatNoti as it was.
                if (SetProperty(ref _jobRequestStatNotiVM, value))
                    HasNewStatNoti |= _jobRequestStatNotiVM?.HasNew == true;
            }
        }

        public LabelValueItemViewModel AfterServiceRequestStatNotiVM
        {
            get => _afterServiceRequestStatNotiVM;
            set
            {
                // The flag is only ORed, and only when SetProperty reports a change. Reassigning
                // the same instance after its HasNew turns true therefore does not raise the flag.
                if (SetProperty(ref _afterServiceRequestStatNotiVM, value))
                    HasNewStatNoti |= _afterServiceRequestStatNotiVM?.HasNew == true;
            }
        }

        public LabelValueItemViewModel CommDownStatNotiVM
        {
            get => _commDownStatNotiVM;
            set
            {
                // This follows the same rule as the setters above, so new comm-down items add to
                // the shared flag without clearing news from other sources.
                if (SetProperty(ref _commDownStatNotiVM, value))
                    HasNewStatNoti |= _commDownStatNotiVM?.HasNew == true;
            }
        }

        public LabelValueItemViewModel OperationAbnormalStatNotiVM
        {
            get => _operationAbnormalStatNotiVM;
            set
            {
                // This follows the same raise-only rule. Only the CommonMiniViewAlarmVM setter
                // lowers HasNewStatNoti in this code.
                if (SetProperty(ref _operationAbnormalStatNotiVM, value))
                    HasNewStatNoti |= _operationAbnormalStatNotiVM?.HasNew == true;
            }
        }

        public LabelValueItemViewModel LeakageAssumptionStatNotiVM
        {
            get => _leakageAssumptionStatNotiVM;
            set
            {
                // This is the last of the six label-value sources. Like the others, it raises
                // HasNewStatNoti but does not copy it to MainWindowSidePanelVM.
                if (SetProperty(ref _leakageAssumptionStatNotiVM, value))
                    HasNewStatNoti |= _leakageAssumptionStatNotiVM?.HasNew == true;
            }
        }
    }
}
