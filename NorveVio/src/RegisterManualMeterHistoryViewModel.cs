/*
 * Drives a dialog that shows, creates or modifies one manual meter-reading record, with a reason
 * text, an evidence photo and a requester header. LoadAsync takes the selected record, resets the
 * inputs through InitSubInfo, copies its keys into a fresh MeteringResultItem and then sets
 * EditMode. The EditMode setter switches titles, buttons and file-section permissions, and in VIEW
 * it refills the inputs from SelectedManualMeteringResultItem. Meter inputs cascade through the
 * setters: value text parses into a value, the value derives the usage text, and the usage text
 * parses into a usage. Changing MeterDate outside VIEW runs a debounced query through the shared
 * QueryParameterVM and _cts. Ok validates the inputs, copies them into MeteringResultItem,
 * registers the record and asks the management screen to reload.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 수기검침 내역등록에 대한 상세보기, 수정 
    /// </summary>
    public class RegisterManualMeterHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// Both placeholder lists are handed by reference to every file section built by
        /// InitAttatchedFileSectionVM, so they must be assigned before that method first runs.
        /// </summary>
        private List<string> placeHolders;
        private List<bool> placeHoldersMarked;
        private EditModeType _editMode;
        private RequestTitleSectionViewModel _requestTitleSectionVM;
        private TextContentsInputViewModel _contentsInputSectionVM;
        private FileItemsViewModel _attatchedInputSectionVM;
        private int _meterDateBaseMarginDay = 3;
        private DateTime _motificationMonth;
        private DateTime _meterDate;
        private DateTime _dateTimeRangeBegin;
        private DateTime _dateTimeRangeEnd;
        private IEnumerable<CommonCodeInfoDtoViewModel> _meteringCodeList;
        private CommonCodeInfoDtoViewModel _meteringCodeSelected;
        private double? _preMeterValue;
        private string _curMeterValueText;
        private double? _curMeterValue;
        private string _curMeterUsageText;
        private double? _curMeterUsage;
        private double? _preMeterUsage;
        /// <summary>
        /// Holds a deep copy of the loaded record's evidence photo, kept apart from the file
        /// section. Entering VIEW or MODIFY puts a new copy of it back into the section, which
        /// discards unsaved photo edits; Dispose releases it.
        /// </summary>
        private FileInfoViewModel _attatchedFile;
        /// <summary>
        /// Holds the record passed to LoadAsync. The VIEW branch of EditMode reloads every input
        /// from it, and this is how cancelling a modification reverts the form.
        /// </summary>
        private MeteringResultItemDtoViewModel _selectedManualMeteringResultItem;
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;
        /// <summary>
        /// Created fresh on each load. LoadAsync fills in its keys and Ok fills in the edited
        /// values before it is sent to the register query.
        /// </summary>
        private MeteringResultItemDtoViewModel _meteringResultItem;
        /// <summary>
        /// Shared query argument. LoadAsync sets SuyPkMain and an initial date, and the MeterDate
        /// setter rewrites MeteringDateTime before each debounced query, so a delayed query reads
        /// the latest date.
        /// </summary>
        private MeteringResultItemDtoViewModel _queryParameterVM;
        private RelayCommand<object> _editModeToggleCommand;
        private AsyncRelayCommand<object?> _photoShowCommand;

        /// <summary>
        /// 수기검침 내역등록 VM
        /// </summary>
        public RegisterManualMeterHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The placeholder lists and UserInfo are set before InitAttatchedFileSectionVM runs
            // further down, because that method reads the lists and uses UserInfo to stamp each
            // file slot.
            placeHolders = ["증적사진"];
            placeHoldersMarked = [true, false, false, false, false, false, false];
            WhoAmI = "수기검침 내역등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "수기검침 내역등록 - 상세보기";

            DateTime nowDateTime = DateTime.Now;
            DateTime todayEnd = nowDateTime.EndOfDay();

            if (MainVM.CommonCodeByMeteringCodeList.IsNullOrEmpty() == false)
            {
                // The codes are copied into a new collection, so later changes to the main list do
                // not change this dialog's choices; the item objects themselves are still the ones
                // held by MainVM.
                var list = MainVM.CommonCodeByMeteringCodeList.ToList();
                MeteringCodeList = [.. list ?? []];
            }

            // The dialog starts with no reason code chosen, and Ok refuses to save until a real
            // code is selected.
            MeteringCodeSelected = null;

            // The target items of this header are filled later by UpdateRequestTitleSection, after
            // LoadAsync has found the target customer.
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
            {
                Title = "내역등록",
                IsContentsSectionExists = false,
                IsTargetSectionItemListExists = false,
            };
            // Ok checks the reason text against these limits (3 to 400 characters) before saving.
            ContentsInputSectionVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 120,
                ContentsLabel = "수기 검침 사유",
                ContentsMaxLength = 400,
                ContentsMinLength = 3,
                ContentsMaxHeight = 120,
                IsSubContentsExists = false,
            };
            // The section starts read-only; the EditMode setter opens it up for NEW and MODIFY.
            AttatchedInputSectionVM = InitAttatchedFileSectionVM();

            // Writing MeterDate inside InitSubInfo starts no query here, because QueryParameterVM
            // is still null.
            InitSubInfo();
        }

        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 편집모드
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                // The return value of SetProperty is not checked. Assigning the current mode again
                // still reruns the branch below, which reapplies the title, buttons and file
                // permissions, and in VIEW it also reloads the inputs.
                SetProperty(ref _editMode, value);

                // In VIEW the Ok button is hidden, Cancel becomes the close action, and the file
                // section only allows viewing.
                if (_editMode == EditModeType.VIEW)
                {
                    TitleText = "수기검침 내역등록 - 상세보기";
                    IsOkButtonVisible = false;
                    CancelContents = "종료";

                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM.IsReadOnly = true;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = false;
                        AttatchedInputSectionVM.IsFileAddEnabled = false;
                        AttatchedInputSectionVM.IsFileShowEnabled = true;

                        // Looks for the slot with the same FileIndex as the original photo and
                        // replaces it with a new deep copy, so AttatchedFile itself never enters
                        // the section and stays intact for later restores. If no slot has that
                        // index, the section is left unchanged.
                        if (AttatchedFile != null)
                        {
                            var newItem = AttatchedFile?.DeepCopy();
                            var oldItem = AttatchedInputSectionVM.FileRawDataList
                                .FirstOrDefault(i => i != null && i.FileIndex == newItem.FileIndex);
                            if (oldItem != null)
                            {
                                AttatchedInputSectionVM.ReplaceFileItem(newItem, oldItem);
                            }
                        }
                    }

                    // Refills the date, code, values and reason from the loaded record. With a
                    // null selection this returns false and the inputs keep their current values.
                    UpdateMeteringResult(SelectedManualMeteringResultItem);
                }
                else if (_editMode == EditModeType.NEW)
                {
                    // NEW makes the section editable but puts back no original photo, because a
                    // new record has none.
                    TitleText = "수기검침 내역등록";
                    IsOkButtonVisible = true;
                    OkContents = "저장";
                    CancelContents = "취소";

                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM.IsReadOnly = false;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = true;
                        AttatchedInputSectionVM.IsFileAddEnabled = true;
                        AttatchedInputSectionVM.IsFileShowEnabled = false;
                    }
                }
                else if (_editMode == EditModeType.MODIFY)
                {
                    // MODIFY uses the same editable settings as NEW and the same photo restore as
                    // VIEW. It does not reload the inputs, so editing starts from what VIEW last
                    // showed.
                    TitleText = "수기검침 내역등록 - 수정";
                    IsOkButtonVisible = true;
                    OkContents = "저장";
                    CancelContents = "취소";

                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM.IsReadOnly = false;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = true;
                        AttatchedInputSectionVM.IsFileAddEnabled = true;
                        AttatchedInputSectionVM.IsFileShowEnabled = false;

                        if (AttatchedFile != null)
                        {
                            var newItem = AttatchedFile?.DeepCopy();
                            var oldItem = AttatchedInputSectionVM.FileRawDataList
                                .FirstOrDefault(i => i != null && i.FileIndex == newItem.FileIndex);
                            if (oldItem != null)
                            {
                                AttatchedInputSectionVM.ReplaceFileItem(newItem, oldItem);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 요청 타이틀 섹션
        /// </summary>
        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }

        /// <summary>
        /// 컨텐츠 입력 섹션 VM
        /// </summary>
        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }

        /// <summary>
        /// 첨부파일 입력 섹션 VM
        /// </summary>
        public FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }

        /// <summary>
        /// 검침일 기준 여유일수
        /// </summary>
        public int MeterDateBaseMarginDay
        {
            get => _meterDateBaseMarginDay;
            set => SetProperty(ref _meterDateBaseMarginDay, value);
        }

        /// <summary>
        /// 고지월
        /// </summary>
        public DateTime NotificationMonth
        {
            get => _motificationMonth;
            set => SetProperty(ref _motificationMonth, value);
        }

        /// <summary>
        /// 검침일
        /// </summary>
        public DateTime MeterDate
        {
            get => _meterDate;
            set
            {
                // A query runs only when the date actually changed, QueryParameterVM exists,
                // IsLoaded is true and the mode is not VIEW. Writes from the constructor, from
                // InitSubInfo or from the VIEW refill therefore only update the field.
                if (SetProperty(ref _meterDate, value)
                    && QueryParameterVM != null
                    && IsLoaded
                    && EditMode != EditModeType.VIEW)
                {
                    if (EditMode != EditModeType.VIEW)
                    {
                        QueryParameterVM.MeteringDateTime = _meterDate;
                        // Not awaited. The wrapper cancels any query still pending from an earlier
                        // date change and handles its own exceptions.
                        _ = QueryAsyncWrapper(QueryParameterVM);
                    }
                }
            }
        }

        /// <summary>
        /// 정례일 범위 (시작)
        /// </summary>
        public DateTime DateTimeRangeBegin
        {
            get => _dateTimeRangeBegin;
            set => SetProperty(ref _dateTimeRangeBegin, value);
        }

        /// <summary>
        /// 정례일 범위 (종료)
        /// </summary>
        public DateTime DateTimeRangeEnd
        {
            get => _dateTimeRangeEnd;
            set => SetProperty(ref _dateTimeRangeEnd, value);
        }

        /// <summary>
        /// 계량기 수동검침 사유 코드 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> MeteringCodeList
        {
            get => _meteringCodeList;
            set => SetProperty(ref _meteringCodeList, value);
        }

        /// <summary>
        /// 선택된 검침코드
        /// </summary>
        public CommonCodeInfoDtoViewModel MeteringCodeSelected
        {
            get => _meteringCodeSelected;
            set => SetProperty(ref _meteringCodeSelected, value);
        }

        /// <summary>
        /// 전월지침치
        /// </summary>
        public double? PreMeterValue
        {
            get => _preMeterValue;
            set => SetProperty(ref _preMeterValue, value);
        }

        /// <summary>
        /// 당월지침치 (텍스트)
        /// </summary>
        public string CurMeterValueText
        {
            get => _curMeterValueText;
            set
            {
                // Runs only when the text differs from the previous text. It parses with the
                // current culture and NumberStyles.Any; for example, under en-US "1,250.5" gives
                // 1250.5. Text that cannot be parsed, including null or empty text, sets
                // CurMeterValue to null.
                if (SetProperty(ref _curMeterValueText, value))
                {
                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double dblValue))
                    {
                        CurMeterValue = dblValue;
                    }
                    else
                    {
                        CurMeterValue = null;
                    }
                }
            }
        }
        /// <summary>
        /// 당월지침치
        /// </summary>
        public double? CurMeterValue
        {
            get => _curMeterValue;
            set
            {
                if (SetProperty(ref _curMeterValue, value))
                {
                    // A missing value counts as 0. For example, a previous reading of 1200.5 and a
                    // current reading of 1250.25 give a usage of 49.75, while a current 1100
                    // against a previous 1200 is clamped to 0. A later change to PreMeterValue
                    // alone does not recompute the usage.
                    double preMeterValue = PreMeterValue ?? 0.0;
                    double curMeterValue = _curMeterValue ?? 0.0;
                    double curMeterUsage = curMeterValue - preMeterValue;
                    if (curMeterUsage < 0.0)
                    {
                        curMeterUsage = 0.0;
                    }

                    // Math.Round rounds to even at a midpoint, so 49.12345 becomes "49.123".
                    // ToString uses the current culture, which matches the parse in
                    // CurMeterUsageText, so the text turns back into the same number.
                    CurMeterUsageText = Math.Round(curMeterUsage, 3).ToString();
                }
            }
        }

        /// <summary>
        /// 당월사용량 (텍스트)
        /// </summary>
        public string CurMeterUsageText
        {
            get => _curMeterUsageText;
            set
            {
                // The usage is either derived from CurMeterValue or typed or loaded directly. A
                // later change to CurMeterValue overwrites a typed usage. Unparsable text gives
                // null, which Ok rejects.
                if (SetProperty(ref _curMeterUsageText, value))
                {
                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double dblValue))
                    {
                        CurMeterUsage = dblValue;
                    }
                    else
                    {
                        CurMeterUsage = null;
                    }
                }
            }
        }

        /// <summary>
        /// 당월사용량
        /// </summary>
        public double? CurMeterUsage
        {
            get => _curMeterUsage;
            set => SetProperty(ref _curMeterUsage, value);
        }

        /// <summary>
        /// 전월사용량
        /// </summary>
        public double? PreMeterUsage
        {
            get => _preMeterUsage;
            set => SetProperty(ref _preMeterUsage, value);
        }

        /// <summary>
        /// 첨부파일
        /// </summary>
        public FileInfoViewModel AttatchedFile
        {
            get => _attatchedFile;
            set => SetProperty(ref _attatchedFile, value);
        }

        /// <summary>
        /// 선택된 수기검침 정보
        /// </summary>
        public MeteringResultItemDtoViewModel SelectedManualMeteringResultItem
        {
            get => _selectedManualMeteringResultItem;
            set => SetProperty(ref _selectedManualMeteringResultItem, value);
        }

        /// <summary>
        /// 대상 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get => _targetSuyonggaInfo;
            set => SetProperty(ref _targetSuyonggaInfo, value);
        }

        /// <summary>
        /// 수기검침 등록 정보
        /// </summary>
        public MeteringResultItemDtoViewModel MeteringResultItem
        {
            get => _meteringResultItem;
            set => SetProperty(ref _meteringResultItem, value);
        }

        /// <summary>
        /// 수기검침 조회인자
        /// </summary>
        public MeteringResultItemDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// 편집모드 토글 커맨드
        /// </summary>
        public ICommand EditModeToggleCommand
        {
            // Created once on first access. CanEditModeToggle always returns true, so the command
            // is always enabled.
            get => _editModeToggleCommand ??= new RelayCommand<object>(OnEditModeToggle, CanEditModeToggle);
        }

        /// <summary>
        /// 사진 보기 구현
        /// </summary>
        public IAsyncRelayCommand<object?> PhotoShowCommand
        {
            // Also set as FileShowCommand on every file section built by
            // InitAttatchedFileSectionVM, so the show action in the photo section lands in
            // OnPhotoShow.
            get => _photoShowCommand ??= new AsyncRelayCommand<object?>(OnPhotoShow, CanPhotoShow);
        }

        /// <summary>
        /// 취소 토큰 소스
        /// </summary>
        private CancellationTokenSource? _cts = null;

        public override bool CanManualView(object obj)
            => base.CanManualView(obj);

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the web manual overlay for this screen, using this dialog's ManualLinkUrl.
            IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, null, false, null, MenuType.수기검침내역등록, this.ManualLinkUrl, caller: nameof(OnManualView));
        }

        /// <summary>
        /// 수정 모드 토글 커맨드 가능 여부
        /// </summary>
        public bool CanEditModeToggle(object obj)
            => true;

        /// <summary>
        /// 수정 모드 토글 커맨드
        /// </summary>
        public async void OnEditModeToggle(object obj)
        {
            // Only switches to MODIFY. The title, buttons and photo restore all come from the
            // EditMode setter.
            try
            {
                if (this.CanEditModeToggle(obj) == true)
                {
                    LogUtil.AddLog($"정보수정 토글 : (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    EditMode = EditModeType.MODIFY;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public bool CanPhotoShow(object obj) => true;

        public async Task OnPhotoShow(object? obj)
        {
            try
            {
                if (CanPhotoShow(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"사진 보기:");

                // The selection is read from the dialog's section now and looked up again by
                // FileKey once the viewer section exists.
                var selectedItem = AttatchedInputSectionVM.SelectedFileItem;
                string fileKey = selectedItem?.FileKey;
                string selectedCustomKey = selectedItem?.CustomKey;

                //VM 만들기
                var suyonggaPhotoImageShow = InitAttatchedFileSectionVM();
                // The viewer gets its own section from the same factory, so it has the same slot
                // count. Downloads are turned on and checkboxes turned off.
                suyonggaPhotoImageShow.IsFileDownloadEnabled = true;
                suyonggaPhotoImageShow.IsFileCheckEnabled = false;
                suyonggaPhotoImageShow.IsFileCheckAllEnabled = false;
                // Copies items by position: each item of the dialog's section replaces the slot at
                // the same index in the viewer section. ReplaceFileItem takes the incoming item
                // first and the slot to replace second, as in the EditMode setter. ElementAt needs
                // the viewer to have at least as many slots, which holds while both come from
                // InitAttatchedFileSectionVM.
                for (int i = 0; i < AttatchedInputSectionVM.FileRawDataList.Count(); i++)
                {
                    var newItem = suyonggaPhotoImageShow.FileRawDataList.ElementAt(i);
                    var oldItem = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                    suyonggaPhotoImageShow.ReplaceFileItem(oldItem, newItem);
                }

                // Finds the selection again inside the viewer's list by FileKey, so the overlay
                // opens on that photo. The result is null when nothing was selected or no key
                // matches.
                selectedItem = selectedItem == null ? null : suyonggaPhotoImageShow.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);

                //팝업창 띄우기
                await IOverlayExtension.RequestMenu(Overlay, MenuType.IMAGE_VIEW, suyonggaPhotoImageShow, false, null, MenuType.수기검침내역등록, selectedItem, caller: nameof(OnPhotoShow));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public override async void Ok(object obj)
        {
            // errorLog is written inside the progress lambda and read after it returns, so it is
            // declared outside the try.
            string errorLog = null;
            try
            {
                LogUtil.AddLog($" {OkContents}", LogType.DEBUG);

                // This one timestamp is used for the NEW-mode range check, the header, the
                // register time and the user stamps on the record and the photo.
                var regiDateTime = DateTime.Now;
                // The checks run in order; the first one that fails shows an alert and returns
                // without saving. Missing keys are reported before any input errors.
                if (MeteringResultItem == null)
                {
                    DialogManager.Alert(Overlay, $"{Res.common_InputIsNullOrEmpty}");
                    return;
                }

                string suyPkMain = MeteringResultItem.SuyPkMain;
                if (string.IsNullOrWhiteSpace(suyPkMain))
                {
                    DialogManager.Alert(Overlay, $"수용가 메인 키가 없습니다!");
                    return;
                }

                string onsiteGumchimKey = MeteringResultItem.OnsiteGumchimKey;
                if (string.IsNullOrWhiteSpace(onsiteGumchimKey))
                {
                    DialogManager.Alert(Overlay, $"수기검침 키가 없습니다!");
                    return;
                }

                DateTime meterDate = MeterDate;
                // An unset date is represented by UnixEpoch (see UpdateMeteringResult), so any
                // date on or before it counts as not entered.
                if (meterDate <= DateTime.UnixEpoch)
                {
                    DialogManager.Alert(Overlay, $"검침일을 입력하세요!");
                    return;
                }

                if (this.EditMode == EditModeType.NEW)
                {
                    // Compares the current time, not MeterDate, with the allowed range. For
                    // example, if Begin is the 5th at 00:00 and End is the 10th at 00:00, saving
                    // on the 10th at 09:00 is rejected. Whether the last day counts in full
                    // depends on the time part of DateTimeRangeEnd.
                    if (regiDateTime < DateTimeRangeBegin || regiDateTime > DateTimeRangeEnd)
                    {
                        DialogManager.Alert(Overlay, $"{DateTimeRangeBegin.ToString("MM월dd일")} ~ {DateTimeRangeEnd.ToString("MM월dd일")}에 수기등록이 가능합니다.\r\n날짜를 확인해주세요.");
                        return;
                    }
                }

                var meteringCodeSelected = MeteringCodeSelected;
                // A dummy code entry counts as no selection.
                if (meteringCodeSelected == null || meteringCodeSelected.IsDummy == true)
                {
                    DialogManager.Alert(Overlay, $"검침코드를 선택하세요!");
                    return;
                }

                // Zero is accepted, but negative or unparsed values are rejected. A usage derived
                // from the values is never negative, whereas a typed usage can be, which is why
                // both are checked.
                if (CurMeterValue == null || CurMeterValue.Value < 0.0)
                {
                    DialogManager.Alert(Overlay, $"당월지침값을 입력하세요!");
                    return;
                }
                if (CurMeterUsage == null || CurMeterUsage.Value < 0.0)
                {
                    DialogManager.Alert(Overlay, $"당월사용량을 입력하세요!");
                    return;
                }

                // The length limits apply only when the section reports that contents exist.
                if (this.ContentsInputSectionVM.IsContentsExists == true)
                {
                    if (this.ContentsInputSectionVM.ContentsMaxLength < this.ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"검침사유: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {this.ContentsInputSectionVM.ContentsMaxLength}");
                        return;
                    }

                    if (this.ContentsInputSectionVM.ContentsMinLength > this.ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"검침사유: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {this.ContentsInputSectionVM.ContentsMinLength}");
                        return;
                    }
                }

                // Requires a file section whose list is non-empty and whose FileItemCount is above
                // zero.
                if (AttatchedInputSectionVM == null
                    || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() == true
                    || AttatchedInputSectionVM.FileItemCount <= 0)
                {
                    DialogManager.Alert(Overlay, $"{Res.common_NoSelectedPhotos}");
                    return;
                }

                var confirmResult = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={confirmResult}");
                // The result is compared with Yes explicitly, so closing the confirm box or any
                // other answer leaves the dialog open with nothing saved.
                if (confirmResult != null && confirmResult == DialogReturnType.YES)
                {
                    // Only NEW gets a new RegisterDateTime. MODIFY keeps the original one that
                    // LoadAsync copied from the selected record.
                    MeteringResultItem.EditMode = EditMode;
                    long onsiteGumchimId = MeteringResultItem.OnsiteGumchimId;
                    RequestTitleSectionVM.RegisterDate = regiDateTime;
                    if (EditMode == EditModeType.NEW)
                    {
                        MeteringResultItem.RegisterDateTime = regiDateTime;
                    }
                    MeteringResultItem.MeteringDateTime = MeterDate;
                    // Stores the month number without padding, so a March date gives "3".
                    MeteringResultItem.GumchimMonth = $"{MeterDate.Month}";
                    MeteringResultItem.GumchimCd = MeteringCodeSelected?.MstCode;
                    MeteringResultItem.GumchimCodeInfo = MeteringCodeSelected;
                    MeteringResultItem.NotificationMonth = this.NotificationMonth;
                    MeteringResultItem.PreMeteringValue = PreMeterValue;
                    MeteringResultItem.PreMeteringUsage = PreMeterUsage;
                    MeteringResultItem.MeteringValue = CurMeterValue;
                    MeteringResultItem.MeteringUsage = CurMeterUsage;
                    MeteringResultItem.ReasonOfManualMetering = ContentsInputSectionVM.Contents;

                    //첨부파일               
                    MeteringResultItem.EvidenceRegisterPhotoFileInfo = AttatchedInputSectionVM.FileRawDataList.FirstOrDefault();                    
                    // Only the first file slot is sent as the evidence photo. Its CustomKey is set
                    // to the record key so the photo belongs to this record, and in NEW its FileID
                    // is set to 0, just as OnsiteGumchimId is 0 for a new record.
                    if(MeteringResultItem.EvidenceRegisterPhotoFileInfo != null)
                    {
                        MeteringResultItem.EvidenceRegisterPhotoFileInfo.CustomKey = MeteringResultItem.OnsiteGumchimKey;

                        if (EditMode == EditModeType.NEW)
                        {
                            MeteringResultItem.EvidenceRegisterPhotoFileInfo.FileID = 0;
                        }

#pragma warning disable CS8604 // Null 가능성이 있는 참조 인수입니다.
                        MeteringResultItem.EvidenceRegisterPhotoFileInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, regiDateTime, UserInfo);
#pragma warning restore CS8604 // Null 가능성이 있는 참조 인수입니다.
                    }

                    // Stamps the record with the same user and timestamp as its photo.
                    MeteringResultItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, regiDateTime, UserInfo);

                    ///////////////////
                    // 진행 구현
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin);

                        progress?.Report($"수기검침 내역 등록");

                        // The result is checked at two levels: the transport QueryResult first,
                        // then ResultData.IsSuccess. A failure at either level leaves errorLog
                        // non-empty. If ErrorLog is blank on an application-level failure, a fixed
                        // message is used instead.
                        var queryResult = await MainVM.DataQueryMeterHistoryByManualMeterHistoryItemRegister(
                              MeteringResultItem,
                              true, true);
                        var qResult = queryResult.QueryResult;
                        if (qResult.IsSuccess)
                        {
                            if (queryResult.ResultData?.IsSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(queryResult.ErrorLog) ? "수기검침 등록에 실패했습니다." : queryResult.ErrorLog;
                            }
                            var result = queryResult.ResultData.Data;
                            LogUtil.AddLog($"result={result}");
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            // When ErrorLog is blank, the text starts with a line break followed
                            // by the code and reason. Otherwise a separator line goes between
                            // them; for example "timeout" becomes "timeout", a separator, then "-
                            // code(...)" and "- reason".
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog += $"\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery, true);
                    // On any error the dialog stays open with all inputs intact, so the user can
                    // retry; the finally block still clears the busy state.
                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    ////////////////////
                    // 상위화면 RELOAD
                    DataReloadRequestMessageWithTarget<MenuType> reloadMessage
                        = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.수기검침내역관리 }.Distinct().ToList(), MenuType.수기검침내역등록);
                    // The reload request goes to the management screen, with this screen as its
                    // source, before base.Ok runs.
                    MessagingService.SendMessage(reloadMessage);

                    // 종료
                    base.Ok(obj);
                }

                // Reached when the confirm answer was not Yes; nothing is saved and the dialog
                // stays open.
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.LogStr = "";
                this.IsBusy = false;
            }
            finally
            {
                // Runs on every exit, including the early returns from the checks, so the busy
                // state never stays on.
                this.LogStr = "";
                this.IsBusy = false;
            }
        }
        public override void Cancel(object obj)
        {
            // VIEW has nothing to lose, so it closes without asking.
            if (EditMode == EditModeType.VIEW)
            {
                base.Cancel(obj);
            }
            else
            {
                // In MODIFY a Yes switches back to VIEW, which reloads the inputs from the
                // selected record and restores the original photo. In NEW a Yes closes the dialog.
                // Any other answer leaves the dialog as it is.
                var confirmResult = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
                if (confirmResult != null && confirmResult == DialogReturnType.YES)
                {
                    if (EditMode == EditModeType.MODIFY)
                    {
                        this.EditMode = EditModeType.VIEW;
                    }
                    else
                    {
                        base.Cancel(obj);
                    }
                }
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 명시적 초기화(일반코드로드) - LoadEventArgs 사용 LoadAsync
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                this.IsBusy = true;

                CancellationTokenSource _cts = new CancellationTokenSource();

                // Both objects are new on each load, so no keys or values from an earlier load
                // reach a later save.
                MeteringResultItem = new();
                QueryParameterVM = new();

                // Only a MeteringResultItemDtoViewModel is loaded. Any other parameter sets
                // LogStr, which is shown after the header is updated.
                if (loadParam is MeteringResultItemDtoViewModel selectedItem)
                {
                    var now = DateTime.Now;

                    //초기화
                    InitSubInfo();

                    //처리기간(유효성검사)
                    if (selectedItem.MeterDateBaseBegin <= DateTime.UnixEpoch || selectedItem.MeterDateBaseBegin >= DateTime.MaxValue)
                    {
                        // A bound at or below UnixEpoch, or at MaxValue, counts as missing. Begin
                        // is then set to one month before now and End to one month after now; for
                        // example, loading on the 15th gives the 15th of the previous and the next
                        // month. The corrected value is written back into selectedItem itself.
                        DialogManager.Alert(Overlay, $"정례일 범위(시작) 오류:{selectedItem.MeterDateBaseBegin}\r\n- 정례일 범위를 확인하세요\r\n- 오늘 기준으로 앞/뒤 1개월로 재설정합니다");
                        selectedItem.MeterDateBaseBegin = now.AddMonths(-1);
                    }

                    if (selectedItem.MeterDateBaseEnd <= DateTime.UnixEpoch || selectedItem.MeterDateBaseEnd >= DateTime.MaxValue)
                    {
                        DialogManager.Alert(Overlay, $"정례일 범위(종료) 오류:{selectedItem.MeterDateBaseEnd}\r\n- 정례일 범위를 확인하세요\r\n- 오늘 기준으로 앞/뒤 1개월로 재설정합니다");
                        selectedItem.MeterDateBaseEnd = now.AddMonths(1);
                    }

                    // For NEW these bounds are the ones Ok checks. For other modes,
                    // QueryMeteringDateRangeAsync below replaces them.
                    DateTimeRangeBegin = selectedItem.MeterDateBaseBegin;
                    DateTimeRangeEnd = selectedItem.MeterDateBaseEnd;

                    //첨부파일
                    if (selectedItem.EvidenceRegisterPhotoFileInfo != null
                        && selectedItem.EvidenceRegisterPhotoFileInfo.IsDummy == false)
                    {
                        // The photo is copied only when it is real. When the record has none,
                        // AttatchedFile keeps whatever value it already had.
                        var newAttatchedFile = selectedItem.EvidenceRegisterPhotoFileInfo.DeepCopy();
                        AttatchedFile = newAttatchedFile;
                    }

                    // Must be set before EditMode further down, because the VIEW branch of the
                    // setter reads both this value and AttatchedFile.
                    SelectedManualMeteringResultItem = selectedItem;

                    TargetSuyonggaInfo = SelectedManualMeteringResultItem.TargetSuyongga;
                    string suyPkMain = TargetSuyonggaInfo.SuyonggaInfo?.SuyPkMain;
                    DateTime? meteringDateTime = SelectedManualMeteringResultItem.MeteringDateTime;
                    DateTime registerDateTIme = SelectedManualMeteringResultItem.RegisterDateTime;

                    MeteringResultItem.TargetSuyongga = SelectedManualMeteringResultItem.TargetSuyongga;
                    MeteringResultItem.SuyPkMain = SelectedManualMeteringResultItem.SuyPkMain;
                    MeteringResultItem.RegisterDateTime = registerDateTIme;
                    // This assignment runs the EditMode setter; in VIEW it fills every input from
                    // the selected record.
                    EditMode = selectedItem.EditMode;
                    MeteringResultItem.OnsiteGumchimId = selectedItem.OnsiteGumchimId;
                    MeteringResultItem.OnsiteGumchimKey = selectedItem.OnsiteGumchimKey;

                    QueryParameterVM.SuyPkMain = SelectedManualMeteringResultItem.SuyPkMain;
                    // NEW replaces the copied key and id with a new UUID key and id 0. It then
                    // awaits the fundamental-info query directly, without the debounce, using the
                    // current time to fill NotificationMonth and the previous reading and usage.
                    if (selectedItem.EditMode == EditModeType.NEW)
                    {
                        MeteringResultItem.OnsiteGumchimKey = Util.CreateUniqueKeyOnUUID();
                        MeteringResultItem.OnsiteGumchimId = 0;

                        QueryParameterVM.MeteringDateTime = DateTime.Now;
                        await QueryAsync(QueryParameterVM);
                    }
                    else
                    {
                        // Outside NEW, a missing query date becomes now, and only the allowed
                        // range is queried, using the register date. The previous values then come
                        // from the record, through the VIEW refill.
                        QueryParameterVM.MeteringDateTime = SelectedManualMeteringResultItem.MeteringDateTime;
                        if (QueryParameterVM.MeteringDateTime == default
                            || QueryParameterVM.MeteringDateTime <= DateTime.UnixEpoch)
                        {
                            QueryParameterVM.MeteringDateTime = DateTime.Now;
                        }

                        await QueryMeteringDateRangeAsync(registerDateTIme);
                    }
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // Also runs when the parameter had the wrong type; TargetSuyonggaInfo is then null
                // or left over from an earlier load. base.LoadAsync is called only after this and
                // the error report.
                UpdateRequestTitleSection(TargetSuyonggaInfo);

                /////////////////
                // 최종결과 보고
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                //최종
                await base.LoadAsync(loadParam, caller);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // LogStr is cleared so the next operation starts with no leftover message, and it
                // ends as null.
                this.LogStr = "";
                this.IsBusy = false;
                this.LogStr = null;
            }
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Ignores its argument and replays the LoadParam held by the base class.
            await base.ReLoadAsync(this.LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base call, so this instance is the service Ok uses for the reload
            // message.
            this.MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            // Releases this dialog's members before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Guarded by disposedValue and disposing; base.Dispose always runs last. The photo
            // copy and the section VMs that have Dispose are released before their references are
            // cleared.
            if (disposedValue == false && disposing)
            {
                AttatchedFile?.Dispose();
                AttatchedFile = null;
                TargetSuyonggaInfo = null;
                SelectedManualMeteringResultItem = null;
                MeteringResultItem = null;
                ContentsInputSectionVM = null;
                RequestTitleSectionVM?.Dispose();
                RequestTitleSectionVM = null;

                if (AttatchedInputSectionVM != null)
                {
                    AttatchedInputSectionVM.Dispose();
                    AttatchedInputSectionVM = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 범용, 조회 공통 구현 - MVVM 원칙에 따라 View 객체를 참조하지 않고 프로토콜 인자를 generic으로 사용 
        /// </summary>
        public async Task QueryAsync(object loadParam, CancellationToken token = default)
        {
            try
            {
                // Cleared so any message shown below belongs only to this query.
                LogStr = "";

                if (loadParam is MeteringResultItemDtoViewModel queryParam)
                {
                    // A failed check throws into the general catch, which only logs it; no alert
                    // is shown. ThrowIfNull on the nullable MeteringDateTime fails when it has no
                    // value.
                    ArgumentNullException.ThrowIfNull(queryParam);
                    ArgumentNullException.ThrowIfNull(queryParam.MeteringDateTime);
                    if (string.IsNullOrWhiteSpace(queryParam.SuyPkMain))
                    {
                        throw new ArgumentNullException(nameof(queryParam.SuyPkMain));
                    }

                    IsBusy = true;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin);

                        // The token is checked before and after the server call. A query cancelled
                        // while waiting on the server throws before it writes any field, so a
                        // superseded date cannot overwrite results from a newer one.
                        token.ThrowIfCancellationRequested();

                        var personQueryResult = await MainVM.DataQueryMeterHistoryByManualMeterHistoryFundamentalInfo(
                            queryParam,
                            true, true);
                        token.ThrowIfCancellationRequested();

                        var qResult = personQueryResult.QueryResult;
                        if (qResult.IsSuccess)
                        {
                            var result = personQueryResult.ResultData;
                            if (result == null)
                            {
                                LogStr = $"조회 성공, 결과 없음";
                            }
                            else
                            {
                                // Only these three fields are updated. CurMeterUsage is not
                                // recomputed against the new PreMeterValue until CurMeterValue
                                // changes.
                                NotificationMonth = result.NotificationMonth;
                                PreMeterValue = result.PreMeteringValue;
                                PreMeterUsage = result.PreMeteringUsage;
                            }
                        }
                        else
                        {
                            LogStr = qResult.ErrorLog;
                        }

                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery, true);
                }
                else
                {
                    string str = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{str}";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n" + str;
                    }
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;

                return;
            }
            catch (OperationCanceledException ex)
            {
                // 취소 요청 시 예외처리
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
            finally
            {
                // A cancelled query leaves IsBusy alone, so the newer query that cancelled it
                // keeps control of the busy state.
                if (!token.IsCancellationRequested)
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// 조회 인자값 변경 완료후, 지연시간 후 일괄 호출 Wrapper 
        /// </summary>
        private async Task QueryAsyncWrapper(object loadParam)
        {
            // 이전 작업 취소
            _cts?.Cancel();
            // Each call cancels and disposes the previous source and makes a new one. For example,
            // three date changes 100 ms apart cancel the first two during the 250 ms delay, and
            // only the third queries, 250 ms after the last change.
            _cts?.Dispose();
            _cts = new CancellationTokenSource();

            var token = _cts.Token;

            // QueryAsync catches its own cancellation, so the empty catch below only receives a
            // cancellation raised during the delay.
            try
            {
                // 지연 호출
                await Task.Delay(250, token);

                // 마지막 요청만 실행됨
                await QueryAsync(QueryParameterVM, token);
            }
            catch (OperationCanceledException)
            {
                // 디바운싱 중 취소 예외 처리
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Asks the server for the allowed range around the base date; LoadAsync passes the
        /// register date. On success the range is replaced, and a missing result sets both ends to
        /// UnixEpoch. On failure the previous range stays and the error is shown.
        /// </summary>
        public async Task QueryMeteringDateRangeAsync(DateTime? baseDateTime)
        {
            string errorLog = null;
            try
            {
                errorLog = null;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report("수기검침 정례일 범위 조회");

                    var queryResult = await MainVM.DataQueryMeterHistoryByManualMeterHistoryMeteringDateRangeInfo(
                          baseDateTime, false);
                    var qResult = queryResult.QueryResult;
                    if (qResult.IsSuccess)
                    {
                        var result = queryResult.ResultData;
                        LogUtil.AddLog($"result={result}");
                        // The UnixEpoch fallback affects saving only through the range check in
                        // Ok, which applies to NEW alone, while LoadAsync calls this method only
                        // outside NEW.
                        DateTimeRangeBegin = result?.FromDateTime ?? DateTime.UnixEpoch;
                        DateTimeRangeEnd = result?.ToDateTime ?? DateTime.UnixEpoch;
                    }
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog += $"\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                        }
                    }

                    progress?.Report(Res.common_End);
                }, Res.common_OnQuery, true);
                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// 요청 타이틀 섹션 업데이트
        /// </summary>
        /// <param name="suyonggaInfo">대상 수용가 정보</param>
        private void UpdateRequestTitleSection(SuyonggaTotalInfoDtoViewModel? suyonggaInfo = null)
        {
            // The header date is the time of loading; Ok overwrites it with the save time. The
            // user line has the form "Organization / OrganizationSub / UserName (UserID) /
            // (phone)".
            RequestTitleSectionVM.RegisterDate = DateTime.Now;
            var uInfo = MainVM.AppConfig.UserInfo;
            RequestTitleSectionVM.User = $"{uInfo.Organization} / {uInfo.OrganizationSub} / {uInfo.UserName} ({uInfo.UserID}) / ({uInfo.DepartmentPhoneNumber})";
            RequestTitleSectionVM.TargetSectionItem1 = suyonggaInfo?.SuyonggaInfo?.SuyName;
            RequestTitleSectionVM.TargetSectionItem2 = suyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;
            RequestTitleSectionVM.TargetSectionItem3 = suyonggaInfo?.SuyonggaInfo?.SuyAddr1;

            // Items 5 and 6 each hold a company name plus " / " and the manager text. The manager
            // text always contains parentheses, so the suffix is added whenever the company info
            // exists, even with empty manager fields. Missing info leaves the item null.
            var remoteUnitInfo = suyonggaInfo?.RemoteUnitAsCompanyInfo;
            var meterUnitInfo = suyonggaInfo?.MeterUnitAsCompanyInfo;
            string remoteUnitName = null, remoteUnitManagerName = null; //원격검침 담당 업체 정보 구성
            string meterUnitName = null, meterUnitManagerName = null;   //계량업체 담당 업체 정보 구성

            if (remoteUnitInfo != null)
            {
                remoteUnitName = remoteUnitInfo.CompanyName;
                remoteUnitManagerName = $"{remoteUnitInfo.ManagerName} ({remoteUnitInfo.ManagerDepartment} {remoteUnitInfo.ManagerPhoneNumber})";
            }

            RequestTitleSectionVM.TargetSectionItem5 = remoteUnitName;
            if (string.IsNullOrWhiteSpace(remoteUnitManagerName) == false)
            {
                RequestTitleSectionVM.TargetSectionItem5 += $" / {remoteUnitManagerName}";
            }

            remoteUnitName = null;
            remoteUnitManagerName = null;

            if (meterUnitInfo != null)
            {
                meterUnitName = meterUnitInfo.CompanyName;
                meterUnitManagerName = $"{meterUnitInfo.ManagerName} ({meterUnitInfo.ManagerDepartment} {meterUnitInfo.ManagerPhoneNumber})";
            }

            RequestTitleSectionVM.TargetSectionItem6 = meterUnitName;
            if (string.IsNullOrWhiteSpace(meterUnitManagerName) == false)
            {
                RequestTitleSectionVM.TargetSectionItem6 += $" / {meterUnitManagerName}";
            }
        }

        /// <summary>
        /// Returns false for a null record and leaves every input untouched. Otherwise it copies
        /// the record into the inputs and returns true.
        /// </summary>
        private bool UpdateMeteringResult(MeteringResultItemDtoViewModel meteringResultItem)
        {
            if (meteringResultItem == null)
            {
                return false;
            }

            NotificationMonth = meteringResultItem.NotificationMonth;
            // A missing date becomes UnixEpoch, which Ok treats as a date that was not entered.
            MeterDate = meteringResultItem.MeteringDateTime ?? DateTime.UnixEpoch;
            // A blank code keeps the current selection. A code with no match in MeteringCodeList
            // sets the selection to null.
            if (string.IsNullOrWhiteSpace(meteringResultItem.GumchimCd) == false)
            {
                MeteringCodeSelected = MeteringCodeList.FirstOrDefault(i => i.MstCode == meteringResultItem.GumchimCd);
            }
            // PreMeterValue is set before CurMeterValueText so that the derived usage uses this
            // record's previous reading. CurMeterUsageText then replaces it with the stored usage;
            // for example, previous 100, current 130 and stored usage 25 first derive "30", which
            // is then overwritten with "25".
            PreMeterValue = meteringResultItem.PreMeteringValue;
            CurMeterValueText = meteringResultItem.MeteringValue?.ToString();
            CurMeterUsageText = meteringResultItem.MeteringUsage?.ToString();
            if (ContentsInputSectionVM != null)
            {
                ContentsInputSectionVM.Contents = meteringResultItem.ReasonOfManualMetering;
            }

            return true;
        }

        private FileItemsViewModel InitAttatchedFileSectionVM()
        {
            // Used by the constructor and by OnPhotoShow. Builds a section with one photo slot
            // that is read-only and show-only; EditMode or OnPhotoShow change these flags
            // afterwards.
            var now = DateTime.Now;

            //첨부파일 섹션 초기화
            var suyPhotoSectionTitle = "첨부사진";
            int suyPhotoCount = 1;
            var suyPhotoPlaceHolders = placeHolders;
            var suyPhotoPlaceHoldersMarked = placeHoldersMarked;
            // With no MainVM, file size shrinking stays on.
            var suyPhotoFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

            FileItemsViewModel vm = new FileItemsViewModel(false, true, false, true, suyPhotoCount, suyPhotoPlaceHolders, suyPhotoPlaceHoldersMarked, true, null, false, suyPhotoFileSizeShrinkDisabled, this)
            {
                Title = suyPhotoSectionTitle,
                IsConstraintGuideEnabled = false,
                IsReadOnly = true,
                IsFileDownloadEnabled = false,
                IsFileCheckAllEnabled = false,
                IsFileCheckEnabled = false,
                IsFileShowEnabled = true,
                FileShowCommand = PhotoShowCommand,
            };
            // Each slot is stamped with the current user and time when it is created; Ok stamps
            // the evidence photo again on save.
            foreach (var file in vm.FileRawDataList)
            {
                file.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
            }

            return vm;
        }
        private void InitSubInfo()
        {
            // Resets the inputs for each load. If the value text changes, clearing it sets
            // CurMeterValue to null, which derives the usage "0" because both values are now 0.
            // The final CurMeterUsageText = null then clears that back to null; in the reverse
            // order the usage would end as "0".
            var now = DateTime.Now;

            NotificationMonth = default;
            // Starts on today's date; the setter queries only when its QueryParameterVM, IsLoaded
            // and mode conditions hold.
            MeterDate = now;
            MeteringCodeSelected = null;
            PreMeterValue = null;
            CurMeterValueText = null;
            CurMeterUsageText = null;
        }
    }
}
