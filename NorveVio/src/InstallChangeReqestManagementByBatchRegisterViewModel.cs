/*
 * Backs a dialog that registers device replacement lists in batch and acts on existing
 * install-change requests. UploadAsync turns each row of a filled Excel template into an upload
 * row and sends the rows and the file bytes to the server. The server's verification result then
 * governs IsRequestEnable and the verification-result export. OnRequest restamps the returned
 * history entries and submits them, while approve and reject send list entries with a new status.
 * Every successful submission sends a reload message that triggers ReLoadAsync, and UploadAsync
 * and ExcelExportAsync use IsBusy to refuse overlapping work and LogStr to gather one error alert.
 */
using Microsoft.Win32;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using Path = System.IO.Path;

namespace NorveVio
{
    /// <summary>
    /// Inherits dialog behaviour from DialogViewModel. Property setters go through SetProperty, and
    /// several of them use its bool result so that dependent notifications, command re-queries or
    /// field clearing fire only when a value really changes, not on every assignment of the same
    /// value.
    /// </summary>
    public class InstallChangeReqestManagementByBatchRegisterViewModel : DialogViewModel
    {
        #region == [AppConfig]

        /// <summary>
        /// Taken from ViewModelMain.Instance as the first step of the constructor, because the user
        /// info, customer site, common code lists and every server query delegate used in this
        /// class are read through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 현재 로그인된 사용자
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        #endregion
        #region == 현재 운영중인 버전컨텍트센터 ==

        /// <summary>
        /// Copied once from MainVM in the constructor, together with CustomerSiteName; the setters
        /// only notify bindings and do nothing else.
        /// </summary>
        private ServerCode _customerSite;
        public ServerCode CustomerSite { get => _customerSite; set { SetProperty(ref _customerSite, value); } }

        private string _customerSiteName;
        public string CustomerSiteName { get => _customerSiteName; set { SetProperty(ref _customerSiteName, value); } }
        #endregion

        #region == [basic Info] ==
        /// <summary>
        /// Created in the constructor with the base-side layout. Its DataItemSelected handler
        /// pushes the chosen customer into QueryParameterVM.SelectedBaseSuyongga and stamps
        /// RequestRmUnitMaintenance with that customer's SuyPkMain and a fresh key. LoadAsync
        /// copies ProjectId into it and may preselect a customer.
        /// </summary>
        private SuyonggaSearchViewModel _baseSuyonggaSearchVM;
        /// <summary>
        /// 기준수용가 검색VM
        /// </summary>
        public SuyonggaSearchViewModel BaseSuyonggaSearchVM { get => _baseSuyonggaSearchVM; set { SetProperty(ref _baseSuyonggaSearchVM, value); } }

        /// <summary>
        /// Target-side counterpart of the base search, created active and with the all-faucet
        /// option visible. Its handler fills the Tgt fields of RequestRmUnitMaintenance instead of
        /// the Ori fields.
        /// </summary>
        private SuyonggaSearchViewModel _targetSuyonggaSearchVM;
        /// <summary>
        /// 대상수용가 검색VM
        /// </summary>
        public SuyonggaSearchViewModel TargetSuyonggaSearchVM { get => _targetSuyonggaSearchVM; set { SetProperty(ref _targetSuyonggaSearchVM, value); } }
        #endregion

        #region == [RequestCommand] ==
        /// <summary>
        /// A real change to this flag re-raises the IsRequestEnable notification so bindings read
        /// that getter again. SetProperty returns false for an unchanged value, so assigning the
        /// same bool twice raises nothing.
        /// </summary>
        private bool _isBaseSuyonggaValidByBuildStatus;
        /// <summary>
        /// 기준수용가의 건물이용상태 기준 검증값
        /// </summary>
        public bool IsBaseSuyonggaValidByBuildStatus { get => _isBaseSuyonggaValidByBuildStatus; set { if (SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value)) { OnPropertyChanged(nameof(IsRequestEnable)); } } }

