/*
 * Records the result of an after-service request for one customer target, and can also show an
 * existing request's details and files. LoadAsync unpacks a (target list, edit mode) tuple and
 * builds the editable attachment model. UpdateRequestTitleSection then fills the request section
 * and creates the one AfterServiceItem in AfterServiceItemList. Picking a request type sets a
 * tri-state remote-unit flag; that flag assigns each item's CompanyId and re-runs the status
 * setter, which fills the fault-reason list, whose own setter fills the fault-handle list. Ok
 * checks these choices, copies them onto every list item with fresh keys and file copies, and
 * registers the list through MainVM.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Selections are chained through setters, so the order of assignment matters:
    /// AsTypeByCommonCodeSelected, then IsAsReqTypeRemoteUnit, then AsStatusSelected, then
    /// AsFaultReasonSelected, then AsFaultHandleSelected. MainVM and UserInfo are read without null
    /// checks by these setters, by UpdateRequestTitleSection and by Ok. Both must therefore be set
    /// before the dialog is loaded or any choice is made.
    /// </summary>
    public class RegisterAfterServiceRequestHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// Backs IsMultiTarget. The load and title-section paths set it to false when the load
        /// parameter does not match, when the target list is empty, and when it has exactly one
        /// entry.
        /// </summary>
        private bool _isMultiTarget = false;

        /// <summary>
        /// Starts as VIEW. LoadAsync replaces it with the mode passed in the load tuple, and
        /// UpdateRequestTitleSection branches on MODIFY versus every other mode.
        /// </summary>
        private EditModeType _editMode = EditModeType.VIEW;


        //---------------------
        // 수용가
        //---------------------
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

        // 선택 수용가 정보 리스트
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;
        /// <summary>
        /// Cached count of TargetSuyonggaInfoList, set in LoadAsync. The remote-unit flag setter
        /// pairs targets with AS items only when this equals AfterServiceRequestListCount.
        /// </summary>
        private int _targetSuyonggaInfoListCount = 0;


        //---------------------
        // AS 요청
        //---------------------
        private AfterServiceItemDtoViewModel _afterServiceItem;


        // AS 요청항목 리스트
        private int _afterServiceRequestListCount = 0;
        /// <summary>
        /// Holds the AS items that Ok registers, paired by index with TargetSuyonggaInfoList.
        /// UpdateRequestTitleSection clears it and adds an item only when there is exactly one
        /// target.
        /// </summary>
        private List<AfterServiceItemDtoViewModel> _afterServiceItemList = null;

        // 요청
        private RequestTitleSectionViewModel _requestTitleSectionVM;

        // 처리
        private RequestTitleSectionViewModel _processTitleSectionVM;

        // 처리 내용입력
        private TextContentsInputViewModel _contentsInputSectionVM;

        // 선택 요청파일 CommandParameter
        private FileItemsViewModel _attatchedFilesByReqVM;
        // 선택 요청파일 CommandParameter
        private FileInfoViewModel _selectedAttatchedDataItemByReq;

        // 선택 처리파일 CommandParameter
        private FileItemsViewModel _attatchedFilesVM;
        // 선택 처리파일 CommandParameter
        private FileInfoViewModel _selectedAttatchedDataItem;

        // 요청 첨부파일
        private List<FileInfoViewModel> _attatchedFilesByReqList;
        // 처리 첨부파일
        private List<FileInfoViewModel> _attatchedFilesList;

        //===============
        // AS요청구분 : 유지보수 관리유형(AS_REQ_TYPE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementType.AS_REQ_TYPE}
        //===============
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeList;


        /// <summary>
        /// Selected request type code. Its setter derives the guide message and the remote-unit
        /// flag from the code's own IsAsReqTypeRemoteUnit.
        /// </summary>
        private CommonCodeInfoDtoViewModel _asTypeByCommonCodeSelected;

        /// <summary>
        /// Tri-state flag. True picks the remote-unit company id (ProjectSuyonggaInfo.AsCompanyId)
        /// and false picks the meter company id (SuyonggaInfo.MeterAsCompanyId). Null leaves the
        /// resolved id at -1, so items get CompanyId 0.
        /// </summary>
        private bool? _isAsReqTypeRemoteUnit = null;


        /// <summary>
        /// Guide text shown for the chosen request type; null when no type or a dummy type is
        /// selected.
        /// </summary>
        private string _asTypeByCommonCodeSelectedGuideMessage = null;

        // AS업체 현황(전화/단말기/계량기/담당자)
        private IEnumerable<ProjectCompanyInfoDtoViewModel> _companyByMeterUnitList;


        //===============
        // AS완료 및 AS이력 상태(AsStatus): 1.접수, 2.처리완료, 3.재접수
        //===============
        private IEnumerable<AsStatus> _asStatusList = null;


        /// <summary>
        /// Holds default(AsStatus) until a status is chosen. Ok refuses to save while it is 대기,
        /// NONE or 전체.
        /// </summary>
        private AsStatus _asStatusSelected;

        //===============
        // 장애사유(AS_FAULT_CAUSE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementState.AS_FAULT_CAUSE}
        //===============
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultReasonList = null;


        /// <summary>
        /// Selected fault reason. Ok copies its MstCode and MstDisplayName onto the item only for
        /// 완료 and 처리불가.
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultReasonSelected;

        //===============
        // 처리항목(AS_FAULT_HANDLE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementState.AS_FAULT_HANDLE}
        //===============
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultHandleList = null;


        /// <summary>
        /// Selected handling item. The fault-reason setter normally sets it to the first entry of
        /// whichever handle list it picks.
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultHandleSelected;

        /// <summary>
        /// Cache only: NeedRegisterAS recomputes and overwrites it on every read.
        /// </summary>
        private bool _needRegisterAS;

        private bool _canRequestModify;
        private bool _canRequestDelete;



        /// <summary>
        /// Builds the request and reply sections, the reply input, the lists and the choices
        /// (request type, result) that the load, the title update and Ok fill and read.
        /// </summary>
        public RegisterAfterServiceRequestHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS요청게시판 - AS이력등록 VM";
            TitleText = "AS 요청 게시판 - AS이력등록";
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this) { Title = "AS 접수" };
            ProcessTitleSectionVM = new RequestTitleSectionViewModel(this) { Title = "AS 결과" };
            // The reply text must be 5 to 400 characters. Ok checks both bounds against
            // ContentsInputSectionVM.Contents.Length, so changing these numbers changes what Ok
            // accepts.
            ContentsInputSectionVM = new TextContentsInputViewModel(this) { ContentsLabel = "처리 내용", ContentsMinLength = 5, ContentsMaxLength = 400, ContentsMinHeight = 120 };
            AfterServiceItemList = new();
            AttatchedFilesByReqList = new();
            AttatchedFilesList = new();
            // The request-type list comes from the ViewModelMain.Instance singleton, not from the
            // MainVM property. MainVM is only assigned by the object initializer after this
            // constructor finishes.
            AsTypeByCommonCodeList = ViewModelMain.Instance.CommonCodeByAsTypeList;
            // Only these three statuses are offered. The reason and handle lists start empty and
            // are filled later by the status and reason setters.
            AsStatusList = [AsStatus.처리중, AsStatus.완료, AsStatus.처리불가];
            AsFaultReasonList = [];
            AsFaultHandleList = [];
        }

        /// <summary>
        /// Init-only, so it must be supplied in the object initializer. The status and reason
        /// setters, both file viewers, Ok and QueryAsync all call into it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// The acting user. It is stamped on every item and file in Ok and set as the reply user.
        /// Its CompanyID replaces each item's CompanyId before saving.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        public bool IsMultiTarget
        {
            get => _isMultiTarget;
            set => SetProperty(ref _isMultiTarget, value);
        }

        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                // The title changes only when SetProperty reports a new value, so re-assigning the
                // same mode leaves TitleText untouched.
                if (SetProperty(ref _editMode, value))
                {
                    if (_editMode == EditModeType.MODIFY)
                        TitleText = "AS 요청 게시판 - AS결과등록 (수정)";
                    else
                        TitleText = "AS 요청 게시판 - AS결과등록";
                }
            }
        }


        #region 수용가

        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get => _targetSuyonggaInfo;
            set
            {
                SetProperty(ref _targetSuyonggaInfo, value);
            }
        }

        /// <summary>
        /// Set from the load tuple. Element order matters because the remote-unit flag setter pairs
        /// element i with AfterServiceItemList element i.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get => _targetSuyonggaInfoList;
            set
            {
                SetProperty(ref _targetSuyonggaInfoList, value);
            }
        }
        public int TargetSuyonggaInfoListCount
        {
            get => _targetSuyonggaInfoListCount;
            set
            {
                SetProperty(ref _targetSuyonggaInfoListCount, value);
            }
        }

        #endregion 수용가



        #region AS요청

        /// <summary>
        /// The item being edited. UpdateRequestTitleSection creates it fresh on each load, or
        /// QueryAsync replaces it with the detail result. Ok writes the chosen codes, dates and
        /// reply text into it.
        /// </summary>
        public AfterServiceItemDtoViewModel AfterServiceItem
        {
            get => _afterServiceItem;
            set
            {
                SetProperty(ref _afterServiceItem, value);
            }
        }

        // 항목 리스트
        public int AfterServiceRequestListCount
        {
            // Recomputed at the end of UpdateRequestTitleSection from AfterServiceItemList. It
            // stays 0 when more than one target was given.
            get => _afterServiceRequestListCount;
            set
            {
                SetProperty(ref _afterServiceRequestListCount, value);
            }
        }
        public List<AfterServiceItemDtoViewModel> AfterServiceItemList
        {
            get => _afterServiceItemList;
            set
            {
                SetProperty(ref _afterServiceItemList, value);
            }
        }



        // 요청
        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }

        // 처리
        public RequestTitleSectionViewModel ProcessTitleSectionVM
        {
            get => _processTitleSectionVM;
            set => SetProperty(ref _processTitleSectionVM, value);
        }

        // 처리 내용입력
        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }



        // 선택 요청파일 CommandParameter
        public FileItemsViewModel AttatchedFilesByReqVM
        {
            get => _attatchedFilesByReqVM;
            set => SetProperty(ref _attatchedFilesByReqVM, value);
        }
        // 선택 요청파일 CommandParameter
        public FileInfoViewModel SelectedAttatchedDataItemByReq
        {
            get => _selectedAttatchedDataItemByReq;
            set => SetProperty(ref _selectedAttatchedDataItemByReq, value);
        }

        // 선택 처리파일 CommandParameter
        public FileItemsViewModel AttatchedFilesVM
        {
            get => _attatchedFilesVM;
            set => SetProperty(ref _attatchedFilesVM, value);
        }
        // 선택 처리파일 CommandParameter
        public FileInfoViewModel SelectedAttatchedDataItem
        {
            get => _selectedAttatchedDataItem;
            set => SetProperty(ref _selectedAttatchedDataItem, value);
        }

        // 요청 첨부파일
        public List<FileInfoViewModel> AttatchedFilesByReqList
        {
            get => _attatchedFilesByReqList;
            set => SetProperty(ref _attatchedFilesByReqList, value);
        }
        // 처리 첨부파일
        public List<FileInfoViewModel> AttatchedFilesList
        {
            get => _attatchedFilesList;
            set => SetProperty(ref _attatchedFilesList, value);
        }


        //===============
        // AS요청구분 : 유지보수 관리유형(AS_REQ_TYPE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementType.AS_REQ_TYPE}
        //===============
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeList
        {
            get => _asTypeByCommonCodeList;
            set => SetProperty(ref _asTypeByCommonCodeList, value);
        }
        // 선택 요청항목
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeSelected
        {
            get => _asTypeByCommonCodeSelected;
            set
            {
                // The rest of this setter runs on every assignment, even when SetProperty finds
                // the value unchanged. Re-selecting the same type therefore resolves the companies
                // again and rebuilds the reason lists.
                SetProperty(ref _asTypeByCommonCodeSelected, value);

                // A null or dummy selection clears the guide and sets the flag to null. Through
                // the flag setter, each AS item then gets CompanyId 0 and its target name is
                // reported, because the resolved id stays -1.
                if (_asTypeByCommonCodeSelected == null || _asTypeByCommonCodeSelected.IsDummy == true)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = null;
                    IsAsReqTypeRemoteUnit = null;
                }
                else
                {
                    // The code's own nullable flag picks one of three guide messages and copies
                    // the same true, false or null value into IsAsReqTypeRemoteUnit.
                    if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == true)
                    {
                        AsTypeByCommonCodeSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                        IsAsReqTypeRemoteUnit = true;
                    }
                    else if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == false)
                    {
                        AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                        IsAsReqTypeRemoteUnit = false;
                    }
                    else
                    {
                        AsTypeByCommonCodeSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                        IsAsReqTypeRemoteUnit = null;
                    }
                }

                // Assigning the field's current value back through the property re-runs the status
                // setter. This rebuilds the fault-reason list for the new remote-unit flag;
                // without it, the lists would still reflect the previous type.
                AsStatusSelected = _asStatusSelected;   // force redraw AS상태
            }
        }


        // AS업체에 지정된 요청항목/요청항목코드
        // 하위 계량기 AS업체에 지정된 요청항목(담당자) or 단말기 AS업체로 요청된 요청항목 인지 표시  
        public bool? IsAsReqTypeRemoteUnit
        {
            get => _isAsReqTypeRemoteUnit;
            set
            {
                // As with the type setter, the company assignment below runs on every set, whether
                // or not the value changed.
                SetProperty(ref _isAsReqTypeRemoteUnit, value);

                // 요청업체를 지정함
                if (AfterServiceItemList.IsNullOrEmpty() == false && TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    // -1 marks an id that could not be resolved. The register id is declared
                    // outside the loop and assigned only when the flag is true or false, so a null
                    // flag keeps it at -1 for every target.
                    int remoteUnitCompanyId = -1;
                    int meterUnitCompanyId = -1;
                    int asRegisterCompanyId = -1;

                    // Targets and items are paired by position, so the two counts must match. With
                    // the single target and single item built by UpdateRequestTitleSection, they
                    // do.
                    if (AfterServiceRequestListCount == TargetSuyonggaInfoListCount)
                    {
                        List<string> missAsCompanyInfoList = new List<string>();

                        string missAsCompanyInfo = null;
                        for (int i = 0; i < TargetSuyonggaInfoListCount; i++)
                        {
                            var target = TargetSuyonggaInfoList.ElementAt(i);
                            var asItem = AfterServiceItemList.ElementAt(i);

                            remoteUnitCompanyId = target?.ProjectSuyonggaInfo?.AsCompanyId ?? -1;
                            meterUnitCompanyId = target?.SuyonggaInfo?.MeterAsCompanyId ?? -1;

                            if (_isAsReqTypeRemoteUnit == true)
                                asRegisterCompanyId = remoteUnitCompanyId;
                            else if (_isAsReqTypeRemoteUnit == false)
                                asRegisterCompanyId = meterUnitCompanyId;


                            // Example: with flag true, a target whose ProjectSuyonggaInfo is null
                            // resolves to -1. Its SuyName, or an empty string, is listed, and the
                            // item's CompanyId becomes 0.
                            if (asRegisterCompanyId < 0)
                            {
                                missAsCompanyInfo = target.SuyonggaInfo?.SuyName ?? "";
                                missAsCompanyInfoList.Add(missAsCompanyInfo);
                                asItem.CompanyId = 0;
                            }
                            else
                            {
                                asItem.CompanyId = asRegisterCompanyId;
                            }
                        }

                        if (missAsCompanyInfoList.IsNullOrEmpty() == false)
                        {
                            // All unresolved names are joined by AggregatedPrint with
                            // displayItemCount 5 and unit "항목". They are shown in one IMPORTANT
                            // toast that is not awaited.
                            string msg = $"[유지보수 업체 정보 없음]\r\n" + missAsCompanyInfoList.AggregatedPrint(displayItemCount: 5, unit: "항목");
                            Overlay.ToastAsync(msg, level: NotiLevel.IMPORTANT);
                        }
                    }
                    else
                    {
                        // On a count mismatch no CompanyId is changed; only a NORMAL toast with
                        // both counts is shown.
                        Overlay.ToastAsync(message: $"AS목록과 대상수용가 목록 수 불일치: AS={AfterServiceRequestListCount:N0}/SUY={TargetSuyonggaInfoListCount:N0}", level: NotiLevel.NORMAL);
                    }
                }
            }
        }

        // 요청항목구분: 단말기, 계량기
        public string AsTypeByCommonCodeSelectedGuideMessage
        {
            get => _asTypeByCommonCodeSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeSelectedGuideMessage, value);
        }

        // AS업체 현황(전화/단말기/계량기/담당자)
        public IEnumerable<ProjectCompanyInfoDtoViewModel> CompanyByMeterUnitList
        {
            get => _companyByMeterUnitList;
            set => SetProperty(ref _companyByMeterUnitList, value);
        }

        //===============
        // AS완료 및 AS이력 상태(AsStatus): 1.접수, 2.처리완료, 3.재접수
        //===============
        public IEnumerable<AsStatus> AsStatusList
        {
            get => _asStatusList;
            set => SetProperty(ref _asStatusList, value);
        }
        // 선택 AS상태
        public AsStatus AsStatusSelected
        {
            get => _asStatusSelected;
            set
            {
                // The branches below run on every assignment, including the same value. The type
                // setter relies on this to refresh the lists.
                SetProperty(ref _asStatusSelected, value);

                // Each branch is skipped when MainVM.CommonCodeByAsFaultReasonList is null or
                // empty, leaving the lists and selection as they were. Otherwise a reason list is
                // assigned and its first entry selected, which runs the reason setter and rebuilds
                // the handle list. For 처리불가 the full list is filtered to codes whose
                // IsAsReqTypeMeterTime equals false, whatever the remote-unit flag is.
                // NeedRegisterAS is re-announced at the end in every case.
                if (_asStatusSelected == AsStatus.완료)
                {
                    // AS 처리완료
                    if (MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        // For 완료 the list follows the remote-unit flag: remote-unit reasons for
                        // true, meter reasons for false, the full list for null.
                        var asFaultReasonOnRemoteUnitList = MainVM.CommonCodeByAsFaultReasonOnRemoteUnitList;
                        var asFaultReasonOnMeterUnitList = MainVM.CommonCodeByAsFaultReasonOnMeterUnitList;

                        if (IsAsReqTypeRemoteUnit == true)
                        {
                            AsFaultReasonList = asFaultReasonOnRemoteUnitList;
                        }
                        else if (IsAsReqTypeRemoteUnit == false)
                        {
                            AsFaultReasonList = asFaultReasonOnMeterUnitList;
                        }
                        else
                        {
                            AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;
                        }

                        // 기본 선택항목 지정
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else if (_asStatusSelected == AsStatus.처리불가)
                {
                    // AS 재요청
                    if (MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        // 검침기 AS일 경우 기호지 미수령 또는 미부착 항목은 비활성화
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i.IsAsReqTypeMeterTime == false);

                        // 기본 선택항목 지정
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else    // AsStatus.처리중
                {
                    // AS 접수
                    if (MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        // For 처리중, and for any status other than 완료 and 처리불가, the full reason list
                        // is offered unfiltered.
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;

                        // 기본 선택항목 지정
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }

                // 등록해야할 AS 등록 여부
                OnPropertyChanged(nameof(NeedRegisterAS));
            }
        }

        //===============
        // 장애사유(AS_FAULT_CAUSE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementState.AS_FAULT_CAUSE}
        //===============
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultReasonList
        {
            get => _asFaultReasonList;
            set => SetProperty(ref _asFaultReasonList, value);
        }
        // 선택 장애사유
        public CommonCodeInfoDtoViewModel AsFaultReasonSelected
        {
            get => _asFaultReasonSelected;
            set
            {
                // As in the status setter, the code below runs on every assignment.
                SetProperty(ref _asFaultReasonSelected, value);

                // First pass: the handle list follows the selected reason's own remote-unit flag,
                // not the request's flag. A null reason, a dummy reason or an empty MainVM handle
                // list leaves the handle list unchanged.
                if (_asFaultReasonSelected != null &&
                    _asFaultReasonSelected.IsDummy == false &&
                    MainVM.CommonCodeByAsFaultReasonHandleList.IsNullOrEmpty() == false)
                {
                    var asFaultReasonHandleOnRemoteUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnRemoteUnitList;
                    var asFaultReasonHandleOnMeterUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnMeterUnitList;

                    if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == true)
                    {
                        AsFaultHandleList = asFaultReasonHandleOnRemoteUnitList;
                    }
                    else if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == false)
                    {
                        AsFaultHandleList = asFaultReasonHandleOnMeterUnitList;
                    }
                    else
                    {
                        AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList;
                    }

                    // 기본 선택항목 지정
                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                }


                // 재요청의 경우
                if (AsStatusSelected == AsStatus.처리불가 && _asFaultReasonSelected != null && _asFaultReasonSelected.IsDummy == false)
                {
                    // 단말기 문제
                    if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == true)
                    {
                        // 계량기 AS 접수건 재요청
                        if (IsAsReqTypeRemoteUnit == false)
                        {
                            // For 처리불가, this second pass overrides the first. A remote-unit reason
                            // on a meter request offers the re-register-on-remote-unit list; on a
                            // remote-unit request it offers the unresolvable list.
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnRemoteUnitList;
                        }
                        else if (IsAsReqTypeRemoteUnit == true)
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;
                        }

                        // When the request flag is null, neither override runs. The first-pass
                        // list stays and only its first entry is selected again.
                        AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                    }
                    // 계량기 문제
                    else if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == false)
                    {
                        // 단말기 AS 접수건 재요청
                        if (IsAsReqTypeRemoteUnit == true)
                        {
                            // A meter reason on a remote-unit request offers the
                            // re-register-on-meter-unit list; on a meter request it offers the
                            // unresolvable list.
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnMeterUnitList;
                        }
                        // 계량기 AS 접수건 재요청
                        else if (IsAsReqTypeRemoteUnit == false)
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;
                        }

                        // As in the remote-unit branch, a null request flag keeps the first-pass
                        // list and re-selects its first entry.
                        AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                    }
                    // else: 알 수 없는 경우
                    // 수행하지 않음
                }


                // 등록해야할 AS 등록 여부
                OnPropertyChanged("NeedRegisterAS");
            }
        }

        //===============
        // 처리항목(AS_FAULT_HANDLE) = 공통코드{CommonCodeLargeInformation.MaintenanceManagementState.AS_FAULT_HANDLE}
        //===============
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultHandleList
        {
            get => _asFaultHandleList;
            set => SetProperty(ref _asFaultHandleList, value);
        }
        // 선택 처리항목
        public CommonCodeInfoDtoViewModel AsFaultHandleSelected
        {
            get => _asFaultHandleSelected;
            set => SetProperty(ref _asFaultHandleSelected, value);
        }



        /// <summary>
        /// True only for 처리불가 with a non-dummy reason whose flag has a value different from the
        /// request's flag. Examples: request false with reason true gives true; request true with
        /// reason true gives false. Request null with reason false gives true, because null differs
        /// from false.
        /// </summary>
        public bool NeedRegisterAS
        {
            get
            {
                if (AsFaultReasonSelected == null || AsFaultReasonSelected.IsDummy == true)
                    _needRegisterAS = false;
                else
                {
                    // AS재요청
                    if (AsStatusSelected == AsStatus.처리불가 &&
                        AsFaultReasonSelected.IsAsReqTypeRemoteUnit.HasValue == true)
                        _needRegisterAS = IsAsReqTypeRemoteUnit != AsFaultReasonSelected.IsAsReqTypeRemoteUnit;
                    else
                        _needRegisterAS = false;    // AS접수 or 알 수 없음
                }

                return _needRegisterAS;
            }
        }

        public bool CanRequestModify
        {
            get => _canRequestModify;
            set => SetProperty(ref _canRequestModify, value);
        }

        public bool CanRequestDelete
        {
            get => _canRequestDelete;
            set => SetProperty(ref _canRequestDelete, value);
        }

        #endregion AS요청


        //============================================

        public override bool CanManualView(object obj) => base.CanManualView(obj);
        /// <summary>
        /// After the base handling, opens the manual web menu at ManualLinkUrl; the returned task
        /// is not awaited.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }


        #region AS OVERRIDE IMPLEMENT
        private bool CanShowAttatchedFilesByRequest(object obj) => true;
        /// <summary>
        /// Opens an image viewer over the request attachments. It is async void, so failures are
        /// caught and logged here rather than returned to the caller.
        /// </summary>
        private async void OnShowAttatchedFilesByRequest(object obj)
        {
            string errorLog = null;
            try
            {
                if (CanShowAttatchedFilesByRequest(obj) == false)
                    return;

                LogUtil.AddLog($"요청 첨부파일 보기: obj={obj}");
                errorLog = null;

                // Three guards, each ending in a toast and return: no item, no request section, or
                // a request section without attachments.
                if (AfterServiceItem == null)
                {
                    Overlay.ToastAsync(message: "요청 객체가 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }
                if (RequestTitleSectionVM == null)
                {
                    Overlay.ToastAsync(message: "요청 객체가 없습니다! -> 불가", level: NotiLevel.NORMAL);
                    return;
                }
                if (RequestTitleSectionVM.ContentsSectionAttatchedList.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(message: "요청 첨부 파일이 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }


                // Keys and photo lists are read from the value returned by
                // AfterServiceItemDtoViewModel.From rather than from AfterServiceItem directly.
                // Its ReqKey becomes the attachment query key.
                var item = AfterServiceItemDtoViewModel.From(AfterServiceItem);

                var asReqReplyKey = item.ReqKey;
                // The file chosen in the request section. After the query it is matched again by
                // FileKey so the viewer can receive it.
                var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // The viewer model allows download, check and check-all, but not delete. Its Ok
                // and Cancel labels become the download and exit resources.
                FileItemsViewModel attatchedFilesVM = new FileItemsViewModel(
                            false,
                            false,
                            false,
                            true,
                            5,
                            null,
                            null,
                            true,
                            null,
                            false,
                            isFileSizeShrinkDisabled,
                            this)
                {
                    TitleText = "이미지보기",
                    Title = "",
                    MainItemTitle = "사진설명",
                    IsConstraintGuideEnabled = false,
                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,
                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,
                    OkContents = Res.common_Download,
                    CancelContents = Res.common_Exit,
                };
                attatchedFilesVM.FileRawDataList.Clear();

                // 원본(앞뒤 전체) 요청/처리 대표 이미지가 있을 경우
                if (item.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty() == false)
                {
                    List<FileInfoViewModel> newList = new List<FileInfoViewModel>();
                    foreach (var fileInfoItem in item.AttatchedPhotoFileInfoByRequestList)
                    {
                        newList.Add(fileInfoItem.DeepCopy());
                    }

                    attatchedFilesVM.FileRawDataList.AddRange(newList);
                }
                // 원본(앞뒤 전체) 요청 대표 이미지가 없을 경우 => 썸내일 처리
                else
                {
                    LogUtil.AddLog("요청: 원본 이미지 없음 -> 섬네일 대체");

                    // 섬네일 처리
                    if (item.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty() == false)
                    {
                        List<FileInfoViewModel> newList = new List<FileInfoViewModel>();
                        foreach (var fileInfoItem in item.AttatchedPhotoFileInfoPreviewByRequestList)
                        {
                            newList.Add(fileInfoItem.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(newList);
                    }
                    else
                    {
                        LogUtil.AddLog("요청: 섬네일 이미지 없음");
                    }
                }


                // On success, the server's file list replaces the preloaded entries. On failure
                // the preloaded entries remain, but the error stops the method before the viewer
                // opens.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");


                    var queryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(
                        asReqReplyKey,
                        null);

                    RunResult rResult = queryResult.QueryResult;
                    if (rResult.IsSuccess == true)
                    {
                        var resultData = queryResult.ResultData;
                        var detailDataList = resultData.DataList;
                        int maxCount = detailDataList.Count();
                        int totalCount = resultData.TotalCount;
                        LogUtil.AddLog($"totalCount={totalCount} / fileCount={maxCount}");

                        attatchedFilesVM.FileRawDataList.Clear();
                        // Capacity is set to the number of files returned (for example, 3 files
                        // give MaxFileItemsCapacity 3). TotalCount is only logged.
                        attatchedFilesVM.MaxFileItemsCapacity = maxCount;

                        if (detailDataList.IsNullOrEmpty() == false)
                        {
                            attatchedFilesVM.FileRawDataList.AddRange(detailDataList);
                        }

                        // A selection whose FileKey is absent from the new list becomes null.
                        selectedItem = selectedItem == null ? null : attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }        // END: if (rResult.IsSuccess == true)
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            // If the query gives no ErrorLog, the message is built from
                            // ResultCode, the error-code display and Reason. It always contains
                            // text, so the check after the progress call sees the failure.
                            errorLog = $"{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                        }
                    }


                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                // A query error built inside the callback is shown, and the viewer is not opened.
                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    IsBusy = false;


                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }


                // A successful query that returns no files also ends here, with a toast.
                if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(message: "파일 목록이 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }


                // The viewer call is awaited, so the disposal below happens only after it returns.
                await Overlay.RequestMenu(
                    MenuType.IMAGE_VIEW,
                    attatchedFilesVM,
                    false, null,
                    MenuType.NONE,
                    selectedItem);


                // The viewer model is local to this method and is disposed here.
                attatchedFilesVM?.Dispose();
                attatchedFilesVM = null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanShowAttatchedFilesByReply(object obj) => true;
        /// <summary>
        /// Opens the image viewer over the reply attachments. It follows the request viewer's steps
        /// but queries with ReplyKey.
        /// </summary>
        private async void OnShowAttatchedFilesByReply(object obj)
        {
            string errorLog = null;
            try
            {
                if (CanShowAttatchedFilesByReply(obj) == false)
                    return;

                LogUtil.AddLog($"처리 첨부파일 보기: obj={obj}");
                errorLog = null;

                if (AfterServiceItem == null)
                {
                    Overlay.ToastAsync(message: "처리 객체가 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }
                if (ProcessTitleSectionVM == null)
                {
                    Overlay.ToastAsync(message: "처리 객체가 없습니다! -> 불가", level: NotiLevel.NORMAL);
                    return;
                }
                // Requires the attachment model to hold files. The viewer model created below is
                // then assigned to the same AttatchedFilesVM property, which Ok and
                // UpdateRequestTitleSection also read.
                if (AttatchedFilesVM == null || AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(message: "처리 첨부 파일이 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }


                var item = AfterServiceItemDtoViewModel.From(AfterServiceItem);

                // ReplyKey, not ReqKey, selects which attachments the query returns.
                var asReqReplyKey = item.ReplyKey;
                var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                AttatchedFilesVM = new FileItemsViewModel(
                    false,
                    false,
                    false,
                    true,
                    5,
                    null,
                    null,
                    true,
                    null,
                    false,
                    isFileSizeShrinkDisabled,
                    this)
                {
                    TitleText = "이미지보기",
                    Title = "",
                    MainItemTitle = "사진설명",
                    IsConstraintGuideEnabled = false,
                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,
                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,
                    OkContents = Res.common_Download,
                    CancelContents = Res.common_Exit,
                };
                AttatchedFilesVM.FileRawDataList.Clear();

                // 원본(앞뒤 전체) 요청/처리 대표 이미지가 있을 경우
                if (item.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty() == false)
                {
                    List<FileInfoViewModel> newList = new List<FileInfoViewModel>();
                    foreach (var fileInfoItem in item.AttatchedPhotoFileInfoByRequestList)
                    {
                        newList.Add(fileInfoItem.DeepCopy());
                    }

                    AttatchedFilesVM.FileRawDataList.AddRange(newList);
                }
                // 원본(앞뒤 전체) 요청 대표 이미지가 없을 경우 => 썸내일 처리
                else
                {
                    LogUtil.AddLog("요청: 원본 이미지 없음 -> 섬네일 대체");

                    // 섬네일 처리
                    if (item.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty() == false)
                    {
                        List<FileInfoViewModel> newList = new List<FileInfoViewModel>();
                        foreach (var fileInfoItem in item.AttatchedPhotoFileInfoPreviewByRequestList)
                        {
                            newList.Add(fileInfoItem.DeepCopy());
                        }

                        AttatchedFilesVM.FileRawDataList.AddRange(newList);
                    }
                    else
                    {
                        LogUtil.AddLog("요청: 섬네일 이미지 없음");
                    }
                }


                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");


                    var queryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(
                        asReqReplyKey,
                        null);

                    RunResult rResult = queryResult.QueryResult;
                    if (rResult.IsSuccess == true)
                    {
                        var resultData = queryResult.ResultData;
                        var detailDataList = resultData.DataList;
                        int maxCount = detailDataList.Count();
                        int totalCount = resultData.TotalCount;
                        LogUtil.AddLog($"totalCount={totalCount} / fileCount={maxCount}");

                        AttatchedFilesVM.FileRawDataList.Clear();
                        // Same capacity rule as the request viewer: MaxFileItemsCapacity equals
                        // the number of files returned.
                        AttatchedFilesVM.MaxFileItemsCapacity = maxCount;

                        if (detailDataList.IsNullOrEmpty() == false)
                        {
                            AttatchedFilesVM.FileRawDataList.AddRange(detailDataList);
                        }

                        // 재등록 선택건
                        selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }        // END: if (rResult.IsSuccess == true)
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                        }
                    }


                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);


                // Unlike the request viewer, this path does not return after the alert, so the
                // list check and viewer still run when errorLog is set.
                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    IsBusy = false;


                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }

                // An empty list ends with a toast instead of opening the viewer.
                if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(message: "파일 목록이 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }


                await Overlay.RequestMenu(
                    MenuType.IMAGE_VIEW,
                    AttatchedFilesVM,
                    false, null,
                    MenuType.NONE,
                    selectedItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion OVERRIDE IMPLEMENT End of "AS"



        #region OVERRIDE IMPLEMENT TARGET AUTO INPUT
        public bool CanRequestTargetAutoInputToggle(object obj) => true;
        public async void OnRequestTargetAutoInputToggle(object obj)
        {
            if (CanRequestTargetAutoInputToggle(obj) == false)
                return;

            try
            {
                LogUtil.AddLog($"요청 대상 자동입력 토글 : " +
                    $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                LogStr = null;

                IsBusy = true;



                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }

        #endregion OVERRIDE IMPLEMENT End of TARGET AUTO INPUT


        #region OVERRIDE IMPLEMENT OK/CANCEL/INITIAIZE/LOAD
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with an alert. The order is:
        /// item present, item list non-empty, a real status, and a non-dummy request type. Then,
        /// for 완료 and 처리불가, a reason and a handle are required, followed by reply text within the
        /// length bounds. Only then are codes, dates, text and files copied onto the items and the
        /// save confirmed. The finally block clears LogStr and IsBusy on every exit, early returns
        /// included.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog(" " + OkContents);

                // UserInfo must be set, since its fields are read for every DML stamp below.
                var userInfo = UserInfo;

                string errorLog = null;

                if (AfterServiceItem == null)
                {
                    // 입력항목 미선택
                    DialogManager.Alert(Overlay, Res.common_InputIsNullOrEmpty ?? "");
                    return;
                }
                // The list is checked separately because Ok registers AfterServiceItemList, not
                // AfterServiceItem on its own.
                if (AfterServiceItemList.IsNullOrEmpty() == true)
                {
                    DialogManager.Alert(Overlay, "AfterServiceItemList is EMPTY!");
                    return;
                }


                //-----------
                // 처리요청
                //-----------
                // AS 상태
                if (AsStatusSelected == AsStatus.대기 ||
                    AsStatusSelected == AsStatus.NONE ||
                    AsStatusSelected == AsStatus.전체)
                {
                    DialogManager.Alert(Overlay, "결과가 선택되지 않았습니다.");
                    return;
                }

                // 구분(요청타입) 항목 필수
                if (AsTypeByCommonCodeSelected == null ||
                    AsTypeByCommonCodeSelected.IsDummy == true)
                {
                    DialogManager.Alert(Overlay, "구분(요청타입)이 선택되지 않았습니다.");
                    return;
                }
                // The list check comes after the selection check. An empty list with a non-dummy
                // selection still fails here, before the type code is written.
                if (AsTypeByCommonCodeList.IsNullOrEmpty() == true)
                {
                    DialogManager.Alert(Overlay, "요청타입 구분 항목이 없습니다! -> 진입불가");
                    return;
                }
                // (참조)
                AfterServiceItem.AsTypeCode = AsTypeByCommonCodeSelected.MstCode;


                // AS 상대
                AfterServiceItem.AsStatus = AsStatusSelected;



                // 장애사유 항목 필수
                if (AsStatusSelected == AsStatus.완료 || AsStatusSelected == AsStatus.처리불가)
                {
                    // Reason and handle are required only for 완료 and 처리불가. For 처리중, the else
                    // branch of the second check clears all four reply code and info fields.
                    if (AsFaultReasonList.IsNullOrEmpty() == true)
                    {
                        DialogManager.Alert(Overlay, "장애사유 목록이 없습니다!");
                        return;
                    }

                    if (AsFaultReasonSelected == null)
                    {
                        DialogManager.Alert(Overlay, "장애사유가 선택되지 않았습니다.");
                        return;
                    }
                    AfterServiceItem.ReplyReasonCode = AsFaultReasonSelected.MstCode;
                    AfterServiceItem.ReplyReasonInfo = AsFaultReasonSelected.MstDisplayName;
                }
                if (AsStatusSelected == AsStatus.완료 || AsStatusSelected == AsStatus.처리불가)
                {
                    // 처리항목 항목 필수
                    if (AsFaultHandleList.IsNullOrEmpty() == true)
                    {
                        DialogManager.Alert(Overlay, "처리항목 목록이 없습니다!");
                        return;
                    }

                    if (AsFaultHandleSelected == null)
                    {
                        DialogManager.Alert(Overlay, "처리항목이 선택되지 않았습니다.");
                        return;
                    }
                    AfterServiceItem.ReplyProcessCode = AsFaultHandleSelected.MstCode;
                    AfterServiceItem.ReplyProcessInfo = AsFaultHandleSelected.MstDisplayName;
                }
                else
                {
                    // For 처리중 all four fields are cleared, so no reason or handle code is sent
                    // with the item.
                    AfterServiceItem.ReplyReasonCode = null;
                    AfterServiceItem.ReplyReasonInfo = null;
                    //
                    AfterServiceItem.ReplyProcessCode = null;
                    AfterServiceItem.ReplyProcessInfo = null;
                }


                if (ContentsInputSectionVM.IsContentsExists == false)
                {
                    DialogManager.Alert(Overlay, "내용을 입력하세요!");
                    return;
                }
                // Length bounds come from the input section. With min 5 and max 400, a 3-character
                // reply gets the below-minimum alert and a 401-character reply gets the exceed
                // alert.
                if (ContentsInputSectionVM.IsContentsExists == true)
                {
                    if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}");
                        return;
                    }
                    else if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}");
                        return;
                    }
                }

                // Save time comes from the request section's date and modify time from the process
                // section's date. UpdateRequestTitleSection sets the latter to the load time for a
                // new entry, or to the stored reply time in MODIFY.
                AfterServiceItem.SaveTime = RequestTitleSectionVM.RegisterDate;
                AfterServiceItem.ModifyTime = ProcessTitleSectionVM.RegisterDate;
                AfterServiceItem.ReplyContent = ContentsInputSectionVM.Contents;


                // Having no photos only shows a toast; saving continues.
                if (AttatchedFilesVM == null ||
                    AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() == true ||
                    AttatchedFilesVM.FileItemCount <= 0)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedPhotos ?? "", NotiLevel.NORMAL);
                }


                // Each attached file is stamped with the user and the item's ModifyTime before
                // being used as the reply list.
                if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() == false)
                {
                    AttatchedFilesVM.FileRawDataList.ForEach(i =>
                    {
                        i.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, AfterServiceItem.ModifyTime, userInfo);
                    });
                }

                // The reply list on AfterServiceItem now refers to the attachment model's own file
                // list. The loop below uses only its non-dummy entries.
                AfterServiceItem.AttatchedPhotoFileInfoByReplyList = AttatchedFilesVM.FileRawDataList;



                // 요청 다건 처리정보 등록
                var replyFileList = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Where(i => i.IsDummy == false);
                // Rebuilt for every item in the loop. After the loop it holds the final item's
                // copies, and the register call receives it as attatchedPhotoFileInfoList.
                var attatchedPhotoFileInfoByReplyList = new List<FileInfoViewModel>();
                List<string> missAsCompanyInfoList = new List<string>();        // 유지보수 업체 정보가 없을 경우 대상 수용가 경고

                string missAsCompanyInfo = null;

                int afterServiceItemListCount = AfterServiceItemList.Count();
                // Every item in the list is prepared here. In the flow built by
                // UpdateRequestTitleSection, the list's only entry is the AfterServiceItem created
                // there.
                for (int i = 0; i < AfterServiceItemList.Count(); i++)
                {
                    // 보낼 첨부파일
                    attatchedPhotoFileInfoByReplyList = new List<FileInfoViewModel>();

                    // 원본
                    var target = AfterServiceItemList.ElementAtOrDefault(i);
                    // 키새로 고침
                    target.AsBoardKey = Util.CreateUniqueKeyOnUUID();
                    // Fresh UUID keys for board, request and reply, together with SetType.INSERT
                    // below, mean every save is sent as new records, even in MODIFY mode.
                    target.ReqKey = Util.CreateUniqueKeyOnUUID();
                    target.ReplyKey = Util.CreateUniqueKeyOnUUID();
                    // Stamps the item with the acting user and AfterServiceItem.ModifyTime.
                    target.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, AfterServiceItem.ModifyTime, userInfo);       // 저장시간 최신화
                    // ReqUserSeqId는 일괄등록 시 초기 생성사용자로 지정됨
                    target.ReplyUserInfo = userInfo;                                                        // AS처리 처리사용자 정보 지정
                    target.ReplyDateTime = AfterServiceItem.ModifyTime;                                     // AS처리 처리등록 시간 지정
                    target.ReqContent = "접수/처리 일괄등록";                                               // AS처리 처리등록시 강제 갱신
                    // The reply text typed in the dialog is copied from AfterServiceItem to every
                    // item.
                    target.ReplyContent = AfterServiceItem.ReplyContent;

                    // 첨부파일 동일키 갱신
                    if (replyFileList.IsNullOrEmpty() == false)
                    {
                        foreach (var raw in replyFileList)
                        {
                            // Each non-dummy reply file becomes a DeepCopy tied to this item's new
                            // ReplyKey through CustomKey, with a new FileKey and FileID 0.
                            // Example: two files and one item give two copies whose CustomKey
                            // equals that item's ReplyKey.
                            var item = raw.DeepCopy();

                            item.CustomKey = target.ReplyKey;
                            item.FileKey = Util.CreateUniqueKeyOnUUID();
                            item.FileID = 0;
                            attatchedPhotoFileInfoByReplyList.Add(item);
                        }
                    }

                    target.AttatchedPhotoFileInfoByReplyList = attatchedPhotoFileInfoByReplyList;

                    // 유지보수 업체 정보가 없을 경우 대상 수용가 경고
                    if (target.CompanyId <= 0)
                    {
                        // Items with CompanyId 0 or less, such as the 0 written when no company
                        // resolved, are listed by SuyPkMain for the warning. Every item's
                        // CompanyId is then replaced with the acting user's CompanyID regardless.
                        missAsCompanyInfo = target.SuyPkMain ?? "";
                        missAsCompanyInfoList.Add(missAsCompanyInfo);
                    }
                    target.CompanyId = UserInfo.CompanyID;
                }

                if (missAsCompanyInfoList.IsNullOrEmpty() == false)
                {
                    // One IMPORTANT toast combines the AggregatedPrint summary of the affected
                    // items with the assigned company's name and id. It does not block the save.
                    string missAsCompanyInfoListStr = missAsCompanyInfoList.AggregatedPrint(displayItemCount: 5, unit: "항목");
                    string msg = $"";
                    msg = $"[유지보수 업체 정보가 없습니다]";
                    msg += $"\r\n- AS이력등록 사용자 업체로 지정됩니다";
                    msg += $"\r\n- 대상 항목: {missAsCompanyInfoListStr}";
                    msg += $"\r\n- 할당 업체: {UserInfo.CompanyName}({UserInfo.CompanyID})";
                    Overlay.ToastAsync(msg, level: NotiLevel.IMPORTANT);
                }

                // Any answer other than YES ends Ok without saving and without calling base.Ok.
                // The finally block still clears the busy state.
                var dlgResult = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={dlgResult}");
                if (dlgResult == DialogReturnType.YES)
                {
                    // Set when the request succeeds but some items land in the fail list.
                    string failLog = null;
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");


                        #region STEP3: AFTER SERVICE REPORT REGISTER WITHOUT CUD


                        {
                            // Registration is always an insert with detail type 처리_추가.
                            SetType setType = SetType.INSERT;
                            BoardDmlDetailType boardDetailType = BoardDmlDetailType.처리_추가;

                            progress?.Report("AS이력 등록");
                            // The whole list is registered in one call. The result reports a
                            // SuccessList and a FailList instead of a single pass or fail.
                            var queryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                                AfterServiceItemList,
                                true,
                                false,
                                setType: setType,
                                setDetailType: boardDetailType,
                                attatchedPhotoFileInfoList: attatchedPhotoFileInfoByReplyList);

                            RunResult rResult = queryResult.QueryResult;
                            if (rResult.IsSuccess == true)
                            {
                                var resultData = queryResult.ResultData;
                                var successList = resultData.SuccessList;
                                var failList = resultData.FailList;


                                // STEP5: HISTORY ADDED BY AS 이력 추가
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure only sets failLog, not errorLog. The reload
                                // message is still sent, and base.Ok still runs after the failLog
                                // alert.
                                if (failList.Count() > 0)
                                {
                                    failLog = $"AS이력 등록 실패: {failList.Count()}건 (성공: {successList.Count()}건)";
                                }
                                // The reload message names the current and last-accessed menu ids
                                // (NONE when either is missing, duplicates removed), plus
                                // MenuType.AS요청게시판_이력등록. Handlers like the one in InitMessaging
                                // reload when the message's TargetList contains that menu type.
                                DataReloadRequestMessageWithTarget<MenuType> messageWithTarget =
                                    new DataReloadRequestMessageWithTarget<MenuType>(
                                        new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE }.Distinct().ToList(),
                                        MenuType.AS요청게시판_이력등록);
                                MessagingService.SendMessage(messageWithTarget);

                            }        // END: if (rResult.IsSuccess == true)
                            else
                            {
                                // Same message-building rule as the viewers: when there is no
                                // ErrorLog, the result code, error display and reason are used.
                                errorLog = queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                                }
                            }
                        }

                        #endregion STEP3: AFTER SERVICE REPORT REGISTER WITHOUT CUD


                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery,
                    true, false, false, true);


                    // A failure of the whole call alerts and returns before the edit info is reset
                    // and before base.Ok, so the entered choices stay in place.
                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // A partial failure is alerted, and the dialog still closes because the
                    // other items are already registered.
                    if (string.IsNullOrWhiteSpace(failLog) == false)
                    {
                        LogUtil.AddLog(failLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, failLog);
                    }

                    // 편집정보 초기화
                    ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);

                    // Reached after a successful call, including one with a partial failure.
                    base.Ok(obj);
                }
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. LogStr and the busy state are cleared here
                // and again in finally.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        /// <summary>
        /// Leaving asks for confirmation. YES clears AfterServiceItemEdit on every target and calls
        /// base.Cancel; any other answer keeps the dialog and its edits.
        /// </summary>
        public override void Cancel(object obj)
        {
            // 종료시 저장할 것인지 확인
            var dlgResult = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={dlgResult}");
            if (dlgResult == DialogReturnType.YES)
            {
                // 편집정보 초기화
                ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);

                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller: caller);

        }


        /// <summary>
        /// base.LoadAsync is awaited first; then the attachment model is rebuilt and the load tuple
        /// unpacked. UpdateRequestTitleSection then runs with whatever target list and edit mode
        /// result.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam: loadParam, caller: caller);

            try
            {
                IsBusy = true;


                CancellationTokenSource tokenSource = new CancellationTokenSource(); // 작업 취소 컨트롤 용

                DateTime now = DateTime.Now;


                // 조회정보 갱신
                // 등록 Key 생성  
                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // The editable attachment model allows deletion but not download, unlike the
                // viewer models. It is recreated on every load, replacing any previous instance in
                // AttatchedFilesVM.
                AttatchedFilesVM = new FileItemsViewModel(
                    false,
                    true,
                    false,
                    true,
                    5,
                    null,
                    null,
                    true,
                    null,
                    false,
                    isFileSizeShrinkDisabled,
                    this)
                {
                    Title = "첨부사진",
                    IsConstraintGuideEnabled = false,
                    IsFileDeleteEnabled = true,
                    IsFileDownloadEnabled = false,
                };
                // Any files the new model already holds get the current user and load time stamped
                // on them.
                foreach (var item in AttatchedFilesVM.FileRawDataList)
                {
                    // 등록 Key 갱신
                    item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                }


                // loadParam must be a two-element tuple of
                // (IEnumerable<SuyonggaTotalInfoDtoViewModel>, EditModeType), for example
                // (targets, EditModeType.MODIFY). ITuple matches both ValueTuple and Tuple.
                if (loadParam is ITuple tuple && tuple.Length == 2)
                {
                    if (tuple[0] is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaInfoList &&
                        tuple[1] is EditModeType editMode)
                    {
                        TargetSuyonggaInfoList = targetSuyonggaInfoList;
                        // The same target list becomes the command parameter of the request
                        // section's first target action.
                        RequestTitleSectionVM.TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList;

                        // Assigning EditMode also updates TitleText through its setter.
                        EditMode = editMode;
                    }
                    else
                    {
                        // On a type mismatch, TargetSuyonggaInfoList keeps its previous value and
                        // LogStr holds the message alerted near the end of the load.
                        IsMultiTarget = false;

                        LogStr = $"loadParam type mismatch: {loadParam}";
                    }
                }
                else
                {
                    IsMultiTarget = false;

                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // The count is cached for the remote-unit flag setter, which compares it with the
                // AS item count.
                TargetSuyonggaInfoListCount = TargetSuyonggaInfoList.Count();
                bool isMultiTarget = TargetSuyonggaInfoListCount != 1;


                // 정보영역 갱신
                UpdateRequestTitleSection(TargetSuyonggaInfoList, EditMode);


                #region 메시지 출력
                // Mismatch messages are alerted only after the title section is updated; finally
                // then clears LogStr.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                #endregion 메시지 출력

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // WaitOverlay 해제
                IsBusy = false;
                LogStr = null;
            }
        }
        /// <summary>
        /// It forwards the stored LoadParam property, not the loadParam argument.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(loadParam: LoadParam, caller: caller);
        }

        /// <summary>
        /// Registers this instance for reload messages; Dispose unregisters them.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller: caller);

            // Ok sends its reload message through this same MessagingService, so InitMessaging
            // must have run before a save.
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
                recipient: this,
                async (recipient, message) =>
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                    // Every message is logged, but only those whose TargetList includes
                    // MenuType.AS요청게시판_이력등록 trigger ReLoadAsync.
                    if (message != null && message.TargetList.Contains(MenuType.AS요청게시판_이력등록))
                    {
                        await ReLoadAsync();
                    }
                });
        }

        /// <summary>
        /// Disposes this instance, which also unregisters its message handler, before the base
        /// teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        #endregion OVERRIDE IMPLEMENT OK/CANCEL/INIT/LOAD - End of OK/CANCEL/INIT/LOAD

        /// <summary>
        /// Guarded by disposedValue. With disposing true, it disposes the owned models and current
        /// selections, clears the lists and unregisters messages. base.Dispose is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                if (disposing)
                {
                    TargetSuyonggaInfo = null;
                    TargetSuyonggaInfoList = null;
                    // The target objects are only dereferenced here, while the AS item, section
                    // models, file models and selected files are disposed.
                    AfterServiceItem?.Dispose();
                    AfterServiceItem = null;
                    AfterServiceItemList?.Clear();
                    AfterServiceItemList = null;
                    ContentsInputSectionVM = null;

                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;
                    ProcessTitleSectionVM?.Dispose();
                    ProcessTitleSectionVM = null;

                    AttatchedFilesByReqVM?.Dispose();
                    AttatchedFilesByReqVM = null;
                    SelectedAttatchedDataItemByReq?.Dispose();
                    SelectedAttatchedDataItemByReq = null;
                    //
                    AttatchedFilesVM?.Dispose();
                    AttatchedFilesVM = null;
                    SelectedAttatchedDataItem?.Dispose();
                    SelectedAttatchedDataItem = null;

                    AttatchedFilesList?.Clear();
                    AttatchedFilesList = null;
                    AttatchedFilesByReqList?.Clear();
                    AttatchedFilesByReqList = null;
                    AttatchedFilesList?.Clear();
                    AttatchedFilesList = null;

                    // AS 장애사유(AS_FAULT_CAUSE) = CommonCode: Maintenance/MaintenanceManagementState/AS_FAULT_CAUSE
                    if (AsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        // The count is taken once and each element is fetched by index with
                        // ElementAtOrDefault; null elements are skipped.
                        int itemCount = AsFaultReasonList.Count();
                        for (int i = 0; i < itemCount; i++)
                        {
                            var item = AsFaultReasonList.ElementAtOrDefault(i);

                            if (item != null)
                            {
                                item.Dispose();
                                item = null;
                            }
                        }

                        // The sequence is cleared only when it is an IList. Any other sequence is
                        // simply dropped when the property is set to null.
                        if (AsFaultReasonList is IList<CommonCodeInfoDtoViewModel> list1)
                        {
                            list1.Clear();
                        }
                        AsFaultReasonList = null;
                    }
                    AsFaultReasonSelected?.Dispose();
                    AsFaultReasonSelected = null;

                    // AS 처리항목(AS_FAULT_HANDLE) = CommonCode: Maintenance/MaintenanceManagementState/AS_FAULT_HANDLE
                    if (AsFaultHandleList.IsNullOrEmpty() == false)
                    {
                        int itemCount = AsFaultHandleList.Count();
                        for (int i = 0; i < itemCount; i++)
                        {
                            var item = AsFaultHandleList.ElementAtOrDefault(i);

                            if (item != null)
                            {
                                item.Dispose();
                                item = null;
                            }
                        }

                        if (AsFaultHandleList is IList<CommonCodeInfoDtoViewModel> list2)
                        {
                            list2.Clear();
                        }
                        AsFaultHandleList = null;
                    }
                    AsFaultHandleSelected?.Dispose();
                    AsFaultHandleSelected = null;

                    // 메시지 서비스 제거
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }


        // 조회
        public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
        {
            // Loads one AS item's detail by the AsBoardKey of queryParam.AfterServiceItemLoadaram
            // and maps request and reply texts and files onto the two title sections. It enables
            // the sections' action items by the user's role and hides Ok once the item is done.
            // Parameter problems set LogStr instead of querying, and any LogStr is alerted at the
            // end.
            string errorLog = null;
            try
            {
                LogStr = null;
                errorLog = null;

                // Checked in order: no parameter, no SuyonggaInfo, no AS load parameter. The first
                // hit sets LogStr and skips the query.
                if (queryParam == null)
                {
                    LogStr = "조회 파라미터가 없습니다!";
                }
                else if (queryParam.SuyonggaInfo == null)
                {
                    LogStr = Res.common_NoSelectedSuyongga ?? "";
                }
                else if (queryParam.AfterServiceItemLoadaram == null)
                {
                    LogStr = "AS 요청 객체가 없습니다!";
                }
                else
                {
                    // The query runs inside RunActionInProgressAsync with begin and end progress
                    // reports. errorLog, captured by the lambda, is read once the call completes.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        var afterServiceItemLoadParam = queryParam.AfterServiceItemLoadaram;



                        var queryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(
                            afterServiceItemLoadParam.AsBoardKey,
                            null);

                        RunResult rResult = queryResult.QueryResult;
                        if (rResult.IsSuccess == true)
                        {
                            // The detail result replaces AfterServiceItem; AfterServiceItemList is
                            // left as it was.
                            AfterServiceItem = queryResult.ResultData;


                            if (AfterServiceItem == null)
                            {
                                Overlay.ToastAsync(message: "응답 AS 객체가 NULL입니다.", level: NotiLevel.NORMAL);
                            }
                            else
                            {
                                // AS 처리완료이후로는 요청/처리 정보항목 수정 불가
                                bool isAsDone = AfterServiceItem.IsDone;

                                // 요청영역 정보 매핑
                                RequestTitleSectionVM.Contents = AfterServiceItem.ReqContentAsAggregated;


                                // 요청파일 갱신
                                var files = new List<FileInfoViewModel>();
                                // Originals are used when present, otherwise previews. With
                                // neither, the section gets an empty list.
                                if (AfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty() == false)
                                {
                                    foreach (var item in AfterServiceItem.AttatchedPhotoFileInfoByRequestList)
                                    {
                                        files.Add(item);
                                    }
                                }
                                // 원본(앞뒤 전체) 요청 대표 이미지가 없을 경우 => 썸내일 처리
                                else
                                {
                                    LogUtil.AddLog("요청: 원본파일 없음 -> 섬네일 사용");

                                    // 섬네일 처리
                                    if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty() == false)
                                    {
                                        foreach (var item in AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList)
                                        {
                                            files.Add(item);
                                        }
                                    }
                                    else
                                    {
                                        LogUtil.AddLog("요청: 섬네일 없음");
                                    }
                                }
                                RequestTitleSectionVM.ContentsSectionAttatchedList = files;


                                // 처리영역 정보 매핑
                                ProcessTitleSectionVM.Contents = AfterServiceItem.ReplyContentAsAggregated;



                                files.Clear();

                                // Reply files follow the same original-then-preview rule.
                                if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty() == false)
                                {
                                    foreach (var item in AfterServiceItem.AttatchedPhotoFileInfoByReplyList)
                                    {
                                        files.Add(item);
                                    }
                                }
                                // 원본(앞뒤 전체) 요청 대표 이미지가 없을 경우 => 썸내일 처리
                                else
                                {
                                    LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");

                                    // 섬네일 처리
                                    if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty() == false)
                                    {
                                        foreach (var item in AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList)
                                        {
                                            files.Add(item);
                                        }
                                    }
                                    else
                                    {
                                        LogUtil.AddLog("처리: 섬네일 없음");
                                    }
                                }
                                ProcessTitleSectionVM.ContentsSectionAttatchedList = files;


                                // 로그인 사용자 번호 = ReqUserSeqId or ReplyUserSeqId
                                // 로그인 사용자 ID = ReqUserId or ReplyUserId
                                if (UserInfo.AsCompanyRole == true)
                                {
                                    // 요청정보 업체인가?
                                    if (UserInfo.SaveUserSequenceID == AfterServiceItem.ReqUserSeqId && UserInfo.SaveUserID == AfterServiceItem.RequestUserInfo.SaveUserID)
                                    {
                                        // For AsCompanyRole users, the request section's edit and
                                        // attachment actions open only when both the sequence id
                                        // and the user id match the requester. The reply section's
                                        // actions open under the same test against the replier.
                                        RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                        RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                    }
                                    // 처리정보 업체인가?
                                    if (UserInfo.SaveUserSequenceID == AfterServiceItem.ReplyUserSeqId && UserInfo.SaveUserID == AfterServiceItem.ReplyUserInfo.SaveUserID)
                                    {
                                        ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                        ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                    }
                                }
                                // 계량기 유지보수 업체 및 통신팀 관리자그룹 or developper인가?
                                else
                                {
                                    bool _ = MainVM.AppConfig.UserInfo.AsDeveloperRole;

                                    // 통신팀 관리자그룹 or developper인가?
                                    if (UserInfo.AsHighCouncil == true)
                                    {
                                        // AsHighCouncil users get all four actions on both
                                        // sections.
                                        RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                        RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                        //
                                        ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                        ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                    }
                                    else
                                    {
                                        // 요청정보 업체인가?
                                        if (UserInfo.SaveUserSequenceID == AfterServiceItem.ReqUserSeqId && UserInfo.SaveUserID == AfterServiceItem.RequestUserInfo.SaveUserID)
                                        {
                                            // Everyone else falls back to the same requester and
                                            // replier matching as the company role.
                                            RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                            RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                        }
                                        // 처리정보 업체인가?
                                        if (UserInfo.SaveUserSequenceID == AfterServiceItem.ReplyUserSeqId && UserInfo.SaveUserID == AfterServiceItem.ReplyUserInfo.SaveUserID)
                                        {
                                            ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;    // 수정
                                            ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;      // 첨부파일
                                        }
                                    }
                                }


                                // A done item hides Ok; otherwise Ok is shown with the
                                // registration label.
                                if (isAsDone == true)
                                {
                                    IsOkButtonVisible = false;
                                }
                                else
                                {
                                    IsOkButtonVisible = true;
                                    OkContents = "처리등록";
                                }
                            }        // END: if (AfterServiceItem == null)
                        }        // END: if (rResult.IsSuccess == true)
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rResult.ResultCode}({Res.common_ErrorCode}: {rResult.ResultErrorCodeDisplay})\r\n- {rResult.Reason}";
                            }
                        }


                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                    // A failure message becomes LogStr. After a successful query errorLog is still
                    // null, so nothing is alerted.
                    LogStr = errorLog;
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;


                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }


        // 수용가 및 기본정보 갱신
        private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList, EditModeType editMode)
        {
            // Fills the request section from the target list and prepares the one AfterServiceItem
            // for a single target; an empty list or more than one target only raises a toast. One
            // timestamp serves as the request time and, in new mode, the reply time.
            DateTime now = DateTime.Now;

            // 입력자 정보
            var userInfo = UserInfo;

            string errorMsg = null;
            // An empty or null list shows a toast and leaves AfterServiceItemList as it was; the
            // count at the end then reflects those entries.
            if (suyonggaInfoList.IsNullOrEmpty() == true)
            {
                IsMultiTarget = false;

                errorMsg = "수용가 정보가 없습니다.";
                LogUtil.AddLog(errorMsg, LogType.ERROR);
                Overlay.ToastAsync(errorMsg, level: NotiLevel.IMPORTANT);
            }
            else
            {
                // 1. 대상 수용가 정보
                AfterServiceItemList.Clear();

                // Only a single target is handled. More than one ends in the error toast below
                // with the list already cleared, so the count becomes 0.
                if (suyonggaInfoList.Count() == 1)
                {
                    IsMultiTarget = false;

                    var target = suyonggaInfoList.First();

                    // 수용가 현황
                    RequestTitleSectionVM.IsTargetSectionItemListExists = false;
                    // Section items 1 to 3 take SuyName, SuyonggaNumber and SuyAddr1. Items 5 and
                    // 6 show the remote-unit and meter company details.
                    RequestTitleSectionVM.TargetSectionItem1 = target?.SuyonggaInfo?.SuyName;
                    RequestTitleSectionVM.TargetSectionItem2 = target?.SuyonggaInfo?.SuyonggaNumber;
                    RequestTitleSectionVM.TargetSectionItem3 = target?.SuyonggaInfo?.SuyAddr1;

                    {
                        var remoteUnitCompanyInfo = target?.RemoteUnitAsCompanyInfo;
                        var meterUnitCompanyInfo = target?.MeterUnitAsCompanyInfo;

                        string tempText = null;
                        string tempTextSub = null;
                        if (remoteUnitCompanyInfo != null)
                        {
                            // Example: company "A" with manager "B", department "C" and phone "D"
                            // gives "A / B (C D)". Without company info the item is null.
                            tempText = remoteUnitCompanyInfo.CompanyName;
                            tempTextSub = $"{remoteUnitCompanyInfo.ManagerName} ({remoteUnitCompanyInfo.ManagerDepartment} {remoteUnitCompanyInfo.ManagerPhoneNumber})";
                        }
                        RequestTitleSectionVM.TargetSectionItem5 = tempText;
                        if (string.IsNullOrWhiteSpace(tempTextSub) == false)
                        {
                            RequestTitleSectionVM.TargetSectionItem5 += " / " + tempTextSub;
                        }


                        tempText = null;
                        tempTextSub = null;
                        if (meterUnitCompanyInfo != null)
                        {
                            tempText = meterUnitCompanyInfo.CompanyName;
                            tempTextSub = $"{meterUnitCompanyInfo.ManagerName} ({meterUnitCompanyInfo.ManagerDepartment} {meterUnitCompanyInfo.ManagerPhoneNumber})";
                        }
                        RequestTitleSectionVM.TargetSectionItem6 = tempText;
                        if (string.IsNullOrWhiteSpace(tempTextSub) == false)
                        {
                            RequestTitleSectionVM.TargetSectionItem6 += " / " + tempTextSub;
                        }
                    }


                    // A new item is created on every load, in MODIFY mode too.
                    AfterServiceItem = new AfterServiceItemDtoViewModel();
                    //- 요청
                    AfterServiceItem.RequestUserInfo = userInfo;
                    AfterServiceItem.ReqUserSeqId = userInfo.UserSeqId;
                    AfterServiceItem.RequestDateTime = now;
                    // Falls back to an empty string when SuyPkMain is missing.
                    AfterServiceItem.SuyPkMain = target?.SuyonggaInfo?.SuyPkMain ?? "";


                    // AS 업체번호(CompanyId) 갱신
                    // 구분 = AsReqType = ASBoardIsRemoteUnit
                    // VEnterprise.AsCompanyId = 단말기 AS업체번호
                    // VProjMeter.MeterAsCompanyId = 계량기 AS업체번호
                    int remoteUnitCompanyId = target?.ProjectSuyonggaInfo?.AsCompanyId ?? -1;
                    int meterUnitCompanyId = target?.SuyonggaInfo?.MeterAsCompanyId ?? -1;
                    int asRegisterCompanyId = -1;

                    // The backing field is read directly, so no setter runs. If no request type
                    // has been chosen yet, it is null and the id stays -1. The item then gets
                    // CompanyId 0 and a warning toast, until a type choice reassigns it through
                    // the flag setter.
                    if (_isAsReqTypeRemoteUnit == true)
                        asRegisterCompanyId = remoteUnitCompanyId;
                    else if (_isAsReqTypeRemoteUnit == false)
                        asRegisterCompanyId = meterUnitCompanyId;
                    else
                    {
                        // AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정 -> 기본값 -1 유지
                    }

                    if (asRegisterCompanyId < 0)
                    {
                        Overlay.ToastAsync(message: $"유지보수 업체 정보 없음(수용가:{target?.SuyonggaInfo?.SuyName})", level: NotiLevel.IMPORTANT);
                        AfterServiceItem.CompanyId = 0;
                    }
                    else
                    {
                        AfterServiceItem.CompanyId = asRegisterCompanyId;
                    }


                    // 1-a. 편집모드: 새등록
                    if (editMode != EditModeType.MODIFY)
                    {
                        // - 처리
                        ProcessTitleSectionVM.RegisterDate = now;
                        // In new mode the reply is attributed to the acting user at the load time.
                        // The user line joins organization, sub-organization, name, id and
                        // department phone.
                        ProcessTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";
                        AfterServiceItem.ReplyUserInfo = userInfo;
                        AfterServiceItem.ReplyUserSeqId = userInfo.UserSeqId;
                        AfterServiceItem.ReplyDateTime = now;
                        // If the item already has aggregated reply text, the input starts with a
                        // line break followed by that text. Otherwise that text is appended to the
                        // input's current contents.
                        if (string.IsNullOrWhiteSpace(AfterServiceItem.ReplyContentAsAggregated) == false)
                        {
                            ContentsInputSectionVM.Contents = "\r\n";
                        }
                        ContentsInputSectionVM.Contents += AfterServiceItem.ReplyContentAsAggregated;


                        // Key refresh pairs position i of AttatchedFilesVM.FileRawDataList with
                        // position i of the item's reply list (originals if any, else previews).
                        // ElementAt requires the attachment model to hold at least as many entries
                        // as that list.
                        if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty() == true)
                        {
                            LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");

                            // 섬네일 파일 처리
                            if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty() == true)
                            {
                                LogUtil.AddLog("처리: 섬네일 없음");
                            }
                            else
                            {
                                for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.Count(); i++)
                                {
                                    var newItem = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                    var oldItem = AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.ElementAt(i);

                                    // 키 갱신
                                    AttatchedFilesVM.ReplaceFileItem(oldItem, newItem);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Count(); i++)
                            {
                                var newItem = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                var oldItem = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.ElementAt(i);

                                // 키 갱신
                                AttatchedFilesVM.ReplaceFileItem(oldItem, newItem);
                            }
                        }
                    }
                    // 1-b. 편집모드: 수정
                    else
                    {
                        // In MODIFY the process date keeps the stored reply time, but the reply
                        // user is still switched to the acting user.
                        ProcessTitleSectionVM.RegisterDate = AfterServiceItem.ReplyDateTime;
                        var tempUserInfo = AfterServiceItem.ReplyUserInfo;
                        ProcessTitleSectionVM.User = @$"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";
                        AfterServiceItem.ReplyUserInfo = userInfo;
                        AfterServiceItem.ReplyUserSeqId = userInfo.UserSeqId;
                        // Here the input always starts with a line break, then the stored
                        // aggregated reply text.
                        ContentsInputSectionVM.Contents = "\r\n" + AfterServiceItem.ReplyContentAsAggregated;

                        if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty() == true)
                        {
                            LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");

                            // 섬네일 파일 처리
                            if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty() == true)
                            {
                                LogUtil.AddLog("처리: 섬네일 없음");
                            }
                            else
                            {
                                for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.Count(); i++)
                                {
                                    var newItem = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                    var oldItem = AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.ElementAt(i);

                                    // 키 갱신
                                    AttatchedFilesVM.ReplaceFileItem(oldItem, newItem);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Count(); i++)
                            {
                                var newItem = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                var oldItem = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.ElementAt(i);

                                // 키 갱신
                                AttatchedFilesVM.ReplaceFileItem(oldItem, newItem);
                            }
                        }
                    }


                    // 리스트에 항목 추가
                    AfterServiceItemList.Add(AfterServiceItem);


                    // AS 완료 및 AS이력 상태(AsStatus) 초기화
                    if (AfterServiceItem.AsStatus == AsStatus.완료 || AfterServiceItem.AsStatus == AsStatus.처리불가)
                    {
                        // A finished item restores its status first, because that setter rebuilds
                        // the reason and handle lists; only then are ReplyReasonCode and
                        // ReplyProcessCode matched by MstCode, giving null when absent. Otherwise
                        // the status is set to 처리중 last. When MainVM's full reason list has
                        // entries, its setter re-selects the first reason, and that picks the
                        // first handle, replacing the earlier null.
                        AsStatusSelected = AfterServiceItem.AsStatus;

                        // AS 장애사유 초기화
                        AsFaultReasonSelected = AsFaultReasonList
                            .Where(i => i.MstCode == AfterServiceItem.ReplyReasonCode)
                            .FirstOrDefault();

                        // AS 처리항목 초기화
                        AsFaultHandleSelected = AsFaultHandleList
                            .Where(i => i.MstCode == AfterServiceItem.ReplyProcessCode)
                            .FirstOrDefault();
                    }
                    else
                    {
                        // AS 장애사유 초기화
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();

                        // AS 처리항목 초기화
                        AsFaultHandleSelected = null;

                        // AS 완료 및 AS이력 상태(AsStatus)
                        AsStatusSelected = AsStatus.처리중;
                    }
                }
                else
                {
                    // More than one target is rejected with an error toast. The cleared list
                    // leaves nothing to register, and Ok alerts on the empty list.
                    errorMsg = "대상 수용가가 1개 초과임!";
                    LogUtil.AddLog(errorMsg, LogType.ERROR);
                    Overlay.ToastAsync(errorMsg, level: NotiLevel.IMPORTANT);
                }
            }


            // 3. 리스트 정보 표시
            AfterServiceRequestListCount = AfterServiceItemList.Count();

            // The request section tooltip lists the display name of each non-null item's AsStatus,
            // combined by AggregatedPrint.
            if (AfterServiceRequestListCount > 0)
            {
                RequestTitleSectionVM.TitleTooltip = AfterServiceItemList
                    .Where(i => i != null)
                    .Select(i => i.AsStatus.GetDisplayAttributeInfo<AsStatus>(DisplayAttrType.NAME))
                    .AggregatedPrint(true, ",", 1, "항목");
            }
        }
        #region PRIVATE METHODS - NORMAL FUNTIONS
        /// <summary>
        /// On YES, opens the remote-unit install menu for the target with the given MngType, waits
        /// for it, then calls base.Ok without registering anything. Any other answer resets the
        /// status; a null target only shows a toast.
        /// </summary>
        private async void OpenRemoteUnitInstallInfo(SuyonggaTotalInfoDtoViewModel selectedSuyongga,
            MngType workMngType = MngType.AS이력)
        {
            if (selectedSuyongga != null)
            {
                var result = DialogManager.Confirm(Overlay, "단말기 설치현황 변경을 위해 단말기 설치정보 화면으로 이동합니다.");
                if (result == DialogReturnType.YES)
                {
                    // 1. 단말기 설치정보 변경(단말기 연동화면 열기)   
                    // 진입화면에 전달된 상황정보 선택수용가 정보 전달
                    RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel queryParam =
                        new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = workMngType
                        };
                    await Overlay.RequestMenu(
                        MenuType.단말기설치정보,
                        loadParam: queryParam);


                    // 2. 등록이 완료된 이후 재실행 
                    base.Ok(null);
                }
                else
                {
                    // FirstOrDefault over AsStatusList finds 처리중, which the constructor put in the
                    // list. Assigning it rebuilds the reason list through the status setter.
                    AsStatusSelected = AsStatusList.FirstOrDefault(i => i == AsStatus.처리중);
                }
            }
            else
            {
                Overlay?.ToastAsync(message: "수용가정보가 없습니다! selectedSuyongga is NULL!", level: NotiLevel.NORMAL);
            }
        }

        // 항목 지정 객체 초기화
        private void ResetAfterServiceItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
        {
            // Clears AfterServiceItemEdit on each non-null target; a null or empty list does
            // nothing. Ok and Cancel both call this before handing over to the base.
            if (suyonggaTotalInfoList.IsNullOrEmpty() == false)
            {
                foreach (var suyongga in suyonggaTotalInfoList)
                {
                    if (suyongga != null)
                    {
                        suyongga.AfterServiceItemEdit = null;
                    }
                }
            }
        }
        #endregion PRIVATE METHODS - NORMAL FUNTIONS


    }
}
