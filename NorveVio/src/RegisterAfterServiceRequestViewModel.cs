/*
 * A dialog view model for registering or modifying after-service (AS) requests for one or more
 * customer (수용가) targets. LoadAsync takes a tuple of a target list and an edit mode, rebuilds the
 * photo section, and calls UpdateRequestTitleSection, which fills the title section and builds
 * AfterServiceRequestList with one request per target, in target order. Choosing an AS type sets
 * IsAsReqTypeRemoteUnit, whose setter pairs requests with targets by position and reassigns each
 * maintenance company id. Ok validates the input, copies the shared text and photos into every
 * request, confirms, and saves the list through MainVM's register query. It then broadcasts a
 * reload message and clears the targets' edit snapshots, which Cancel also clears after its own
 * confirmation.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using static LanvoRix.Util;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// Overrides the base dialog's Ok and Cancel. It calls base.Ok only after a save without an
    /// error log, and base.Cancel only after the user confirms leaving without saving.
    /// </summary>
    public class RegisterAfterServiceRequestViewModel : DialogViewModel
    {
       
        #region <<VIEWMODELS>>                  

        /// <summary>
        /// Taken from the ViewModelMain singleton in the constructor. It supplies the AS type
        /// common codes, the current user, the file-size setting, the menu state and the register
        /// query.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// The logged-in user from the app config. It is the requester of new requests and stamps
        /// the DML data of the attached files.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        #endregion

        #region <<FIELDS/PROPERTIES>>
        /// <summary>
        /// Defaults to NEW. LoadAsync replaces it with the mode from the second tuple item.
        /// </summary>
        private EditModeType _editMode = EditModeType.NEW;
        public EditModeType EditMode
        {
            get => _editMode;
            // The title is rewritten only when SetProperty reports a real change. MODIFY gets the
            // modify-suffixed title, and every other mode, DELETE included, gets the plain one.
            set
            {
                if (SetProperty(ref _editMode, value))
                {
                    if (_editMode == EditModeType.MODIFY)
                    {
                        this.TitleText = "AS 요청 게시판 - AS접수 (수정)";
                    }
                    else
                    {
                        this.TitleText = "AS 요청 게시판 - AS접수";
                    }
                }
            }
        }

        /// <summary>
        /// Set to true only when UpdateRequestTitleSection sees more than one target. It is false
        /// for a single target, no targets, or a load parameter of the wrong shape.
        /// </summary>
        private bool _isMultiTarget;
        public bool IsMultiTarget
        {
            get => _isMultiTarget;
            set
            {
                SetProperty(ref _isMultiTarget, value);
            }
        }
        private bool _isRequestExists;
        public bool IsRequestExists
        {
            get => _isRequestExists;
            set
            {
                SetProperty(ref _isRequestExists, value);
            }
        }
        /// <summary>
        /// Passed to the register query as-is. It also picks which of the two completion messages
        /// Ok shows.
        /// </summary>
        private bool _isRequestMergeOrEdit;
        public bool IsRequestMergeOrEdit
        {
            get => _isRequestMergeOrEdit;
            set
            {
                SetProperty(ref _isRequestMergeOrEdit, value);
            }
        }

        /// <summary>
        /// The targets from the load parameter. Their order matters: the IsAsReqTypeRemoteUnit
        /// setter pairs the target at index j with the request at index j.
        /// </summary>
        IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get => _targetSuyonggaInfoList;
            set => SetProperty(ref _targetSuyonggaInfoList, value);
        }
        /// <summary>
        /// Cached by LoadAsync. The company reassignment runs only while it equals
        /// AfterServiceRequestListCount.
        /// </summary>
        private int _targetSuyonggaInfoListCount;
        public int TargetSuyonggaInfoListCount
        {
            get => _targetSuyonggaInfoListCount;
            set => SetProperty(ref _targetSuyonggaInfoListCount, value);
        }

        /// <summary>
        /// Holds exactly what Ok saves. UpdateRequestTitleSection clears it and adds one request
        /// per target, except when the target list is empty, in which case the previous contents
        /// are kept.
        /// </summary>
        List<AfterServiceItemDtoViewModel> _afterServiceRequestList = new List<AfterServiceItemDtoViewModel>();
        public List<AfterServiceItemDtoViewModel> AfterServiceRequestList
        {
            get => _afterServiceRequestList;
            set => SetProperty(ref _afterServiceRequestList, value);
        }
        /// <summary>
        /// Set at the end of UpdateRequestTitleSection from the list's size. It is not refreshed
        /// when the list changes elsewhere.
        /// </summary>
        private int _afterServiceRequestListCount;
        public int AfterServiceRequestListCount
        {
            get => _afterServiceRequestListCount;
            set => SetProperty(ref _afterServiceRequestListCount, value);
        }

        /// <summary>
        /// Carries the shared input. Ok stamps its times, content and photos and then copies them
        /// into every list item. With one target it is also the only list item; with several it is
        /// left as the last request built. The constructor seeds a placeholder so Ok's null check
        /// passes before any load.
        /// </summary>
        AfterServiceItemDtoViewModel _afterServiceRequest;
        public AfterServiceItemDtoViewModel AfterServiceRequest
        {
            get => _afterServiceRequest;
            set => SetProperty(ref _afterServiceRequest, value);
        }       

        /// <summary>
        /// Its RegisterDate becomes the save and modify time in Ok. In single-target MODIFY it
        /// holds the original request date. Its first action item opens the target list.
        /// </summary>
        private RequestTitleSectionViewModel _requestTitleSectionVM;
        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }

        /// <summary>
        /// Ok requires content whose length lies between ContentsMinLength and ContentsMaxLength,
        /// which the constructor sets to 5 and 400.
        /// </summary>
        private TextContentsInputViewModel _contentsInputSectionVM;
        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }

        /// <summary>
        /// LoadAsync disposes and recreates it, so each load starts with freshly stamped file
        /// entries. Its FileRawDataList is the photo source Ok copies per request.
        /// </summary>
        private FileItemsViewModel _attatchedInputSectionVM;
        public FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }

        /// <summary>
        /// Stays null when MainVM has no AS type codes. Ok then refuses to save with a
        /// no-type-items alert.
        /// </summary>
        IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeList;
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeList
        {
            get => _asTypeByCommonCodeList;
            set => SetProperty(ref _asTypeByCommonCodeList, value);
        }

        CommonCodeInfoDtoViewModel _asTypeByCommonCodeSelected;
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeSelected
        {
            get => _asTypeByCommonCodeSelected;
            set
            {
                // The guide message and IsAsReqTypeRemoteUnit are derived after the selection is
                // stored. A null or dummy selection clears both; a remote-unit code gives true, a
                // meter code gives false, and a code with no flag leaves null together with the
                // message that an administrator assigns the company on approval.
                SetProperty(ref _asTypeByCommonCodeSelected, value);
                if ((_asTypeByCommonCodeSelected == null) || _asTypeByCommonCodeSelected.IsDummy)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = null;
                    // Every branch of this setter assigns IsAsReqTypeRemoteUnit, so each selection
                    // change, even a cleared one, reruns the company assignment in that setter.
                    IsAsReqTypeRemoteUnit = null;
                    return;
                }
                if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == true)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = true;
                    return;
                }
                if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == false)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = false;
                    return;
                }
                AsTypeByCommonCodeSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                IsAsReqTypeRemoteUnit = null;
            }
        }

        private bool? _isAsReqTypeRemoteUnit = null;
        public bool? IsAsReqTypeRemoteUnit
        {
            get => _isAsReqTypeRemoteUnit;
            set
            {
                // SetProperty's result is ignored, so the assignment below runs on every set, even
                // when the value is unchanged. true takes the project's AsCompanyId for each
                // target, false takes the target's MeterAsCompanyId, and null never updates
                // assignAsCompanyId, so it stays -1.
                SetProperty(ref _isAsReqTypeRemoteUnit, value);

                // AS계량기/단말기구분 rule:
                // 단말기 AS: 사업(프로젝트)별 AS업체로 지정
                // 계량기 AS: 수용가(계량기별) 유지보수업체로 지정
                if (!AfterServiceRequestList.IsNullOrEmpty() && !TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var remoteAsCompanyId = -1;
                    var meterAsCompanyId = -1;
                    var assignAsCompanyId = -1;
                    // Requests and targets are matched only by position, so the pass runs only
                    // when both lists have the same size.
                    if (AfterServiceRequestListCount == TargetSuyonggaInfoListCount)
                    {
                        List<string> noDefineCompanyIdList = new List<string>();
                        string noDefineCompanyIdItem = null;
                        for (int j = 0; j < TargetSuyonggaInfoListCount; j++)
                        {
                            var suyonggaInfoVM = TargetSuyonggaInfoList.ElementAt(j);
                            var asReqItemVM = AfterServiceRequestList.ElementAt(j);
                            // A missing project or customer record, or a missing id, falls back to
                            // -1, which the check below treats as "no company".
                            remoteAsCompanyId = suyonggaInfoVM?.ProjectSuyonggaInfo?.AsCompanyId ?? -1;
                            meterAsCompanyId = suyonggaInfoVM?.SuyonggaInfo?.MeterAsCompanyId ?? -1;

                            if (_isAsReqTypeRemoteUnit == true)
                                assignAsCompanyId = remoteAsCompanyId;
                            else if (_isAsReqTypeRemoteUnit == false)
                                assignAsCompanyId = meterAsCompanyId;

                            // A negative id stores 0 and collects the target's name. Trace: with
                            // no AS type chosen, the flag is null and assignAsCompanyId stays -1
                            // for every target. Every request then gets CompanyId 0, and every
                            // target name appears in the toast.
                            if (assignAsCompanyId < 0)
                            {
                                noDefineCompanyIdItem = suyonggaInfoVM.SuyonggaInfo?.SuyName ?? "";
                                noDefineCompanyIdList.Add(noDefineCompanyIdItem);
                                asReqItemVM.CompanyId = 0;
                            }
                            else
                            {
                                asReqItemVM.CompanyId = assignAsCompanyId;
                            }
                        }
                        // A single important toast lists all targets without a company, joined
                        // with commas by AggregatedPrint.
                        if (!noDefineCompanyIdList.IsNullOrEmpty())
                        {
                            var companyIdMessage = "[유지보수 업체 정보 없음]" + "\r\n"
                            + noDefineCompanyIdList.AggregatedPrint(false, ",", 5);
                            Overlay.ToastAsync(companyIdMessage, NotiLevel.IMPORTANT);
                        }
                    }
                    else
                    {
                        // With mismatched sizes, no company ids are changed; only a normal toast
                        // is shown, for example "AS=3/SUY=2" with the counts in N0 format.
                        Overlay.ToastAsync($"AS목록과 대상수용가 목록 수 불일치: AS={AfterServiceRequestListCount:N0}/SUY={TargetSuyonggaInfoListCount:N0}", NotiLevel.NORMAL);
                    }
                }
            }
        }
        private string _asTypeByCommonCodeSelectedGuideMessage;
        public string AsTypeByCommonCodeSelectedGuideMessage
        {
            get => _asTypeByCommonCodeSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeSelectedGuideMessage, value);
        }
        #endregion

        #region <<COMMANDS>>
        /// <summary>
        /// Created lazily on first access. The constructor binds it to the title section's first
        /// action item, and CanShowSuyonggaList always allows it.
        /// </summary>
        private RelayCommand<object> _showSuyonggaListCommand;
        /// <summary>
        /// 수용가 목록: 지정된 대상 리스트 보이기
        /// </summary>
        public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??=       
            new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList);
        #endregion

        #region <<METHODS>>
        /// <summary>
        /// AS요청 등록 뷰모델
        /// </summary>
        /// <param name="parentViewModel">부모 뷰모델</param>
        public RegisterAfterServiceRequestViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS요청게시판 - 요청등록   VM";
            // MainVM and UserInfo must be set first, because the placeholder request and the AS
            // type list below read them.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "AS 요청 게시판 - AS접수";

            // A placeholder request for the current user, so Ok has a non-null request before
            // loading. UpdateRequestTitleSection replaces it.
            AfterServiceRequest = new AfterServiceItemDtoViewModel(null)
            {
                RequestUserInfo = UserInfo,
                ReqUserSeqId = UserInfo.UserSeqId
            };
            // The selectable types are ordered as remote-unit codes, then meter-unit codes, then
            // codes where neither IsAsReqTypeRemoteUnit nor IsAsReqTypeBySiteAsRemoteUnit has a
            // value.
            if ((MainVM.CommonCodeByAsTypeList.IsNullOrEmpty() == false))
            {
                IEnumerable<CommonCodeInfoDtoViewModel> asTypeByRemoteUnitList = MainVM.CommonCodeByAsTypeOnRemoteUnitList;
                IEnumerable<CommonCodeInfoDtoViewModel> asTypeByMeterUnitList = MainVM.CommonCodeByAsTypeOnMeterUnitList;
                IEnumerable<CommonCodeInfoDtoViewModel> asTypeByOthersList = MainVM.CommonCodeByAsTypeList.Where(i => ((!i.IsAsReqTypeRemoteUnit.HasValue) && (!i.IsAsReqTypeBySiteAsRemoteUnit.HasValue)));
                List<CommonCodeInfoDtoViewModel> commonCodeSelectableList = new();
                // A null sub-list contributes nothing instead of making AddRange fail.
                commonCodeSelectableList.AddRange(asTypeByRemoteUnitList ?? Array.Empty<CommonCodeInfoDtoViewModel>());
                commonCodeSelectableList.AddRange(asTypeByMeterUnitList ?? Array.Empty<CommonCodeInfoDtoViewModel>());
                commonCodeSelectableList.AddRange(asTypeByOthersList ?? Array.Empty<CommonCodeInfoDtoViewModel>());
                AsTypeByCommonCodeList = commonCodeSelectableList;
            }
            // Goes through the setter, which clears the guide message and the flag. At this point
            // the request list is still empty, so no company assignment happens yet.
            AsTypeByCommonCodeSelected = null;

            // TargetSuyonggaInfoList is still null here, so the action's parameter starts as null.
            // LoadAsync reassigns it once the targets arrive.
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
            {
                Title = "AS 접수",
                IsContentsSectionExists = false,
                IsTargetSectionItemListExists = false,
                TargetSectionActionItem1 = "목록보기",
                TargetSectionActionItem1Command = this.ShowSuyonggaListCommand,
                TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList,
            };
            // One timestamp shared by the file entries stamped below.
            var registerDate = DateTime.Now;
            var dateLastOfToday = registerDate.EndOfDay();

            // Ok checks the length limits set here. For example, 4 characters fail the minimum of
            // 5, and 401 fail the maximum of 400.
            ContentsInputSectionVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 120,
                ContentsLabel = "요청 내용",
                ContentsMaxLength = 400,
                ContentsMinLength = 5,
                ContentsMaxHeight = 120,
                IsSubContentsExists = false,
            };

            // A null MainVM falls back to false.
            var isFileSilentNoBypassReSize = MainVM?.IsFileSizeShrinkDisabled ?? false;
            AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, true, null, false, isFileSilentNoBypassReSize, this)
            {
                Title = "첨부사진",
                IsConstraintGuideEnabled = false, // 요구기타사항은 제약사항 안보이게 함
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
            };
            
           
            // DB 업데이트 정보
            foreach (var fileItem in AttatchedInputSectionVM.FileRawDataList)
            {
                // Each initial file entry is stamped with the current user and the constructor's
                // time. Ok restamps the entries with the request's modify time.
                fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, registerDate, UserInfo);
            }
        }

        #region <<VIEWMODEL IMPLEMENTIONS>>
        /// <summary>
        /// 수동설명서 보기 체크
        /// </summary>
        /// <param name="obj">대상</param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            // Adds nothing to the base check.
            return base.CanManualView(obj);
        }
        /// <summary>
        /// 수동설명서 보기 시행
        /// </summary>
        /// <param name="obj">대상</param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the overlay opens the web manual menu, with ManualLinkUrl
            // passed as the load parameter.
            Overlay.RequestMenu(targetMenu: MenuType.MANUAL_WEB
                , fromMenu: MenuType.NONE
                , loadParam: ManualLinkUrl  // HTML File Name
                , caller: $"{nameof(OnManualView)}"
                );
        }
        /// <summary>
        /// 수용가 목록 보기 체크
        /// </summary>
        /// <param name="obj">대상</param>
        /// <returns></returns>
        public bool CanShowSuyonggaList(object obj)
        {
            // Always true, so the guard in OnShowSuyonggaList never returns early.
            return true;
        }
        /// <summary>
        /// Opens a read-only customer list for the targets passed as the command parameter.
        /// </summary>
        public async void OnShowSuyonggaList(object obj)
        {
            LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

            if (!this.CanShowSuyonggaList(obj)) return;

            LogStr = null;
            IsBusy = true;

            // The parameter comes from the title section's action item. If no target list was ever
            // loaded it is null, and the no-selected-customer alert is shown with busy cleared.
            if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
            {
                LogStr = Res.common_NoSelectedSuyongga;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, LogStr);
                IsBusy = false;
                return;
            }

            // Every memo, AS, install and dump action of the result view is switched off and its
            // OK button is hidden, so the view only displays the list.
            var suyonggaListLookUpVM = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
            {
                Title = Res.common_SuyonggaList,
                OkContents = Res.common_Select,
                CancelContents = Res.common_Exit,
                OkButtonWidth = 140,
                CancelButtonWidth = 140,

                IsShowMemoEnabled = false,
                IsRegisterMemoEnabled = false,
                IsRegisterASEnabled = false,
                IsInstallDoneManagementEnabled = false,
                IsInstallChangeManagementEnabled = false,
                IsRemoteUnitDumpAsNotAvailableEnabled = false,
                IsRemoteUnitDumpAsLostEnabled = false,
                IsRemoteUnitInstallCancelRetrieveEnabled = false,
                IsOkButtonVisible = false
            };
            // Fills the result view with the same target objects, then opens it as the customer
            // search result menu.
            suyonggaListLookUpVM.SuyonggaTotalInfoListVM.LoadData(suyonggaTotalInfoList);

            Overlay.RequestMenu(targetMenu: MenuType.수용가검색결과, suyonggaListLookUpVM, caller: $"{nameof(OnShowSuyonggaList)}");

            IsBusy = false;
        }

        /// <summary>
        /// 저장 버튼 클릭시
        /// </summary>
        /// <param name="obj">대상</param>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // The mode and user are captured before any await. In MODIFY, the user is swapped
                // below for the original requester.
                var editMode = this.EditMode;
                var userInfo = UserInfo;
                var registerDate = DateTime.Now;
                if ((AfterServiceRequest == null))
                {
                    DialogManager.Alert(this.Overlay, Res.common_InputIsNullOrEmpty);
                    return; // 종료
                }
                // A dummy entry counts as "not selected", the same as null.
                if ((AsTypeByCommonCodeSelected == null) || AsTypeByCommonCodeSelected.IsDummy)
                {
                    DialogManager.Alert(this.Overlay, "구분(요청타입)이 선택되지 않았습니다.");
                    return; // 종료
                }
                // An empty request list means UpdateRequestTitleSection found no targets, so
                // nothing can be saved.
                if (AfterServiceRequestList.IsNullOrEmpty()) { DialogManager.Alert(this.Overlay, "AfterServiceRequestList is EMPTY!"); return; }
                if (AsTypeByCommonCodeList.IsNullOrEmpty()) { DialogManager.Alert(this.Overlay, "요청타입 구분 항목이 없습니다! -> 진입불가"); return; }


                if (!ContentsInputSectionVM.IsContentsExists) { DialogManager.Alert(Overlay, "내용을 입력하세요!"); return; }

                if (!ContentsInputSectionVM.IsContentsExists) { DialogManager.Alert(Overlay, "내용을 입력하세요!"); return; }
                if (ContentsInputSectionVM.IsContentsExists)
                {
                    // Length bounds are checked only when content exists. Text longer than
                    // ContentsMaxLength or shorter than ContentsMinLength stops the save and shows
                    // the limit that was broken.
                    if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length) { DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}"); return; }
                    if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length) { DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}"); return; }
                }

                // Both times start from the title section's date. In MODIFY, ModifyTime becomes
                // now and the original requester becomes the stamping user; otherwise SaveTime
                // takes the same date. ModifyTime then serves as the request time of every saved
                // item.
                AfterServiceRequest.ModifyTime = this.RequestTitleSectionVM.RegisterDate;
                if (editMode == EditModeType.MODIFY)
                {
                    AfterServiceRequest.ModifyTime = registerDate;
                    userInfo = AfterServiceRequest.RequestUserInfo;
                }
                else
                {
                    AfterServiceRequest.SaveTime = this.RequestTitleSectionVM.RegisterDate;
                }
                AfterServiceRequest.ReqContent = ContentsInputSectionVM.Contents;

                // Having no photos only raises a toast; the save continues.
                if ((AttatchedInputSectionVM == null) || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || (AttatchedInputSectionVM.FileItemCount <= 0))
                {
                    Overlay.ToastAsync(Res.common_NoSelectedPhotos, LanvoRix.NotiLevel.NORMAL);
                }
                if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
                {
                    // Each photo entry is stamped with the chosen user and ModifyTime before being
                    // shared with the requests.
                    AttatchedInputSectionVM.FileRawDataList.ForEach(i => { i.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, AfterServiceRequest.ModifyTime, userInfo); });
                }
                AfterServiceRequest.AttatchedPhotoFileInfoByRequestList = AttatchedInputSectionVM.FileRawDataList;

                // 1) 수용가(계량기)대상별 유지보수 ID 지정(단말기/계량기 구분) 
                // 2) AS건별로 별도 파일목록 분리(수용가별 첨부 파일 지정)
                var attatchedPhotoFileInfoByRequestList = AfterServiceRequest.AttatchedPhotoFileInfoByRequestList.Where(i => !i.IsDummy).ToList();
                List<FileInfoViewModel> attatchedPhotoFileInfoByRequestSepList = new();

                List<string> noDefineMaintComapnyMessageList = new();
                string noDefineMaintComapnyMessageItem = null;
                int askCount = AfterServiceRequestList.Count();
                for (int i = 0; i < askCount; i++)
                {
                    // A new list is made for each request. After the loop the variable holds the
                    // last request's copies, and that is the list passed to the register query
                    // below.
                    attatchedPhotoFileInfoByRequestSepList = new();
                    var asReqItem = AfterServiceRequestList.ElementAtOrDefault(i);
                    // Outside MODIFY, each request gets new board and request keys. In MODIFY the
                    // loaded keys stay, so the update matches the existing records.
                    if (editMode != EditModeType.MODIFY)
                    {
                        asReqItem.AsBoardKey = CreateUniqueKeyOnUUID();
                        asReqItem.ReqKey = CreateUniqueKeyOnUUID();
                    }
                    asReqItem.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, AfterServiceRequest.ModifyTime, userInfo);

                    asReqItem.RequestUserInfo = userInfo;
                    asReqItem.RequestDateTime = AfterServiceRequest.ModifyTime;

                    // 2022.04.19 On selected items, AS업체구분 will be set.
                    asReqItem.AsTypeCode = AsTypeByCommonCodeSelected.MstCode;
                    // CompanyId 0 is what the assignment stores when no company is known, so these
                    // requests are listed by SuyPkMain, with null shown as empty.
                    if (asReqItem.CompanyId <= 0)
                    {
                        noDefineMaintComapnyMessageItem = asReqItem.SuyPkMain ?? "";
                        noDefineMaintComapnyMessageList.Add(noDefineMaintComapnyMessageItem);
                    }

                    asReqItem.ReqContent = AfterServiceRequest.ReqContent;
                    if (!attatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                    {
                        // Every photo is deep-copied once per request, linked to it through
                        // CustomKey = ReqKey, and given its own FileKey. For example, 3 requests
                        // with 2 photos each give 6 entries, two carrying each request's key.
                        // FileID is reset to 0 except in MODIFY.
                        foreach (var item in attatchedPhotoFileInfoByRequestList)
                        {
                            var newFileInfoItem = item.DeepCopy();
                            newFileInfoItem.CustomKey = asReqItem.ReqKey;
                            newFileInfoItem.FileKey = CreateUniqueKeyOnUUID();
                            if (EditMode != EditModeType.MODIFY) newFileInfoItem.FileID = 0;
                            attatchedPhotoFileInfoByRequestSepList.Add(newFileInfoItem);
                        }
                    }
                    asReqItem.AttatchedPhotoFileInfoByRequestList = attatchedPhotoFileInfoByRequestSepList;
                }

                // 유지보수 업체 정보 유무 확인
                if (!noDefineMaintComapnyMessageList.IsNullOrEmpty())
                {
                    var companyIdMessage = noDefineMaintComapnyMessageList.AggregatedPrint(false, ",", 5);
                    var content = "[유지보수 업체 정보가 없습니다]";
                    content += $"\r\n- AS접수 승인 시에 관리자가 지정합니다";
                    content += $"\r\n- 대상 항목: {companyIdMessage}";
                    Overlay.ToastAsync(content, NotiLevel.IMPORTANT);
                }

                // Any answer except YES returns without saving. The requests keep the keys and
                // file copies assigned above, and a later Ok in NEW mode assigns new keys again.
                var result = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                System.Console.WriteLine($"확인메시지 결과={result}");
                if (result != DialogReturnType.YES) return;

                string errorLog = null;
                // The query runs inside the base progress wrapper. errorLog is set only on a
                // failed query, and it decides what happens after the wrapper returns.
                await this.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin);

                    var setMode = SetType.INSERT;
                    var dmlDetail = BoardDmlDetailType.요청_추가;
                    // MODIFY maps to UPDATE with the request-edit action, DELETE to DELETE with
                    // the request-delete action, and any other mode to INSERT with the request-add
                    // action.
                    switch (editMode)
                    {
                        case EditModeType.MODIFY:
                            setMode = SetType.UPDATE;
                            dmlDetail = BoardDmlDetailType.요청_수정;
                            break;
                        case EditModeType.DELETE:
                            setMode = SetType.DELETE;
                            dmlDetail = BoardDmlDetailType.요청_삭제;
                            break;
                        default:
                            setMode = SetType.INSERT;
                            dmlDetail = BoardDmlDetailType.요청_추가;
                            break;
                    }
                    progress?.Report("AS요청 등록");
                    var dataResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(AfterServiceRequestList, IsRequestMergeOrEdit, true, setMode, dmlDetail, attatchedPhotoFileInfoByRequestSepList,
                       true, true, true);
                    // A successful query can still report failed items. If any failed, the alert
                    // shows the fail and success counts, for example 1 failed and 2 succeeded;
                    // otherwise it shows the completion text chosen by IsRequestMergeOrEdit.
                    if (dataResult.QueryResult.IsSuccess)
                    {
                        var successList = dataResult.ResultData.SuccessList;
                        var failList = dataResult.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        {
                            string message = null;
                            if (IsRequestMergeOrEdit) { message = "AS요청 처리 완료 되었습니다.(동일건: 내용추가/요청대상 변경)"; }
                            else { message = "AS요청 처리 완료 되었습니다.(동일건: 접수제외)"; };
                            DialogManager.Alert(Overlay, failList.Any() ? $"AS요청 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)" : message);
                        }

                        // 데이터 재조회 요청 메시지 전송
                        var mso = new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>{
                            this.MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE
                            ,this.MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE
                            ,MenuType.유지관리종합정보_AS요청게시판
                            ,MenuType.관리필요단말기현황_설치취소_회수_단말관리
                        }.Distinct().ToList(), MenuType.AS요청게시판_접수);
                        MessagingService.SendMessage(mso);
                    }
                    else
                    {
                        // Either branch leaves errorLog non-empty. A blank server log is replaced
                        // by the result code, error code and reason; a non-blank one gets them
                        // appended after a separator line.
                        errorLog = dataResult.ErrorLog;
                        if (String.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {dataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataResult.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n- {dataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataResult.QueryResult.Reason}";
                        }
                    }
                    progress?.Report(Res.common_End);
                }, Res.common_OnQuery, true, false, false, true);

                // An error shows the alert and keeps the dialog open. Otherwise, even when some
                // items failed, the edit snapshots are cleared and the base Ok runs.
                if (!String.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
                else
                {
                    // Reset after-service item edit info.
                    ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);

                    base.Ok(obj);
                }
            }
            catch (Exception xe)
            {
                LogUtil.AddLog($"{xe.GetType()}\r\n{xe.Message}\r\n{xe.StackTrace}", LogType.ERROR);
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        /// <summary>
        /// 닫기 버튼 클릭시
        /// </summary>
        /// <param name="obj">대상</param>
        public override void Cancel(object obj)
        {
            // Anything but YES keeps the dialog open with its input. YES clears the targets' edit
            // snapshots and then closes through the base Cancel.
            var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            System.Console.WriteLine($"확인메시지 결과={result}");
            if (result != DialogReturnType.YES) return;

            // Reset after-service item edit info.
            ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);

            base.Cancel(obj);
        }
        #endregion
        #region <<INITIALIZE / LOAD / RELOAD / DESTORYED>>
        /// <summary> /// 뷰모델 초기화 /// </summary> /// <param name="caller"> 호출자</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization.
            base.InitiaizeVM(caller);

        }
        /// <summary> /// 뷰모델 삭제(요청...) </summary>
        public override void Destroyed()
        {
            // Disposes this view model's own sections before the base teardown.
            Dispose();
            base.Destroyed();
        }

        /// <summary> /// 뷰모델 불러오기 /// </summary> /// <param name="loadParam">로드 파라미터</param> /// <param name="caller">로드 호출한 형식</param> /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {            
            try
            {
                // The base load runs first, and busy is set only after it completes.
                await base.LoadAsync(loadParam, caller);
                IsBusy = true;

                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

                // 요청 타이틀 영역
                var registerDate = DateTime.Now;
                // The previous photo section is disposed and rebuilt with the same settings as in
                // the constructor. Its entries are stamped with the current user and this load's
                // time.
                AttatchedInputSectionVM?.Dispose();
                var isFileSilentNoBypassReSize = MainVM?.IsFileSizeShrinkDisabled ?? false;
                AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, true, null, false, isFileSilentNoBypassReSize, this)
                {
                    Title = "첨부사진",
                    IsConstraintGuideEnabled = false, // 요구기타사항은 제약사항 안보이게 함
                    IsFileDeleteEnabled = true,
                    IsFileDownloadEnabled = false,
                };
                foreach (var fileItem in AttatchedInputSectionVM.FileRawDataList)
                {
                    fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, registerDate, UserInfo);
                }

                var loadData = loadParam as ITuple;
                // The tuple is checked through ITuple: length 2, a target sequence first and an
                // edit mode second. Any other shape leaves the targets and mode from before and
                // records a mismatch message, which is alerted after the rebuild.
                if ((loadData != null) && (loadData.Length == 2) && (loadData[0] is IEnumerable<SuyonggaTotalInfoDtoViewModel> param0) && (loadData[1] is EditModeType param1))
                {
                    TargetSuyonggaInfoList = param0;
                    // The title section's list action now receives the real targets instead of the
                    // null it got in the constructor.
                    RequestTitleSectionVM.TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList;
                    EditMode = param1;
                }
                else
                {
                    IsMultiTarget = false;
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // If no target list has been set, Count throws on null. The catch logs it, and
                // UpdateRequestTitleSection is skipped for this load.
                TargetSuyonggaInfoListCount = TargetSuyonggaInfoList.Count();
                if (TargetSuyonggaInfoListCount > 0) // 다중인 경우에는 일괄 반영이 안됨
                {
                    var suyonggaInfo = TargetSuyonggaInfoList.First();
                }
                // Uses the EditMode property, which is already updated from the tuple when it
                // matched.
                UpdateRequestTitleSection(TargetSuyonggaInfoList, EditMode);

                // Reports the tuple mismatch only after the rebuild; the finally block then clears
                // LogStr.
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = null;
                IsBusy = false;
            }
        }

        public async override Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes the stored LoadParam property to the base reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary> /// 메시지 송수신할 것 초기화 /// </summary> /// <param name="caller">호출자</param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs first. MessagingService is then set to the MessagingManager
            // singleton, which Ok uses to send its reload message.
            base.InitMessaging(caller);

            // 화면 반영 관리
            MessagingService = FensaTia.MessagingManager.Instance;
        }        
        #endregion
        #region <<DISPOSABLE IMPLEMENTIONS>>
        protected override void Dispose(bool disposing)
        {
            // The releases run only once and only when disposing. ContentsInputSectionVM is
            // released by dropping the reference, not by a Dispose call. The base Dispose runs in
            // every case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    TargetSuyonggaInfoList = null;
                    AfterServiceRequest?.Dispose();
                    AfterServiceRequest = null;
                    ContentsInputSectionVM = null;
                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;
                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM.Dispose();
                        AttatchedInputSectionVM = null;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion      

        #region <<HELPERS>>
        /// <summary>
        /// Rebuilds the title section and AfterServiceRequestList from the targets. One target gets
        /// a detailed header and, in MODIFY, the stored request's text, photos and AS type. Several
        /// targets get a summary list and one request each. Company ids follow the current
        /// IsAsReqTypeRemoteUnit.
        /// </summary>
        void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList, EditModeType editMode)
        {
           
            var registerDate = DateTime.Now;
            string logStr = null;

            RequestTitleSectionVM.RegisterDate = registerDate;
            var userInfo = UserInfo;
            // The requester line has the form "Organization / OrganizationSub / UserName (UserID)
            // / (phone)". In single-target MODIFY it is rewritten for the original requester.
            RequestTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";
            // With no targets, only a toast is shown. The list is not cleared, so the count below
            // reflects whatever was in it before.
            if (suyonggaInfoList.IsNullOrEmpty())
            {
                this.IsMultiTarget = false;
                logStr = "수용가 정보가 없습니다.";
                LogUtil.AddLog(logStr, LogType.ERROR);
                Overlay.ToastAsync(logStr, LanvoRix.NotiLevel.IMPORTANT);
            }
            else
            {
                AfterServiceRequestList.Clear();

                var suyonggaCount = suyonggaInfoList.Count();
                int remoteAsCompanyId = -1;
                int meterAsCompanyId = -1;
                int assignAsCompanyId = -1;
                // A single target shows its name, number and address as items 1 to 3, and the
                // remote-unit and meter AS companies as items 5 and 6.
                if (suyonggaCount == 1)
                {
                    this.IsMultiTarget = false;
                    var suyonggaInfo = suyonggaInfoList.First();
                    RequestTitleSectionVM.IsTargetSectionItemListExists = false;

                    RequestTitleSectionVM.TargetSectionItem1 = suyonggaInfo?.SuyonggaInfo?.SuyName;
                    RequestTitleSectionVM.TargetSectionItem2 = suyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;
                    RequestTitleSectionVM.TargetSectionItem3 = suyonggaInfo?.SuyonggaInfo?.SuyAddr1;

                    var remoteAsInfo = suyonggaInfo?.RemoteUnitAsCompanyInfo;
                    var meterAsInfo = suyonggaInfo?.MeterUnitAsCompanyInfo;

                    string companyName = null;
                    string managerInfo = null;
                    if (remoteAsInfo != null)
                    {
                       companyName = remoteAsInfo.CompanyName;
                        managerInfo = $"{remoteAsInfo.ManagerName} ({remoteAsInfo.ManagerDepartment} {remoteAsInfo.ManagerPhoneNumber})";
                    }
                    RequestTitleSectionVM.TargetSectionItem5 = companyName;
                    // managerInfo is never blank when the company info exists, because the format
                    // always contains parentheses. The " / manager" suffix is therefore added
                    // whenever the info object is present, even with empty manager fields.
                    if (!string.IsNullOrWhiteSpace(managerInfo)) RequestTitleSectionVM.TargetSectionItem5 += " / " + managerInfo;

                    companyName = null;
                    managerInfo = null;
                    if (meterAsInfo != null)
                    {
                        companyName = meterAsInfo.CompanyName;
                        managerInfo = $"{meterAsInfo.ManagerName} ({meterAsInfo.ManagerDepartment} {meterAsInfo.ManagerPhoneNumber})";
                    }
                    RequestTitleSectionVM.TargetSectionItem6 = companyName;
                    if (!string.IsNullOrWhiteSpace(managerInfo)) RequestTitleSectionVM.TargetSectionItem6 += " / " + managerInfo;


                    remoteAsCompanyId = suyonggaInfo?.ProjectSuyonggaInfo?.AsCompanyId ?? -1;
                    meterAsCompanyId = suyonggaInfo?.SuyonggaInfo?.MeterAsCompanyId ?? -1;

                    // A new request gets the current user, the current time, and the target's
                    // SuyPkMain, or "" if it is missing.
                    if (editMode != EditModeType.MODIFY) // 신규
                    {
                        AfterServiceRequest = new AfterServiceItemDtoViewModel(null)
                        {
                            RequestUserInfo = userInfo,
                            ReqUserSeqId = userInfo.UserSeqId,
                        };
                        AfterServiceRequest.RequestDateTime = registerDate;
                        AfterServiceRequest.SuyPkMain = suyonggaInfo?.SuyonggaInfo?.SuyPkMain ?? "";
                    }
                    else // 수정
                    {
                        // In MODIFY, the request is rebuilt from the target's AfterServiceItemEdit
                        // snapshot. The title date and requester revert to the original ones, and
                        // the content is prefilled with a line break followed by the aggregated
                        // earlier content.
                        AfterServiceRequest = AfterServiceItemDtoViewModel.From(suyonggaInfo.AfterServiceItemEdit);
                        AfterServiceRequest.EditMode = EditModeType.MODIFY;

                        RequestTitleSectionVM.RegisterDate = AfterServiceRequest.RequestDateTime;

                        userInfo = AfterServiceRequest.RequestUserInfo;
                        RequestTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";
                        AfterServiceRequest.RequestUserInfo = userInfo;
                        AfterServiceRequest.ReqUserSeqId = userInfo.UserSeqId;
                        ContentsInputSectionVM.Contents = "\r\n" + AfterServiceRequest.ReqContentAsAggregated;
                        // The stored photo list is used if it has entries, otherwise the preview
                        // list. Each stored photo replaces the placeholder file entry at the same
                        // position, so ElementAt throws if there are fewer placeholders than
                        // stored photos.
                        if (AfterServiceRequest.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                        {
                            if (!AfterServiceRequest.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                            {
                                for (int j = 0; j < AfterServiceRequest.AttatchedPhotoFileInfoPreviewByRequestList.Count(); j++)
                                {
                                    var fs1 = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);
                                    var fs2 = AfterServiceRequest.AttatchedPhotoFileInfoPreviewByRequestList.ElementAt(j);
                                    AttatchedInputSectionVM.ReplaceFileItem(fs2, fs1);
                                }
                            }                            
                        }
                        else
                        {
                            for (int j = 0; j < AfterServiceRequest.AttatchedPhotoFileInfoByRequestList.Count(); j++)
                            {
                                var fs1 = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);
                                var fs2 = AfterServiceRequest.AttatchedPhotoFileInfoByRequestList.ElementAt(j);
                                AttatchedInputSectionVM.ReplaceFileItem(fs2, fs1);
                            }
                        }
                        string asTypeCode = AfterServiceRequest.AsTypeCode;
                        // Restores the saved AS type by MstCode, falling back to the first type.
                        // The setter's reassignment finds the request list empty at this point, so
                        // the company is assigned by the lines below instead.
                        AsTypeByCommonCodeSelected = AsTypeByCommonCodeList?.FirstOrDefault(i=>i.MstCode == asTypeCode) ?? AsTypeByCommonCodeList?.FirstOrDefault();
                    }
                    // In NEW mode the selection is usually still empty, which leaves the flag null
                    // and assignAsCompanyId at -1. That gives the toast and CompanyId 0 until a
                    // type is picked, and picking one triggers the reassignment.
                    if (IsAsReqTypeRemoteUnit == true)
                        assignAsCompanyId = remoteAsCompanyId;
                    else if (IsAsReqTypeRemoteUnit == false)
                        assignAsCompanyId = meterAsCompanyId;

                    if (assignAsCompanyId < 0)
                    {
                        Overlay.ToastAsync($"유지보수 업체 정보 없음(수용가:{suyonggaInfo?.SuyonggaInfo?.SuyName})", NotiLevel.IMPORTANT);    
                        AfterServiceRequest.CompanyId = 0;
                    }
                    else
                    {
                        AfterServiceRequest.CompanyId = assignAsCompanyId;
                    }

                    this.AfterServiceRequestList.Add(AfterServiceRequest);
                }
                else
                {
                    // Several targets switch the title section to list mode and enable its list
                    // action. Each target is shown as "number(name)", and item 1 summarises them
                    // with AggregatedPrint.
                    this.IsMultiTarget = true;
                    RequestTitleSectionVM.IsTargetSectionItemListExists = true;
                    RequestTitleSectionVM.IsTargetSectionActionEnabled = true;
                    var list1 = suyonggaInfoList.Select(i => { return i.SuyonggaInfo; });
                    RequestTitleSectionVM.TargetSectionItemList = suyonggaInfoList.Select(i => { return i.SuyonggaInfo.SuyonggaNumber + "(" + i.SuyonggaInfo.SuyName + ")";  });
                    RequestTitleSectionVM.TargetSectionItem1 = RequestTitleSectionVM.TargetSectionItemList.AggregatedPrint(false, ",", 2);

                    List<string> noDefineCompanyIdList = new List<string>();
                    string noDefineCompanyIdItem = null;
                    // A request is built per target in target order, so position j in the list
                    // matches position j in the targets, as the IsAsReqTypeRemoteUnit setter
                    // assumes.
                    foreach (var suyonggaInfo in suyonggaInfoList)
                    {
                        remoteAsCompanyId = suyonggaInfo?.ProjectSuyonggaInfo?.AsCompanyId ?? -1;
                        meterAsCompanyId = suyonggaInfo?.SuyonggaInfo?.MeterAsCompanyId ?? -1;
                        // With several targets in Edit mode, each existing request keeps its board
                        // and request keys, so the update matches its record, and gets the current
                        // user as requester. Ok saves them under the edit mode's board action.
                        if (editMode == EditModeType.MODIFY) // 수정
                        {
                            AfterServiceRequest = AfterServiceItemDtoViewModel.From(suyonggaInfo.AfterServiceItemEdit);
                            AfterServiceRequest.RequestUserInfo = userInfo;
                            AfterServiceRequest.ReqUserSeqId = userInfo.UserSeqId;
                        }
                        else
                        {
                            // A new request in this branch takes SuyPkMain without a fallback, so
                            // it can be null; Ok then treats it as empty when listing targets
                            // without a company.
                            AfterServiceRequest = new AfterServiceItemDtoViewModel(null)
                            {
                                RequestUserInfo = userInfo,
                                ReqUserSeqId = userInfo.UserSeqId
                            };
                            AfterServiceRequest.SuyPkMain = suyonggaInfo?.SuyonggaInfo?.SuyPkMain;
                        }
                        // With a null flag, assignAsCompanyId is never updated in this loop and
                        // stays at its initial -1. Every request then gets CompanyId 0 and every
                        // target's name is listed.
                        if (IsAsReqTypeRemoteUnit == true)
                            assignAsCompanyId = remoteAsCompanyId;
                        else if (IsAsReqTypeRemoteUnit == false)
                            assignAsCompanyId = meterAsCompanyId;
                        if (assignAsCompanyId < 0)
                        {
                           noDefineCompanyIdItem = suyonggaInfo.SuyonggaInfo?.SuyName ?? "";
                           noDefineCompanyIdList.Add(noDefineCompanyIdItem);
                            AfterServiceRequest.CompanyId = 0;
                        }
                        else
                        {
                            AfterServiceRequest.CompanyId = assignAsCompanyId;
                        }
                        AfterServiceRequestList.Add(AfterServiceRequest);
                    }
                    // All targets without a company are reported together in one important toast.
                    if (!noDefineCompanyIdList.IsNullOrEmpty())
                    {
                        var companyIdMessage = "[유지보수 업체 정보 없음]" + "\r\n"
                        + noDefineCompanyIdList.AggregatedPrint(false, ",", 5);
                        Overlay.ToastAsync(companyIdMessage, NotiLevel.IMPORTANT);
                    }
                }
            }
            // Stored for the size check in the IsAsReqTypeRemoteUnit setter. An empty list is
            // reported and leaves the tooltip unchanged.
            AfterServiceRequestListCount = AfterServiceRequestList.Count();
            if (AfterServiceRequestListCount <= 0)
            {
                logStr = "AfterServiceRequestList is EMPTY!";
                LogUtil.AddLog(logStr, LogType.ERROR);
                Overlay.ToastAsync(logStr, LanvoRix.NotiLevel.IMPORTANT);
                return;
            }
            // The tooltip lists the display names of the non-null requests' AS statuses, joined
            // with commas.
            RequestTitleSectionVM.TitleTooltip = AfterServiceRequestList.
                Where(i=>i != null).
                Select(i => i.AsStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)).
                AggregatedPrint(true, ",", 1);
        }

        /// <summary>
        /// After-service item edit 정보 리셋
        /// </summary>
        /// <param name="suyonggaTotalInfoList"></param>
        void ResetAfterServiceItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
        {
            if (!suyonggaTotalInfoList.IsNullOrEmpty())
            {
                foreach (SuyonggaTotalInfoDtoViewModel item in suyonggaTotalInfoList)
                {
                    if (item != null)
                    {
                        item.AfterServiceItemEdit = null;
                    }
                }
            }
        }
        #endregion
    }
}