        private bool _isBaseSuyonggaValidByCaliCodeAndMeterType;
        /// <summary>
        /// 기준수용가의 제어코드와 계량기 종류 기준 검증값
        /// </summary>
        public bool IsBaseSuyonggaValidByCaliCodeAndMeterType { get => _isBaseSuyonggaValidByCaliCodeAndMeterType; set { if (SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value)) { OnPropertyChanged(nameof(IsRequestEnable)); } } }

        /// <summary>
        /// Bindable message text with no dependent notifications; assigning it only updates the
        /// binding.
        /// </summary>
        private string _baseTargetSuyonggaInvalidMessage;
        /// <summary>
        /// 기준수용가 또는 대상수용가가 검증실패된 메세지
        /// </summary>
        public string BaseTargetSuyonggaInvalidMessage { get => _baseTargetSuyonggaInvalidMessage; set { SetProperty(ref _baseTargetSuyonggaInvalidMessage, value); } }

        /// <summary>
        /// The backing field is overwritten on every get and read nowhere else, so it only holds
        /// the latest computed answer; bindings learn about changes through the notifications
        /// raised by IsUploadFinished, UploadResultInfo and the two validation flags.
        /// </summary>
        private bool _isRequestEnable;
        /// <summary>
        /// 요청가능여부
        /// </summary>
        public bool IsRequestEnable
        {
            get
            {
                // Starts as true only when an upload has finished and a result object exists.
                // Example: IsUploadFinished true with an old success count of 3 and a new count of
                // 0 ends false through the check below, while counts 2 and 5 stay true.
                _isRequestEnable = IsUploadFinished && UploadResultInfo is not null ? true : false;

                if (UploadResultInfo is not null)
                {
                    // A missing old or new verification result counts as zero successes, which
                    // alone keeps requesting disabled even after an upload that otherwise
                    // succeeded.
                    var oldVerificationSuccessCount = UploadResultInfo.OldVerificationResult?.VerificationSuccessCount ?? 0;
                    var newVerificationSuccessCount = UploadResultInfo.NewVerificationResult?.VerificationSuccessCount ?? 0;

                    // 기존,신규 모두 성공인 것들이 1개 이상일 경우만 일괄변경통신이 가능함
                    if (oldVerificationSuccessCount <= 0 || newVerificationSuccessCount <= 0)
                    {
                        _isRequestEnable = false;
                    }
                }
                
                return _isRequestEnable;
            }
        }

        /// <summary>
        /// 자동승인 체크여부
        /// </summary>
        private bool _isAutoAuthSelected;
        /// <summary>
        /// Read by OnRequest in three places: it adds a second line to the confirmation text, it is
        /// passed to the server with the batch, and after a successful call it moves the query
        /// filter's request-result choice to 승인.
        /// </summary>
        public bool IsAutoAuthSelected { get => _isAutoAuthSelected; set { SetProperty(ref _isAutoAuthSelected, value); } }
        
        /// <summary>
        /// 원격검침단말기 정보 포함여부
        /// </summary>
        private bool _isIncludeRemoteUnitInfo = true;
        /// <summary>
        /// Defaults to true. OnRequest copies it into every submitted entry's IsTransRm, so the
        /// value at the moment of submission is the one sent.
        /// </summary>
        public bool IsIncludeRemoteUnitInfo { get => _isIncludeRemoteUnitInfo; set { SetProperty(ref _isIncludeRemoteUnitInfo, value); } }
        
        /// <summary>
        /// 설치사진 포함여부
        /// </summary>
        private bool _isIncludeInstallPhotos = true;
        /// <summary>
        /// Defaults to true and is copied into each submitted entry's IsTransImg by OnRequest at
        /// submission time.
        /// </summary>
        public bool IsIncludeInstallPhotos { get => _isIncludeInstallPhotos; set { SetProperty(ref _isIncludeInstallPhotos, value); } }
        
        /// <summary>
        /// 주기검침 값 포함여부
        /// </summary>
        private bool _isIncludeRegulerMeteringValues = true;
        /// <summary>
        /// Defaults to true and is copied into each submitted entry's IsTransGumchim by OnRequest
        /// at submission time.
        /// </summary>
        public bool IsIncludeRegulerMeteringValues { get => _isIncludeRegulerMeteringValues; set { SetProperty(ref _isIncludeRegulerMeteringValues, value); } }

        /// <summary>
        /// 요청 화면 visible
        /// </summary>
        private bool _isRequestAreaVisible = true;
        /// <summary>
        /// Starts true, so the request area is shown when the dialog opens.
        /// </summary>
        public bool IsRequestAreaVisible { get => _isRequestAreaVisible; set { SetProperty(ref _isRequestAreaVisible, value); } }

        /// <summary>
        /// 설치변경 유지관리 이력정보
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _requestRmUnitMaintenance;
        /// <summary>
        /// Template entry built in the constructor with TaskType 일괄등록, status 요청 and the current
        /// user as requester. The base and target search handlers write the chosen customers'
        /// SuyPkMain into it and replace the matching maintenance key with a new UUID key on each
        /// selection.
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel RequestRmUnitMaintenance { get => _requestRmUnitMaintenance; set { SetProperty(ref _requestRmUnitMaintenance, value); } }
        #endregion

        #region == [조회조건] ==
        /// <summary>
        /// Built in the constructor with QueryCommand and ExcelExportCommand attached. It is passed
        /// to QueryAsync as the query parameter and used as the payload of every page query.
        /// Dispose disposes it and sets it to null, which the search selection handlers check
        /// before touching it.
        /// </summary>
        private InstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// 조회조건_VM
        /// </summary>
        public InstallChangeManagementQueryParameterDtoViewModel QueryParameterVM { get => _queryParameterVM; set { SetProperty(ref _queryParameterVM, value); } }
        #endregion  

        #region == [조회결과 열선택] ==
        /// <summary>
        /// 조회결과 열선택 VM
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// Holds the same DataGridColumnFilterListVM instance built in the constructor, so the
        /// columns checked in the selector are the ones OnExcelExport adds to each exported row.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM { get => _columnSelectorVM; set { SetProperty(ref _columnSelectorVM, value); } }


        /// <summary>
        /// 조회결과 열선택 Visible
        /// </summary>
        private bool _columnSelectorVisible;
        /// <summary>
        /// Flipped by OnSelectColumn on each call, so one command both opens and closes the
        /// selector.
        /// </summary>
        public bool ColumnSelectorVisible { get => _columnSelectorVisible; set { SetProperty(ref _columnSelectorVisible, value); } }


        /// <summary>
        /// 즐겨찾기 편집알림
        /// </summary>
        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup { get => _showBookMarkGroupPopup; set { SetProperty(ref _showBookMarkGroupPopup, value); } }


        /// <summary>
        /// 즐겨찾기 삭제항목만 있는지 여부
        /// </summary>
        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems { get => _hasOnlyRemoveItems; set { SetProperty(ref _hasOnlyRemoveItems, value); } }

        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// Assigning a different collection shows the bookmark popup when it has items and hides it
        /// when it is null or empty. Assigning the same reference changes nothing, because
        /// SetProperty returns false and the popup state is left as it was.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                        return;
                    }

                    ShowBookMarkGroupPopup = true;
                }
            }
        }

        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        /// <summary>
        /// Depends on ShowBookMarkGroupPopup, so the add list must be assigned first. Example: an
        /// empty add list with two removals gives popup false and HasOnlyRemoveItems true, while
        /// one addition with two removals gives popup true and HasOnlyRemoveItems false. A null or
        /// empty remove list clears the flag.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                        return;
                    }

                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup ? true : false;
                }
            }
        }

        /// <summary>
        /// Defaults to true here, but the constructor sets it to false for this screen.
        /// </summary>
        private bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled { get => _isExcelExportEnabled; set { SetProperty(ref _isExcelExportEnabled, value); } }

        /// <summary>
        /// This and the next three enable flags are plain notifying properties with no side
        /// effects; the constructor switches all four on.
        /// </summary>
        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set
            {
                SetProperty(ref _isShowMemoEnabled, value);
            }
        }

        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set
            {
                SetProperty(ref _isRegisterMemoEnabled, value);
            }
        }

        private bool _isMeterHistoryByDayEnabled;
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set
            {
                SetProperty(ref _isMeterHistoryByDayEnabled, value);
            }
        }

        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set
            {
                SetProperty(ref _isRegisterASEnabled, value);
            }
        }


        #endregion


        #region == Item List 컨트롤 ==
        /// <summary>
        /// 설치변경요청 목록 VM
        /// </summary>
        private ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> _installChangeRequestListVM;
        /// <summary>
        /// Paged list of install-change requests. Its PageQueryDelegate is
        /// MainVM.DataQueryInstallChangeByRequestManagementList, QueryAsync drives it through
        /// PageQueryCommand, and the command handlers read its Items, CheckedRawItems and
        /// TotalItemsCount.
        /// </summary>
        public ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> InstallChangeRequestListVM
        {
            get => _installChangeRequestListVM;
            set
            {
                SetProperty(ref _installChangeRequestListVM, value);
            }
        }

        /// <summary>
        /// 설치변경요청 Selected Item
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _selectedInstallChangeRequest;
        /// <summary>
        /// Kept in step with the list. ItemSelectionChanged sets it to the first item of a
        /// selection change, and SelectedCellCollectionChanged sets it to the current cell's row,
        /// or null, when the list selects by cell.
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel SelectedInstallChangeRequest { get => _selectedInstallChangeRequest; set { SetProperty(ref _selectedInstallChangeRequest, value); } }

        /// <summary>
        /// 설치변경요청정보 조회 DataClassViewModel(초기진입시에는 조회결과없이 설정데이터만 들어가 있음)
        /// </summary>
        private PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Holds the last page query. QueryAsync stores the first-page query it is about to run,
        /// and ItemsLoaded replaces it with the list's PageQueryDelegateParameter whenever that is
        /// not null.
        /// </summary>
        public PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> LastPageQueryParam { get => _lastPageQueryParam; set { SetProperty(ref _lastPageQueryParam, value); } }
        #endregion

        #region == Data Column Filter Item List ==

        /// <summary>
        /// Column filter list built by CreateDataGridColumnFilterListViewModel for the
        /// batch-register target and shared with ColumnSelectorVM.
        /// </summary>
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM { get => _dataGridColumnFilterListVM; set { SetProperty(ref _dataGridColumnFilterListVM, value); } }

        /// <summary>
        /// Recomputed by the column list's ItemCheckedChanged handler as the ColumnType of every
        /// checked column, and then used to mark the matching AppConfig entries as selected.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList { get => _checkedDataGridColumnTypeList; set { SetProperty(ref _checkedDataGridColumnTypeList, value); } }
        #endregion

        #region == [입력컨트롤]입력컨트롤 ==
        private InstallCancelRequestInfoDtoViewModel _installCancelRequest;
        /// <summary>
        /// 사유
        /// </summary>
        public InstallCancelRequestInfoDtoViewModel InstallCancelRequest { get => _installCancelRequest; set { SetProperty(ref _installCancelRequest, value); } }


        /// <summary>
        /// Filtered from MainVM.CommonCodeList by the InstallCancelReason index. The constructor
        /// selects its first entry, or null when the filter finds none.
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByInstallCancelReasonList;
        /// <summary>
        /// [공통코드 사유 콤보박스] ItemsSource
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByInstallCancelReasonList { get => _commonCodeByInstallCancelReasonList; set { SetProperty(ref _commonCodeByInstallCancelReasonList, value); } }

        private CommonCodeInfoDtoViewModel _selectedCommonCodeByInstallCancelReason;
        /// <summary>
        /// [공통코드 사유 콤보박스] SelectedItem
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByInstallCancelReason
        {
            get => _selectedCommonCodeByInstallCancelReason;
            set
            {
                SetProperty(ref _selectedCommonCodeByInstallCancelReason, value);

                // The enable flag is recomputed on every assignment, even when SetProperty reports
                // no change. A code with IsNeedNoteType enables the reason box, and any other code
                // or null disables it.
                if (_selectedCommonCodeByInstallCancelReason is not null)
                {
                    if (_selectedCommonCodeByInstallCancelReason.IsNeedNoteType)
                    {
                        IsInstallCancelRequestReasonEnabled = true;
                    }
                    else
                    {
                        IsInstallCancelRequestReasonEnabled = false;
                    }
                }
                else
                {
                    IsInstallCancelRequestReasonEnabled = false;
                }
            }
        }

        /// <summary>
        /// Turning the flag off clears InstallCancelRequestReason to null, so text typed for a
        /// note-type reason does not survive a switch to another reason. Turning it on leaves the
        /// text alone.
        /// </summary>
        private bool _isInstallCancelRequestReasonEnabled;
        /// <summary>
        /// [경고] [공통코드 사유 콤보박스]에서 '기타'가 선택된 경우, 사유입력상자가 활성화됨
        /// </summary>
        public bool IsInstallCancelRequestReasonEnabled { get => _isInstallCancelRequestReasonEnabled; set { if (SetProperty(ref _isInstallCancelRequestReasonEnabled, value)) { if (!_isInstallCancelRequestReasonEnabled) InstallCancelRequestReason = null; }; } }

        private string _installCancelRequestReason;
        /// <summary>
        /// 사유입력상자 텍스트
        /// </summary>
        public string InstallCancelRequestReason { get => _installCancelRequestReason; set { SetProperty(ref _installCancelRequestReason, value); } }

        /// <summary>
        /// Filled with every IsRmUnitRecall value by Enum.GetValues in the constructor, which then
        /// selects the first value.
        /// </summary>
        private IEnumerable<IsRmUnitRecall> _isRmUnitRecallType;
        /// <summary>
        /// [학습회수여부 콤보박스] ItemsSource
        /// </summary>
        public IEnumerable<IsRmUnitRecall> IsRmUnitRecallType { get => _isRmUnitRecallType; set { SetProperty(ref _isRmUnitRecallType, value); } }

        private IsRmUnitRecall _selectedIsRmUnitRecall;
        /// <summary>
        /// [학습회수여부 콤보박스] SelecteItem
        /// </summary>
        public IsRmUnitRecall SelectedIsRmUnitRecall { get => _selectedIsRmUnitRecall; set { SetProperty(ref _selectedIsRmUnitRecall, value); } }

        /// <summary>
        /// Filtered from MainVM.CommonCodeList by the RmUnitRecallLocation index. The constructor
        /// selects the first entry, or null when there is none.
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByRmUnitRecallLocationList;
        /// <summary>
        /// [학습회수여부 보관위치 콤보박스] ItemsSource
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRmUnitRecallLocationList { get => _commonCodeByRmUnitRecallLocationList; set { SetProperty(ref _commonCodeByRmUnitRecallLocationList, value); } }

        private CommonCodeInfoDtoViewModel _selectedCommonCodeByRmUnitRecallLocation;
        /// <summary>
        /// [학습회수여부 보관위치 콤보박스] SelectedItem
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByRmUnitRecallLocation
        {
            get => _selectedCommonCodeByRmUnitRecallLocation;
            set
            {
                SetProperty(ref _selectedCommonCodeByRmUnitRecallLocation, value);

                // Same rule as the cancel-reason selection: only a selected code with
                // IsNeedNoteType enables the location box, and null or any other code disables it
                // on every assignment.
                if (_selectedCommonCodeByRmUnitRecallLocation is not null)
                {
                    if (_selectedCommonCodeByRmUnitRecallLocation.IsNeedNoteType)
                    {
                        IsRmUnitRecallLocationEnabled = true;
                    }
                    else
                    {
                        IsRmUnitRecallLocationEnabled = false;
                    }
                }
                else
                {
                    IsRmUnitRecallLocationEnabled = false;
                }
            }
        }

        /// <summary>
        /// Turning the flag off resets RmUnitRecallLocation to null. Turning it on keeps whatever
        /// text is already there.
        /// </summary>
        private bool _isRmUnitRecallLocationEnabled;
        /// <summary>
        /// [경고] [학습회수여부 보관위치 콤보박스]에서 '기타'가 선택된 경우, 보관위치 입력상자가 활성화됨
        /// </summary>
        public bool IsRmUnitRecallLocationEnabled { get => _isRmUnitRecallLocationEnabled; set { if (SetProperty(ref _isRmUnitRecallLocationEnabled, value)) { if (!_isRmUnitRecallLocationEnabled) RmUnitRecallLocation = null; }; } }

        private string _rmUnitRecallLocation;
        /// <summary>
        /// 보관위치 입력상자 텍스트
        /// </summary>
        public string RmUnitRecallLocation { get => _rmUnitRecallLocation; set { SetProperty(ref _rmUnitRecallLocation, value); } }

        /// <summary>
        /// 업로드 완료상태
        /// </summary>
        private bool _isUploadFinished;
        /// <summary>
        /// Set true by UploadAsync after a successful server verification and false after a failed
        /// one. A real change re-evaluates VerifyResultDownloadCommand's CanExecute and re-raises
        /// IsRequestEnable.
        /// </summary>
        public bool IsUploadFinished
        {
            get => _isUploadFinished;
            set
            {
                if (SetProperty(ref _isUploadFinished, value))
                {
                    // The field is null until VerifyResultDownloadCommand is first read, hence the
                    // null-conditional call; in that case there is no command to notify yet.
                    _verifyResultDownloadCommand?.NotifyCanExecuteChanged();
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// 선택한 엑셀파일 경로
        /// </summary>
        private string _selectedExcelFilePath;
        /// <summary>
        /// Cleared at the start of every upload attempt and then set to the first chosen file. The
        /// verification-result download opens its save dialog in this file's folder, names the
        /// sheet after it, and hands it to ResultExcelDown as the source workbook.
        /// </summary>
        public string SelectedExcelFilePath { get => _selectedExcelFilePath; set { SetProperty(ref _selectedExcelFilePath, value); } }

        /// <summary>
        /// 교체목록 업로드 결과정보
        /// </summary>
        private InstallChangeManagementByBatchUploadResultDtoViewModel _uploadResultInfo;
        /// <summary>
        /// Holds the server verification of the last upload. On success UploadAsync sets it before
        /// IsUploadFinished, and on failure clears it. Each real change re-raises IsRequestEnable.
        /// </summary>
        public InstallChangeManagementByBatchUploadResultDtoViewModel UploadResultInfo { get => _uploadResultInfo; set { if (SetProperty(ref _uploadResultInfo, value)) { OnPropertyChanged(nameof(IsRequestEnable)); } } }

        /// <summary>
        /// 업로드 엑셀 파일 ROWS
        /// </summary>
        private DataRowCollection _uploadExcelDataRows;
        /// <summary>
        /// Rows of the DataTable read from the uploaded workbook. ExcelExportAsync refuses to write
        /// a verification file while this is null, and a failed upload resets it to null.
        /// </summary>
        public DataRowCollection UploadExcelDataRows { get => _uploadExcelDataRows; set { SetProperty(ref _uploadExcelDataRows, value); } }
        #endregion
        #region == 주소===
        /// <summary>
        /// Rows for the Excel export, one dictionary of column name to text per record.
        /// OnExcelExport replaces it with an empty list before each export.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics { get => _dics; set { SetProperty(ref _dics, value); } }
        #endregion
        #region == [COMMAND] ==

        /// <summary>
        /// Each command field is created on the first read of its public ICommand property through
        /// ??=, so every later read returns the same instance.
        /// </summary>
        private RelayCommand<object> _selectColumnCommand; /// 조회결과 열선택
        private RelayCommand<object> _showMemoCommand;      /// 선택수용가 메모 보기
        private RelayCommand<object> _excelExportCommand;   /// 엑셀 내보내기
        private RelayCommand<object> _queryCommand;         /// 조회

        private RelayCommand<object> _registerMemoCommand;  /// 선택수용가 메모 등록

        private RelayCommand<object> _requestCommand;       /// 신청
        private RelayCommand<object> _approveCommand;       /// 승인
        private RelayCommand<object> _rejectCommand;        /// 거절

        private RelayCommand<object> _formDownloadCommand;  /// 서식 다운로드
        private RelayCommand<object> _targetUploadCommand;  /// 교체목록 업로드
        private RelayCommand<object> _verifyResultDownloadCommand;  /// 검증결과 다운로드
        private RelayCommand<object> _targetUploadHistoryCommand;   /// 업로드이력 조회
        #endregion

        #region == [생성자] ==
        /// <summary>
        /// Order matters here. MainVM and UserInfo come first because RequestRmUnitMaintenance and
        /// both search VMs read the user, and QueryParameterVM must exist before the search
        /// handlers can fire. The request list is created, initialized and loaded in the middle,
        /// and the column filter list is built last.
        /// </summary>
        public InstallChangeReqestManagementByBatchRegisterViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치변경요청관리 - 교체목록 일괄등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // Reading QueryCommand and ExcelExportCommand here creates both commands, so the query
            // panel and this dialog share the same instances.
            QueryParameterVM = new InstallChangeManagementQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 460d;

            RequestRmUnitMaintenance = new HistoryByRmUnitMaintenanceDtoViewModel(this)
            {
                TaskType = TaskType.일괄등록,
                TaskStatus = ReqTaskStatus.요청,
                ReqUserSeqId = UserInfo.UserSeqId,
                ReqUserInfo = UserInfo
            };

            CommonCodeByInstallCancelReasonList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.InstallCancelReason);
            // FirstOrDefault gives null when no code has the InstallCancelReason index; the setter
            // then keeps the reason box disabled.
            SelectedCommonCodeByInstallCancelReason = CommonCodeByInstallCancelReasonList.FirstOrDefault();

            IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
            SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

            CommonCodeByRmUnitRecallLocationList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.RmUnitRecallLocation);
            SelectedCommonCodeByRmUnitRecallLocation = CommonCodeByRmUnitRecallLocationList.FirstOrDefault();

            #region == [기준수용가 검색] ==
            BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "기준\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true
            };
            // Runs each time a base customer is chosen. The QueryParameterVM check skips all work
            // after Dispose has set it to null. The selection is copied even when it is null, but
            // RequestRmUnitMaintenance is touched only for a real selection, and each such
            // selection replaces OriMaintenanceKey with a new UUID key.
            BaseSuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                if (QueryParameterVM is not null)
                {
                    QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;
                    if (BaseSuyonggaSearchVM.SelectedSuyongga is not null)
                    {
                        RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                        RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                    }
                }
            };
            #endregion

            #region == [대상수용가 검색] ==
            TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = false,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "대상\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                IsActive = true,
                IsAllFaucetTargetedVisible = true
            };
            // Target-side twin of the base handler: it fills SelectedTargetSuyongga, TgtSuyPkMain
            // and a new TgtMaintenanceKey under the same null rules.
            TargetSuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                if (QueryParameterVM is not null)
                {
                    QueryParameterVM.SelectedTargetSuyongga = TargetSuyonggaSearchVM.SelectedSuyongga;
                    if (TargetSuyonggaSearchVM.SelectedSuyongga is not null)
                    {
                        RequestRmUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                        RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                    }
                }
            };
            #endregion

            // Enables the memo, daily meter history and AS actions, and disables Excel export for
            // this screen.
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            #region == [설치변경요청 목록] ==
            if (InstallChangeRequestListVM is null)
            {
                // The list is parented to ParentViewModel rather than to this instance. Items
                // display and group by RmMaintenanceKey, with an empty category for a null key,
                // and page loads go through MainVM.DataQueryInstallChangeByRequestManagementList.
                InstallChangeRequestListVM = new ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>(ParentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.RmMaintenanceKey,
                    GetItemCategoryDelegate = item => item.RmMaintenanceKey ?? "",
                    PageQueryDelegate = MainVM.DataQueryInstallChangeByRequestManagementList
                };
                // Matches the search keyword as a lower-cased substring of RmMaintenanceKey, and a
                // null item or a blank keyword passes. Example: the keyword 'AbC' matches the key
                // 'xABCy' because both sides are lowered. A null key is treated as an empty
                // string, so it never matches a non-blank keyword.
                InstallChangeRequestListVM.Filter = obj =>
                {
                    if (obj is not null)
                    {
                        string searchWord = InstallChangeRequestListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchWord)) return true;
                        searchWord = searchWord.ToLower();
                        return (obj.RmMaintenanceKey ?? "").ToLower().Contains(searchWord);
                    }
                    return true;
                };
                // InitiaizeVM runs before LoadAsync. The load task is discarded, so the
                // constructor does not wait for it and its exceptions are not observed here.
                InstallChangeRequestListVM.InitiaizeVM();
                _ = InstallChangeRequestListVM.LoadAsync();
                // The list reuses this dialog's memo command, so its memo action goes through
                // CanShowMemo and OnShowMemo below.
                InstallChangeRequestListVM.ShowMemoCommand = ShowMemoCommand;

                #region == [AttachEvent] ==
                // The handlers are attached through WeakEventManager, so the list does not keep
                // this dialog alive through them. The event names are passed as strings and must
                // match the list's events exactly, and Dispose removes the same eight handlers
                // under the same names.
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.AddHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                #endregion

                // Copies any selection the list already has, or null when nothing is selected yet.
                SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
            }
            #endregion

            // Built for the 설치관리_설치변경요청관리_교체목록일괄등록 target and handed to ColumnSelectorVM, so both
            // properties refer to one list.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치관리_설치변경요청관리_교체목록일괄등록);
            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM, ColumnSelectorHeight = 380d };
        }
        #endregion

        #region== [조회결과 제어] ==
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        private bool CanSelectColumn(object obj)
        {
            // 조회결과 열선택
            return true;
        }
        /// <summary>
        /// Toggles the column selector's visibility after logging the current state. As in the
        /// other command handlers in this class, exceptions are logged rather than rethrown.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;

                var curCheckedDataGridColumnTypeList = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        /// <summary>
        /// 수용가 메모 확인
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowMemo(object obj)
        {
            // 수용가 메모 확인
            switch (obj)
            {
                // A non-empty collection or a single HistoryByRmUnitMaintenanceDtoViewModel can
                // execute; null, an empty collection and any other type cannot.
                case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenance when !historyByRmUnitMaintenance.IsNullOrEmpty():
                    return true;

                case HistoryByRmUnitMaintenanceDtoViewModel:
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// 수용가 메모 확인
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");
                // Toasts go to the parent when it is an IOverlay and otherwise to this dialog's
                // own overlay. The same fallback is used by the other handlers, and the toast
                // calls are not awaited.
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenance when !historyByRmUnitMaintenance.IsNullOrEmpty():
                        {
                            // For a collection argument the checks read the list's CheckedRawItems
                            // rather than the argument. Having nothing checked, or more than one
                            // item checked, each ends with a toast, so exactly one checked item is
                            // required.
                            if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                                return;
                            }
                            else if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                            {
                                if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                                return;
                            }

                            var selectedItem = InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault();
                        }
                        break;

                    case HistoryByRmUnitMaintenanceDtoViewModel:
                        break;

                    default:
                        if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region == [Excel Export] ==
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        private bool CanExcelExport(object obj)
        {
            // 엑셀 내보내기
            return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                // Only the currently loaded items are counted, so the export is refused with a
                // toast when they are empty, before the current-or-all choice is even offered.
                if (InstallChangeRequestListVM.Items.Count() == 0) 
                { 
                    if (_overlay is not null) _overlay.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL); return; 
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
                // dics is replaced before the question, so each export starts from an empty row
                // list.
                dics = new List<Dictionary<string, string>>();
                // Three buttons are offered: OK is treated as 현재, the rows on screen, and APPLY as
                // 전체, every page fetched from the server. Any other result, including 취소, ends
                // without exporting.
                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                // 「현재」선택
                if (result.Value == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록_현재", false);
                    // An empty path from the save dialog ends the export without writing anything.
                    if (string.IsNullOrEmpty(filepath)) return;



                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        #region [가공작업]
                        // Row building runs on a worker thread. Each row first gets the fixed
                        // columns for the 설치이전 menu type. Then, when a column selector exists, it
                        // gets the first entry that CheckColumnByHistoryDic returns for each
                        // checked column, followed by the last entry for each checked column.
                        await Task.Run(() =>
                        {
                            foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, dic, row);

                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                }

                                dics.Add(dic);
                            }
                        });
                        #endregion

                        // The row dictionaries become one DataTable, which PagingExcelExport
                        // writes to the chosen path under the given sheet title.
                        var dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "설치변경요청관리_교체목록일괄등록", null, dt, true, false, false);

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                    });
                }

                // 「전체」선택
                else if (result.Value == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록_전체", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                        // Pages of 500 are requested to cover TotalItemsCount. Example: 1,234
                        // items gives 1234 / 500.0 = 2.468, rounded up to 3, so pages 1 to 3 are
                        // fetched; zero items gives an empty range and no page is fetched.
                        var totalpage = (int)Math.Ceiling(InstallChangeRequestListVM.TotalItemsCount / 500.0);

                        IEnumerable<int> nums = Enumerable.Range(1, totalpage);

                        foreach (var i in nums)
                        {
                            // Each page query starts from InitPage with page i, 500 items and
                            // QueryParameterVM as payload. It is sent straight to MainVM rather
                            // than through the list's page command.
                            PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> pageQuery = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, targetPageIndex: i, itemsPerPageCount: 500, QueryParameterVM) { AsAsync = true };
                            
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            DataQueryResult<PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>> result_ = await MainVM.DataQueryInstallChangeByRequestManagementList(pageQuery, false);

                            // A page that fails stops the export with an alert, and no file is
                            // written.
                            if (!result_.QueryResult.IsSuccess)
                            {
                                string errLog = $"{result_.ErrorLog}\r\n- {result_.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result_.QueryResult.ResultErrorCodeDisplay})\r\n- {result_.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // Rows from successful pages are appended to dics in page order. An
                            // empty page adds nothing, and the loop moves on to the next page.
                            if (result_.QueryResult.IsSuccess)
                            {
                                var list = result_.ResultData.Items;

                                #region [가공시작]
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                if (!list.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in list)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, dic, row);

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                            }

                                            dics.Add(dic);
                                        }
                                    });
                                }
                                #endregion
                            }

                            // A 100 ms pause follows every page before the next request is sent.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(10);
                        // All collected rows are converted asynchronously into one DataTable and
                        // passed to AllRowExcelExport with the save path and sheet title.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "설치변경요청관리_교체목록일괄등록", null, 10000);

                    });
                }


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        #endregion
        #region== [Search] ==
        /// <summary>
        /// Search 조회
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        /// <summary>
        /// Search 조회
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQuery(object obj)
        {
            // Search 조회
            return true;
        }
        /// <summary>
        /// Search 조회
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}");

                // Queries with the dialog's own QueryParameterVM whatever the command argument is.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        #endregion
        #region == [선택수용가 메모 등록] ==
        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        /// <summary>
        /// 선택수용가 메모 등록
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterMemo(object obj)
        {
            switch (obj)
            {
                // Only a non-empty collection can register a memo; a single item is not accepted
                // here, unlike in CanShowMemo.
                case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenance when !historyByRmUnitMaintenance.IsNullOrEmpty():
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// 선택수용가 메모 등록
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;
                LogUtil.AddLog($"메모등록: obj={obj}");
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenance when !historyByRmUnitMaintenance.IsNullOrEmpty():
                        // The whole argument collection is handed to the memo registration menu,
                        // and the handler waits for RequestMenu to complete.
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, historyByRmUnitMaintenance);
                        break;

                    default:
                        if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region == [신청버튼의 방향] ==
        public ICommand RequestCommand => _requestCommand ??= new RelayCommand<object>(OnRequest, CanRequest);
        private bool CanRequest(object obj)
        {
            // 신청
            return true;
        }
        private async void OnRequest(object obj)
        {
            try
            {
                if (!CanRequest(obj)) return;
                LogUtil.AddLog($"신청: obj={obj}");
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                // Requesting needs a finished upload with a result; otherwise a toast asks the
                // user to upload the list first.
                if (IsUploadFinished && UploadResultInfo is not null)
                {
                    // The server result must carry an upload key and at least one history entry. A
                    // gap in either ends with a toast, and no request is sent.
                    if (string.IsNullOrWhiteSpace(UploadResultInfo.ChangeUploadKey))
                    {
                        if (_overlay is not null) _overlay.ToastAsync("교체목록 검증결과에 교체목록 업로드 KEY가 없습니다!~", NotiLevel.NORMAL);
                    }
                    else if (UploadResultInfo.RemoteUnitChangeHistoryList.IsNullOrEmpty())
                    {
                        if (_overlay is not null) _overlay.ToastAsync("교체목록 검증결과에 유지관리 이력 정보가 없습니다!", NotiLevel.NORMAL);
                    }
                    else
                    {
                        // With auto-approval selected, the confirmation text gets a second line
                        // '-자동승인'; without it, the line after the question is empty.
                        var autoath = IsAutoAuthSelected ? "자동승인" : null;

                        string add = null;
                        if (!string.IsNullOrWhiteSpace(autoath))
                        {
                            add = $"-{autoath}";
                        }

                        var result = DialogManager.Confirm(Overlay, $"신청하시겠습니까?\r\n{add}", null, false, false, false, MessageBoxIconType.INFO);
                        // OK and YES both continue; any other answer stops without touching the
                        // entries.
                        if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                        {
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                                #region == [TASK처리 자동승인 처리] ==
                                string errorLog = null;
                                // One timestamp is taken for the whole batch, so every entry's
                                // ReqDate and DML data carry the same time.
                                var registTime = DateTime.Now;
                                // ToList copies the references only, so the loop changes the
                                // entries held by UploadResultInfo itself. Submitting again
                                // therefore gives the same entries fresh keys and a new time.
                                var installChangeRequestList = UploadResultInfo.RemoteUnitChangeHistoryList.ToList();
                                foreach (var dt in installChangeRequestList)
                                {
                                    // 식별키를 새로 발급
                                    dt.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                                    dt.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                                    // Each entry is marked as a 일괄등록 request with status 요청 from
                                    // the current user, replacing the values the server returned.
                                    dt.TaskType = TaskType.일괄등록;
                                    dt.TaskStatus = ReqTaskStatus.요청;
                                    dt.ReqUserSeqId = UserInfo.UserSeqId;
                                    dt.ReqUserInfo = UserInfo;
                                    dt.ReqDate = registTime; // 신청일시는 현재로 설정

                                    dt.IsTransImg = IsIncludeInstallPhotos;
                                    dt.IsTransRm = IsIncludeRemoteUnitInfo;
                                    dt.IsTransGumchim = IsIncludeRegulerMeteringValues;

                                    // Stamps the entry's base DML data with the user's ID,
                                    // sequence ID, user info and the shared batch time.
                                    dt.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, registTime, UserInfo, true);
                                }

                                // The whole batch goes in one call together with the auto-approval
                                // flag. IsSuccess covers the call itself, and per-entry outcomes
                                // come back in SuccessList and FailList.
                                DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>> installChangeRequestResult = await MainVM.DataQueryInstallChangeByRequest(installChangeRequestList, IsAutoAuthSelected);
                                var runResult = installChangeRequestResult.QueryResult;
                                
                                if (runResult.IsSuccess)
                                {
                                    var successList = installChangeRequestResult.ResultData.SuccessList;
                                    var failList = installChangeRequestResult.ResultData.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                    #region == [자동승인]경우 조회필터의 요청결과를 승인으로 변경
                                    if (IsAutoAuthSelected)
                                    {
                                        // After an auto-approved request the filter's
                                        // request-result choice moves to 승인. This happens only
                                        // when the current filter item is the date-range
                                        // install-change filter and its result list is not empty,
                                        // and First requires a 승인 entry to exist in that list.
                                        if (QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem is QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoView && !queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoView.RequestResultList.IsNullOrEmpty())
                                        {
                                            queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoView.SelectedRequestResult = queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoView.RequestResultList.Where(i => i.Payload == ReqTaskStatus.승인).First();
                                        }
                                    }
                                    #endregion

                                    // The outcome dialog is raised through Invoke: any failures
                                    // show the success and failure counts, and otherwise a success
                                    // message is shown.
                                    Invoke(() =>
                                    {
                                        if (failList.Any())
                                            DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                        else
                                            DialogManager.DisplayMessage(Overlay, "작업 성공!", null, false, false);
                                    });

                                    // A reload message targeting 설치관리_설치변경요청관리_설치이전 is sent after
                                    // every successful call, including partial failures. The
                                    // handler registered in InitMessaging reloads on that target,
                                    // so this dialog reloads too.
                                    DataReloadRequestMessageWithTarget<MenuType> _msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                    MessagingService.SendMessage(_msg);
                                }
                                else
                                {
                                    // On a failed call the log combines ErrorLog, the result code,
                                    // its display error code and the reason. It is alerted on the
                                    // UI thread, and no reload message is sent.
                                    errorLog = $"{installChangeRequestResult.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    BeginInvoke(() =>
                                    {
                                        DialogManager.Alert(Overlay, errorLog);
                                    });
                                }
                                #endregion

                                progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                            }, "신청");
                        }
                    }
                }
                else
                {
                    if (_overlay is not null) _overlay.ToastAsync("교체목록을 먼저 업로드하세요", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region == [승인버튼의 방향] ==
        public ICommand ApproveCommand => _approveCommand ??= new RelayCommand<object>(OnApprove, CanApprove);
        private bool CanApprove(object obj)
        {
            // 승인
            switch (obj)
            {
                // Only a non-empty collection can be approved; a single item or null is refused.
                case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenances when !historyByRmUnitMaintenances.IsNullOrEmpty():
                    return true;

                default:
                    return false;
            }
        }
        private async void OnApprove(object obj)
        {
            try
            {
                if (!CanApprove(obj)) return;
                LogUtil.AddLog($"승인: obj={obj}");
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList:

                        #region == [체크된 항목이 없을경우 신청안됨 처리] ==
                        // The guard and the count shown in the confirmation come from the list's
                        // CheckedRawItems, while the entries sent to the server are the command
                        // argument itself.
                        if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                            return;
                        }
                        #endregion

                        else
                        {
                            int checkCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                            string subMessage = $@"선택 요청: {checkCount}건";

                            var result = DialogManager.Confirm(Overlay, $"승인하시겠습니까?\r\n{subMessage}", null, false, false, false, MessageBoxIconType.INFO);
                            if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                            {
                                await RunActionInProgressAsync(async (progress) =>
                                {
                                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                                    #region == [TASK처리] ==
                                    string errorLog = null;
                                    
                                    // Sends every entry of the argument with status 승인 and no
                                    // reason.
                                    DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>> installChangeResult = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.승인, null);
                                    var runResult = installChangeResult.QueryResult;



                                    if (runResult.IsSuccess)
                                    {
                                        var successList = installChangeResult.ResultData.SuccessList;
                                        var failList = installChangeResult.ResultData.FailList;

                                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                        // Only partial failure raises an alert. Full success shows
                                        // nothing and relies on the reload message below to
                                        // refresh the list.
                                        if (failList.Any())
                                        {
                                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                        }

                                        // Sent after every successful approval call, partial or
                                        // full, so the list reloads through the InitMessaging
                                        // handler.
                                        DataReloadRequestMessageWithTarget<MenuType> _msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                        MessagingService.SendMessage(_msg);
                                    }
                                    else
                                    {
                                        errorLog = $"{installChangeResult.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                        LogUtil.AddLog(errorLog, LogType.ERROR);
                                        BeginInvoke(() =>
                                        {
                                            DialogManager.Alert(Overlay, errorLog);
                                        });
                                    }
                                    #endregion

                                    progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                                }, "승인");
                            }
                        }
                        break;

                    default:
                        if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region == [거절버튼의 방향] ==
        public ICommand RejectCommand => _rejectCommand ??= new RelayCommand<object>(OnReject, CanReject);
        private bool CanReject(object obj)
        {
            // 거절
            switch (obj)
            {
                case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> historyByRmUnitMaintenances when !historyByRmUnitMaintenances.IsNullOrEmpty():
                    return true;

                default:
                    return false;
            }
        }
        private async void OnReject(object obj)
        {
            try
            {
                if (!CanReject(obj)) return;
                LogUtil.AddLog($"거절: obj={obj}");
                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList:

                        #region == [체크된 항목이 없을경우 신청안됨 처리] ==
                        // Same guard as approval: with nothing checked in the list, a toast is
                        // shown and no dialog opens.
                        if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                            return;
                        }
                        #endregion

                        else
                        {
                            int checkCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                            string subMessage = $@"선택 요청: {checkCount}건";

                            var result = DialogManager.Confirm(Overlay, $"거절하시겠습니까?\r\n{subMessage}", null, false, false, false, MessageBoxIconType.INFO);
                            if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                            {
                                // After the confirmation, a reject-reason dialog is opened and
                                // awaited, with the localized Save text as its OK label. Only IsOk
                                // leads to the server call, using Contents as the reason;
                                // otherwise only the dialog's SelectedRestult is logged.
                                var vm = new RegisterRejectReasonViewModel(this) { OkContents = FensaTia.Localization.Res.common_Save ?? "" };
                                await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_거절사유등록, vm, true);

                                if (vm is not null)
                                {
                                    if (vm.IsOk)
                                    {
                                        var reason = vm.Contents;
                                        LogUtil.AddLog($"거절사유={reason}");

                                        await RunActionInProgressAsync(async (progress) =>
                                        {
                                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                                            #region == [TASK처리] ==
                                            string errorLog = null;

                                            // Sends the argument entries with status 거절 and the
                                            // reason entered in the dialog.
                                            DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>> installChangeResult = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.거절, reason);
                                            var runResult = installChangeResult.QueryResult;



                                            if (runResult.IsSuccess)
                                            {
                                                var successList = installChangeResult.ResultData.SuccessList;
                                                var failList = installChangeResult.ResultData.FailList;

                                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                                if (failList.Any())
                                                {
                                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                                }

                                                // As with approval, every successful call sends the
                                                // reload message, and only partial failures raise an
                                                // alert first.
                                                DataReloadRequestMessageWithTarget<MenuType> _msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                                MessagingService.SendMessage(_msg);
                                            }
                                            else
                                            {
                                                errorLog = $"{installChangeResult.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                                BeginInvoke(() =>
                                                {
                                                    DialogManager.Alert(Overlay, errorLog);
                                                });
                                            }
                                            #endregion

                                            progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                                        }, "승인");
                                    }
                                    else
                                    {
                                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                                    }
                                }
                            }
                        }
                        break;

                    default:
                        if (_overlay is not null) _overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region == [서식 다운로드] ==
        public ICommand FormDownloadCommand => _formDownloadCommand ??= new RelayCommand<object>(OnFormDownload, CanFormDownload);
        /// <summary>
        /// 서식 다운로드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanFormDownload(object obj)
        {
            // 서식 다운로드
            return true;
        }
        /// <summary>
        /// 서식 다운로드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnFormDownload(object obj)
        {
            try
            {
                if (!CanFormDownload(obj)) return;
                LogUtil.AddLog($"서식 다운로드: obj={obj}");

                // The save dialog opens on the desktop and proposes the template's own file name.
                // An empty path alerts FileSaveFailed and stops before the template is looked up.
                string initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var destPath = UtilUI.SaveFileDialog(FensaTia.Localization.Res.common_SelectFile, initialPath, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", "단말기 교체목록 일괄 업로드.xlsx");

                if (destPath.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_FileSaveFailed, null, false, false);
                    return;
                };

                // The template path is relative, so File.Exists and File.Copy resolve it against
                // the process's current directory. A missing template raises an alert that shows
                // the path.
                var formFilePath = Path.Combine("Data\\서식\\단말기교체\\", "단말기 교체목록 일괄 업로드.xlsx");

                if (string.IsNullOrWhiteSpace(formFilePath) || !File.Exists(formFilePath))
                {
                    DialogManager.Alert(Overlay, $"서식이 없습니다: {formFilePath}", null, false, false);
                    return;
                }

                // The third argument makes the copy overwrite an existing file at the destination.
                File.Copy(formFilePath, destPath, true);

                IOverlay _overlay = ParentViewModel as IOverlay ?? Overlay;
                if (_overlay is not null)
                {
                    _overlay.ToastAsync($"서식이 다운로드되었습니다! {destPath}", NotiLevel.NORMAL);
                }

                // After a toast, a confirm asks whether to open the copy, and OK or YES passes the
                // saved path to Util.OpenUrl. With no overlay available the result is null, and
                // nothing is opened.
                var reuslt = (ParentViewModel as IOverlay ?? Overlay)?.Confirm($"서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?", null, false, false, false);

                if (reuslt == DialogReturnType.OK || reuslt == DialogReturnType.YES)
                {
                    Util.OpenUrl(destPath);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region == [교체목록 업로드] ==
        public ICommand TargetUploadCommand => _targetUploadCommand ??= new RelayCommand<object>(OnTargetUpload, CanTargetUpload);
        /// <summary>
        /// 교체목록 업로드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanTargetUpload(object obj)
        {
            // 교체목록 업로드
            return true;
        }
        /// <summary>
        /// 교체목록 업로드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnTargetUpload(object obj)
        {
            try
            {
                if (!CanTargetUpload(obj)) return;
                LogUtil.AddLog($"교체목록 업로드: obj={obj}");

                // Cleared before the file dialog, so cancelling loses the previously uploaded path
                // while UploadResultInfo stays. The verification download then stops with its
                // no-upload-file alert.
                SelectedExcelFilePath = null;

                string initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var filePaths = UtilUI.OpenFileDialog(FensaTia.Localization.Res.common_SelectFile, initialPath, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls");

                if (filePaths.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_NoSelectedFiles, null, false, false);
                    return;
                }

                // Only the first chosen file is uploaded.
                SelectedExcelFilePath = filePaths.First();

                await UploadAsync(SelectedExcelFilePath);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region == [검증결과 다운로드] ==
        public ICommand VerifyResultDownloadCommand => _verifyResultDownloadCommand ??= new RelayCommand<object>(OnVerifyResultDownload, CanVerifyResultDownload);
        /// <summary>
        /// Executable only after a finished upload with a result. IsUploadFinished's setter
        /// re-queries this when that flag changes.
        /// </summary>
        private bool CanVerifyResultDownload(object obj)
        {
            // 검증결과 다운로드
            if (IsUploadFinished && UploadResultInfo is not null) return true;
            else return false;
        }
        private async void OnVerifyResultDownload(object obj)
        {
            try
            {
                if (!CanVerifyResultDownload(obj)) return;
                LogUtil.AddLog($"검증결과 다운로드: obj={obj}");

                // Re-checks the upload state and also requires both the old and the new
                // verification results before asking for a path.
                if (!IsUploadFinished || UploadResultInfo is null || UploadResultInfo.OldVerificationResult is null || UploadResultInfo.NewVerificationResult is null)
                {
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_ResultNotExists, null, false, false);
                    return;
                }
                // Local time formatted as yyyyMMddHHmmss gives a 14-digit suffix after ' @ ' in
                // the file name.
                var currentTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                var fileName = "단말기 교체 목록 검증결과" + " @ " + currentTime;
                var sheetName = "단말기 교체 목록 검증결과";

                if (string.IsNullOrWhiteSpace(SelectedExcelFilePath))
                {
                    DialogManager.Alert(Overlay, $"업로드 파일이 없습니다!", null, false, false);
                    return;
                }

                var selectedExcelFileFolder = Path.GetDirectoryName(SelectedExcelFilePath);
                // The sheet name gets the uploaded file's name without its extension in
                // parentheses. Example: an upload of 'list.xlsx' adds '(list)'.
                sheetName += $"({Path.GetFileNameWithoutExtension(SelectedExcelFilePath)})";
                // The save dialog starts in the folder of the uploaded workbook.
                var filePath = UtilUI.SaveFileDialog(fileName, selectedExcelFileFolder, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", sheetName);

                if (filePath.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_FileSaveFailed, null, false, false);
                    return;
                }

                await ExcelExportAsync(filePath);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region == [업로드 이력조회] ==
        public ICommand TargetUploadHistoryCommand => _targetUploadHistoryCommand ??= new RelayCommand<object>(OnTargetUploadHistory, CanTargetUploadHistory);
        private bool CanTargetUploadHistory(object obj)
        {
            // 업로드 이력조회
            return true;
        }
        private async void OnTargetUploadHistory(object obj)
        {
            try
            {
                if (!CanTargetUploadHistory(obj)) return;
                LogUtil.AddLog($"업로드 이력조회: obj={obj}");

                // A fresh upload-history query parameter with no parent is passed to the
                // upload-history menu, which is opened and awaited.
                var vm = new InstallChangeManagementByBatchUploadQueryParameterDtoViewModel(null);

                await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_교체목록일괄등록_업로드이력, null, false, null, MenuType.NONE, vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region == [메뉴얼보기] ==
        public override bool CanManualView(object obj)
        {
            // 메뉴얼보기
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, the web manual menu is requested with ManualLinkUrl, and the
        /// returned task is discarded.
        /// </summary>
        public override void OnManualView(object obj)
        {
            // 메뉴얼보기
            base.OnManualView(obj);
            
            _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion

        #region == [DialogViewModel 오버라이딩] ==
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // On entry with an InstallChangeManagementQueryParameterDtoViewModel, the task type,
            // project and four auto-approval flags are copied into QueryParameterVM, the project
            // id into both search VMs, and a given base customer is preselected. With any other
            // parameter, the query still runs with the current QueryParameterVM.
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel pageQueryParam)
            {
                LogUtil.AddLog($"메뉴 초기 진입");
                QueryParameterVM.TaskType = pageQueryParam.TaskType;
                QueryParameterVM.ProjectId = pageQueryParam.ProjectId;
                BaseSuyonggaSearchVM.ProjectId = pageQueryParam.ProjectId;
                TargetSuyonggaSearchVM.ProjectId = pageQueryParam.ProjectId;

                if (pageQueryParam.SelectedBaseSuyongga is not null) BaseSuyonggaSearchVM.SelectedSuyongga = pageQueryParam.SelectedBaseSuyongga;

                QueryParameterVM.IsAutoAuthSelectedByTransfer = pageQueryParam.IsAutoAuthSelectedByTransfer;
                QueryParameterVM.IsAutoAuthSelectedByExchange = pageQueryParam.IsAutoAuthSelectedByExchange;
                QueryParameterVM.IsAutoAuthSelectedByCancel = pageQueryParam.IsAutoAuthSelectedByCancel;
                QueryParameterVM.IsAutoAuthSelectedByBatchRegister = pageQueryParam.IsAutoAuthSelectedByBatchRegister;

                await QueryAsync(QueryParameterVM);
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reload passes the stored LoadParam instead of the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// MessagingService is set to MessagingManager.Instance before the registration; the
        /// request, approve and reject handlers send through it, and Dispose unregisters from it.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            #region == [REGISTER] ==
            // register for DataReloadRequestMessageWithTarget Message
            MessagingService = MessagingManager.Instance;

            // Reloads only when the message's TargetList contains 설치관리_설치변경요청관리_설치이전, the target
            // that those handlers send.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Handle the message here, with recipient being the recipient and message being the input message
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message is not null && message.TargetList.Contains(MenuType.설치관리_설치변경요청관리_설치이전))
                {
                    await ReLoadAsync();
                }
            });
            #endregion
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }


        /// <summary>
        /// Dispose runs before base.Destroyed, so handlers and message registrations are removed
        /// first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion


        #region == [IDisposable Support] ==

        protected override void Dispose(bool disposing)
        {
            // disposedValue limits the managed cleanup to one pass, while base.Dispose is called
            // every time. The eight weak handlers are removed under the same event names used to
            // add them, QueryParameterVM is disposed, and all reload-message registrations for
            // this recipient are dropped.
            if (!disposedValue)
            {
                if (disposing)
                {
                    #region == [DetachEvent] ==
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Setting QueryParameterVM to null also makes the search selection handlers
                    // skip their work from then on.
                    QueryParameterVM?.Dispose();
                    QueryParameterVM = null;
                    #endregion

                    #region == [DeleteMessage] ==
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    #endregion
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Only an InstallChangeManagementQueryParameterDtoViewModel starts a query; any other
        /// argument is appended to LogStr and alerted. The query always uses QueryParameterVM as
        /// its payload. The finally block clears LogStr and IsBusy whatever happens, so a caller
        /// that reads LogStr afterwards finds it empty.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            #region == [오버레이어 사용 설정(프로그레스 처리)] ==
            try
            {
                if (loadParam is InstallChangeManagementQueryParameterDtoViewModel pageQueryParm)
                {
                    await RunActionInProgressAsync(async (progress) => {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        #region == [??] ==
                        if(InstallChangeRequestListVM is not null)
                        {
                            var pageIndex = InstallChangeRequestListVM.CurrentPageIndex;
                            var totalpages = InstallChangeRequestListVM.TotalPagesCount;
                            var pageQueryDelegateParameter = InstallChangeRequestListVM.PageQueryDelegateParameter;
                        }
                        #endregion

                        #region == [페이지 조회] ==
                        // Every query restarts at page 1 with 100 items per page and AsAsync
                        // false, and it is stored in LastPageQueryParam before it runs.
                        PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> pageQuery = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, targetPageIndex: 1, itemsPerPageCount: 100, payload: QueryParameterVM) { AsAsync = false };
                        LastPageQueryParam = pageQuery; // 마지막 페이지 쿼리정보 저장
                        
                        // PageQueryCommand.Execute is pushed onto the thread pool, and the
                        // progress wrapper waits until Execute returns.
                        await Task.Run(() => InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam));
                        #endregion

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery);

                }
                else
                {
                    // A mismatch message is joined to any earlier LogStr text with a dashed
                    // separator. Example: LogStr 'A' becomes 'A', a line break, the dashes,
                    // another line break and then the new message.
                    var newLogMessage = $"{$"loadParam type mismatch: {loadParam}"}";
                    if (string.IsNullOrWhiteSpace(LogStr)) LogStr = newLogMessage ?? "";
                    else LogStr += $"\r\n---------------\r\n{newLogMessage}";
                }

                // Any collected text is logged as an error and alerted once, with IsBusy released
                // first.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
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
                LogStr = "";
                IsBusy = false;
            }
            #endregion
        }
        
        public async Task UploadAsync(string filePath)
        {
            #region == [오버레이어 사용 설정(프로그레스 처리)] ==
            // rejectedAsBusy marks a call that was refused because another operation holds IsBusy.
            // Such a call shows the busy alert but restores the earlier LogStr and leaves IsBusy
            // untouched in finally, so the running operation keeps its state.
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                string errorLog = null;

                #region == [사전 유효성 체크] ==
                // The checks run in order: busy, blank path, missing file. The first one that
                // applies sets LogStr, and the upload is skipped.
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = FensaTia.Localization.Res.common_IsBusy ?? "";
                }
                else
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = FensaTia.Localization.Res.common_NullOrEmptyValue ?? "";
                }
                else
                if (!File.Exists(filePath))
                {
                    LogStr = FensaTia.Localization.Res.common_FileNotExists ?? "";
                }
                #endregion
                else
                {
                    // IsBusy is raised before the progress wrapper starts, so an upload or
                    // verification export started in the meantime is refused as busy.
                    IsBusy = true;

                    await RunActionInProgressAsync(async (progress) => {

                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        #region == [DataUpload] ==
                        // A null table is reported as common_ExcelReadFailed through LogStr, and
                        // nothing is sent to the server.
                        DataTable dataTable = UtilExcel.ReadExcelToDataTable(filePath, 1, 4, false);

                        if (dataTable is null)
                        {
                            LogStr = FensaTia.Localization.Res.common_ExcelReadFailed;
                        }
                        else
                        {
                            var rmUnitChangeUploadRowList = new List<RemoteUnitChangeUploadRowDtoViewModel>();
                            UploadExcelDataRows = dataTable.Rows;
                            // Each row's first four cells map to the old IMEI/UUID, the new
                            // IMEI/UUID, the new serial number and the customer number. The 'as
                            // string' casts give null for any cell that is not a string, such as
                            // an empty cell holding DBNull or a cell read as a number.
                            foreach (DataRow row in UploadExcelDataRows)
                            {
                                var rmUnitChangeUploadRow = new RemoteUnitChangeUploadRowDtoViewModel(null);

                                rmUnitChangeUploadRow.OldImeiUuid = row[0] as string;
                                rmUnitChangeUploadRow.NewImeiUuid = row[1] as string;
                                rmUnitChangeUploadRow.NewSerialNumber = row[2] as string;
                                rmUnitChangeUploadRow.SuyonggaNumber = row[3] as string;

                                rmUnitChangeUploadRowList.Add(rmUnitChangeUploadRow);
                            }

                            var fileName = Path.GetFileName(filePath);
                            // The raw file bytes go to the server alongside the parsed rows. A
                            // blank name or no bytes stops the upload with a message giving the
                            // name and the byte count.
                            var fileData = UtilExcel.FileToByteArray(filePath);

                            if (string.IsNullOrWhiteSpace(fileName) || fileData.IsNullOrEmpty())
                            {
                                LogStr = $"fileNameByBatchUpload is NULL or fileDataByBatchUpload is NULL:fileNameByBatchUpload={fileName} / fileDataByBatchUpload={fileData?.Length ?? 0}";
                            }
                            else
                            {
                                var installChangeManagementData = new InstallChangeManagementQueryParameterDtoViewModel(null)
                                {
                                    FileTypeByBatchUpload = AttatchedFileType.EXCEL,
                                    FileNameByBatchUpload = fileName,
                                    FileDataByBatchUpload = fileData, // byte[]
                                    UploadRowListByBatchUpload = rmUnitChangeUploadRowList
                                };

                                var findInfoByBatchUploadResult = await MainVM.DataQueryInstallChangeByBatchUpload(installChangeManagementData);
                                var runResult = findInfoByBatchUploadResult.QueryResult;

                                // On success UploadResultInfo is set before IsUploadFinished, so
                                // IsRequestEnable and the download command see both values when
                                // the flag flips. On failure all three upload values are cleared,
                                // so a failed re-upload also disables requesting and the download.
                                if (runResult.IsSuccess)
                                {
                                    UploadResultInfo = findInfoByBatchUploadResult.ResultData;
                                    IsUploadFinished = true;
                                }
                                else
                                {
                                    IsUploadFinished = false;
                                    UploadResultInfo = null;
                                    UploadExcelDataRows = null;

                                    errorLog = findInfoByBatchUploadResult.ErrorLog;
                                    // When the server gave no ErrorLog, the message is built from
                                    // the result code, the display error code and the reason.
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                }

                                // On success errorLog is still null, so LogStr becomes null and
                                // the alert after the wrapper is skipped.
                                LogStr = errorLog;
                            }
                        }
                        #endregion

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery);
                }


                // A refused or failed call logs and alerts LogStr once; IsBusy is released here
                // only when this call owns it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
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
                // A call refused as busy restores the LogStr it found, and any other call clears
                // LogStr and releases IsBusy.
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
            #endregion
        }

        /// <summary>
        /// Writes the verification result file under the same busy and LogStr rules as UploadAsync.
        /// </summary>
        public async Task ExcelExportAsync(string filePath)
        {
            #region == [오버레이어 사용 설정(프로그레스 처리)] ==
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                string errorLog = null;

                #region == [사전 유효성 체크] ==
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = FensaTia.Localization.Res.common_IsBusy ?? "";
                }
                else
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = FensaTia.Localization.Res.common_NullOrEmptyValue ?? "";
                }
                #endregion
                else
                {
                    IsBusy = true;

                    IOverlay overlay = ParentViewModel as IOverlay ?? Overlay;
                    // The progress wrapper comes from the parent when it is an IOverlay, and
                    // otherwise from this dialog's own overlay.
                    await overlay?.RunActionInProgressAsync(async (progress) => {

                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        #region == [DataUpload] ==
                        // A verification file can only be written while the uploaded rows are
                        // still held; otherwise 'UploadExcelDataRows is NULL' is reported.
                        if (UploadExcelDataRows is not null)
                        {
                            var _ = UploadExcelDataRows.Count;

                            // UploadResultInfo is read without a null check here;
                            // OnVerifyResultDownload calls this method only after confirming that
                            // it and both verification results are present.
                            var oldVerificationResult = UploadResultInfo.OldVerificationResult;
                            var newVerificationResult = UploadResultInfo.NewVerificationResult;
                            var verificationResultRowList = UploadResultInfo.RemoteUnitChangeUploadRowResultList;

                            if (verificationResultRowList.IsNullOrEmpty())
                            {
                                errorLog = $"검증결과 정보가 없습니다!";
                            }
                            else
                            {
                                // 검증결과(기존) 목록 출력
                                var oldValidationResultList1 = new List<string>(){ "기존 검증결과" };
                                // Each list starts with a header text and then holds one display
                                // name per verification row, taken from the status's display
                                // attribute. Example: three result rows give a header followed by
                                // three names.
                                var oldValidationResultList2 = verificationResultRowList.Select(i => i.OldValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                                if (oldValidationResultList2.IsNullOrEmpty())
                                {
                                    var alertMessage = "기존 검증결과 목록이 없습니다!";
                                    LogUtil.AddLog(alertMessage, LogType.ERROR);
                                    overlay?.ToastAsync(alertMessage, NotiLevel.NORMAL);
                                }
                                else
                                {
                                    oldValidationResultList1.AddRange(oldValidationResultList2);
                                }


                                // 검증결과(신규) 목록 출력
                                var newValidationResultList1 = new List<string>() { "신규 검증결과" };
                                var newValidationResultList2 = verificationResultRowList.Select(i => i.NewValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                                if (newValidationResultList2.IsNullOrEmpty())
                                {
                                    var alertMessage = "신규 검증결과 목록이 없습니다!";
                                    LogUtil.AddLog(alertMessage, LogType.ERROR);
                                    overlay?.ToastAsync(alertMessage, NotiLevel.NORMAL);
                                }
                                else
                                {
                                    newValidationResultList1.AddRange(newValidationResultList2);
                                }


                                // [위치, 내용] 목록 구성
                                var oldAndNewValidationResultList = new List<(int, IEnumerable<string>)> { (5, oldValidationResultList1), (6, newValidationResultList1) };
                                if (!UtilExcel.ResultExcelDown(SelectedExcelFilePath, filePath, oldAndNewValidationResultList))
                                {
                                    errorLog = FensaTia.Localization.Res.common_FileSaveFailed;
                                }
                            }
                        }
                        else
                        {
                            errorLog = "UploadExcelDataRows is NULL";
                        }

                        // errorLog stays null on success, so LogStr is null and the alert below is
                        // skipped.
                        LogStr = errorLog;
                        #endregion

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_FileSave);
                }


                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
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
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
            #endregion
        }

        /// <summary>
        /// Builds the column chooser list from MainVM.AppConfig.DataGridColumnFilteListDict for the
        /// given target and keeps that shared configuration in step with what the user checks. Any
        /// exception is logged, and a new list VM without parent or data is returned instead.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = new(null);
            try
            {
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };
                // Matches a lower-cased keyword against the lower-cased ColumnName only; a blank
                // keyword or an object that is not a DataColumnItem passes. Example: 'tel' matches
                // a column named 'Tel No'.
                listVM.Filter = obj =>
                {
                    switch (obj)
                    {
                        case DataColumnItem item:
                            string searchWord = listVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(searchWord)) return true;
                            searchWord = searchWord.ToLower();
                            var itemColumnName = item.ColumnName.ToLower();
                            var itemBasicColumnName = item.ColumnGroup.ToLower();
                            return itemColumnName.Contains(searchWord);
                    }
                    return true;
                };
                listVM.InitiaizeVM();

                #region == [EventHandler:ItemCheckedChanged] ==
                // On every check change the checked ColumnTypes are collected, and each
                // configuration entry for the target is marked selected when it is fixed or
                // checked, and unselected otherwise. Example: entries A (fixed), B and C with only
                // B checked end as A and B selected, C not. PaginationInfo then shows the checked
                // display names.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    foreach (var kv in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (kv.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(kv.ColumnType)) kv.IsSelected = true;
                        else kv.IsSelected = false;
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };
                #endregion
                #region == [DataMapping] ==
                // The initial state comes from the configuration. After LoadData, each item's
                // payload and wrapper IsSelected are set from the configuration entry with the
                // same ColumnType, and an empty configuration is only logged.
                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(dataGridColumnFilterList);
                    foreach (var item in listVM.Items)
                    {
                        foreach (var column in dataGridColumnFilterList)
                        {
                            if (column.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = column.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }
                #endregion
                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }


        #region == [EventHandler] ==
        /// <summary>
        /// 설치변경요청 목록 조회가 끝난경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            // A failed list query alerts its Reason on the UI thread through BeginInvoke; a
            // successful one needs nothing here.
            if (!runResult.IsSuccess)
            {
                string errLog = null;
                errLog = runResult.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }
        /// <summary>
        /// 설치변경요청 목록 컨트롤 데이타가 갱신된 경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {InstallChangeRequestListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (InstallChangeRequestListVM is not null)
            {
                var itemsCount = InstallChangeRequestListVM.Items.Count();
                // LastPageQueryParam follows the parameter the list last used, whoever started the
                // load, so it is not limited to queries made by QueryAsync.
                if (InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
                {
                    LastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                }

                // PaginationInfo shows the loaded item count and, when the list has AttachedData,
                // the word AttachedData.
                InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(InstallChangeRequestListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }
        /// <summary>
        /// 컬렉션이 변경된 경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Logs collection changes with the total count, the action, old and new item counts
            // and the thread, and does nothing when the list has no collection view.
            var itemsCollectionView = InstallChangeRequestListVM.ItemCollectionView;
            if (itemsCollectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemsCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = InstallChangeRequestListVM.IsLoaded;
                }
            }
        }
        /// <summary>
        /// 설치변경요청 선택이 변경된 경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {InstallChangeRequestListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Only the first item of the change is used: its key and TaskType go to
            // PaginationInfo, and its payload becomes SelectedInstallChangeRequest. An empty
            // change leaves both as they were.
            var firstItem = e.Items.FirstOrDefault();
            if (firstItem is not null)
            {
                InstallChangeRequestListVM.PaginationInfo = $"{firstItem.Payload.RmMaintenanceKey}/{firstItem.Payload.TaskType}";

                SelectedInstallChangeRequest = firstItem.Payload;
            }
        }
        /// <summary>
        /// 설치변경요청 체크된 항목이 변경된 경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstItem = e.Items.FirstOrDefault();
            
            // PaginationInfo summarizes the TaskType of every checked item in the list, not just
            // the items in this change.
            InstallChangeRequestListVM.PaginationInfo = InstallChangeRequestListVM.CheckedItems.Select(i => i.Payload.TaskType).AggregatedPrint(false, ",", 1, "항목");
        }
        /// <summary>
        /// 설치변경요청 선택셀 변경된 경우 불림
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel> rowItem = null;

            // The current cell decides the row, and an invalid cell leaves rowItem null. When the
            // list selects by cell, SelectedInstallChangeRequest becomes that row's payload, so an
            // invalid cell clears it; in other selection units ItemSelectionChanged keeps it
            // instead.
            var cell = InstallChangeRequestListVM.CurrentCell;
            if (cell.IsValid)
            {
                var column = cell.Column;
                var item = cell.Item;

                rowItem = item as SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            if (InstallChangeRequestListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedInstallChangeRequest = rowItem?.Payload;
            }
        }
        /// <summary>
        /// 설치변경요청 셀 DoubleClick 이벤트 등록
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Takes the first double-clicked cell and logs its column index, header and frozen
            // state. For a dynamically generated binding template column it also reads the binding
            // path and expression, and a row item is logged with its RmMaintenanceKey.
            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            var isValid = cell.IsValid;
            var column = cell.Column;
            var item = cell.Item;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displanName = column.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            if (column is DataGridBindingTemplateColumn bindingTemplateColumn && AttachedProperties.GetIsDynamicallyGenerated(bindingTemplateColumn))
            {
                LogUtil.AddLog($"동적생성컬럼: {displanName}");
                var bindingPath = bindingTemplateColumn.BindingPath;

                var bindingExp = bindingTemplateColumn.BindingExp as BindingExpression;
                if (bindingExp is not null)
                {
                    var bindingExpTarget = bindingExp.Target;
                    var bindingExpDataItem = bindingExp.DataItem;
                    var bindingExpResolvedSource = bindingExp.ResolvedSource;
                    var bindingExpResolvedSourcePropertyName = bindingExp.ResolvedSourcePropertyName;

                    var labelControl = bindingExpTarget as FrameworkElement;
                    if (labelControl is not null)
                    {
                        var labelControlDataContext = labelControl.DataContext;
                    }
                }
            }

            if (rowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.RmMaintenanceKey);
            }
        }
        /// <summary>
        /// 설치변경요청 즐겨찾기 상태 변경
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
    }
}
