/*
 * Holds the bindable state of a dialog for recording meter-unit work, and most setters push their
 * effects onto other properties. Picking a target project fills CompanyList and picks a company.
 * The company's BuildCompanyId then rebuilds the worker list, which always starts with a dummy
 * entry. Picking a work reason narrows and preselects the fault reason and fault handle lists and
 * sets IsWorkReasonClose, which switches the work add type, the attached-files setup and which
 * steps are enabled. Several selection setters recompute the four step-success flags from the
 * shared error fields. TargetProjectList, UserInfoListDictByCompany, the code lists, MainVM and
 * SelectedSuyongga must be in place before the selections that read them are assigned.
 */
using LanvoRix;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// The switch runs on every assignment, even when the value is unchanged, because the
        /// SetProperty result is not checked. NEW, MODIFY and the default case set only the
        /// read-only, positional and delete flags, so the add, capture, guide and show flags keep
        /// whatever values they already had.
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                SetProperty(ref _editMode, value);

                switch (_editMode)
                {
                    // View mode turns off every editing action on the attachments, clears the add
                    // button title and leaves only file viewing enabled.
                    case EditModeType.VIEW:
                        AttatchedFilesVM.IsReadOnly = true;
                        AttatchedFilesVM.IsPositional = true;
                        AttatchedFilesVM.IsFileDeleteEnabled = false;
                        AttatchedFilesVM.IsFileAddEnabled = false;
                        AttatchedFilesVM.IsScreenCaptureEnabled = false;
                        AttatchedFilesVM.IsConstraintGuideEnabled = false;
                        AttatchedFilesVM.AddButtonTitle = null;
                        AttatchedFilesVM.IsFileShowEnabled = true;
                        EditModeDisplay = "상세보기";
                        break;

                    // NEW and MODIFY set the same attachment flags and differ only in the label
                    // they store.
                    case EditModeType.NEW:
                        AttatchedFilesVM.IsReadOnly = false;
                        AttatchedFilesVM.IsPositional = true;
                        AttatchedFilesVM.IsFileDeleteEnabled = true;
                        EditModeDisplay = "등록";
                        break;

                    case EditModeType.MODIFY:
                        AttatchedFilesVM.IsReadOnly = false;
                        AttatchedFilesVM.IsPositional = true;
                        AttatchedFilesVM.IsFileDeleteEnabled = true;
                        EditModeDisplay = "수정";
                        break;

                    default:
                        AttatchedFilesVM.IsReadOnly = false;
                        AttatchedFilesVM.IsPositional = true;
                        AttatchedFilesVM.IsFileDeleteEnabled = true;
                        EditModeDisplay = "";
                        break;

                }
            }
        }

        /// <summary>
        /// The SelectedSuyongga setter puts this label in parentheses in TitleText, so EditMode
        /// must be set before the consumer is chosen or the title keeps the old label.
        /// </summary>
        public string EditModeDisplay
        {
            get => _editModeDisplay;
            set => SetProperty(ref _editModeDisplay, value);
        }

        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }
        /// <summary>
        /// Rebuilds the worker list on every assignment, even with the same id, and always resets
        /// the worker selection. For example, id 0 leaves only the dummy entry, and id 7 with three
        /// users gives four entries with the dummy selected.
        /// </summary>
        public int SelectedCompanyId
        {
            get => _selectedCompanyId;
            set
            {
                SetProperty(ref _selectedCompanyId, value);

                MeterUnitWorkerList.Clear();

                // The placeholder has a null UserID and IsDummy set, so it is always first in the
                // list and always the default selection.
                var worker = new UserItemInfo { UserName = "-----", UserID = null, IsDummy = true };
                MeterUnitWorkerList.Add(worker);

                // The dictionary is read only for a positive id, so id 0 or a missing key leaves
                // just the placeholder, and an unknown company never throws.
                if (_selectedCompanyId > 0 && UserInfoListDictByCompany.TryGetValue(_selectedCompanyId, out var infos))
                {
                    MeterUnitWorkerList.AddRange(infos);
                }

                // This always picks the placeholder, so changing the company drops any earlier
                // worker choice.
                MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();
            }
        }
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }
        /// <summary>
        /// Runs the cascade only when the reference actually changes, so reassigning the same
        /// project does not rebuild CompanyList.
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (_selectedTargetProject != null)
                    {
                        SelectedProjectId = _selectedTargetProject.Payload.ProjectId;

                        // The Cast throws when ToList runs if any child node is not a company
                        // node.
                        CompanyList = _selectedTargetProject.ChildrenNodeItems
                                                .Cast<TreeViewItemByProjectCompanyInfoViewModel>()?
                                                .ToList();

                        if (CompanyList.IsNullOrEmpty())
                        {
                            SelectedCompany = null;
                        }
                        else
                        {
                            // 기본선택으로 저장함
                            var selectedCompany = CompanyList.FirstOrDefault();

                            // For a user in the company role, the default becomes the company
                            // whose CompanyId matches the user's CompanyID. If none matches, the
                            // selection is null instead of falling back to the first entry.
                            if (UserInfo.AsCompanyRole == true)
                            {
                                selectedCompany = CompanyList.FirstOrDefault(i => i.Payload.CompanyId == UserInfo.CompanyID);
                            }

                            // This assignment cascades through SelectedCompanyId into the worker
                            // list.
                            SelectedCompany = selectedCompany;
                        }
                    }
                    else
                    {
                        // If SelectedCompany is already null, its setter sees no change, so
                        // SelectedCompanyId and the worker list are not reset here.
                        SelectedProjectId = 0;
                        CompanyList = null;
                        SelectedCompany = null;
                    }
                }
            }
        }

        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }
        /// <summary>
        /// Passes BuildCompanyId down, not the CompanyId used for the role match. Null, a missing
        /// payload or a dummy node all give 0, which leaves only the placeholder worker, but only
        /// when the reference actually changes.
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                if (SetProperty(ref _selectedCompany, value))
                {
                    if (_selectedCompany?.Payload != null && !_selectedCompany.IsDummy)
                    {
                        SelectedCompanyId = _selectedCompany.Payload.BuildCompanyId;
                    }
                    else
                    {
                        SelectedCompanyId = 0;
                    }
                }
            }
        }

        public ObservableCollection<UserItemInfo> MeterUnitWorkerList
        {
            get => _meterUnitWorkerList;
            set => SetProperty(ref _meterUnitWorkerList, value);
        }
        public UserItemInfo MeterUnitWorkerSelected
        {
            get => _meterUnitWorkerSelected;
            set => SetProperty(ref _meterUnitWorkerSelected, value);
        }
        /// <summary>
        /// Keyed by the id that SelectedCompany passes down. It is read only inside the
        /// SelectedCompanyId setter, so replacing the dictionary does not refresh the worker list
        /// already shown.
        /// </summary>
        public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany
        {
            get => _userInfoListDictByCompany;
            set => SetProperty(ref _userInfoListDictByCompany, value);
        }

        /// <summary>
        /// The changed flag is computed before SetProperty, so it records whether this particular
        /// assignment differed. The rest runs only on a real change. Null takes the else branch,
        /// the same as false.
        /// </summary>
        public bool? IsWorkReasonClose
        {
            get => _isWorkReasonClose;
            set
            {
                if (_isWorkReasonClose != value) { IsWorkReasonCloseChanged = true; } else { IsWorkReasonCloseChanged = false; }

                if (SetProperty(ref _isWorkReasonClose, value))
                {                    
                    if (_isWorkReasonClose == true)
                    {
                        // Resets the meter type to the first entry and locks the list, so the
                        // meter type is not picked by hand in the close case.
                        MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();
                        IsMeterUnitTypeListEnabled = false;

                        IsStep3Enabled = false;

                        WorkAddMngType = MngType.계량기관리_폐전작업;

                        // The first argument is true for any result other than MngRst.완료. The
                        // attached-files setup is rebuilt for the close case each time the close
                        // state flips.
                        InitAttatchedFilesVM((IsWorkResultGood == MngRst.완료) ? false : true, MngType.계량기관리_폐전작업);

                        // Clears these seven error flags so that they stop counting against
                        // IsStep1Success at its next recompute. The replace branch below leaves
                        // them as they were.
                        HasErrorByMeterSerialNumberInvalid = false;
                        HasErrorByNewMeterValueInvalid = false;
                        HasErrorByNewMeterValueInvalidInput = false;
                        HasErrorByNewMeterExpireDate = false;
                        HasErrorByProductionCompany = false;                        
                        HasErrorByMeterUnitType = false;
                        HasErrorByCaliberType = false;
                    }
                    else
                    {
                        IsMeterUnitTypeListEnabled = true;

                        IsStep3Enabled = true;

                        WorkAddMngType = MngType.계량기관리_교체설치;

                        InitAttatchedFilesVM((IsWorkResultGood == MngRst.완료) ? false : true, MngType.계량기관리_교체설치);
                    }

                    // Requires _isWorkReasonClose to be exactly false, so a null close state also
                    // disables step 2. For example, with status 설치가능 and close false the result is
                    // true, and with close null it is false.
                    IsStep2Enabled = (_buildStatusNow == BuildStatus.교체대기 || _buildStatusNow == BuildStatus.설치가능) && _isWorkReasonClose == false;
                }
            }
        }

        /// <summary>
        /// Reflects only the most recent assignment to IsWorkReasonClose. Assigning the same value
        /// again sets it back to false.
        /// </summary>
        public bool IsWorkReasonCloseChanged
        {
            get => _isWorkReasonCloseChanged;
            set => SetProperty(ref _isWorkReasonCloseChanged, value);
        }
        /// <summary>
        /// On a real change this first resets every selection and WorkOrder. When the new value is
        /// true, it refills them from the selected consumer's history records. Reassigning the same
        /// value does nothing.
        /// </summary>
        public bool IsWorkOrderExists
        {
            get => _isWorkOrderExists;
            set
            {
                if (SetProperty(ref _isWorkOrderExists, value))
                {
                    // Clearing the project cascades to CompanyList, the company and the worker
                    // list, which is why the worker is reset again on the next line.
                    SelectedTargetProject = null;
                    SelectedCompany = null;
                    MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();
                    SelectedWorkType = WorkTypeList.FirstOrDefault();
                    SelectedWorkReason = WorkReasonList.FirstOrDefault();
                    MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();
                    WorkOrder = null;

                    if (_isWorkOrderExists == true)
                    {
                        if (SelectedSuyongga is not null)
                        {
                            var hisProjectCompanyMapForMeter = SelectedSuyongga.ProjectCompanyInfoByMeterUnit;

                            if (hisProjectCompanyMapForMeter != null)
                            {
                                // The project is restored before the company because its setter
                                // fills CompanyList, which the company lookup reads. If no project
                                // matches, CompanyList becomes null and the company stays null.
                                SelectedTargetProject = TargetProjectList.FirstOrDefault(i => i.Payload.ProjectId == hisProjectCompanyMapForMeter.ProjectId);
                                SelectedCompany = CompanyList?.FirstOrDefault(i => i.Payload.BuildCompanyId == hisProjectCompanyMapForMeter.BuildCompanyId);
                            }

                            var hisMeterSuyonggaMap = SelectedSuyongga.HistoryByMeterUnitMaintenance;

                            if (hisMeterSuyonggaMap != null)
                            {
                                // The worker is chosen after the company, because setting the
                                // company rebuilds the list and resets the selection. An unmatched
                                // UserSeqId falls back to the first entry.
                                MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault(i => i.UserSeqId == hisMeterSuyonggaMap.MeterUserSeqId) ?? MeterUnitWorkerList.FirstOrDefault();

                                // Unlike the worker, these lookups have no fallback, so an
                                // unmatched code leaves the selection null and
                                // IsWorkOrderSectionValid false.
                                SelectedWorkType = WorkTypeList.FirstOrDefault(i => i.MstCode == hisMeterSuyonggaMap.WorkDivisionCode);
                                SelectedWorkReason = WorkReasonList.FirstOrDefault(i => i.MstCode == hisMeterSuyonggaMap.WorkReasonCode);
                                MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault(i => i.MstCode == hisMeterSuyonggaMap.MeterType);

                                WorkOrder = hisMeterSuyonggaMap.ReqReason;
                            }
                        }
                        else
                        {
                            // Setting true requires SelectedSuyongga to be assigned first.
                            // Otherwise this throws after every field has already been reset.
                            throw new Exception("IsWorkOrderExists == true 나 SelectedSuyongga가 null!");
                        }
                    }
                }
            }
        }
        public bool IsWorkOrderExistsByOtherCompany
        {
            get => _isWorkOrderExistsByOtherCompany;
            set => SetProperty(ref _isWorkOrderExistsByOtherCompany, value);
        }
        public bool IsDataOut
        {
            get => _isDataOut;
            set => SetProperty(ref _isDataOut, value);
        }

        /// <summary>
        /// Computed on every read and cached in the field, so any change to its inputs must raise a
        /// change for it. For example, with no work type, a real reason and a close state of null,
        /// a non-dummy meter type is also needed, because null is not true.
        /// </summary>
        public bool IsWorkOrderSectionValid
        {
            get
            {
                // 갑을관계에서 을이 작업을 수행할 때는 "작업구분"이 필수임
                if (IsWorkTypeExists == true)
                {
                    _isWorkOrderSectionValid = (SelectedWorkType != null && SelectedWorkType.IsDummy == false) && (SelectedWorkReason != null && SelectedWorkReason.IsDummy == false);
                }
                else
                {
                    _isWorkOrderSectionValid = (SelectedWorkReason != null && SelectedWorkReason.IsDummy == false);
                }

                // Only an explicit true close state waives the meter type requirement.
                if (IsWorkReasonClose != true)
                {
                    _isWorkOrderSectionValid &= (MeterUnitTypeSelected != null && MeterUnitTypeSelected.IsDummy == false);
                }

                return _isWorkOrderSectionValid;
            }
        }
        public bool IsWorkTypeExists
        {
            get => _isWorkTypeExists;
            set => SetProperty(ref _isWorkTypeExists, value);
        }
        public bool IsWorkTypeListHasOnlyItem
        {
            get => _isWorkTypeListHasOnlyItem;
            set => SetProperty(ref _isWorkTypeListHasOnlyItem, value);
        }
        public ObservableCollection<CommonCodeInfoDtoViewModel> WorkTypeList
        {
            get => _workTypeList;
            set => SetProperty(ref _workTypeList, value);
        }
        /// <summary>
        /// On a real change, recomputes the step-success flags from the current error fields, then
        /// raises a change for the computed section validity.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedWorkType
        {
            get => _selectedWorkType;
            set
            {
                if (SetProperty(ref _selectedWorkType, value))
                {
                    // Step 1 succeeds only when all twelve error fields are clear.
                    IsStep1Success = !_hasErrorByOldMeterValueInvalid && !_hasErrorByOldMeterValueInvalidInput && !_hasErrorByFrozenBurstWithBuilding && !_hasErrorByFrozenBurstWithReason && !_hasErrorByFrozenBurstWithLaggingType && !_hasErrorByMeterSerialNumberInvalid && !_hasErrorByNewMeterValueInvalid && !_hasErrorByNewMeterValueInvalidInput && !_hasErrorByNewMeterExpireDate && !_hasErrorByProductionCompany && !_hasErrorByMeterUnitType && !_hasErrorByCaliberType;
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed && !_hasErrorByCommTestMeterFailed && !_hasErrorByThingNumberMismatch;
                    // Reads HasErrorByLonLat through its property, while every other term reads a
                    // backing field.
                    IsStep3Success = !_hasErrorByBorderCross && !HasErrorByLonLat;

                    // With photo registration on, a close job needs photos one to four free of
                    // errors and any other job needs one to six. With it off, only photo one
                    // counts.
                    if (AsWorkPhotoRegister == true)
                    {
                        if (IsWorkReasonClose == true)
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        }
                        else
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                        }
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }

                    OnPropertyChanged(nameof(IsWorkOrderSectionValid));
                }
            }
        }

        public ObservableCollection<CommonCodeInfoDtoViewModel> WorkReasonList
        {
            get => _workReasonList;
            set => SetProperty(ref _workReasonList, value);
        }

        /// <summary>
        /// On a real change, both fault fields are first re-enabled and reloaded from MainVM with
        /// no selection. The reason kind then decides which entries are filtered, preselected and
        /// locked.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedWorkReason
        {
            get => _selectedWorkReason;
            set
            {
                if (SetProperty(ref _selectedWorkReason, value))
                {
                    IsAsFaultReasonEnabled = true;
                    IsAsFaultHandleEnabled = true;

                    // 작업사유 변경시 마다 더미 값을 가진다.
                    AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.ToList();
                    AsFaultReasonSelected = null;

                    // Reloads the full handle list, since an earlier reason may have narrowed it
                    // to unresolvable entries.
                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.ToList();
                    AsFaultHandleSelected = null;

                    // A null or dummy reason only sets the close state to false and keeps the
                    // full, unselected lists.
                    if (_selectedWorkReason != null && _selectedWorkReason.IsDummy == false)
                    {
                        if (_selectedWorkReason.IsCloseType == true)
                        {
                            // This runs the IsWorkReasonClose setter, which rebuilds the
                            // attachments and clears the new-meter error flags before the step
                            // recompute below.
                            IsWorkReasonClose = true;

                            if (_isWorkResultGood == MngRst.완료)
                            {
                                // On a complete result, preselects the first close-type handle. It
                                // is locked only if one exists; otherwise the field stays editable
                                // and empty.
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterCloseType == true);

                                if (AsFaultHandleSelected != null)
                                {
                                    IsAsFaultHandleEnabled = false;
                                }
                            }
                        }
                        else
                        {
                            IsWorkReasonClose = false;

                            // Replace-type reasons preselect a replace handle on a complete
                            // result. On any other result the handles are narrowed to unresolvable
                            // entries, the first is selected and the field stays editable.
                            if (_selectedWorkReason.IsEffectiveReplaceType == true)
                            {
                                if (_isWorkResultGood == MngRst.완료)
                                {
                                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterReplaceType == true);

                                    if (AsFaultHandleSelected != null)
                                    {
                                        IsAsFaultHandleEnabled = false;
                                    }
                                }
                                else
                                {
                                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.Where(i => i.IsAsFaultReasonHandleByUnresolvable == true).ToList();

                                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();                                    
                                }

                                // In both cases the fault reason is preset to the first meter-time
                                // entry and locked when one exists.
                                AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault(i => i.IsAsReqTypeMeterTime == true);

                                if (AsFaultReasonSelected != null)
                                {
                                    IsAsFaultReasonEnabled = false;
                                }
                            }
                            else if (string.IsNullOrWhiteSpace(_selectedWorkReason.MstInnerMngCode))
                            {
                                // 지수값 섹션에 값을 입력해야 해서 단순히 리액트 영역으로 처리하게 하면 안됨. 이 때는 무조건 리모트 예외
                                if (_isWorkResultGood == MngRst.완료)
                                {
                                    // Applies to a reason that is neither close nor replace type
                                    // and has a blank MstInnerMngCode. On a complete result,
                                    // remote-unit reasons are removed and the first remaining one
                                    // is selected but left editable. Reasons with a non-blank
                                    // MstInnerMngCode keep the full lists with nothing selected.
                                    AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i.IsAsReqTypeRemoteUnit == false).ToList();

                                    AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();

                                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterReplaceType == true);

                                    if (AsFaultHandleSelected != null)
                                    {
                                        IsAsFaultHandleEnabled = false;
                                    }
                                }
                                else
                                {
                                    // On an incomplete result, remote-unit reasons are kept only
                                    // when their own MstInnerMngCode is blank, and the handles are
                                    // narrowed to unresolvable entries.
                                    AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i.IsAsReqTypeRemoteUnit == false || string.IsNullOrWhiteSpace(i.MstInnerMngCode)).ToList();

                                    AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();

                                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.Where(i => i.IsAsFaultReasonHandleByUnresolvable == true).ToList();

                                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                                }
                            }
                        }
                    }
                    else
                    {
                        IsWorkReasonClose = false;
                    }

                    // Must stay after the branch above, because the photo rule and the cleared
                    // error flags depend on the close state the branch may have just changed.
                    IsStep1Success = !_hasErrorByOldMeterValueInvalid && !_hasErrorByOldMeterValueInvalidInput && !_hasErrorByFrozenBurstWithBuilding && !_hasErrorByFrozenBurstWithReason && !_hasErrorByFrozenBurstWithLaggingType && !_hasErrorByMeterSerialNumberInvalid && !_hasErrorByNewMeterValueInvalid && !_hasErrorByNewMeterValueInvalidInput && !_hasErrorByNewMeterExpireDate && !_hasErrorByProductionCompany && !_hasErrorByMeterUnitType && !_hasErrorByCaliberType;
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed && !_hasErrorByCommTestMeterFailed && !_hasErrorByThingNumberMismatch;
                    IsStep3Success = !_hasErrorByBorderCross && !HasErrorByLonLat;

                    if (AsWorkPhotoRegister == true)
                    {
                        if (IsWorkReasonClose == true)
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        }
                        else
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                        }
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }

                    OnPropertyChanged(nameof(IsWorkOrderSectionValid));
                }
            }
        }

        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
        {
            get => _meterUnitTypeList;
            set => SetProperty(ref _meterUnitTypeList, value);
        }
        /// <summary>
        /// Recomputes the same step flags. When the IsWorkReasonClose setter triggers this, the
        /// new-meter error flags are cleared only afterwards, so the step 1 value set here can
        /// still count them until the next recompute.
        /// </summary>
        public CommonCodeInfoDtoViewModel MeterUnitTypeSelected
        {
            get => _meterUnitTypeSelected;
            set
            {
                if (SetProperty(ref _meterUnitTypeSelected, value))
                {
                    IsStep1Success = !_hasErrorByOldMeterValueInvalid && !_hasErrorByOldMeterValueInvalidInput && !_hasErrorByFrozenBurstWithBuilding && !_hasErrorByFrozenBurstWithReason && !_hasErrorByFrozenBurstWithLaggingType && !_hasErrorByMeterSerialNumberInvalid && !_hasErrorByNewMeterValueInvalid && !_hasErrorByNewMeterValueInvalidInput && !_hasErrorByNewMeterExpireDate && !_hasErrorByProductionCompany && !_hasErrorByMeterUnitType && !_hasErrorByCaliberType;
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed && !_hasErrorByCommTestMeterFailed && !_hasErrorByThingNumberMismatch;
                    IsStep3Success = !_hasErrorByBorderCross && !HasErrorByLonLat;

                    if (AsWorkPhotoRegister == true)
                    {
                        if (IsWorkReasonClose == true)
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        }
                        else
                        {
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                        }
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }

                    OnPropertyChanged(nameof(IsWorkOrderSectionValid));
                }
            }
        }
        public bool IsMeterUnitTypeListEnabled
        {
            get => _isMeterUnitTypeListEnabled;
            set => SetProperty(ref _isMeterUnitTypeListEnabled, value);
        }

        /// <summary>
        /// Filled from the history record's ReqReason and cleared whenever IsWorkOrderExists
        /// changes.
        /// </summary>
        public string WorkOrder
        {
            get => _workOrder;
            set => SetProperty(ref _workOrder, value);
        }

        /// <summary>
        /// On a real change with consumer info present, this stores the consumer in LoadParam when
        /// LoadParam has the expected type, rebuilds the title and raises the two display
        /// properties. When the consumer or its info is null, the new value is still stored and
        /// only a toast is requested from a parent that implements IOverlay.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    if (_selectedSuyongga?.SuyonggaInfo != null)
                    {
                        if (LoadParam is MeterUnitWorkInfoManagementQueryParameterDtoViewModel loadParam)
                        {
                            loadParam.SuyonggaTotalInfo = _selectedSuyongga;
                        }

                        // The title is the menu display name, then EditModeDisplay in parentheses,
                        // then a run of spaces, then the consumer title.
                        TitleText = $"{MenuType.계량기_작업정보.GetDisplayAttributeInfo(DisplayAttrType.NAME)}({EditModeDisplay})         {_selectedSuyongga?.SuyonggaInfo?.SuyonggaTitle}";
                        OnPropertiesChanged(nameof(IsUseJojungCodeDisplay));
                        OnPropertiesChanged(nameof(IsUseMeterTypeDisplay));
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!");
                    }
                }
            }
        }
    }
}
