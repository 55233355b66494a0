/*
 * Resets and refreshes the state of the meter work-information dialog view model. Init rebuilds
 * every selectable list from the main view model, stamps each with a "-----" placeholder, and sets
 * default selections and site-dependent values. RefreshSelectedSuyongga loads the maintenance
 * history for a chosen customer, pushes it into the two sub panels with their latest-photo
 * subtitles, and derives the work-order flags and BuildStatusNow. BuildStatusNow is then read by
 * RefreshWorkResultType. RefreshWorkResult and RefreshWorkPhotoStatus turn the step-success flags
 * into the completion result and the set of photo placeholders to mark.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업정보 뷰모델
    /// </summary>
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        #region 함수

        #region 작업 결과 타입 함수
        /// <summary>
        /// 작업결과 타입 갱신 함수
        /// </summary>
        /// <param name="buildStatus">선택된 수용가의 건축물상태</param>
        public RmInstallMngSaveType RefreshWorkResultType(BuildStatus buildStatus = BuildStatus.NONE, string? remoteUnitKeyOld = null, string? remoteUnitKeyNew = null, MngType mngTypeByLoad = MngType.NONE)
        {
            // The value set here is what the method returns on every call; the arguments and the
            // values read below do not change it.
            var returnResult = RmInstallMngSaveType.설치정보수정;

            buildStatus = BuildStatusNow;
            remoteUnitKeyOld = SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey;

            return returnResult;
        }
        #endregion

        #region 작업 완료 함수
        /// <summary>
        /// 작업 완료 함수
        /// </summary>
        /// <returns></returns>
        public MngRst RefreshWorkResult()
        {
            // Starts at NONE so that any combination other than the three required successes falls
            // through to NONE.
            var returnResult = MngRst.NONE;

            // IsStep1Success is compared with true, so a null counts as not successful. The result
            // becomes 완료 only when steps 1, 3 and 4 are all true. Step 2 is not part of the test.
            if (IsStep1Success == true && IsStep3Success && IsStep4Success)
            {
                returnResult = MngRst.완료;
            }
            else
            {
                returnResult = MngRst.NONE;
            }

            // Stores the result in the bound property as well as returning it, so the view and
            // callers see the same value.
            IsWorkResultGood = returnResult;
            return returnResult;
        }
        #endregion

        #region AS사진 등록 상태 갱신 함수
        /// <summary>
        /// AS사진 등록 상태 갱신 함수
        /// </summary>
        public void RefreshWorkPhotoStatus()
        {
            // Photo registration counts as done only when steps 1 and 3 both succeeded; this flag
            // picks between the finished and hold placeholder groups below.
            AsWorkPhotoRegister = IsStep1Success == true && IsStep3Success;

            // Without an attached-files view model there are no placeholders to mark, so the whole
            // update is skipped.
            if (AttatchedFilesVM is not null)
            {
                IEnumerable<bool>? tempgroup = null;

                // Four groups are chosen from two flags: a close reason gives Close or
                // HoldByClose, anything else gives Replace or HoldByReplace. For example,
                // IsWorkReasonClose true with step 3 failed gives
                // placeholdersMarkedByMeterUnitAsHoldByClose. A null IsWorkReasonClose takes the
                // replace branch.
                if (IsWorkReasonClose == true)
                {
                    if (AsWorkPhotoRegister)
                    {
                        tempgroup = placeHoldersMarkedByMeterUnitAsClose;
                    }
                    else
                    {
                        tempgroup = placeHoldersMarkedByMeterUnitAsHoldByClose;
                    }
                }
                else
                {
                    if (AsWorkPhotoRegister)
                    {
                        tempgroup = placeHoldersMarkedByMeterUnitAsReplace;
                    }
                    else
                    {
                        tempgroup = placeHoldersMarkedByMeterUnitAsHoldByReplace;
                    }
                }

                // Hands the chosen mark pattern to the attached-files view model so it can flag
                // which placeholder names apply.
                AttatchedFilesVM.UpdatePlaceHolderNamesMarkedList(tempgroup);
                // Invokes the data-changed handler directly, with no sender or arguments, so that
                // state depending on the attached files is recomputed after the marks change.
                AttatchedFilesVM_DataChanged(null, null);
            }
        }
        #endregion AS사진 등록 상태 갱신 함수

        #region Public: 초기화(View Model Reset)
        /// <summary>
        /// 초기화(View Model Reset)
        /// </summary>
        public void Init([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // CallerMemberName fills caller with the name of the calling member, so the log shows
            // which code path triggered the reset.
            LogUtil.AddLog($"Init Called: caller={caller}");
            // Captured once so that every date derived in this reset, such as the new meter
            // expiry, comes from the same moment.
            var curRegDt = DateTime.Now;
            MeterUnitNumberTitle = MainVM.MeterUnitNumberTitle;

            switch (EditMode)
            {
                case EditModeType.NEW:
                    break;

                case EditModeType.MODIFY:
                    break;

                case EditModeType.DELETE:
                    break;

                default:
                    break;
            }

            #region 제원 초기화

            #region Public: 계량기실수치 최소값(계량기적산치 기준선) 설정

            // The lowest meter reading value is 1 for the three listed sites and 0 for every other
            // site.
            switch (CustomerSite)
            {
                case ServerCode.SEOUL_CITY:
                case ServerCode.DAEGU_CITY:
                case ServerCode.ULSAN_CITY:
                    meterValueBaseLine = 1;
                    break;

                default:
                    meterValueBaseLine = 0;
                    break;
            }

            #endregion

            #endregion 제원 초기화

            #region 첫 번째 탭: 작업정보

            #region Public: 계량기 작업자 목록 초기화

            // Placeholder entry flagged IsDummy with a null UserID, so it is the only worker until
            // a real list is loaded.
            var userItemInfoTemp = new UserItemInfo
            {
                UserName = "-----",
                UserID = null,
                IsDummy = true
            };

            // The list is cleared first so that repeated resets do not pile up placeholders.
            MeterUnitWorkerList.Clear();
            MeterUnitWorkerList.Add(userItemInfoTemp);
            // Because the placeholder is the only item, the selection starts on it, meaning "no
            // worker chosen".
            MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();

            UserInfoListDictByCompany = MainVM.UserInfoListDictByCompany;

            #endregion

            #region Public: 대상 프로젝트 목록 초기화

            // When the filter's project list is null or empty, this block is skipped and
            // TargetProjectList and SelectedTargetProject keep whatever they held before the
            // reset.
            if (MainVM.QueryFilterByMeterUnitVM.TargetProjectList.IsNullOrEmpty() == false)
            {
                // Drops the filter's own dummy and "select all" entries so only real projects can
                // be chosen here.
                var targetProjectListTemp = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => i.IsDummy == false && i.IsSelectAllDummy == false);
                TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(targetProjectListTemp);
                SelectedTargetProject = TargetProjectList.FirstOrDefault();
            }

            #endregion

            #region Public: 작업관련 특이사항 타입 목록 초기화(Work Type to work kind)

            // The same placeholder shape is used for each common-code list: direct-input type,
            // NONE index, "-----" text, IsDummy set. A new instance is made for each list so they
            // do not share one object.
            var tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // Clear, add the placeholder, then append the source items, so the placeholder is
            // always at index 0.
            WorkTypeList.Clear();
            WorkTypeList.Add(tempCommonCode);

            if (MainVM.CommonCodeByWorkerTypeList.IsNullOrEmpty() == false)
            {
                WorkTypeList.AddRange(MainVM.CommonCodeByWorkerTypeList);
                IsWorkTypeExists = true;
                // True when the source holds at most one code; inside this branch the source is
                // non-empty, so it means exactly one work type.
                IsWorkTypeListHasOnlyItem = MainVM.CommonCodeByWorkerTypeList.Count() <= 1;
            }
            else
            {
                IsWorkTypeExists = false;
            }

            // FirstOrDefault picks the placeholder, so no work type is preselected.
            SelectedWorkType = WorkTypeList.FirstOrDefault();
            #endregion
             
            #region Public: 작업 사유 타입 목록 초기화(Order Case)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            WorkReasonList.Clear();
            WorkReasonList.Add(tempCommonCode);

            if (MainVM.CommonCodeByWorkReasonList.IsNullOrEmpty() == false)
            {
                // Only reasons whose IsNewType is false are offered; if that filter leaves
                // nothing, the list holds just the placeholder.
                var tempCommonCodeNew = MainVM.CommonCodeByWorkReasonList.Where(i => i.IsNewType == false);

                if (tempCommonCodeNew.IsNullOrEmpty() == false)
                {
                    WorkReasonList.AddRange(tempCommonCodeNew);
                }
            }

            SelectedWorkReason = WorkReasonList.FirstOrDefault();
            #endregion

            #region Public: [현재 설치된 계량기] 계량기 타입 목록 초기화(Meter Unit button)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // The current-meter type list is rebuilt the same way: placeholder first, then the
            // meter type codes when there are any.
            MeterUnitTypeList.Clear();
            MeterUnitTypeList.Add(tempCommonCode);

            if (MainVM.CommonCodeByMeterUnitTypeCodeList.IsNullOrEmpty() == false)
            {
                MeterUnitTypeList.AddRange(MainVM.CommonCodeByMeterUnitTypeCodeList);
            }

            MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();

            // The title follows the main view model so both show the same label.
            MeterUnitTypeTitle = MainVM.MeterUnitTypeTitle;
            #endregion

            #endregion

            #region 두 번째 탭: 교체일

            #region Public: 새 계량기 제조 업체 목록 초기화(Meter Unit button > 제조 회사)

            // Placeholder for the manufacturer list; only its model name and dummy flag are set.
            var MeterUnitModelInfoDtoTemp = new MeterUnitModelInfoDtoViewModel
            {
                ModelName = "-----",
                IsDummy = true
            };

            ProductionCompanyList.Clear();
            ProductionCompanyList.Add(MeterUnitModelInfoDtoTemp);

            if (MainVM.MeterUnitModelInfoList.IsNullOrEmpty() == false)
            {
                ProductionCompanyList.AddRange(MainVM.MeterUnitModelInfoList);
            }
            // Selection starts on the placeholder, so no manufacturer is preselected.
            ProductionCompanySelected = ProductionCompanyList.FirstOrDefault();

            #region Public: 새 계량기 타입 목록 초기화(New Meter button)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // Filled from the same meter type codes as MeterUnitTypeList but kept as a separate
            // collection, so the new meter's type and the current meter's type are selected
            // independently.
            MeterUnitTypeAsNewList.Clear();
            MeterUnitTypeAsNewList.Add(tempCommonCode);

            if (MainVM.CommonCodeByMeterUnitTypeCodeList.IsNullOrEmpty() == false)
            {
                MeterUnitTypeAsNewList.AddRange(MainVM.CommonCodeByMeterUnitTypeCodeList);
            }

            MeterUnitTypeAsNewSelected = MeterUnitTypeAsNewList.FirstOrDefault();
            #endregion

            #endregion

            #region Public: 계량기 구경 목록 초기화(Meter Unit button > 계량기 구경)

            // Placeholder for the caliber list; like the others, it sits first and is the default
            // selection.
            var MeterCaliberInfoDtoTemp = new MeterCaliberInfoDtoViewModel
            {
                MeterCaliberName = "-----",
                IsDummy = true
            };

            CaliberTypeList.Clear();
            CaliberTypeList.Add(MeterCaliberInfoDtoTemp);

            if (MainVM.MeterCaliberInfoList.IsNullOrEmpty() == false)
            {
                CaliberTypeList.AddRange(MainVM.MeterCaliberInfoList);
            }
            SelectedCaliberType = CaliberTypeList.FirstOrDefault();

            #endregion

            #region Public: 새 계량기의 건축물 사용용도 목록 초기화(New Meter checklist)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // Building-use choices for the new meter, placeholder first.
            BuildingUseList.Clear();
            BuildingUseList.Add(tempCommonCode);

            if (MainVM.CommonCodeByBuildingUseList.IsNullOrEmpty() == false)
            {
                BuildingUseList.AddRange(MainVM.CommonCodeByBuildingUseList);
            }

            BuildingUseSelected = BuildingUseList.FirstOrDefault();

            #endregion

            #region Public: 기 계량기에서 동파 상태 여부 목록 초기화(Meter Unit checklist)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // Frozen or burst reason choices for the existing meter, placeholder first.
            FrozenBurstReasonList.Clear();
            FrozenBurstReasonList.Add(tempCommonCode);

            if (MainVM.CommonCodeByFrozenBurstReasonList.IsNullOrEmpty() == false)
            {
                FrozenBurstReasonList.AddRange(MainVM.CommonCodeByFrozenBurstReasonList);
            }

            FrozenBurstReasonSelected = FrozenBurstReasonList.FirstOrDefault();

            #endregion

            #region Public: 기 계량기에서 연체값 목록 초기화(Meter Unit checklist)

            tempCommonCode = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // Lagging type choices for the existing meter, placeholder first.
            LaggingTypeList.Clear();
            LaggingTypeList.Add(tempCommonCode);

            if (MainVM.CommonCodeByLaggingTypeList.IsNullOrEmpty() == false)
            {
                LaggingTypeList.AddRange(MainVM.CommonCodeByLaggingTypeList);
            }

            LaggingTypeSelected = LaggingTypeList.FirstOrDefault();

            #endregion

            #region Public: 새 계량기 유효기한 값 초기화(New Meter checklist)

            // Expiry defaults to eight years after the reset moment, then two days earlier, all
            // taken from the single timestamp captured at the start of Init.
            NewMeterExpireDate = curRegDt.AddYears(8).AddDays(-2);

            #endregion

            #endregion

            #region 세 번째 탭: 작업완료

            #region Public: AS 고장 유형 목록 초기화 (완료 시 필요)

            // These completion lists get no placeholder. The fault reason defaults to the first
            // real item, or null when the list is empty. ToList throws if the source list is null.
            AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.ToList();
            AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();

            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.ToList();
            // The handling choice starts empty so the user must pick one explicitly.
            AsFaultHandleSelected = null;

            #endregion

            #region Public: 조사항목 목록 초기화 (완료 시 필요)
            AbnormalItemList = MainVM.CommonCodeByMeterUnitRemarkList.ToList();
            // Preselects the item flagged as the default note type; if none is flagged, nothing is
            // selected.
            AbnormalItemSelect = AbnormalItemList.FirstOrDefault(i => i.IsDefaultNoteIdxType == true);
            #endregion

            #region Public: AS 상세 유형(미터 종류) 목록 초기화 (완료 시 필요) by CommonCodeByAsList
            // Keeps only non-null codes with a blank inner management code, and leaves the
            // selection empty.
            AsTypeByCommonCodeList = MainVM.CommonCodeByAsTypeList.Where(i => i is not null && string.IsNullOrWhiteSpace(i.MstInnerMngCode));
            AsTypeByCommonCodeSelected = null;
            #endregion

            #endregion
        }
        #endregion Public: 초기화(View Model Reset)

        #region Private: 선택 수용가 정보 재설정 함수
        /// <summary>
        /// 선택 수용가 정보 재설정 함수
        /// 수용가별 이력-사진을 조회한 후, 하위 패널과 작업 오더 상태를 갱신
        /// </summary>
        /// <param name="suyonggaTotalInfo"></param>
        private async void RefreshSelectedSuyongga(SuyonggaTotalInfoDtoViewModel? suyonggaTotalInfo = null)
        {
            // Nothing is refreshed unless a customer with a non-blank main key is supplied; the
            // panels and flags keep their previous state in that case.
            if (suyonggaTotalInfo is null || suyonggaTotalInfo.SuyonggaInfo is null
                || string.IsNullOrWhiteSpace(suyonggaTotalInfo.SuyonggaInfo.SuyPkMain))
            {
                return;
            }
            ProjectSearchType projectSearchTypeBySuyonggaMaintenanceThumbnailList = ProjectSearchType.전체;
            // Passed to the history query as false, so this refresh never runs as the first query.
            var isFirstQuery = false;

            if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() == true
                && suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty() == true)
            {
                projectSearchTypeBySuyonggaMaintenanceThumbnailList = ProjectSearchType.전체;
            }
            else if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() == true)
            {
                projectSearchTypeBySuyonggaMaintenanceThumbnailList = ProjectSearchType.원격단말기사업;
            }
            else if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty() == true)
            {
                projectSearchTypeBySuyonggaMaintenanceThumbnailList = ProjectSearchType.계량기사업;
            }
            // This assignment runs after the branches above, so the query below is always made
            // with 전체.
            projectSearchTypeBySuyonggaMaintenanceThumbnailList = ProjectSearchType.전체;

            // 수용가별 이력-사진 가져오기
            await QuerySuyonggaMaintenanceTotalHistoryResult(
                suyonggaTotalInfo,
                projectSearchTypeBySuyonggaMaintenanceThumbnailList,
                isFirstQuery);

            #region 하위 패널 - 계량기-수용가
            /***************
             * subPanelBySuyonggaVM
             ***************/
            var subPanelBySuyonggaVM = SubPanelBySuyonggaVM;
            // The query has completed by this point, so the sub panel reads the customer's history
            // lists after it.
            subPanelBySuyonggaVM.SuyonggaTotalInfo = suyonggaTotalInfo;

            if (subPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM is not null)
            {
                if (subPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() == false)
                {
                    // Sorting the save times in descending order and taking the first gives the
                    // latest one. For example, save times on the 3rd and the 9th of a month give a
                    // subtitle showing the 9th, formatted as yyyy-MM-dd.
                    var lastRegDt = subPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    subPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {lastRegDt:yyyy-MM-dd})";
                }
                else
                {
                    // With no history, the subtitle is cleared rather than left over from a
                    // previously selected customer.
                    subPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }

            if (subPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM is not null)
            {
                // The metering-unit photo panel uses the per-meter-unit history list, while the
                // remote-unit panel above uses the general thumbnail list.
                if (subPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty() == false)
                {
                    var lastRegDt = subPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    subPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {lastRegDt:yyyy-MM-dd})";
                }
                else
                {
                    subPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }
            #endregion

            #region 하위 패널 - 원격검침장치-수용가
            /***************
             * subPanelByRemoteUnitVM
             ***************/
            var subPanelByRemoteUnitVM = SubPanelByRemoteUnitVM;
            // The remote-unit sub panel gets the same customer object, but only its remote-unit
            // photo subtitle is set.
            subPanelByRemoteUnitVM.SuyonggaTotalInfo = suyonggaTotalInfo;
            if (subPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM is not null)
            {
                if (subPanelByRemoteUnitVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() == false)
                {
                    var lastRegDt = subPanelByRemoteUnitVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    subPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {lastRegDt:yyyy-MM-dd})";
                }
                else
                {
                    subPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }
            
            #endregion

            #region 수용가에 대한 건축물 상태
            // Falls back to NONE when the customer has no project record; RefreshWorkResultType
            // reads this value.
            BuildStatusNow = suyonggaTotalInfo.ProjectSuyonggaInfo?.BuildStatus ?? BuildStatus.NONE;
            #endregion

            #region 화면 표시: 기타
            var historyByMeterUnitMaintenanceDtoViewModel = suyonggaTotalInfo.HistoryByMeterUnitMaintenance;
            var projectCompanyInfoByMeterUnit = suyonggaTotalInfo.ProjectCompanyInfoByMeterUnit;
            
            // With no meter maintenance history there is no work order, no export, and no
            // management type.
            if (historyByMeterUnitMaintenanceDtoViewModel is null)
            {
                IsWorkOrderExists = false;
                IsWorkOrderExistsByOtherCompany = false;
                IsDataOut = false;

                WorkAddMngType = MngType.NONE;
            }
            else
            {
                // A blank customer mapping key means no work order, but the export flag below is
                // still computed from the history.
                if (string.IsNullOrWhiteSpace(historyByMeterUnitMaintenanceDtoViewModel.MeterSuyonggaMapKey) == true)
                {
                    IsWorkOrderExists = false;
                    IsWorkOrderExistsByOtherCompany = false;

                    WorkAddMngType = MngType.NONE;
                }
                else
                {
                    IsWorkOrderExists = true;

                    // Only an order in the 할당 status can count as belonging to another company.
                    if (historyByMeterUnitMaintenanceDtoViewModel.MeterStatus != MeterStatus.할당)
                    {
                        IsWorkOrderExistsByOtherCompany = false;
                    }
                    else
                    {
                        if (projectCompanyInfoByMeterUnit == null)
                        {
                            IsWorkOrderExistsByOtherCompany = false;
                        }
                        else
                        {
                            // The other-company flag is set only for a user with AsCompanyRole
                            // whose company ID differs from the order's build company. For
                            // example, company IDs A and B give true, and A and A give false.
                            // Users without that role always get false.
                            if (UserInfo.AsCompanyRole)
                            {
                                if (projectCompanyInfoByMeterUnit.BuildCompanyId != UserInfo.CompanyID)
                                {
                                    IsWorkOrderExistsByOtherCompany = true;
                                }
                                else
                                {
                                    IsWorkOrderExistsByOtherCompany = false;
                                }
                            }
                            else
                            {
                                IsWorkOrderExistsByOtherCompany = false;
                            }
                        }
                    }

                    // The work management type is taken from the history only when a work order
                    // exists.
                    WorkAddMngType = historyByMeterUnitMaintenanceDtoViewModel.MngType;
                }

                // Any non-blank export date marks the data as already exported.
                if (string.IsNullOrWhiteSpace(historyByMeterUnitMaintenanceDtoViewModel.DataOutDt) == true)
                {
                    IsDataOut = false;
                }
                else
                {
                    IsDataOut = true;
                }
            }
            #endregion
        }
        #endregion Private: 선택 수용가 정보 재설정 함수

        #endregion 함수
    }
}
