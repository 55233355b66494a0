/*
 * Drives the dialog that records the result of an after-service (AS) request. LoadAsync takes a
 * (targets, EditModeType) tuple, copies each target's AS item into AfterServiceItemList, refreshes
 * the first item from the server and calls UpdateRequestReplyTitleSection. That method fills the
 * request and reply sections, sets the modify and delete permissions and preselects the result.
 * The setters chain: AsStatusSelected picks the fault reason list, AsFaultReasonSelected picks the
 * handle list, and both re-raise NeedRegisterAS. Ok validates the choices and the reply text,
 * copies the reply onto every listed item, saves them through MainVM and, when NeedRegisterAS is
 * true, files a new request built from the first item.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using JalbeNex;

using PellaRen;

using Google.Protobuf;
using Grpc.Core;
using System.Collections;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Intrinsics.X86;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Resources;

using Frame = System.Windows.Controls.Frame;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace NorveVio
{
    /// <summary>
    /// 게시판 메시지 등록 처리결과 뷰 모델 클래스
    /// <para>- 1단계 최상위 화면구분(ViewModelMain에서 정의)의 뷰모델(화면UI) 클래스</para>
    /// <para>- 인터페이스 구현 메소드 : InitiaizeVM(), Destroyed(), LoadAsync(), ReLoadAsync(), InitMessaging()</para>
    /// </summary>
    public class RegisterAfterServiceRequestResultViewModel : DialogViewModel
    {
        #region [ Private Fields Section : 비공개(private) 멤버변수 선언 - _로 시작, 소문자로 시작 ]
        private bool _isMultiTarget;
        /// <summary>
        /// Written through EditMode, whose setter switches TitleText. LoadAsync forces MODIFY
        /// whenever the refreshed item's status is already 처리중, 처리불가 or 완료, whatever mode the
        /// caller passed. Ok reads this mode to decide whether reply keys and FileIDs are
        /// regenerated and which board detail type is sent.
        /// </summary>
        private EditModeType _editMode;

        private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaInfo;
        /// <summary>
        /// Holds the ToList copy of the targets passed to LoadAsync. Its first element is mirrored
        /// in TargetSuyonggaInfo. The modify command, the install-screen check and the
        /// AfterServiceItemEdit reset all read this list.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _targetSuyonggaInfoList;
        private AfterServiceItemDtoViewModel? _afterServiceItem;
        /// <summary>
        /// Holds one From copy per target, in target order. Index 0 is replaced by the freshly
        /// queried item during LoadAsync. Ok writes the reply onto every entry and saves the whole
        /// list in one call, and delete removes the whole list the same way.
        /// </summary>
        private List<AfterServiceItemDtoViewModel> _afterServiceItemList;

        private RequestTitleSectionViewModel? _requestTitleSectionVM;
        private RequestTitleSectionViewModel? _processTitleSectionVM;
        private TextContentsInputViewModel? _contentsInputSectionVM;
        private FileItemsViewModel? _attatchedFilesByReqVM;
        private FileInfoViewModel? _selectedAttatchedDataItemByReq;
        private FileItemsViewModel? _attatchedFilesVM;
        private FileInfoViewModel? _selectedAttatchedDataItem;
        /// <summary>
        /// Filled by UpdateRequestReplyTitleSection with the request's original photos, or with the
        /// previews when no originals exist. It is then handed to RequestTitleSectionVM as its
        /// attachment list, so the same list instance backs what the request section shows.
        /// </summary>
        private List<FileInfoViewModel>? _attatchedFilesByReqList;
        private List<FileInfoViewModel>? _attatchedFilesList;

        private IEnumerable<AsStatus>? _asStatusList;
        private AsStatus _asStatusSelected;

        private IEnumerable<CommonCodeInfoDtoViewModel>? _asFaultReasonList;
        private CommonCodeInfoDtoViewModel? _asFaultReasonSelected;
        private IEnumerable<CommonCodeInfoDtoViewModel>? _asFaultHandleList;
        private CommonCodeInfoDtoViewModel? _asFaultHandleSelected;

        /// <summary>
        /// Only a cache: the NeedRegisterAS getter recomputes and overwrites it on every read, so
        /// writing it anywhere else has no lasting effect.
        /// </summary>
        private bool _needRegisterAS;
        private IEnumerable<CommonCodeInfoDtoViewModel>? _asTypeByCommonCodeList;
        private CommonCodeInfoDtoViewModel? _asTypeByCommonCodeSelected;

        /// <summary>
        /// Mirrors the flag of the chosen AS type. null means no selection, a dummy selection, or a
        /// type whose own flag is null.
        /// </summary>
        private bool? _isAsReqTypeRemoteUnit;
        private string? _asTypeByCommonCodeSelectedGuideMessage;
        
        /// <summary>
        /// Backs the modify command's CanExecute. UpdateRequestReplyTitleSection only ever sets it
        /// to true, so it stays false unless a permission rule there grants it.
        /// </summary>
        private bool _canRequestModify;
        private bool _canRequestDelete;

        /// <summary>
        /// These four commands are created lazily by their properties. The constructor reads the
        /// modify, delete and request-photo properties, so those three instances exist from
        /// construction on, and the NotifyCanExecuteChanged calls in UpdateRequestReplyTitleSection
        /// reach the ones bound to the title section.
        /// </summary>
        private RelayCommand<object> _modifyASRequestCommand;
        private RelayCommand<object> _deleteASRequestCommand;
        private RelayCommand<object> _showAttatchedFilesByRequestCommand;
        private RelayCommand<object> _showAttatchedFilesByReplyCommand;
        #endregion



        /// <summary>
        /// Builds the request and reply sections, the reply input, the file lists and the result
        /// choices that the load, the title update and Ok fill and read.
        /// </summary>
        public RegisterAfterServiceRequestResultViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI and TitleText are set before the sections are built. TitleText is overwritten
            // later by the EditMode setter when the mode changes.
            WhoAmI = "AS요청게시판 - AS결과등록 VM";
            TitleText = "AS 요청 게시판 - AS결과등록";
            // Reading ModifyASRequestCommand, DeleteASRequestCommand and
            // ShowAttatchedFilesByRequestCommand here creates and stores them. Action items 1 and
            // 2 of the request header therefore trigger the modify and delete handlers below, and
            // their enabled state follows CanRequestModify and CanRequestDelete.
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
            {
                Title = "AS 접수",
                TitleSectionActionItem1 = "수정",
                TitleSectionActionItem2 = "삭제",
                TitleSectionActionItem1Command = ModifyASRequestCommand,
                TitleSectionActionItem2Command = DeleteASRequestCommand,
                ContentsSectionTitle = "요청내용",
                ContentsSectionAttatchedTitle = "첨부사진",
                ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByRequestCommand,
            };
            // The reply header gets only a title here. Its date, user line and contents are filled
            // later by UpdateRequestReplyTitleSection or QueryAsync.
            ProcessTitleSectionVM = new RequestTitleSectionViewModel(this) { Title = "AS 결과" };
            // These limits are enforced only in Ok. For example, a 4-character reply is rejected
            // as too short and a 401-character reply as too long, while 5 to 400 characters pass.
            ContentsInputSectionVM = new TextContentsInputViewModel(this) { ContentsLabel = "처리 내용", ContentsMinLength = 5, ContentsMaxLength = 400, ContentsMinHeight = 120 };
            // Both lists start empty rather than null, because UpdateRequestReplyTitleSection
            // calls Clear and AddRange on AttatchedFilesByReqList without a null check.
            AttatchedFilesByReqList = new();
            AttatchedFilesList = new();
            // Only these three results are offered. Ok additionally rejects 대기, NONE and 전체, which
            // are not in this list but can still be the value before any choice is made.
            AsStatusList = [AsStatus.처리중, AsStatus.완료, AsStatus.처리불가];
            // The reason and handle lists start empty, so Ok's list checks fail until choosing a
            // status and then a reason fills them.
            AsFaultReasonList = [];
            AsFaultHandleList = [];
        }

        #region [ Public Service Properties Section : 공개(Public) 서비스속성 선언 - 대문자로 시작 ]
        /// <summary>
        /// MAIN 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// <para>- AppConfig에서 가져와서 설정함 &lt;-- ViewModelMain => GetUserInfo()</para>
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 수용가 복수 처리 여부
        /// <para>- 비동기 통신 작업 시는 1건(false) 처리만 해야 함!</para>
        /// </summary>
        public bool IsMultiTarget
        {
            get => _isMultiTarget;
            set => SetProperty(ref _isMultiTarget, value);
        }

        /// <summary>
        /// 편집 모드
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                // SetProperty returns false when the value is unchanged, so TitleText is rewritten
                // only on a real mode change. MODIFY adds the (수정) suffix; every other mode shows
                // the plain title.
                if (SetProperty(ref _editMode, value))
                {
                    if (_editMode == EditModeType.MODIFY)
                    {
                        TitleText = "AS 요청 게시판 - AS결과등록 (수정)";
                    }
                    else
                    {
                        TitleText = "AS 요청 게시판 - AS결과등록";
                    }
                }
            }
        }

        /// <summary>
        /// AS대상 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaInfo
        {
            get => _targetSuyonggaInfo;
            set => SetProperty(ref _targetSuyonggaInfo, value);
        }

        /// <summary>
        /// AS대상 수용가 정보
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? TargetSuyonggaInfoList
        {
            get => _targetSuyonggaInfoList;
            set => SetProperty(ref _targetSuyonggaInfoList, value);
        }

        /// <summary>
        /// AS요청게시판의 AS항목 정보
        /// <para>- 수용가 속성 중 AfterServiceItemEdit은 호출되는 곳에서 설정하는 속성임</para>
        /// </summary>
        public AfterServiceItemDtoViewModel? AfterServiceItem
        {
            get => _afterServiceItem;
            set
            {
                // Everything below runs only when a different item is assigned. LoadAsync assigns
                // twice: once from the target copy and once from the server response.
                if (SetProperty(ref _afterServiceItem, value))
                {
                    // A null or dummy type info skips the filtering entirely, and
                    // AsTypeByCommonCodeList keeps whatever it held before.
                    if (_afterServiceItem?.AsTypeCodeInfo != null && !_afterServiceItem.AsTypeCodeInfo.IsDummy)
                    {
                        if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit != null)
                        {
                            // MainVM is dereferenced here, so MainVM must be set before an item
                            // with non-dummy type info is assigned.
                            if (!MainVM.CommonCodeByAsTypeList.IsNullOrEmpty() && !MainVM.CommonCodeByAsTypeList.IsNullOrEmpty())
                            {
                                // GetValueOrDefault treats a null flag as false, but the next line
                                // requires an explicit false. AS types whose own flag is null
                                // therefore land in neither filtered list.
                                var remoteUnitList = MainVM.CommonCodeByAsTypeList.Where(i => i.IsAsReqTypeRemoteUnit.GetValueOrDefault());
                                var meterUnitList = MainVM.CommonCodeByAsTypeList.Where(i => (i.IsAsReqTypeRemoteUnit == false));

                                // The list offered is the opposite kind of the current request. A
                                // request whose type flag is true gets only the entries whose flag
                                // is false, and a request with false gets only the entries whose
                                // flag is true.
                                if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                                {
                                    AsTypeByCommonCodeList = meterUnitList;
                                }
                                else if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                                {
                                    AsTypeByCommonCodeList = remoteUnitList;
                                }
                                else
                                {
                                    AsTypeByCommonCodeList = MainVM.CommonCodeByAsTypeList;
                                }
                            }
                        }
                    }

                    // The previous choice is cleared on every item change. Through the
                    // AsTypeByCommonCodeSelected setter this also resets the guide message and
                    // IsAsReqTypeRemoteUnit to null.
                    AsTypeByCommonCodeSelected = null;
                }
            }
        }

        /// <summary>
        /// [식별키: 요청(Req)단위 묶음 단위]
        /// </summary>
        public List<AfterServiceItemDtoViewModel> AfterServiceItemList
        {
            get => _afterServiceItemList;
            set => SetProperty(ref _afterServiceItemList, value);
        }

        /// <summary>
        /// 제목바 이미지 + 제목텍스트 + 제목우측 텍스트 + 사용자+날짜 + 수용가정보 - 컨트롤 뷰모델 객체
        /// </summary>
        public RequestTitleSectionViewModel? RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }

        /// <summary>
        /// 제목바 이미지 + 제목텍스트 + 제목우측 텍스트 + 사용자+날짜 + 수용가정보 - 컨트롤 뷰모델 객체
        /// </summary>
        public RequestTitleSectionViewModel? ProcessTitleSectionVM
        {
            get => _processTitleSectionVM;
            set => SetProperty(ref _processTitleSectionVM, value);
        }


        /// <summary>
        /// 텍스트 컨텐츠 입력란 + 문자홀수 준수 입력가이드 영역 - 컨트롤 뷰모델 객체
        /// </summary>
        public TextContentsInputViewModel? ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }

        /// <summary>
        /// 업로드한 첨부파일 목록용 FileItemsViewModel 객체
        /// </summary>
        public FileItemsViewModel? AttatchedFilesByReqVM
        {
            get => _attatchedFilesByReqVM;
            set => SetProperty(ref _attatchedFilesByReqVM, value);
        }

        /// <summary>
        /// 리스트 중 선택된 항목
        /// </summary>
        public FileInfoViewModel? SelectedAttatchedDataItemByReq
        {
            get => _selectedAttatchedDataItemByReq;
            set => SetProperty(ref _selectedAttatchedDataItemByReq, value);
        }

        /// <summary>
        /// 업로드한 첨부파일 목록용 FileItemsViewModel 객체
        /// </summary>
        public FileItemsViewModel? AttatchedFilesVM
        {
            get => _attatchedFilesVM;
            set => SetProperty(ref _attatchedFilesVM, value);
        }

        /// <summary>
        /// 리스트 중 선택된 항목
        /// </summary>
        public FileInfoViewModel? SelectedAttatchedDataItem
        {
            get => _selectedAttatchedDataItem;
            set => SetProperty(ref _selectedAttatchedDataItem, value);
        }

        /// <summary>
        /// 요청 첨부파일 데이터 리스트
        /// </summary>
        public List<FileInfoViewModel>? AttatchedFilesByReqList
        {
            get => _attatchedFilesByReqList;
            set => SetProperty(ref _attatchedFilesByReqList, value);
        }

        /// <summary>
        /// 첨부파일 데이터 리스트
        /// </summary>
        public List<FileInfoViewModel>? AttatchedFilesList
        {
            get => _attatchedFilesList;
            set => SetProperty(ref _attatchedFilesList, value);
        }



        /// <summary>
        /// AS상태 목록
        /// </summary>
        public IEnumerable<AsStatus>? AsStatusList
        {
            get => _asStatusList;
            set => SetProperty(ref _asStatusList, value);
        }

        /// <summary>
        /// AS상태
        /// </summary>
        public AsStatus AsStatusSelected
        {
            get => _asStatusSelected;
            set
            {
                // The SetProperty result is ignored, so the cascade below runs even when the same
                // status is assigned again. Reassigning 처리중 still rebuilds and reselects the
                // reason list.
                SetProperty(ref _asStatusSelected, value);

                // 장애유형 갱신
                if (_asStatusSelected == AsStatus.완료)
                {
                    // For 완료 the reason list follows the current item's request type: true gives
                    // the remote-unit reasons, false gives the meter-unit reasons, and null gives
                    // the full list. This branch reads _afterServiceItem.AsTypeCodeInfo directly,
                    // so an item with type info must be loaded before 완료 is chosen.
                    if (!MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty())
                    {
                        var remoteUnitList = MainVM.CommonCodeByAsFaultReasonOnRemoteUnitList;
                        var meterUnitList = MainVM.CommonCodeByAsFaultReasonOnMeterUnitList;

                        if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                        {
                            AsFaultReasonList = remoteUnitList;
                        }
                        else if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                        {
                            AsFaultReasonList = meterUnitList;
                        }
                        else
                        {
                            // 혹시모를 데이터 부적합: 선택된 '요청타입' 정보 기준 데이터 못찾음 - 전체 목록으로 보여줌. -> 최종 선택은 관리자가 해야 함.
                            AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;
                        }

                        // Preselecting the first reason runs the AsFaultReasonSelected setter.
                        // That setter rebuilds and preselects the handle list, so one status
                        // change also refreshes both dependent lists.
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else if (_asStatusSelected == AsStatus.처리불가)
                {
                    if (!MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty())
                    {
                        // For 처리불가, reasons flagged IsAsReqTypeMeterTime are filtered out of the
                        // full list before the first one is preselected.
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => !i.IsAsReqTypeMeterTime);
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else // if Cancel
                {
                    // Every other status, including 처리중, gets the full reason list with its first
                    // entry preselected.
                    if (!MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty())
                    {
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }

                // NeedRegisterAS is a computed getter with no backing setter, so its change has to
                // be raised by hand whenever one of its inputs changes.
                OnPropertyChanged(nameof(NeedRegisterAS));



                // 단말기 설치처리 팝업 화면 이동
                if ((_asStatusSelected == AsStatus.완료)
                    && (!TargetSuyonggaInfoList.IsNullOrEmpty())
                    && (TargetSuyonggaInfo != null) && (TargetSuyonggaInfo.SuyonggaInfo != null) && !string.IsNullOrWhiteSpace(TargetSuyonggaInfo.SuyonggaInfo.SuyPkMain)
                    && (TargetSuyonggaInfo.SuyonggaInfo.BuildStatus == BuildStatus.AS점검) // 급전처리된 수용가만 {급전(4)}
                    )
                {
                    // In debug mode the popup is skipped and only the log entry below is written.
                    if (!IsDebugMode)
                    {
                        // The open is queued through BeginInvoke instead of running inside the
                        // setter, so the status assignment and its cascade finish before the
                        // confirm dialog appears. Answering no there sets the status back to 처리중.
                        BeginInvoke(new System.Action(() =>
                        {
                            OpenRemoteUnitInstallInfo(TargetSuyonggaInfo, MngType.AS처리);
                        }));
                    }

                    LogUtil.AddLog("CALL");
                }
            }
        }

        /// <summary>
        /// AS장애사유 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AsFaultReasonList
        {
            get => _asFaultReasonList;
            set => SetProperty(ref _asFaultReasonList, value);
        }

        /// <summary>
        /// AS장애사유
        /// </summary>
        public CommonCodeInfoDtoViewModel? AsFaultReasonSelected
        {
            get => _asFaultReasonSelected;
            set
            {
                // As with the status setter, the SetProperty result is ignored and the cascade
                // below always runs.
                SetProperty(ref _asFaultReasonSelected, value);

                #region <장애사유 선택에 따른 처리항목 변경 처리>
                // 계량기 업체 AS 요청인 경우 + 장애사유 단말기 업체(AS) 요청 ​전파차단 -> 단말기 업체(AS) 요청, 나머지는 삭제하고 표시하지 않음.
                // 계량기 업체 AS 요청인 경우 + 장애사유 단말기 업체(AS) 요청 그외 -> 계량기 업체 AS 요청
                // 단말기 업체 AS 요청인 경우 + 장애사유 계량기 요청 ​전파차단 -> 계량기 업체 AS 요청, 나머지는 삭제하고 표시하지 않음.
                // 단말기 업체 AS 요청인 경우 + 장애사유 계량기 요청 그외 -> 단말기 업체 AS 요청
                if ((_asFaultReasonSelected != null) && !_asFaultReasonSelected.IsDummy)
                {
                    // For a real reason, the handle list follows the reason's own flag: true gives
                    // the remote-unit handles, false gives the meter-unit handles, and null gives
                    // the full handle list. The first handle is then preselected.
                    if (!MainVM.CommonCodeByAsFaultReasonHandleList.IsNullOrEmpty())
                    {
                        var remoteUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnRemoteUnitList;
                        var meterUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnMeterUnitList;

                        if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                        {
                            AsFaultHandleList = remoteUnitList;
                        }
                        else if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == false)
                        {
                            AsFaultHandleList = meterUnitList;
                        }
                        else
                        {
                            // 혹시모를 데이터 부적합: 선택된 '장애사유' 정보 기준 데이터 못찾음 - 전체 목록으로 보여줌. -> 최종 선택은 관리자가 해야 함.
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList;
                        }

                        AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                    }
                }

                // 재접수 등록인 경우 {목록에서: 장애사유-전파장애, 처리항목-AS재접수}
                if (AsStatusSelected == AsStatus.처리불가)
                {
                    if ((_asFaultReasonSelected != null) && !_asFaultReasonSelected.IsDummy)
                    {
                        // Reason flag true: an item flag of false gives the remote-unit
                        // re-register handles, and an item flag of true gives the unresolvable
                        // handles. For example, a meter request (false) with a remote-unit reason
                        // (true) gets the re-register list, matching the case in which
                        // NeedRegisterAS is true. An item flag of null keeps the earlier list but
                        // still reselects its first entry.
                        if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                        {
                            if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                            {
                                AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnRemoteUnitList;
                            }
                            else if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                            {
                                AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;
                            }

                            AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                        }
                        else
                        {
                            // Reason flag false: an item flag of true gives the meter-unit
                            // re-register handles, and an item flag of false gives the
                            // unresolvable handles. A reason whose flag is null keeps the list
                            // chosen in the first block.
                            if (_asFaultReasonSelected.IsAsReqTypeRemoteUnit == false)
                            {
                                if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit.GetValueOrDefault())
                                {
                                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnMeterUnitList;
                                }
                                else if (_afterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                                {
                                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;
                                }

                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                            }
                        }
                    }
                }
                #endregion



                // The reason is one input of NeedRegisterAS, so its change is raised here as well
                // as in the status setter.
                OnPropertyChanged(nameof(NeedRegisterAS));
            }
        }

        /// <summary>
        /// AS처리항목 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AsFaultHandleList
        {
            get => _asFaultHandleList;
            set => SetProperty(ref _asFaultHandleList, value);
        }

        /// <summary>
        /// AS처리항목
        /// </summary>
        public CommonCodeInfoDtoViewModel? AsFaultHandleSelected
        {
            get => _asFaultHandleSelected;
            set => SetProperty(ref _asFaultHandleSelected, value);
        }

        /// <summary>
        /// AS접수를 위한 자동 요청 재등록 필요 여부
        /// <para>- 재접수 선택 시, AS대상건의 요청업체 구분 != 장애사유의 업체 구분인 경우 true 반환</para>
        /// <para>- AS를 접수하기 위한 {어느 업체}/{무슨 종류의 AS}/{어떤 장애}/{어떤 처리} 해야 되는지 보여줌</para>
        /// </summary>
        public bool NeedRegisterAS
        {
            get
            {
                // A missing or dummy item type, or a missing or dummy reason, always yields false.
                if ((AfterServiceItem?.AsTypeCodeInfo == null) || (AfterServiceItem.AsTypeCodeInfo.IsDummy) || (AsFaultReasonSelected == null) || (AsFaultReasonSelected.IsDummy))
                {
                    _needRegisterAS = false;
                }
                else if ((AsStatusSelected == AsStatus.처리불가) && (AsFaultReasonSelected.IsAsReqTypeRemoteUnit != null))
                {
                    _needRegisterAS = AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit != AsFaultReasonSelected.IsAsReqTypeRemoteUnit;
                }
                else
                {
                    _needRegisterAS = false;
                }

                return _needRegisterAS;
            }
        }

        /// <summary>
        /// AS구분(업체) 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AsTypeByCommonCodeList
        {
            get => _asTypeByCommonCodeList;
            set => SetProperty(ref _asTypeByCommonCodeList, value);
        }

        /// <summary>
        /// 선택된 AS구분(업체)의 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel? AsTypeByCommonCodeSelected
        {
            get => _asTypeByCommonCodeSelected;
            set
            {
                // The selection maps to IsAsReqTypeRemoteUnit and a guide text: true gives the
                // remote-unit message, false gives the meter message, and a null flag gives the
                // unassigned message. A cleared or dummy selection sets both to null. Ok requires
                // a real selection whenever NeedRegisterAS is true, and the re-registered request
                // takes this item's MstCode.
                SetProperty(ref _asTypeByCommonCodeSelected, value);

                if ((_asTypeByCommonCodeSelected == null) || _asTypeByCommonCodeSelected.IsDummy)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = null;
                    IsAsReqTypeRemoteUnit = null;
                }
                else
                {
                    if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit.GetValueOrDefault())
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
            }
        }

        /// <summary>
        /// AS업체를 위한 요청타입
        /// <para>- null : AS업체 구분 미지정</para>
        /// <para>- true : 단말기 AS</para>
        /// <para>- false : 계량기 AS</para>
        /// </summary>
        public bool? IsAsReqTypeRemoteUnit
        {
            get => _isAsReqTypeRemoteUnit;
            set => SetProperty(ref _isAsReqTypeRemoteUnit, value);
        }

        /// <summary>
        /// 선택된 AS업체에 대한 안내 문구
        /// </summary>
        public string? AsTypeByCommonCodeSelectedGuideMessage
        {
            get => _asTypeByCommonCodeSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeSelectedGuideMessage, value);
        }

        /// <summary>
        /// [수정 명령 버튼] 요청 수정 가능 여부
        /// <para>- 신청자가 업체권한인 경우에만 - 승인도(승인, 취소 여부 상관없이) 업체가 아니면 불가</para>
        /// </summary>
        public bool CanRequestModify
        {
            get => _canRequestModify;
            set => SetProperty(ref _canRequestModify, value);
        }

        /// <summary>
        /// [삭제 명령 버튼] 요청 삭제 가능 여부
        /// <para>- 신청자가 업체권한인 경우에만 && {미승인 또는 승인한 경우이면서 승인여부가 취소인 경우} - 승인도(승인, 취소 여부 상관없이) 업체가 아니면 불가</para>
        /// </summary>
        public bool CanRequestDelete
        {
            // Backs the delete command's CanExecute. UpdateRequestReplyTitleSection sets it true
            // or false depending on the requester, the role and whether a reply exists.
            get => _canRequestDelete;
            set => SetProperty(ref _canRequestDelete, value);
        }



        /// <summary>
        /// 수정 명령
        /// </summary>
        public ICommand ModifyASRequestCommand => _modifyASRequestCommand ??= new RelayCommand<object>(OnModifyASRequest, CanModifyASRequest);

        /// <summary>
        /// 삭제 명령
        /// </summary>
        public ICommand DeleteASRequestCommand => _deleteASRequestCommand ??= new RelayCommand<object>(OnDeleteASRequest, CanDeleteASRequest);

        /// <summary>
        /// 요청 첨부파일 보기 명령
        /// </summary>
        public ICommand ShowAttatchedFilesByRequestCommand => _showAttatchedFilesByRequestCommand ??= new RelayCommand<object>(OnShowAttatchedFilesByRequest, CanShowAttatchedFilesByRequest);

        /// <summary>
        /// 처리 첨부파일 보기 명령
        /// </summary>
        public ICommand ShowAttatchedFilesByReplyCommand => _showAttatchedFilesByReplyCommand ??= new RelayCommand<object>(OnShowAttatchedFilesByReply, CanShowAttatchedFilesByReply);
        #endregion



        #region [ Interface 구현 : INotifyOverlayViewModel(IOverlayNotifier), IManualContainer ]
        /// <summary>
        /// Defers entirely to the base implementation for whether the manual can be shown.
        /// </summary>
        public override bool CanManualView(object? obj) => base.CanManualView(obj);

        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);

            // Opens the web manual menu through the overlay with ManualLinkUrl as the parameter.
            // The null-forgiving operator assumes an overlay is attached.
            this.Overlay!.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, this.ManualLinkUrl);
        }
        #endregion



        #region [ Command Invocation Section : 명령어 호출에 대한 구현 처리 메소드 - On + Command명 + Mode, 수정, 삭제 및 상세조회 처리 등 실제 구현된 기능 위주의 메소드]

        /// <summary>
        /// The handler re-checks this itself, because it can also be reached without going through
        /// the command's CanExecute.
        /// </summary>
        private bool CanModifyASRequest(object? obj) => this.CanRequestModify;

        /// <summary>
        /// AS요청(단말기/계량기) 수정
        /// </summary>
        /// <param name="obj"></param>
        private async void OnModifyASRequest(object? obj)
        {
            try
            {
                if (!CanModifyASRequest(obj)) return;



                LogUtil.AddLog($"AS요청 수정: obj={obj}");



                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    AfterServiceItemDtoViewModel originAsItem = null;

                    var targetItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (targetItem != null)
                    {
                        // 선택된 단건에 대해서만 처리
                        originAsItem = targetItem.AfterServiceItem;

                        targetItem.AfterServiceItemEdit = null;

                        if ((originAsItem == null) || (AfterServiceItem == null))
                        {
                            this.Overlay!.ToastAsync(message: $"원본 AS 객체가 없습니다! -> 불가: asItem={originAsItem} / AfterServiceItem={AfterServiceItem}", level: NotiLevel.URGENT);
                            return;
                        }
                        else if (originAsItem == AfterServiceItem)
                        {
                            this.Overlay!.ToastAsync(message: $"asItem == AfterServiceItem", level: NotiLevel.URGENT);
                        }

                        if (AfterServiceItem != null)
                        {
                            // Two separate From calls are used, so the target's item and its edit
                            // copy are distinct objects built from the same data.
                            targetItem.AfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                            targetItem.AfterServiceItemEdit = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                        }
                        else
                        {
                            targetItem.AfterServiceItemEdit = AfterServiceItemDtoViewModel.From(originAsItem);
                        }
                        targetItem.AfterServiceItemEdit!.EditMode = EditModeType.MODIFY;



                        // 새로고침은 팝업이 닫히며, 현재 화면에서 수행함.
                        await this.Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (TargetSuyonggaInfoList, EditModeType.MODIFY));
                    }
                    else
                    {
                        this.Overlay!.ToastAsync(message: $"수용가 정보가 없습니다!", level: NotiLevel.URGENT);
                    }
                }
                else
                {
                    this.Overlay!.ToastAsync(message: Res.common_NoSelectedItems, level: NotiLevel.URGENT);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
            }
        }

        private bool CanDeleteASRequest(object? obj) => this.CanRequestDelete;

        /// <summary>
        /// AS요청(단말기/계량기) 삭제
        /// </summary>
        /// <param name="obj"></param>
        private async void OnDeleteASRequest(object? obj)
        {
            string? errorLog = null;

            try
            {
                if (!CanDeleteASRequest(obj)) return;



                LogUtil.AddLog($"AS요청 삭제: obj={obj}");



                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetItem = TargetSuyonggaInfoList.FirstOrDefault();



                    var confirmResult = DialogManager.ConfirmSave(this.Overlay, Res.common_DeleteAsk, iconType: MessageBoxIconType.INFO);
                    System.Console.WriteLine($"확인메시지 결과={confirmResult}");

                    if (confirmResult == DialogReturnType.YES)
                    {
                        await this.RunActionInProgressAsync(asyncAction: async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");

                            // AS요청 등록(삭제)
                            var dmlSetType = SetType.DELETE;
                            var asBoardType = BoardDmlDetailType.요청_삭제;

                            progress?.Report($"AS요청 삭제");
                            // The two false arguments are passed exactly as in the reply save in
                            // Ok; only the set type and detail type differ.
                            var saveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(AfterServiceItemList, false, false, setType: dmlSetType, setDetailType: asBoardType);

                            var dataResult = saveResult.QueryResult;
                            if (dataResult.IsSuccess)
                            {
                                var successList = saveResult.ResultData.SuccessList;
                                var failList = saveResult.ResultData.FailList;



                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure only shows the success and failure counts. It
                                // does not stop the reload message or the close below.
                                if (failList.Any())
                                {
                                    DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                }



                                /* 데이터 변경 메시지 -> 수용가 데이터에서 AS 갱신 */
                                DataReloadRequestMessageWithTarget<MenuType> message = new(new List<MenuType> { MenuType.유지관리종합정보_AS요청게시판 }.Distinct().ToList(), MenuType.AS요청게시판_결과등록); // 원본: Sender + Subscriber
                                this.MessagingService.SendMessage(message);
                            }
                            else
                            {
                                // Every query failure in this class builds its alert the same way:
                                // the result code with its display error code, then the reason,
                                // with any text returned in ErrorLog placed before them. The
                                // non-empty errorLog is also what the code after the progress
                                // action checks to decide whether to stop.
                                errorLog = saveResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                }
                                else
                                {
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End ?? "");
                        }, message: Res.common_OnQuery);



                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                            DialogManager.Alert(this.Overlay, errorLog);
                            
                            return;
                        }



                        // [정상 종료(저장)]
                        base.Ok(obj);
                    }
                }
                else
                {
                    this.Overlay!.ToastAsync(message: Res.common_NoSelectedItems, level: NotiLevel.URGENT);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
            }
        }



        /// <summary>
        /// Always enabled; the guards inside the handler decide whether anything opens.
        /// </summary>
        private bool CanShowAttatchedFilesByRequest(object? obj) => true;

        /// <summary>
        /// 요청 첨부파일 보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowAttatchedFilesByRequest(object? obj)
        {
            if (!CanShowAttatchedFilesByRequest(obj)) return;



            LogUtil.AddLog($"요청 첨부파일 보기: obj={obj}");



            string? errorLog = null;
            if (AfterServiceItem == null)
            {
                this.Overlay!.ToastAsync(message: $"요청 객체가 없습니다!", level: NotiLevel.URGENT);
                return;
            }
            else if (RequestTitleSectionVM == null)
            {
                this.Overlay!.ToastAsync(message: $"요청 객체가 없습니다! -> 불가", level: NotiLevel.URGENT);
                return;
            }
            else if (RequestTitleSectionVM.ContentsSectionAttatchedList.IsNullOrEmpty())
            {
                this.Overlay!.ToastAsync(message: $"요청 첨부 파일이 없습니다!", level: NotiLevel.URGENT);
                return;
            }
            else
            {
                try
                {
                    // All reads go through a From copy, so the viewer is built from a snapshot of
                    // AfterServiceItem rather than the live item.
                    var item = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                    var asReqReplyKey = item.ReqKey;
                    var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                    bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                    FileItemsViewModel? attatchedFilesVM = new(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                    {
                        TitleText = "이미지보기",
                        Title = "",
                        MainItemTitle = "사진설명",
                        IsConstraintGuideEnabled = false,
                        IsFileDeleteEnabled=false,
                        IsFileDownloadEnabled=true,
                        IsFileCheckAllEnabled = true,
                        IsFileCheckEnabled = true,
                        OkContents = Res.common_Download,
                        CancelContents = Res.common_Exit,
                    };

                    // The list is prefilled with deep copies of the original request photos, or of
                    // the previews when no originals exist. A successful server query below clears
                    // it and replaces it with the server's list.
                    attatchedFilesVM.FileRawDataList.Clear();
                    if (!item.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                    {
                        List<FileInfoViewModel>? newAttatchedFileInfoList = new();
                        foreach (var fi in item.AttatchedPhotoFileInfoByRequestList)
                        {
                            newAttatchedFileInfoList.Add(fi.DeepCopy());
                        }
                        attatchedFilesVM.FileRawDataList.AddRange(newAttatchedFileInfoList);
                    }
                    else
                    {
                        // 요청: 섬네일사용
                        LogUtil.AddLog("요청: 원본 이미지 없음 -> 섬네일 대체");
                        if (!item.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                        {
                            List<FileInfoViewModel>? newAttatchedFileInfoList = new();
                            foreach (var fi in item.AttatchedPhotoFileInfoPreviewByRequestList)
                            {
                                newAttatchedFileInfoList.Add(fi.DeepCopy());
                            }
                            attatchedFilesVM.FileRawDataList.AddRange(newAttatchedFileInfoList);
                        }
                        else
                        {
                            LogUtil.AddLog("요청: 섬네일 이미지 없음");
                        }
                    }
                    
                    await this.RunActionInProgressAsync(asyncAction: async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>> retrieveResult = null;

                        // The query runs inside Task.Run and blocks a thread-pool thread with
                        // GetResult, not the calling thread. retrieveResult, errorLog and
                        // selectedItem are captured locals written on that thread and read after
                        // the await below.
                        Task ControllerTask()
                        {
                            return Task.Run(() =>
                            {
                                LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")");

                                progress?.Report($"AS첨부파일 조회");
                                retrieveResult = MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey, null).ConfigureAwait(false).GetAwaiter().GetResult();

                                var dataResult = retrieveResult.QueryResult;

                                if (dataResult.IsSuccess)
                                {
                                    var data = retrieveResult.ResultData;
                                    var dataList = data.DataList;
                                    int listCount = dataList.Count();
                                    int totalCount = retrieveResult.ResultData.TotalCount;

                                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={listCount}", logType: LogType.DEBUG);

                                    attatchedFilesVM.FileRawDataList.Clear();
                                    // The capacity is set to the exact number of returned files.
                                    // For example, 3 files give MaxFileItemsCapacity 3, and an
                                    // empty result gives 0 with an empty list.
                                    attatchedFilesVM.MaxFileItemsCapacity = listCount;
                                    if (!dataList.IsNullOrEmpty())
                                    {
                                        attatchedFilesVM.FileRawDataList.AddRange(dataList);
                                    }

                                    // 첨부파일 선택 초기 설정
                                    selectedItem = selectedItem == null ? null : attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                                }
                                else
                                {
                                    errorLog = retrieveResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                }
                            });
                        }
                        await Task.WhenAll(ControllerTask());

                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);
                
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        // IsBusy is reset before the alert so the busy state does not stay on
                        // behind the error dialog. No viewer opens on this path.
                        this.IsBusy = false;
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                    }
                    else
                    {
                        // An empty result, even after a successful query, only shows a toast and
                        // returns before the viewer opens.
                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            this.Overlay!.ToastAsync(message: $"파일 목록이 없습니다!", level: NotiLevel.URGENT);
                            return;
                        }
                        else
                        {
                            await this.Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, MenuType.NONE, selectedItem);
                        }

                        // RequestMenu is awaited, so the local viewer model is disposed only after
                        // the viewer call returns.
                        attatchedFilesVM?.Dispose();
                        attatchedFilesVM = null;
                    }
                }
                catch (Exception exc)
                {
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
                }
            }
        }



        /// <summary>
        /// Always enabled; the guards inside the handler decide whether anything opens.
        /// </summary>
        private bool CanShowAttatchedFilesByReply(object? obj) => true;

        /// <summary>
        /// 처리 첨부파일 보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowAttatchedFilesByReply(object? obj)
        {
            if (!CanShowAttatchedFilesByReply(obj)) return;



            LogUtil.AddLog($"처리 첨부파일 보기: obj={obj}");



            string? errorLog = null;
            if (AfterServiceItem == null)
            {
                this.Overlay!.ToastAsync(message: $"처리 객체가 없습니다!", level: NotiLevel.URGENT);
                return;
            }
            else if (ProcessTitleSectionVM == null)
            {
                this.Overlay!.ToastAsync(message: $"처리 객체가 없습니다! -> 불가", level: NotiLevel.URGENT);
                return;
            }
            else if ((AttatchedFilesVM == null) || AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
            {
                this.Overlay!.ToastAsync(message: $"처리 첨부 파일이 없습니다!", level: NotiLevel.URGENT);
                return;
            }
            else
            {
                try
                {
                    // The reply key is read from a From copy of the current item.
                    var item = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                    var asReqReplyKey = item.ReplyKey;
                    var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                    bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                    AttatchedFilesVM = new(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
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
                    if (!item.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                    {
                        List<FileInfoViewModel>? newAttatchedFileInfoList = new();
                        foreach (var fi in item.AttatchedPhotoFileInfoByRequestList)
                        {
                            newAttatchedFileInfoList.Add(fi.DeepCopy());
                        }
                        AttatchedFilesVM.FileRawDataList.AddRange(newAttatchedFileInfoList);
                    }
                    else
                    {
                        // 요청: 섬네일사용
                        LogUtil.AddLog("요청: 원본 이미지 없음 -> 섬네일 대체");
                        if (!item.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                        {
                            List<FileInfoViewModel>? newAttatchedFileInfoList = new();
                            foreach (var fi in item.AttatchedPhotoFileInfoPreviewByRequestList)
                            {
                                newAttatchedFileInfoList.Add(fi.DeepCopy());
                            }
                            AttatchedFilesVM.FileRawDataList.AddRange(newAttatchedFileInfoList);
                        }
                        else
                        {
                            LogUtil.AddLog("요청: 섬네일 이미지 없음");
                        }
                    }

                    await this.RunActionInProgressAsync(asyncAction: async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>> retrieveResult = null;

                        Task ControllerTask()
                        {
                            return Task.Run(() =>
                            {
                                LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")");

                                progress?.Report($"AS첨부파일 조회");
                                retrieveResult = MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey, null).ConfigureAwait(false).GetAwaiter().GetResult();

                                var dataResult = retrieveResult.QueryResult;

                                if (dataResult.IsSuccess)
                                {
                                    var data = retrieveResult.ResultData;
                                    var dataList = data.DataList;
                                    int listCount = dataList.Count();
                                    int totalCount = retrieveResult.ResultData.TotalCount;

                                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={listCount}", logType: LogType.DEBUG);

                                    // The server result replaces the whole list, and the capacity
                                    // becomes the number of returned files, as in the request
                                    // viewer.
                                    AttatchedFilesVM.FileRawDataList.Clear();
                                    AttatchedFilesVM.MaxFileItemsCapacity = listCount;
                                    if (!dataList.IsNullOrEmpty())
                                    {
                                        AttatchedFilesVM.FileRawDataList.AddRange(dataList);
                                    }

                                    // 첨부파일 선택 초기 설정
                                    selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                                }
                                else
                                {
                                    errorLog = retrieveResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                }
                            });
                        }
                        await Task.WhenAll(ControllerTask());

                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);

                    // Unlike the request viewer, this branch does not return after the alert: the
                    // method goes on to the emptiness check and can still open the viewer on the
                    // prefilled list.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        this.IsBusy = false;
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                    }
                    
                    if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                    {
                        this.Overlay!.ToastAsync(message: $"파일 목록이 없습니다!", level: NotiLevel.URGENT);
                        return;
                    }
                    else
                    {
                        // The viewer is opened on AttatchedFilesVM itself and is not disposed
                        // here, because that object stays the dialog's reply file list.
                        await this.Overlay.RequestMenu(MenuType.IMAGE_VIEW, AttatchedFilesVM, false, null, MenuType.NONE, selectedItem);
                    }
                }
                catch (Exception exc)
                {
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
                }
            }
        }
        #endregion



        #region [ Dialog Result Action ]
        /// <summary>
        /// 정상 종료
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object? obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");



                var mode = EditMode;
                // The current user is the default author. In MODIFY mode it is replaced below by
                // the item's ReplyUserInfo, which UpdateRequestReplyTitleSection had already set
                // to the current user.
                var currentUserInfo = UserInfo;
                var now = DateTime.Now;

                if (AfterServiceItem == null)
                {
                    DialogManager.Alert(this.Overlay, Res.common_InputIsNullOrEmpty ?? "");
                    return;
                }
                else if (AfterServiceItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, "AfterServiceItemList is EMPTY!");
                    return;
                }
                else if ((AsStatusSelected == AsStatus.대기) || (AsStatusSelected == AsStatus.NONE) || (AsStatusSelected == AsStatus.전체)) // None(0), Empty(-1), Deleted(999) 불가(선택 없음)
                {
                    DialogManager.Alert(this.Overlay, "결과가 선택되지 않았습니다.");
                    return;
                }



                // The status, and below it the reason and handle codes, are written onto
                // AfterServiceItem before the remaining checks. A later early return leaves these
                // in-memory changes on the item.
                AfterServiceItem.AsStatus = AsStatusSelected;



                if ((AsStatusSelected == AsStatus.완료) || (AsStatusSelected == AsStatus.처리불가))
                {
                    if (AsFaultReasonList.IsNullOrEmpty())
                    {
                        DialogManager.Alert(this.Overlay, "장애사유 목록이 없습니다!");
                        return;
                    }
                    else if (AsFaultReasonSelected == null)
                    {
                        DialogManager.Alert(this.Overlay, "장애사유가 선택되지 않았습니다.");
                        return;
                    }

                    // Both the code and the display name are stored, so the saved reply carries
                    // the reason text as well as its code.
                    AfterServiceItem.ReplyReasonCode = AsFaultReasonSelected.MstCode;
                    AfterServiceItem.ReplyReasonInfo = AsFaultReasonSelected.MstDisplayName;



                    if (AsFaultHandleList.IsNullOrEmpty())
                    {
                        DialogManager.Alert(this.Overlay, "처리항목 목록이 없습니다!");
                        return;
                    }
                    else if (AsFaultHandleSelected == null)
                    {
                        DialogManager.Alert(this.Overlay, "처리항목이 선택되지 않았습니다.");
                        return;
                    }

                    AfterServiceItem.ReplyProcessCode = AsFaultHandleSelected.MstCode;
                    AfterServiceItem.ReplyProcessInfo = AsFaultHandleSelected.MstDisplayName;
                }
                else
                {
                    // Any other result clears the reason and handle fields, so values left from an
                    // earlier 완료 or 처리불가 are not saved.
                    AfterServiceItem.ReplyReasonCode = null;
                    AfterServiceItem.ReplyReasonInfo = null;

                    AfterServiceItem.ReplyProcessCode = null;
                    AfterServiceItem.ReplyProcessInfo = null;
                }



                if (!ContentsInputSectionVM.IsContentsExists)
                {
                    DialogManager.Alert(this.Overlay, "내용을 입력하세요!");
                    return;
                }

                if (ContentsInputSectionVM.IsContentsExists)
                {
                    // Length is checked against Contents.Length. In MODIFY mode the loaded text
                    // starts with the "\r\n" prefix added by UpdateRequestReplyTitleSection, which
                    // counts as two characters.
                    if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(this.Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}");
                        return;
                    }
                    else if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(this.Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}");
                        return;
                    }
                }



                // A re-register is needed, so a real AS type must be chosen. The second save below
                // uses its MstCode for the new request.
                if (NeedRegisterAS)
                {
                    if ((AsTypeByCommonCodeSelected == null) || AsTypeByCommonCodeSelected.IsDummy)
                    {
                        DialogManager.Alert(this.Overlay, "AS접수를 위한 요청타입을 선택하세요");
                        return;
                    }
                }



                AfterServiceItem.AsStatus = AsStatusSelected;
                // The reply time starts as the date shown in the reply header, which is the load
                // time for a new reply. MODIFY replaces it with the current time.
                AfterServiceItem.ModifyTime = ProcessTitleSectionVM.RegisterDate;
                if (EditMode == EditModeType.MODIFY)
                {
                    AfterServiceItem.ModifyTime = now;
                    currentUserInfo = AfterServiceItem.ReplyUserInfo;
                }
                AfterServiceItem.ReplyContent = ContentsInputSectionVM.Contents;



                // A missing photo list only warns; saving continues without photos.
                if ((AttatchedFilesVM == null) || AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() || (AttatchedFilesVM.FileItemCount <= 0))
                {
                    this.Overlay!.ToastAsync(message: Res.common_NoSelectedPhotos ?? "", level: NotiLevel.URGENT);
                }

                // AttatchedFilesVM is read without a null check here. LoadAsync creates it and the
                // reply viewer replaces it, so it is expected to exist by the time Ok runs.
                if (!AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                {
                    // Each reply photo is stamped with the author and the reply time before it is
                    // copied onto the items.
                    AttatchedFilesVM.FileRawDataList.ForEach(i => i.UpdateBaseDmlData(currentUserInfo.UserID, currentUserInfo.UserSeqId, time: AfterServiceItem.ModifyTime, userInfo: currentUserInfo));
                }
                // The item receives the view model's own list object, not a copy.
                AfterServiceItem.AttatchedPhotoFileInfoByReplyList = AttatchedFilesVM.FileRawDataList;



                // Reply로 다중 반영
                var attatchedPhotoFileInfoList = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Where(i => !i.IsDummy);
                List<FileInfoViewModel>? attatchedPhotoFileInfoByReplyList = new();
                // Each listed item gets the same reply author, time and text. A new reply also
                // gets a fresh ReplyKey for each item. Every photo is deep-copied per item, with
                // CustomKey set to that item's ReplyKey and a new FileKey. For example, 2 items
                // and 3 photos give 6 copies, 3 under each ReplyKey.
                for (int i = 0; i < AfterServiceItemList.Count(); i++)
                {
                    // The variable is replaced at the start of each pass. After the loop it refers
                    // to the last item's copies, and that list is what the save call below
                    // receives as its file argument.
                    attatchedPhotoFileInfoByReplyList = new();

                    var item = AfterServiceItemList.ElementAtOrDefault(i);

                    if (mode != EditModeType.MODIFY)
                    {
                        item.ReplyKey = Util.CreateUniqueKeyOnUUID();
                    }
                    item.UpdateBaseDmlData(currentUserInfo.UserID, currentUserInfo.UserSeqId, time: AfterServiceItem.ModifyTime, userInfo: currentUserInfo);
                    item.ReplyUserInfo = currentUserInfo;
                    item.ReplyDateTime = AfterServiceItem.ModifyTime;
                    item.ReplyContent = AfterServiceItem.ReplyContent;

                    if (!attatchedPhotoFileInfoList.IsNullOrEmpty())
                    {
                        foreach (var fileItem in attatchedPhotoFileInfoList)
                        {
                            var itemCopy = fileItem.DeepCopy();
                            itemCopy.CustomKey = item.ReplyKey;
                            itemCopy.FileKey = Util.CreateUniqueKeyOnUUID();
                            if (EditMode != EditModeType.MODIFY)
                            {
                                // Outside MODIFY the copied photos get FileID 0; in MODIFY they
                                // keep the copied FileID.
                                itemCopy.FileID = 0;
                            }
                            attatchedPhotoFileInfoByReplyList.Add(itemCopy);
                        }
                    }

                    item.AttatchedPhotoFileInfoByReplyList = attatchedPhotoFileInfoByReplyList;
                }



                // Declining the confirm saves nothing and keeps the dialog open, but the item
                // changes made above remain in memory.
                var confirmResult = DialogManager.ConfirmSave(this.Overlay, Res.common_SaveAsk, iconType: MessageBoxIconType.INFO);
                System.Console.WriteLine($"확인메시지 결과={confirmResult}");

                if (confirmResult == DialogReturnType.YES)
                {
                    string? errorLog = null;
                    await this.RunActionInProgressAsync(asyncAction: async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        // AS요청 등록
                        SetType dmlSetType = SetType.INSERT;
                        BoardDmlDetailType asBoardType = BoardDmlDetailType.처리_추가;
                        // A new reply uses ReplyNew and an edit uses ReplyModify; both go through
                        // SetType.INSERT.
                        if (mode == EditModeType.MODIFY)
                        {
                            asBoardType = BoardDmlDetailType.처리_수정;
                        }
                        else
                        {
                            asBoardType = BoardDmlDetailType.처리_추가;
                        }

                        progress?.Report($"AS처리 등록");
                        // One call saves every item in AfterServiceItemList together with the file
                        // list prepared above.
                        var saveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(AfterServiceItemList, false, false, dmlSetType, asBoardType, attatchedPhotoFileInfoByReplyList);

                        var dataResult = saveResult.QueryResult;
                        if (dataResult.IsSuccess)
                        {
                            var successList = saveResult.ResultData.SuccessList;
                            var failList = saveResult.ResultData.FailList;



                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                            }



                            /* 데이터 변경 메시지 -> 수용가 데이터에서 AS 갱신 */
                            DataReloadRequestMessageWithTarget<MenuType> message = new(new List<MenuType> { MenuType.유지관리종합정보_AS요청게시판, MenuType.수용가별종합정보_AS요청현황, }.Distinct().ToList(), MenuType.AS요청게시판_결과등록); // 원본: Sender + Subscriber
                            this.MessagingService.SendMessage(message);
                        }
                        else
                        {
                            errorLog = saveResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);

                        // A failed save keeps the dialog open and skips both the edit reset and
                        // the re-register step.
                        return;
                    }



                    // The edit copies on the targets are cleared only after a successful save.
                    ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);



                    // 재접수인 경우 AS "업체" 선택이 필수가 됨
                    // AS요청 재등록: AS요청을 재등록
                    if (NeedRegisterAS && (AsTypeByCommonCodeSelected != null) && !AsTypeByCommonCodeSelected.IsDummy && !AfterServiceItemList.IsNullOrEmpty() && AfterServiceItem != null)
                    {
                        List<AfterServiceItemDtoViewModel>? afterServiceItemListForRegister = null;

                        // The new request starts from a From copy of the first item. The company
                        // is cleared, and the copy is stamped with updateSaveInfo true.
                        var afterServiceItemForRegister = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                        if (afterServiceItemForRegister != null)
                        {
                            afterServiceItemForRegister.CompanyId = 0;
                            afterServiceItemForRegister.CompanyInfo = null;
                            afterServiceItemForRegister.UpdateBaseDmlData(currentUserInfo.UserID, currentUserInfo.UserSeqId, time: now, userInfo: currentUserInfo, updateSaveInfo: true);



                            // 최초 AS

                            afterServiceItemForRegister.AsBoardId = 0;
                            afterServiceItemForRegister.AsBoardKey =  Util.CreateUniqueKeyOnUUID();
                            afterServiceItemForRegister.AsStatus = AsStatus.대기;
                            afterServiceItemForRegister.AsTypeCode = AsTypeByCommonCodeSelected.MstCode;
                            afterServiceItemForRegister.ReqKey = Util.CreateUniqueKeyOnUUID();
                            afterServiceItemForRegister.ReqUserSeqId = currentUserInfo.UserSeqId;
                            afterServiceItemForRegister.RequestDateTime = now;
                            afterServiceItemForRegister.RequestUserInfo = currentUserInfo;



                            // 요청내용 자동 생성
                            var reqContent = "장애사유:" + AsFaultReasonSelected.MstDisplayName + "\r\n처리항목:" + AsFaultHandleSelected.MstDisplayName;
                            afterServiceItemForRegister.ReqContent = reqContent;
                            IEnumerable<FileInfoViewModel>? attatchedPhotoFileInfoListForRegister = null;
                            if (!afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                            {
                                // Each request photo of the new item is re-stamped, re-keyed to
                                // the new ReqKey, given a fresh FileKey and reset to FileID 0.
                                attatchedPhotoFileInfoListForRegister = afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList.ToList();
                                foreach (var fileItem in attatchedPhotoFileInfoListForRegister)
                                {
                                    fileItem.UpdateBaseDmlData(currentUserInfo.UserID, currentUserInfo.UserSeqId, time: now, userInfo: currentUserInfo, updateSaveInfo: true); // 새로 만든다는 의미의 플래그로 E시간 활용(사진목록 묶음을 구분 위함)
                                    fileItem.CustomKey = afterServiceItemForRegister.ReqKey;
                                    fileItem.FileKey = Util.CreateUniqueKeyOnUUID();
                                    fileItem.FileID = 0;
                                }
                                afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList = attatchedPhotoFileInfoListForRegister;
                            }
                            // All reply fields are emptied and a fresh ReplyKey is issued, so the
                            // new request starts without a reply.
                            afterServiceItemForRegister.ReplyKey = Util.CreateUniqueKeyOnUUID();
                            afterServiceItemForRegister.ReplyUserSeqId = 0;
                            afterServiceItemForRegister.ReplyDateTime = default(DateTime);
                            afterServiceItemForRegister.ReplyUserInfo = null;
                            afterServiceItemForRegister.ReplyContent = null;
                            afterServiceItemForRegister.ReplyReasonCode = null;
                            afterServiceItemForRegister.ReplyReasonInfo = null;
                            afterServiceItemForRegister.ReplyProcessCode = null;
                            afterServiceItemForRegister.ReplyProcessInfo = null;
                            afterServiceItemForRegister.AttatchedPhotoFileInfoByReplyList = null;



                            afterServiceItemListForRegister = new(1)
                            {
                                afterServiceItemForRegister
                            };



                            await this.RunActionInProgressAsync(asyncAction: async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                                progress?.Report(Res.common_Begin ?? "");

                                // 신규 AS요청 등록
                                SetType dmlSetType = SetType.INSERT;
                                BoardDmlDetailType asBoardType = BoardDmlDetailType.요청_추가;



                                progress?.Report($"AS요청 등록");
                                // The new request is saved with the 요청_추가 detail type together
                                // with its re-keyed request photos.
                                var saveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(afterServiceItemListForRegister, true, true, dmlSetType, asBoardType, afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList);

                                var dataResult = saveResult.QueryResult;
                                if (dataResult.IsSuccess)
                                {
                                    var successList = saveResult.ResultData.SuccessList;
                                    var failList = saveResult.ResultData.FailList;



                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");



                                    var message = $"AS요청 재접수 처리 완료 되었습니다.(동일건: 접수제외)";
                                    // A result is shown in both outcomes: the failure and success
                                    // counts when any item failed, otherwise the completion
                                    // message.
                                    DialogManager.Alert(this.Overlay, failList.Any() ? $"AS요청 재접수 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)" : message);
                                }
                                else
                                {
                                    errorLog = saveResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                }

                                progress?.Report(Res.common_End ?? "");
                            }, message: Res.common_OnQuery);

                            // A failed re-register only alerts. The dialog still closes below,
                            // because the reply itself was already saved.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                DialogManager.Alert(this.Overlay, errorLog);
                            }
                        }
                    }

                    
                    // Reached after a declined re-register, a finished re-register or no
                    // re-register at all, closing the dialog with the reply saved.
                    base.Ok(obj);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                // The finally block resets LogStr and IsBusy on every path, including the early
                // returns after failed checks.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 종료
        /// </summary>
        /// <param name="obj"></param>
        public override void Cancel(object? obj)
        {
            // Closing needs confirmation. Any answer other than YES keeps the dialog open with its
            // edits intact.
            var result = DialogManager.Confirm(this.Overlay, $"{Res.common_ExitNoSaveAsk2}", iconType: MessageBoxIconType.WARN);
            System.Console.WriteLine($"확인메시지 결과={result}");

            if (result == DialogReturnType.YES)
            {
                // Confirmed cancel clears the targets' edit copies before closing, so a later save
                // cannot pick up an abandoned edit.
                ResetAfterServiceItemEditInfo(TargetSuyonggaInfoList);
                base.Cancel(obj);
            }
        }

        #endregion



        #region [ Structural Method : ViewModelBase 클래스 상속으로 중지되었던 생성자를 대신하는 메소드 ]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization.
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            string? errorLog = null;
            try
            {
                // The base load runs first; IsBusy is then set for the rest of the load and
                // cleared in the finally block.
                await base.LoadAsync(loadParam, caller);

                errorLog = null;
                IsBusy = true;

                var cts = new CancellationTokenSource();
                var now = DateTime.Now;

                // Every load disposes any previous reply file editor and creates a new one, so
                // photos from an earlier load do not carry over.
                if (AttatchedFilesVM != null)
                {
                    AttatchedFilesVM.Dispose();
                    AttatchedFilesVM = null;
                }
                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // This instance is the editable reply photo list: deletion is enabled and download
                // is disabled, the opposite of the viewer models built by the photo commands.
                AttatchedFilesVM = new(false, true, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                {
                    Title = "첨부사진",
                    IsConstraintGuideEnabled = false,
                    IsFileDeleteEnabled = true,
                    IsFileDownloadEnabled = false,
                };
                // Stamps any entries that the new list holds with the current user and the load
                // time.
                foreach (var dataItem in AttatchedFilesVM.FileRawDataList)
                {
                    dataItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, time: now, userInfo: UserInfo);
                }

                

                // [다중 수용가]
                if (loadParam is ITuple tuple && tuple.Length == 2 && tuple[0] is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && tuple[1] is EditModeType selectedMode)
                {
                    // ToList takes a snapshot, so later changes to the caller's sequence do not
                    // affect this dialog.
                    TargetSuyonggaInfoList = targetItems.ToList();
                    TargetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();
                    EditMode = selectedMode;

                    // MODIFY builds the items from each target's AfterServiceItemEdit; every other
                    // mode builds them from AfterServiceItem.
                    if (selectedMode == EditModeType.MODIFY)
                    {
                        AfterServiceItemList = TargetSuyonggaInfoList.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItemEdit)).ToList();
                    }
                    else
                    {
                        AfterServiceItemList = TargetSuyonggaInfoList.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                    }
                    // Assigning the first item runs the AfterServiceItem setter, which rebuilds
                    // AsTypeByCommonCodeList and clears the AS type selection.
                    AfterServiceItem = AfterServiceItemList.FirstOrDefault();

                    if (AfterServiceItem != null)
                    {
                        // AS요청 단건조회(최신정보 갱신)
                        await this.RunActionInProgressAsync(asyncAction: async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");
                            {
                                var item = AfterServiceItem;

                                // AS요청 조회
                                var retrieveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(item.AsBoardKey, null);
                                var dataResult = retrieveResult.QueryResult;
                                if (dataResult.IsSuccess)
                                {
                                    {
                                        var item2 = retrieveResult.ResultData;
                                        if (item2 == null)
                                        {
                                            // A null response only shows a toast and sets LogStr,
                                            // and the caller's copy stays as the working item.
                                            errorLog = $"응답 AS 객체가 NULL입니다";
                                            this.Overlay!.ToastAsync(message: errorLog, level: NotiLevel.URGENT);
                                            LogStr = errorLog;
                                        }
                                        else
                                        {
                                            // The freshly queried item replaces the first entry.
                                            // The other customers' entries stay in the list.
                                            AfterServiceItem = item2;
                                            AfterServiceItemList[0] = AfterServiceItem;
                                        }
                                    }
                                }
                                else
                                {
                                    errorLog = retrieveResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                    }
                                    LogStr = errorLog;
                                }
                            }
                            progress?.Report(Res.common_End ?? "");
                        }, message: Res.common_OnQuery);



                        // 원본 AS 상태가 변경되지 않아야, 처리결과 선택 및 선택된 처리항목에 따른 재접수 의사 판단함.
                        if ((AfterServiceItem.AsStatus == AsStatus.처리중) || (AfterServiceItem.AsStatus == AsStatus.처리불가) || (AfterServiceItem.AsStatus == AsStatus.완료))
                        {
                            // For example, an item passed in with a non-MODIFY mode whose
                            // refreshed status is 완료 switches to MODIFY. The reply header then
                            // shows the stored reply date instead of the current time.
                            EditMode = EditModeType.MODIFY;
                        }

                        // Runs after the possible mode switch above, so the reply header and the
                        // input box follow the final mode.
                        UpdateRequestReplyTitleSection(TargetSuyonggaInfoList, EditMode);

                        // A missing reply photo list only warns; the dialog stays usable.
                        if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            this.Overlay!.ToastAsync(message: $"처리 첨부 파일 목록이 없습니다!", level: NotiLevel.URGENT);
                        }
                    }
                    else
                    {
                        LogStr = "AS 객체가 없습니다.";
                    }
                }
                else
                {
                    IsMultiTarget = false;
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }



                // Errors recorded in LogStr during the load are alerted once here, after the
                // progress action has finished.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        /// <summary>
        /// The loadParam argument is ignored; the base reload runs with the stored LoadParam.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        /// <summary>
        /// A second way to fill the view from a single customer entry. After validating the
        /// parameter it queries AfterServiceItemLoadaram's board key and fills the request and
        /// reply headers with aggregated contents and photos, preferring originals over previews.
        /// It enables the header actions by role and ownership and shows the OK button only while
        /// the item is not done. Validation messages and query errors are alerted once after the
        /// progress action.
        /// </summary>
        public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
        {
            string? errorLog = null;
            try
            {
                LogStr = null;
                errorLog = null;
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
                    LogStr = $"AS 요청 객체가 없습니다!";
                }
                else
                {
                    // AS
                    await this.RunActionInProgressAsync(asyncAction: async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");
                        {
                            var item = queryParam.AfterServiceItemLoadaram;

                            var retrieveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(item.AsBoardKey, null);
                            var dataResult = retrieveResult.QueryResult;
                            if (dataResult.IsSuccess)
                            {
                                AfterServiceItem = retrieveResult.ResultData;
                                if (AfterServiceItem == null)
                                {
                                    this.Overlay!.ToastAsync(message: $"응답 AS 객체가 NULL입니다.", level: NotiLevel.URGENT);
                                }
                                else
                                {
                                    var isDone = AfterServiceItem.IsDone;

                                    // The request header shows the aggregated request content, not
                                    // just the latest request text.
                                    RequestTitleSectionVM.Contents = AfterServiceItem.ReqContentAsAggregated;
                                    List<FileInfoViewModel> attatchedFileInfoList = new();
                                    if (!AfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                                    {
                                        foreach (var fi in AfterServiceItem.AttatchedPhotoFileInfoByRequestList)
                                        {
                                            attatchedFileInfoList.Add(fi);
                                        }
                                    }
                                    else
                                    {
                                        // 요청: 섬네일사용
                                        LogUtil.AddLog("요청: 원본파일 없음 -> 섬네일 사용");
                                        if (!AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                                        {
                                            foreach (var fi in AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList)
                                            {
                                                attatchedFileInfoList.Add(fi);
                                            }
                                        }
                                        else
                                        {
                                            LogUtil.AddLog("요청: 섬네일 없음");
                                        }
                                    }
                                    RequestTitleSectionVM.ContentsSectionAttatchedList = attatchedFileInfoList;

                                    ProcessTitleSectionVM.Contents = AfterServiceItem.ReplyContentAsAggregated;
                                    attatchedFileInfoList.Clear();
                                    if (!AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                                    {
                                        foreach (var fi in AfterServiceItem.AttatchedPhotoFileInfoByReplyList)
                                        {
                                            attatchedFileInfoList.Add(fi);
                                        }
                                    }
                                    else
                                    {
                                        // 처리: 섬네일사용
                                        LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");
                                        if (!AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                                        {
                                            foreach (var fi in AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList)
                                            {
                                                attatchedFileInfoList.Add(fi);
                                            }
                                        }
                                        else
                                        {
                                            LogUtil.AddLog("처리: 섬네일 없음");
                                        }
                                    }
                                    ProcessTitleSectionVM.ContentsSectionAttatchedList = attatchedFileInfoList;



                                    // 상세조회 화면에서만 수정 버튼이 동작하도록 수정: 접수가 승인되기 전까지는 수용가 AS 상태 확인창에서 수정요청이 발생되지 않도록 함
                                    if (UserInfo.AsCompanyRole)
                                    {
                                        if ((UserInfo.SaveUserSequenceID == AfterServiceItem.ReqUserSeqId) && (UserInfo.SaveUserID == AfterServiceItem.RequestUserInfo.SaveUserID))
                                        {
                                            RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                            RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                        }

                                        if ((UserInfo.SaveUserSequenceID == AfterServiceItem.ReplyUserSeqId) && (UserInfo.SaveUserID == AfterServiceItem.ReplyUserInfo.SaveUserID))
                                        {
                                            ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                            ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        var isDeveloper = MainVM.AppConfig.UserInfo.AsDeveloperRole;

                                        if (UserInfo.AsHighCouncil)
                                        {
                                            RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                            RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                            ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                            ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                        }
                                        else
                                        {
                                            if ((UserInfo.SaveUserSequenceID == AfterServiceItem.ReqUserSeqId) && (UserInfo.SaveUserID == AfterServiceItem.RequestUserInfo.SaveUserID))
                                            {
                                                RequestTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                                RequestTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                            }

                                            if ((UserInfo.SaveUserSequenceID == AfterServiceItem.ReplyUserSeqId) && (UserInfo.SaveUserID == AfterServiceItem.ReplyUserInfo.SaveUserID))
                                            {
                                                ProcessTitleSectionVM.IsTitleSectionActionItem1Enabled = true;
                                                ProcessTitleSectionVM.IsTitleSectionActionItem2Enabled = true;
                                            }
                                        }
                                    }



                                    // A finished item hides the OK button; otherwise the button is
                                    // shown with the 처리등록 label.
                                    if (isDone)
                                    {
                                        this.IsOkButtonVisible = false;
                                    }
                                    else
                                    {
                                        this.IsOkButtonVisible = true;
                                        this.OkContents = "처리등록";
                                    }
                                }
                            }
                            else
                            {
                                errorLog = retrieveResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                }
                                else
                                {
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {dataResult.ResultCode}({Res.common_ErrorCode}: {dataResult.ResultErrorCodeDisplay})\r\n- {dataResult.Reason}";
                                }
                            }
                        }
                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);
                    // The query error is moved into LogStr so the single alert below covers both
                    // validation messages and query failures.
                    LogStr = errorLog;
                }



                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(this.Overlay, LogStr);
                    return;
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 수용가 정보, AS정보(요청/처리)를 제목 영역에 바인딩
        /// </summary>
        /// <param name="suyonggaInfoList"></param>
        /// <param name="editMode"></param>
        private void UpdateRequestReplyTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList, EditModeType editMode)
        {
            var now = DateTime.Now;
            var currentUserInfo = UserInfo;

            string? errorLog = null;

            if (suyonggaInfoList.IsNullOrEmpty())
            {
                IsMultiTarget = false;
                errorLog = $"수용가 정보가 없습니다.";
                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                this.Overlay!.ToastAsync(message: errorLog, level: NotiLevel.IMPORTANT);
            }
            else if (suyonggaInfoList.Count() == 1)
            {
                IsMultiTarget = false;

                var suyonggaInfo = suyonggaInfoList.First();

                // [요청/처리 본문]
                RequestTitleSectionVM.RegisterDate = AfterServiceItem.RequestDateTime;
                // AfterServiceItem.AsTypeCodeInfo is read without a null check, so the loaded item
                // must carry type info.
                RequestTitleSectionVM.TitleSectionItem1 = AfterServiceItem.AsTypeCodeInfo.MstDisplayName;
                if (AfterServiceItem.CompanyInfo == null)
                {
                    // An item without company info shows only the history label; otherwise the
                    // header shows the device type's display name followed by the company name in
                    // parentheses.
                    RequestTitleSectionVM.TitleSectionItem2 = $"AS이력등록:";
                }
                else
                {
                    RequestTitleSectionVM.TitleSectionItem2 = $"{AfterServiceItem.CompanyInfo.DeviceType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}({AfterServiceItem.CompanyInfo.CompanyName})";
                }

                RequestTitleSectionVM.TargetSectionItem1 = suyonggaInfo?.SuyonggaInfo?.SuyName;
                RequestTitleSectionVM.TargetSectionItem2 = suyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;
                RequestTitleSectionVM.TargetSectionItem3 = suyonggaInfo?.SuyonggaInfo?.SuyAddr1;

                // 단말기 AS업체 / 계량기 AS업체
                var remoteUnitAsItem = suyonggaInfo?.RemoteUnitAsCompanyInfo;
                var meterUnitAsItem = suyonggaInfo?.MeterUnitAsCompanyInfo;
                string? asCompany = null;
                string? asManager = null;

                // Each AS company line reads "company / manager (department phone)", for example
                // "A / B (C D)". A missing company leaves the line null, and a company with a
                // blank manager text shows the name alone.
                if (remoteUnitAsItem != null)
                {
                    asCompany = remoteUnitAsItem.CompanyName;
                    asManager = $"{remoteUnitAsItem.ManagerName} ({remoteUnitAsItem.ManagerDepartment} {remoteUnitAsItem.ManagerPhoneNumber})";
                }
                RequestTitleSectionVM.TargetSectionItem5 = asCompany;
                if (!string.IsNullOrWhiteSpace(asManager))
                {
                    RequestTitleSectionVM.TargetSectionItem5 += $" / {asManager}";
                }

                asCompany = null;
                asManager = null;
                if (meterUnitAsItem != null)
                {
                    asCompany = meterUnitAsItem.CompanyName;
                    asManager = $"{meterUnitAsItem.ManagerName} ({meterUnitAsItem.ManagerDepartment} {meterUnitAsItem.ManagerPhoneNumber})";
                }
                RequestTitleSectionVM.TargetSectionItem6 = asCompany;
                if (!string.IsNullOrWhiteSpace(asManager))
                {
                    RequestTitleSectionVM.TargetSectionItem6 += $" / {asManager}";
                }



                RequestTitleSectionVM.Contents = AfterServiceItem.ReqContentAsAggregated;
                // 요청 첨부파일
                AttatchedFilesByReqList.Clear();
                // The request header gets the original photos, or the previews when no originals
                // exist, or nothing when neither exists.
                if (AfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                {
                    // 요청: 섬네일사용
                    LogUtil.AddLog("요청: 원본파일 없음 -> 섬네일 사용");
                    if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                    {
                        LogUtil.AddLog("요청: 섬네일 없음");
                    }
                    else
                    {
                        AttatchedFilesByReqList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList);
                    }
                }
                else
                {
                    AttatchedFilesByReqList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoByRequestList);
                }
                // Assigning null before the same list instance makes the property pass through a
                // different value, so a setter that skips equal values still reports the change.
                RequestTitleSectionVM.ContentsSectionAttatchedList = null;
                RequestTitleSectionVM.ContentsSectionAttatchedList = AttatchedFilesByReqList;



                // 수정 및 삭제(최초 요청 시 수정 가능, 처리등록/수정/완료 또는 요청 취소 전까지 가능), (처리완료 또는 요청 취소된 경우 삭제만 가능)

                var reqUserSeqId = AfterServiceItem.ReqUserSeqId;

                // A reply counts as present when the status is a real result, the reply user id is
                // positive, the reply time is later than DateTime.UnixEpoch and the reply text is
                // not blank. A reply time left at default(DateTime) is earlier than UnixEpoch, so
                // an unset time counts as no reply. When a reply is present, the requester loses
                // the delete permission.
                bool isAsReqCancelled = (AfterServiceItem.AsStatus != AsStatus.대기) && (AfterServiceItem.AsStatus != AsStatus.NONE) && (AfterServiceItem.AsStatus != AsStatus.전체)
                                                             && AfterServiceItem.ReplyUserSeqId > 0 && AfterServiceItem.ReplyDateTime > DateTime.UnixEpoch && !string.IsNullOrWhiteSpace(AfterServiceItem.ReplyContent);

                // An AS-company requester may always modify and may delete only while no reply
                // exists. Among other users, AsHighCouncil gets both permissions and a requester
                // gets the same rule as above. A user who is neither keeps whatever the flags
                // already held.
                if (currentUserInfo.AsCompanyRole)
                {
                    if (currentUserInfo.UserSeqId == reqUserSeqId)
                    {
                        this.CanRequestModify = true;

                        if (isAsReqCancelled)
                        {
                            CanRequestDelete = false;
                        }
                        else
                        {
                            CanRequestDelete = true;
                        }
                    }
                }
                else
                {
                    if (currentUserInfo.AsHighCouncil)
                    {
                        this.CanRequestModify = true;
                        CanRequestDelete = true;
                    }
                    else
                    {
                        if (currentUserInfo.UserSeqId == reqUserSeqId)
                        {
                            this.CanRequestModify = true;

                            if (isAsReqCancelled)
                            {
                                CanRequestDelete = false;
                            }
                            else
                            {
                                CanRequestDelete = true;
                            }
                        }
                    }
                }
                // The commands cache their CanExecute result, so they are told to re-query after
                // the flags change. The null-conditional skips a command that was never created.
                _modifyASRequestCommand?.NotifyCanExecuteChanged();
                _deleteASRequestCommand?.NotifyCanExecuteChanged();



                // A new reply gets the current time and the current user in its header and on the
                // item. The input box is preloaded with the aggregated reply content.
                if (editMode != EditModeType.MODIFY)
                {
                    ProcessTitleSectionVM.RegisterDate = now;
                    ProcessTitleSectionVM.User = $"{currentUserInfo.Organization} / {currentUserInfo.OrganizationSub} / {currentUserInfo.UserName} ({currentUserInfo.UserID}) / ({currentUserInfo.DepartmentPhoneNumber})";
                    AfterServiceItem.ReplyUserInfo = currentUserInfo;
                    AfterServiceItem.ReplyUserSeqId = currentUserInfo.UserSeqId;
                    AfterServiceItem.ReplyDateTime = now;
                    
                    ContentsInputSectionVM.Contents = AfterServiceItem.ReplyContentAsAggregated;

                    // Reply 사진들 교체
                    
                    if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                    {
                        // 처리: 섬네일사용
                        LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");
                        if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                        {
                            LogUtil.AddLog("처리: 섬네일 없음");
                        }
                        else
                        {
                            // Each stored reply photo replaces the editor entry at the same index.
                            // ElementAt throws when the editor holds fewer entries than the stored
                            // list, and that exception ends up in LoadAsync's catch block.
                            for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.Count(); i++)
                            {
                                var fileItemOrigin = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                var fileItemNew = AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.ElementAt(i);
                                AttatchedFilesVM.ReplaceFileItem(fileItemNew, fileItemOrigin);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Count(); i++)
                        {
                            var fileItemOrigin = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                            var fileItemNew = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.ElementAt(i);
                            AttatchedFilesVM.ReplaceFileItem(fileItemNew, fileItemOrigin); 
                        }
                    }
                }
                else
                {
                    // In MODIFY mode the header date stays the stored reply time, but the header
                    // user and the item's reply author become the current user.
                    ProcessTitleSectionVM.RegisterDate = AfterServiceItem.ReplyDateTime;
                    var asReplyUser = AfterServiceItem.ReplyUserInfo;
                    ProcessTitleSectionVM.User = $"{currentUserInfo.Organization} / {currentUserInfo.OrganizationSub} / {currentUserInfo.UserName} ({currentUserInfo.UserID}) / ({currentUserInfo.DepartmentPhoneNumber})"; // 수정시 -> 수정 등록
                    AfterServiceItem.ReplyUserInfo = currentUserInfo;
                    AfterServiceItem.ReplyUserSeqId = currentUserInfo.UserSeqId;

                    // 보기영역만 보여주므로 처리내용 컨텐츠 줄바꿈해서 띄움(입력영역에는 이어서 입력할 수 있도록 원본데어터 그대로 사용, 저장 시 줄바뀜 안됨)
                    ContentsInputSectionVM.Contents = "\r\n" + AfterServiceItem.ReplyContentAsAggregated;

                    // Reply 사진들 교체

                    if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                    {
                        // 처리: 섬네일사용
                        LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용");
                        if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                        {
                            LogUtil.AddLog("처리: 섬네일 없음");
                        }
                        else
                        {
                            for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.Count(); i++)
                            {
                                var fileItemOrigin = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                                var fileItemNew = AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.ElementAt(i);
                                AttatchedFilesVM.ReplaceFileItem(fileItemNew, fileItemOrigin);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Count(); i++)
                        {
                            var fileItemOrigin = AttatchedFilesVM.FileRawDataList.ElementAt(i);
                            var fileItemNew = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.ElementAt(i);
                            AttatchedFilesVM.ReplaceFileItem(fileItemNew, fileItemOrigin);
                        }
                    }
                }



                // AfterServiceItem.AsStatus 에 따른 "처리 결과" 및 "처리 결과에 따른 장애사유" 선택
                if ((AfterServiceItem.AsStatus == AsStatus.완료) || (AfterServiceItem.AsStatus == AsStatus.처리불가))
                {
                    AsStatusSelected = AfterServiceItem.AsStatus;

                    AsFaultReasonSelected = AsFaultReasonList.Where(i => i.MstCode == AfterServiceItem.ReplyReasonCode).FirstOrDefault();

                    AsFaultHandleSelected = AsFaultHandleList.Where(i => i.MstCode == AfterServiceItem.ReplyProcessCode).FirstOrDefault();
                }
                else
                {
                    AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    AsFaultHandleSelected = null;

                    AsStatusSelected = AsStatus.처리중; // 접수됨(*삭제상태=999, 미접수 상태=0, 공백 처리=-1)
                }
            }
            else
            {
                errorLog = $"대상 수용가가 1개 초과임!";
                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                this.Overlay!.ToastAsync(message: errorLog, level: NotiLevel.IMPORTANT);
            }



            // Runs on every path, including zero or several targets, and stays null when there is
            // no item.
            RequestTitleSectionVM.TitleTooltip = AfterServiceItem?.AsStatus.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
        }

        /// <summary>
        /// [단말기/계량기 설치] 창 열기
        /// </summary>
        /// <param name="selectedSuyongga"></param>
        /// <param name="workMngType"></param>
        private async void OpenRemoteUnitInstallInfo(SuyonggaTotalInfoDtoViewModel selectedSuyongga, MngType workMngType = MngType.AS처리)
        {
            if (selectedSuyongga != null)
            {
                // 단말기/계량기 설치 진행 안내 문구:
                // - 급전처리완료된 상태면,
                // - 단말기/계량기 설치화면 바로 실행해도 되겠죠?^^이 상태는, 급전처리(빌드상태:4) 완료된 상태입니다. 급전처리와 설치가 동시에 되는 프로세스가 되는 경우는, 최초 설치 시에만 해당됩니다.
                var result = DialogManager.Confirm(this.Overlay, "단말기 설치현황 변경을 위해 단말기 설치정보 화면으로 이동합니다.", iconType: MessageBoxIconType.WARN);
                if (result == DialogReturnType.YES)
                {
                    RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel input = new()
                    {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = workMngType,
                    };
                    await MainVM.RequestMenu(MenuType.단말기설치정보, null, false, null, MenuType.NONE, input);
                    base.Ok(null);
                }
                else
                {
                    // FirstOrDefault over a list that contains 처리중 returns 처리중, so this is the
                    // same as assigning that status directly.
                    AsStatusSelected = AsStatusList.FirstOrDefault(i => i == AsStatus.처리중);
                }
            }
            else
            {
                this.Overlay?.ToastAsync(message: $"수용가정보가 없습니다! selectedSuyongga is NULL!", level: NotiLevel.URGENT);
            }
        }

        /// <summary>
        /// 초기 상태로 되돌림: 수정모드 시, 하나의 객체로 복수건 수정처리되므로, 아무것도 수정안한 경우에 대해서도 복수건으로 요청됨(방지를 위함)
        /// </summary>
        /// <param name="suyonggaTotalInfoList"></param>
        private void ResetAfterServiceItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList)
        {
            if (!suyonggaTotalInfoList.IsNullOrEmpty())
            {
                // Null entries are skipped. This runs after a successful save and after a
                // confirmed cancel.
                foreach (var item in suyonggaTotalInfoList)
                {
                    if (item != null)
                    {
                        item.AfterServiceItemEdit = null;
                    }
                }
            }
        }
        #endregion



        #region [ 2-Way Messaging Section ]
        /// <summary>
        /// INotifyMessaging 인터페이스 구현 - 레이아웃 초기화 시점 Ready 메소드에서 호출, 메시지 구독을 위해 IsActive 바인딩되어 있고, Destroyed 시점 Dispose()에서 이 인터페이스 구현과 짝을 이루도록 구현
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base registration runs first, then the messenger is taken from
            // MessagingManager.Instance and the reload handler is registered.
            base.InitMessaging(caller);

            // 메신저 서비스 초기화 및 구독 메시지 등록 → XAML 에서 MessagingService 바인딩을 위해 반드시 뷰모델에서 서비스 객체 생성 필수
            // ObservableRecipient를 base class로 받는 경우에는 다음 코드가 필요함(그렇지 않은 경우 구독/발행 기능 않됨.) - MessengerService를 별도의 컨트롤러 뷰모델에서 이 뷰모델에 주입하여 이 뷰모델에서 구독/발행이 동작하는 경우이며, //.HandleMessage처럼 UnregisterAll 불필요
            MessagingService = MessagingManager.Instance;

            // 메시지 등록
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // The handler only logs the message; it does not reload this dialog, including for
                // the reload messages that this dialog sends itself.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }
        #endregion



        #region [ Finalization Method : ViewModelBase 클래스 상속으로 중지되었던 소멸자를 대신하는 메소드(인터페이스 구현) ]
        public override void Destroyed() // ViewModelMain 에서의 자원 해제 명시적 호출
        {
            // The view model's own resources are released before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a second call release nothing here before passing on
            // to the base.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose managed state (managed objects)

                    #region [ 화면 관련 자원 해제 ]
                    /* * 뷰모델 클래스 부분 (UI 화면단위 뷰모델 객체 Dispose) */
                    TargetSuyonggaInfo = null;
                    TargetSuyonggaInfoList = null;

                    // The current item is disposed and then every entry in AfterServiceItemList;
                    // index 0 of the list is the same object as AfterServiceItem after a
                    // successful load.
                    AfterServiceItem?.Dispose();
                    AfterServiceItem = null;

                    if (!AfterServiceItemList.IsNullOrEmpty())
                    {
                        foreach (var item in AfterServiceItemList)
                        {
                            item.Dispose();
                        }

                        AfterServiceItemList?.Clear();
                        AfterServiceItemList = null;
                    }

                    ContentsInputSectionVM = null;

                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;

                    ProcessTitleSectionVM?.Dispose();
                    ProcessTitleSectionVM = null;

                    AttatchedFilesByReqVM?.Dispose();
                    AttatchedFilesByReqVM = null;

                    SelectedAttatchedDataItemByReq?.Dispose();
                    SelectedAttatchedDataItemByReq = null;

                    AttatchedFilesVM?.Dispose();
                    AttatchedFilesVM = null;

                    SelectedAttatchedDataItem?.Dispose();
                    SelectedAttatchedDataItem = null;

                    if (!AttatchedFilesList.IsNullOrEmpty())
                    {
                        foreach (var kv in AttatchedFilesList)
                        {
                            kv.Dispose();
                        }

                        AttatchedFilesList?.Clear();
                        AttatchedFilesList = null;
                    }

                    if (!AttatchedFilesByReqList.IsNullOrEmpty())
                    {
                        foreach (var kv in AttatchedFilesByReqList)
                        {
                            kv.Dispose();
                        }

                        AttatchedFilesByReqList?.Clear();
                        AttatchedFilesByReqList = null;
                    }



                    if (!AsFaultReasonList.IsNullOrEmpty())
                    {
                        for (int i = 0; i < AsFaultReasonList.Count(); i++)
                        {
                            var item = AsFaultReasonList.ElementAtOrDefault(i);
                            if (item != null)
                            {
                                item.Dispose();
                                item = null;
                            }
                        }
                        // The sequence is cleared only when it is an IList; any other sequence is
                        // just dropped by setting the property to null.
                        if (AsFaultReasonList is IList<CommonCodeInfoDtoViewModel> tempList)
                        {
                            tempList.Clear();
                        }

                        AsFaultReasonList = null;
                    }
                    AsFaultReasonSelected?.Dispose();
                    AsFaultReasonSelected = null;

                    if (!AsFaultHandleList.IsNullOrEmpty())
                    {
                        for (int i = 0; i < AsFaultHandleList.Count(); i++)
                        {
                            var item = AsFaultHandleList.ElementAtOrDefault(i);
                            if (item != null)
                            {
                                item.Dispose();
                                item = null;
                            }
                        }
                        if (AsFaultHandleList is IList<CommonCodeInfoDtoViewModel> tempList)
                        {
                            tempList.Clear();
                        }

                        AsFaultHandleList = null;
                    }
                    AsFaultHandleSelected?.Dispose();
                    AsFaultHandleSelected = null;



                    /* * Message 서비스(수신 메시지 처리) 객체 Dispose */
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    #endregion
                }
            }

            // The base dispose runs on every call, outside the disposedValue guard.
            base.Dispose(disposing);
        }
        #endregion
    }
}
