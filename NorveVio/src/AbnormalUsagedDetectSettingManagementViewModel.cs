// File: ViewModels/화면구분/060.유지관리/이상사용량감지기준설정관리/AbnormalUsagedDetectSettingManagementViewModel.cs
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// Dialog view model that pairs a paged history of criteria records with an editable list of
    /// per-type criteria items. Picking a history record reloads the item list from that record's
    /// stored detail. Ok writes the edited text fields into value fields and saves them. Edit mode
    /// switches the dialog buttons and the date label shown for the selection.
    /// </summary>
    public class AbnormalUsagedDetectSettingManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Starting text of Description; it is returned until something assigns the property.
        /// </summary>
        private string _description = "이상 사용량 감지기준 설정관리 설명문";

        /// <summary>
        /// Builds a blank criteria list with one item per AbnormalUsedType in two display groups.
        /// It then creates the history list VM, hooks its events and starts its first page load.
        /// parentViewModel goes to the base constructor unchanged.
        /// </summary>
        public AbnormalUsagedDetectSettingManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사용량/지침 이상 감지기준 설정관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            this.TitleText = "사용량/지침 이상 감지기준 설정관리";
            // Captured once, so every blank item built below carries the same DML timestamp.
            var nowTimeString = DateTime.Now;

            var criteriaItemList = new List<AbnormalUsageCriteriaItemRecordDtoViewModel>();

            // Takes enum values whose display GROUPNAME is "누수추정 이상" and orders them by their
            // DESCRIPTION string. This group is added first, so its rows come before the second
            // group's.
            var normalDetect = Enum.GetValues<AbnormalUsedType>()
                       .Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상")
                       .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

            // If no enum value carries this group name, nothing is added and the list holds only
            // the second group.
            if (normalDetect.IsNullOrEmpty() == false)
            {
                foreach (var item in normalDetect)
                {
                    var data = new AbnormalUsageCriteriaItemRecordDtoViewModel();
                    // Each blank item is stamped with the current user's ID, sequence ID and the
                    // shared timestamp before its type is set.
                    data.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTimeString, UserInfo);
                    data.AbnormalUsedType = item;
                    criteriaItemList.Add(data);
                }
            }

            // The same build for the "사용량/지침 이상" group, appended after the first group. Enum
            // values whose group name matches neither string never get a row.
            var checkDetect = Enum.GetValues<AbnormalUsedType>()
                       .Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상")
                       .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

            if (checkDetect.IsNullOrEmpty() == false)
            {
                foreach (var item in checkDetect)
                {
                    var data = new AbnormalUsageCriteriaItemRecordDtoViewModel();
                    data.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTimeString, UserInfo);
                    data.AbnormalUsedType = item;
                    criteriaItemList.Add(data);
                }
            }
            // Assigned through the property so AbnormalUsageCriteriaItemCount is computed from
            // this list at the same time.
            AbnormalUsageCriteriaItemList = criteriaItemList;

            // Kept for later: QueryAsync passes it as the parameter of the first-page request it
            // builds for the history list.
            QueryParameterVM = new MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel(this);

            // Guards the wiring below so it runs only when no list VM exists yet.
            if (AbnormalUsageCriteriaItemRecordDefaultListVM == null)
            {
                // Hides the title, shows each row by its RecordKey and turns designated pagination
                // off. MainVM's history query is used as the page query, so the list VM fetches
                // its own pages.
                AbnormalUsageCriteriaItemRecordDefaultListVM =
                    new ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>(this)
                    {
                        IsTitleVisible = false,
                        GetItemDisplayNameDelegate = (AbnormalUsageCriteriaItemRecordDefaultDtoViewModel item) => item.RecordKey,
                        IsDesignatedPaginationEnabled = false,
                        PageQueryDelegate = MainVM.DataQueryMaintenanceManagementAbnormalUsageCriteriaHistory
                    };
                // Keeps a record when the list's SearchKeyword is blank or occurs anywhere in
                // RecordRegisterUser, compared after ToLower on both sides. For example, keyword
                // "AB" keeps a user "xaby". Objects that are not records always pass.
                AbnormalUsageCriteriaItemRecordDefaultListVM.Filter = obj =>
                {
                    if (obj is AbnormalUsageCriteriaItemRecordDefaultDtoViewModel item)
                    {
                        var keyword = AbnormalUsageCriteriaItemRecordDefaultListVM.SearchKeyword;
                        return string.IsNullOrWhiteSpace(keyword) || item.RecordRegisterUser.ToLower().Contains(keyword.ToLower());
                    }
                    return true;
                };
                // The list VM is initialised before its load starts. The load is fire-and-forget,
                // so the constructor returns before data arrives; results reach this class only
                // through the events hooked below.
                AbnormalUsageCriteriaItemRecordDefaultListVM.InitiaizeVM();
                _ = AbnormalUsageCriteriaItemRecordDefaultListVM.LoadAsync();
                // Handlers are attached through WeakEventManager by event name, so the list VM
                // holds no strong reference to this dialog. Each name must match an event on the
                // list VM type. Dispose(bool) removes every handler with the same type arguments
                // and name.
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, RunResultEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, EventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemSelectionChanged", ItemSelectionChanged);
                // ItemCheckedChanged reuses the selection-changed argument type, so its manager is
                // closed over the same generic arguments as ItemSelectionChanged.
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // Seeds the selection from whatever the list VM has selected right now, or null if
                // nothing is. The property setter then builds the date label.
                SelectedAbnormalUsageCriteriaItemRecordDefault = AbnormalUsageCriteriaItemRecordDefaultListVM.SelectedItem?.Payload;
            }
        }

        /// <summary>
        /// MainVM
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        /// <summary>
        /// 유저정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 쿼리 파라메터
        /// </summary>
        public MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel QueryParameterVM
        {
            // Created once in the constructor and used as the query parameter of the first-page
            // request in QueryAsync.
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel _queryParameterVM;

        /// <summary>
        /// 쿼리 파라메터
        /// </summary>
        public PaginationQueryItemViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            // Set by QueryAsync to the first-page request. ItemsLoaded replaces it with the list
            // VM's PageQueryDelegateParameter whenever that is non-null.
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        private PaginationQueryItemViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// ItemsControl용 VM
        /// </summary>
        public ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel> AbnormalUsageCriteriaItemRecordDefaultListVM
        {
            // History list of criteria records. OnEditMode reads its Items and RawItems, and
            // QueryAsync drives its PageQueryCommand.
            get => _abnormalUsageCriteriaItemRecordDefaultListVM;
            set => SetProperty(ref _abnormalUsageCriteriaItemRecordDefaultListVM, value);
        }
        private ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel> _abnormalUsageCriteriaItemRecordDefaultListVM;

        /// <summary>
        /// 선택된 항목
        /// </summary>
        public AbnormalUsageCriteriaItemRecordDefaultDtoViewModel SelectedAbnormalUsageCriteriaItemRecordDefault
        {
            get => _selectedAbnormalUsageCriteriaItemRecordDefault;
            set
            {
                // The label is rebuilt only when a different record is assigned. Re-assigning the
                // same record leaves the current text as it is.
                if (SetProperty(ref _selectedAbnormalUsageCriteriaItemRecordDefault, value))
                {
                    // Clearing the selection clears the label too.
                    if (_selectedAbnormalUsageCriteriaItemRecordDefault == null)
                        SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = null;
                    else
                    {
                        var info = "설정변경일시: ";
                        var data = _selectedAbnormalUsageCriteriaItemRecordDefault.RecordRegisterDate;
                        // While editing, the label shows the current time instead of the record's
                        // change date; Ok stamps saved items with DateTime.Now. Either way the
                        // date is formatted yyyy-MM-dd HH:mm.
                        if (IsEditMode)
                        {
                            info = "현재시간(설정 수정 중): ";
                            data = DateTime.Now;
                        }

                        SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = $"{info}{data:yyyy-MM-dd HH:mm}";
                    }
                }
            }
        }
        private AbnormalUsageCriteriaItemRecordDefaultDtoViewModel _selectedAbnormalUsageCriteriaItemRecordDefault;

        /// <summary>
        /// 선택된 항목 설명
        /// </summary>
        public string SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay
        {
            // Label text for the selection. It is written by the selection setter, the IsEditMode
            // setter, OnEditMode and Cancel.
            get => _selectedAbnormalUsageCriteriaItemRecordDefaultDisplay;
            set => SetProperty(ref _selectedAbnormalUsageCriteriaItemRecordDefaultDisplay, value);
        }
        private string _selectedAbnormalUsageCriteriaItemRecordDefaultDisplay;

        /// <summary>
        /// 설명
        /// </summary>
        public string Description
        {
            // Description text exposed for binding; it starts with the value set on the field.
            get => _description;
            set => SetProperty(ref _description, value);
        }

        /// <summary>
        /// 수정모드 On/Off
        /// </summary>
        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                // Runs only on a real change. Entering edit mode labels the buttons "저장"/"취소" and
                // shows Ok. Leaving labels both "닫기" and hides Ok.
                if (SetProperty(ref _isEditMode, value))
                {
                    var info = "설정변경일시: ";
                    // Uses the selected record's change date, or the current time when nothing is
                    // selected, such as the first setup on an empty history.
                    var data = SelectedAbnormalUsageCriteriaItemRecordDefault?.RecordRegisterDate ?? DateTime.Now;
                    if (_isEditMode)
                    {
                        info = "현재시간(설정 수정 중): ";
                        OkContents = "저장";
                        CancelContents = "취소";
                        IsOkButtonVisible = true;
                        // On entering, the text pairs the edit label with the record's date.
                        // OnEditMode overwrites it with the current time once the user confirms.
                        SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = $"{info}{data:yyyy-MM-dd HH:mm}";
                    }
                    else
                    {
                        OkContents = "닫기";
                        CancelContents = "닫기";
                        IsOkButtonVisible = false;
                        // On leaving with no selected record the label is cleared rather than
                        // showing a date.
                        if (SelectedAbnormalUsageCriteriaItemRecordDefault != null)
                            SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = $"{info}{data:yyyy-MM-dd HH:mm}";
                        else
                            SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = null;
                    }
                }
            }
        }
        private bool _isEditMode;

        /// <summary>
        /// 이상 사용량 감지 기준
        /// </summary>
        public IEnumerable<AbnormalUsageCriteriaItemRecordDtoViewModel> AbnormalUsageCriteriaItemList
        {
            // Criteria items shown for editing. Every assignment in this class passes a List, and
            // Ok and Cancel iterate it in place.
            get => _abnormalUsageCriteriaItemList;
            set
            {
                // The count is refreshed only when a different sequence is assigned. A null or
                // empty sequence gives 0; otherwise Count() enumerates it.
                if (SetProperty(ref _abnormalUsageCriteriaItemList, value))
                {
                    if (_abnormalUsageCriteriaItemList.IsNullOrEmpty())
                        AbnormalUsageCriteriaItemCount = 0;
                    else
                        AbnormalUsageCriteriaItemCount = _abnormalUsageCriteriaItemList.Count();
                }
            }
        }
        private IEnumerable<AbnormalUsageCriteriaItemRecordDtoViewModel> _abnormalUsageCriteriaItemList;

        /// <summary>
        /// 이상 사용량 감지 기준 개수
        /// </summary>
        public int AbnormalUsageCriteriaItemCount
        {
            // Number of criteria rows, kept in step by the AbnormalUsageCriteriaItemList setter.
            get => _abnormalUsageCriteriaItemCount;
            set => SetProperty(ref _abnormalUsageCriteriaItemCount, value);
        }
        private int _abnormalUsageCriteriaItemCount;

        #region | Command |

        /// <summary>
        /// Created lazily on first read. CanEditMode makes the command unavailable while already
        /// editing.
        /// </summary>
        public ICommand EditModeCommand { get => _editModeCommand ?? (_editModeCommand = new RelayCommand<object>(OnEditMode, CanEditMode)); }
        private RelayCommand<object> _editModeCommand;

        /// <summary>
        /// Leaves the manual-view rule entirely to the base class.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, asks Overlay to open the MANUAL_WEB menu with ManualLinkUrl as
        /// its load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        /// <summary>
        /// Editing can start only from outside edit mode. OnEditMode checks this again itself, so a
        /// direct call while editing does nothing.
        /// </summary>
        private bool CanEditMode(object obj)
        {
            if (IsEditMode)
                return false;

            return true;
        }

        /// <summary>
        /// Picks one of three paths. An empty history enters edit mode at once. A history with no
        /// selection shows an alert. A selected record asks for confirmation first. Exceptions are
        /// caught and logged only, since this is async void.
        /// </summary>
        public async void OnEditMode(object obj)
        {
            try
            {
                if (CanEditMode(obj))
                {
                    LogUtil.AddLog($"설정수정:obj={obj}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    // With no history items there is no earlier setting to start from, so editing
                    // begins on the current item list without a prompt.
                    if (AbnormalUsageCriteriaItemRecordDefaultListVM.Items.IsNullOrEmpty())
                        IsEditMode = true;
                    else
                    {
                        // Items exist but none is selected: editing needs a base record, so the
                        // user is told to select one.
                        if (SelectedAbnormalUsageCriteriaItemRecordDefault == null)
                            DialogManager.Alert(Overlay, Res.common_NoSelectedItems);
                        else if (IsEditMode == false)
                        {
                            var alerMsg = "";
                            var lastData = SelectedAbnormalUsageCriteriaItemRecordDefault.RecordRegisterDate;
                            // Sorts RawItems by RecordRegisterDate and checks whether the last one
                            // is the selection, compared with ==. For example, with two records A
                            // older than B, selecting B gives the new-setting message and
                            // selecting A gives the "최종설정이 아닙니다" message. Among equal dates the
                            // stable sort makes the last in RawItems order the newest.
                            if (AbnormalUsageCriteriaItemRecordDefaultListVM.RawItems.OrderBy(i => i.RecordRegisterDate).LastOrDefault() == SelectedAbnormalUsageCriteriaItemRecordDefault)
                                alerMsg = $"'설정변경 일시: {lastData:yyyy-MM-dd HH:mm}'건에서 수정 후 설정하시겠습니까? \r\n-이상 사용량 감지기준 신규 설정";
                            else
                                alerMsg = $"'설정변경 일시: {lastData:yyyy-MM-dd HH:mm}'건에서 수정 후 설정하시겠습니까? \r\n-최종설정이 아닙니다";

                            // Shown with a warning icon. Only OK or YES continue; any other answer
                            // leaves edit mode off.
                            var confirm = DialogManager.Confirm(Overlay, alerMsg, iconType: MessageBoxIconType.WARN);
                            LogUtil.AddLog($"확인메시지 결과={confirm}");
                            if (confirm is DialogReturnType.OK or DialogReturnType.YES)
                            {
                                // The IsEditMode setter switches the buttons first. The lines
                                // below then replace its label with the current time.
                                IsEditMode = true;

                                var info = "설정변경일시: ";
                                var data = SelectedAbnormalUsageCriteriaItemRecordDefault.RecordRegisterDate;
                                if (IsEditMode)
                                {
                                    info = "현재시간(설정 수정 중): ";
                                    data = DateTime.Now;
                                }
                                SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = $"{info}{data:yyyy-MM-dd HH:mm}";
                            }
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs type, message and stack trace as one error entry; no dialog is shown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// After the save confirmation, stamps every item and, for items with IsUse set, copies
        /// their input text into value fields by type. It then saves the whole list and requests a
        /// reload. A non-numeric input stops at the alert before the save call. Items handled
        /// before the bad one keep their updated fields in memory.
        /// </summary>
        public override async void Ok(object obj)
        {
            var confirm = DialogManager.ConfirmSave(Overlay, "변경사항은 즉시 반영됩니다. 진행하시겠습니까? \r\n-이상 사용량 감지기준 설정확인");
            LogUtil.AddLog($"확인메시지 결과={confirm}");
            if (confirm is DialogReturnType.OK or DialogReturnType.YES)
            {
                // One timestamp for the whole batch, so every item saved together carries the same
                // change time.
                var nowTimeString = DateTime.Now;
                foreach (var item in AbnormalUsageCriteriaItemList)
                {
                    // Every item is stamped, whether or not it is in use.
                    item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTimeString, UserInfo, false);

                    if (item.IsUse)
                    {
                        // A blank Item2 keeps the existing ItemVlu2. Otherwise the text must parse
                        // with double.TryParse under the current culture: "1.5" becomes 1.5, while
                        // "abc" raises an alert and ends Ok.
                        double? item2 = item.ItemVlu2;
                        if (string.IsNullOrWhiteSpace(item.Item2) == false)
                        {
                            if (double.TryParse(item.Item2, out var parsed2) == false)
                            {
                                DialogManager.Alert(Overlay, $"입력값이 숫자가 아닙니다: {item.Item2}");
                                return;
                            }
                            item2 = parsed2;
                        }

                        // Item4 is parsed for every used item in the same way, so a non-numeric
                        // Item4 stops the save even for types that never read it.
                        double? item4 = item.ItemVlu4;
                        if (string.IsNullOrWhiteSpace(item.Item4) == false)
                        {
                            if (double.TryParse(item.Item4, out var parsed4) == false)
                            {
                                DialogManager.Alert(Overlay, $"입력값이 숫자가 아닙니다: {item.Item4}");
                                return;
                            }
                            item4 = parsed4;
                        }
                        // Maps the text inputs onto value fields per type. A type not listed keeps
                        // its value fields unchanged, apart from the DML stamp.
                        switch (item.AbnormalUsedType)
                        {
                            // CONTINUE fills ItemVlu1 and ItemVlu2, and fills ItemVlu3/ItemVlu4
                            // from Item3 and parsed Item4 only when UseActionArea is on. Otherwise
                            // it clears them to null.
                            case AbnormalUsedType.CONTINUE:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                if (item.UseActionArea)
                                {
                                    item.ItemVlu3 = item.Item3;
                                    item.ItemVlu4 = item4;
                                }
                                else
                                {
                                    item.ItemVlu3 = null;
                                    item.ItemVlu4 = null;
                                }
                                break;

                            // ZERO_USE copies Item1 to ItemVlu1 and the parsed Item2 to ItemVlu2.
                            case AbnormalUsedType.ZERO_USE:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            // ZERO_GUMCHIM, REFLUX, FIX_GUMCHIM and FIX_USE each keep their single
                            // input in ItemVlu3, not ItemVlu1.
                            case AbnormalUsedType.ZERO_GUMCHIM:
                                item.ItemVlu3 = item.Item1;
                                break;

                            case AbnormalUsedType.REFLUX:
                                item.ItemVlu3 = item.Item1;
                                break;

                            case AbnormalUsedType.FIX_GUMCHIM:
                                item.ItemVlu3 = item.Item1;
                                break;

                            case AbnormalUsedType.FIX_USE:
                                item.ItemVlu3 = item.Item1;
                                break;

                            // RECENT_MONTH_OVER and SAME_MONTH_OVER follow the ZERO_USE pattern:
                            // Item1 into ItemVlu1, parsed Item2 into ItemVlu2.
                            case AbnormalUsedType.RECENT_MONTH_OVER:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            case AbnormalUsedType.SAME_MONTH_OVER:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            // The two pattern types put Item1 into ItemVlu3 while the parsed Item2
                            // still goes to ItemVlu2.
                            case AbnormalUsedType.DA_PATTERN_OVER:
                                item.ItemVlu3 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            case AbnormalUsedType.HO_PATTERN_OVER:
                                item.ItemVlu3 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            // DISCORD_MAIN_PRIV uses ItemVlu1 and ItemVlu2, like ZERO_USE.
                            case AbnormalUsedType.DISCORD_MAIN_PRIV:
                                item.ItemVlu1 = item.Item1;
                                item.ItemVlu2 = item2;
                                break;

                            // The two OVER_USE types take only Item1, into ItemVlu1; ItemVlu2
                            // stays as it was.
                            case AbnormalUsedType.OVER_USE_DAY:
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
                // The save runs inside the progress wrapper under the "이상 사용량 감지 기준 설정" caption,
                // reporting begin and end text around the work.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");
                    string errorLog = null;

                    // The save is awaited, so it completes before the
                    // reload message is sent.
                    var result = await MainVM.DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteriaSave(AbnormalUsageCriteriaItemList);
                    // On failure edit mode stays on, so the edited values remain in the list for
                    // another try.
                    var queryResult = result.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        // Leaving edit mode first restores the close-only buttons before the
                        // results are examined.
                        IsEditMode = false;

                        var successList = result.ResultData.SuccessList;
                        var failList = result.ResultData.FailList;


                        // Success and failure counts come from the server result; each Count()
                        // enumerates its sequence.
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        if (failList.Any())
                        {
                            // A partial failure is reported through BeginInvoke, but the reload
                            // below is still requested.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // The target list holds only this menu, so the handler registered in
                        // InitMessaging reloads this dialog with the saved state.
                        var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.이상사용량감지기준설정관리 }.Distinct().ToList(),
                            MenuType.이상사용량감지기준설정관리);
                        base.MessagingService.SendMessage(message);
                    }
                    else
                    {
                        // Joins the call's ErrorLog, the result code with its display error code,
                        // and the reason on separate lines. The same text is logged and then shown
                        // in an alert.
                        errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        BeginInvoke(new System.Action(() => { DialogManager.Alert(Overlay, errorLog); }));
                    }

                    progress?.Report(Res.common_End ?? "");
                    return;
                }, "이상 사용량 감지 기준 설정", true);
            }
        }

        /// <summary>
        /// Outside edit mode this is the base cancel. In edit mode the user must confirm discarding
        /// the changes before the item list is restored.
        /// </summary>
        public override async void Cancel(object obj)
        {
            if (IsEditMode)
            {
                var confirm = DialogManager.Confirm(Overlay, "변경사항은 저장되지 않습니다. 진행하시겠습니까? \r\n-이상 사용량 감지기준 설정 창닫기 확인", iconType: MessageBoxIconType.WARN);
                LogUtil.AddLog($"확인메시지 결과={confirm}");
                if (confirm is DialogReturnType.OK or DialogReturnType.YES)
                {
                    // Leaving edit mode first switches the buttons back before the items are
                    // restored.
                    IsEditMode = false;

                    if (SelectedAbnormalUsageCriteriaItemRecordDefault != null)
                    {
                        // Fetches the selected record's stored items again, replacing the edited
                        // list in memory. It is awaited so the label is written after the list is
                        // back.
                        await QueryDetailAsync(SelectedAbnormalUsageCriteriaItemRecordDefault);

                        var info = "설정변경일시: ";
                        var data = SelectedAbnormalUsageCriteriaItemRecordDefault?.RecordRegisterDate ?? DateTime.Now;
                        // IsEditMode was just set to false, so the label keeps the change-date
                        // wording with the record's date.
                        if (IsEditMode)
                        {
                            info = "현재시간(설정 수정 중): ";
                        }

                        SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = $"{info}{data:yyyy-MM-dd HH:mm}";

                    }
                    else
                    {
                        // With no selected record there is nothing stored to reload, as in the
                        // first setup on an empty history. Only the IsUse flags are cleared; other
                        // typed values stay.
                        if (!AbnormalUsageCriteriaItemList.IsNullOrEmpty())
                        {
                            foreach (var item in AbnormalUsageCriteriaItemList)
                            {
                                item.IsUse = false;
                            }
                        }

                        SelectedAbnormalUsageCriteriaItemRecordDefaultDisplay = null;
                    }
                }
            }
            else
            {
                base.Cancel(obj);
            }
        }
        #endregion | Command |

        #region | 공통기능 처리 메서드 |

        /// <summary>
        /// '뷰모델 기본 생성시'에 뷰모델을 초기화한다.
        /// 1. 기본속성 초기화
        /// 2. 기본메세지 등록
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing of its own; the base does all of the initialisation.
            base.InitiaizeVM(caller);   // base의 속성으로 설정된 내용을 처리
        }

        /// <summary>
        /// '뷰모델 리로드 발생시'에 뷰모델이 데이터를 다시 로드한다.
        /// 1. 데이터 리로드
        /// 2. 뷰모델 리로드 비동기 메시지 처리
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // After the base load, QueryAsync fetches the current criteria items and then the
            // first history page.
            await base.LoadAsync(loadParam, caller); // 로드 파라메터가 넘어왔을때, 그 기준으로 로드

            await QueryAsync(QueryParameterVM);


        }

        /// <summary>
        /// Called by the reload message handler registered in InitMessaging.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes the LoadParam property rather than the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 뷰모델의 메시지처리를 초기화하고 기본 등록 처리를 수행
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // After the base setup, MessagingService is set to the shared MessagingManager. The
            // registrations below and the reload sent from Ok go through it.
            base.InitMessaging(caller);
            this.MessagingService = MessagingManager.Instance;

            // 데이터 리로드
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
                this, async (recipient, message) =>
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                    if ((message != null) && message.TargetList.Contains(MenuType.이상사용량감지기준설정관리))
                    {
                        await ReLoadAsync();
                    }
                }
            );

            // Registers for multi-item selection messages carrying history records. Dispose
            // unregisters it along with the reload message.
            this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel, MenuType>>(
                this, async (recipient, message) =>
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                    if (message != null)
                    {
                        var targets = message.TargetMenus;
                        var items = message.Items;

                        if (targets.Contains(MenuType.이상사용량감지기준설정관리))
                        {
                        }
                    }
                });
        }



        /// <summary>
        /// Disposes first, removing the event handlers and message registrations, and then lets the
        /// base finish destruction.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// When disposing and not yet disposed, removes all eight weak handlers added in the
        /// constructor and both message registrations. Each removal must use the same generic
        /// arguments and event name as its AddHandler call. The base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, EventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(AbnormalUsageCriteriaItemRecordDefaultListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            var sendUpdateNoti = SendUpdateNoti;
            base.OnCloseRequested();
        }
        #endregion | 공통기능 처리 메서드 |

        #region | 데이터 조회 |
        /// <summary>
        /// Runs two progress steps in order. The first reloads the current criteria items. The
        /// second requests the first history page. A non-empty LogStr is then shown, and the
        /// finally block clears LogStr and IsBusy on every path.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");
                    string errorLog = null;

                    var abnormalUsageCriteriaItemList = new List<AbnormalUsageCriteriaItemRecordDtoViewModel>();
                    // Asks for the current criteria with a null parameter rather than the history
                    // query parameter.
                    var originResult = await MainVM.DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteria(null);
                    var result = originResult.QueryResult;
                    if (result.IsSuccess)
                    {
                        // The converted items are lazy, so each group query below converts the
                        // server items anew. Items whose type is in neither group are dropped.
                        var datas = originResult.ResultData.Items.Select(i => i.ToAbnormalUsageCriteriaItemRecordDtoViewModel());
                        // Grouping and ordering match the constructor, so a reloaded list keeps
                        // the same row order as the blank one.
                        var itemSpecificalListLeakageSuspect = datas.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상")
                                                  .OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                        if (itemSpecificalListLeakageSuspect.IsNullOrEmpty() == false)
                            abnormalUsageCriteriaItemList.AddRange(itemSpecificalListLeakageSuspect);


                        var itemSpecificalListUsageFeeling = datas.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상")
                                                                  .OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

                        if (itemSpecificalListUsageFeeling.IsNullOrEmpty() == false)
                            abnormalUsageCriteriaItemList.AddRange(itemSpecificalListUsageFeeling);
                    }
                    else
                    {
                        errorLog = $"{originResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        BeginInvoke(new System.Action(() => { DialogManager.Alert(Overlay, errorLog); }));
                    }
                    // Assigned on both paths: after a failed query the list becomes empty and the
                    // count drops to 0.
                    AbnormalUsageCriteriaItemList = abnormalUsageCriteriaItemList;
                    progress?.Report(Res.common_End ?? "");
                    return;

                }, "이상 사용량 감지 기준 조회", true);

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");

                    _ = AbnormalUsageCriteriaItemRecordDefaultListVM?.CurrentPageIndex;
                    _ = AbnormalUsageCriteriaItemRecordDefaultListVM?.TotalPagesCount;
                    _ = AbnormalUsageCriteriaItemRecordDefaultListVM?.PageQueryDelegateParameter;

                    // Builds a first-page request over QueryParameterVM, with AsAsync set to false
                    // on the request object.
                    LastPageQueryParam = new PaginationQueryItemViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel>(
                        PageMoveType.InitPage, 0, 1, 100,
                        QueryParameterVM
                    ) { AsAsync = false };
                    // Executes the list VM's page command on a thread-pool thread. The rows come
                    // back through the list VM's events, where ItemsLoaded replaces
                    // LastPageQueryParam.
                    await Task.Run(() => AbnormalUsageCriteriaItemRecordDefaultListVM.PageQueryCommand.Execute(LastPageQueryParam));

                    progress?.Report(Res.common_End ?? "");
                    return;

                }, Res.common_OnQuery);

                // 전체 오류 발생시 처리
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only; IsBusy is cleared so the dialog does not stay busy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
            return;
        }

        /// <summary>
        /// Loads the criteria items stored under one history record, found by its RecordKey, and
        /// replaces the edited list with them. Any other argument type sets LogStr and ends in an
        /// alert.
        /// </summary>
        public async Task QueryDetailAsync(object loadParam)
        {
            try
            {
                if (loadParam is AbnormalUsageCriteriaItemRecordDefaultDtoViewModel item)
                {
                    var queryParam = new MaintenanceManagementAbnormalUsageCriteriaHistoryDetailQueryParameterDtoViewModel()
                    {
                        RecordKey = item.RecordKey,
                    };

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");
                        string errorLog = null;

                        var abnormalUsageCriteriaItemList = new List<AbnormalUsageCriteriaItemRecordDtoViewModel>();
                        var originResult = await MainVM.DataQueryMaintenanceManagementAbnormalUsageCriteriaHistoryDetail(queryParam);
                        var result = originResult.QueryResult;
                        if (result.IsSuccess)
                        {

                            // Detail items already arrive as criteria item view models, so there
                            // is no conversion step, unlike QueryAsync.
                            var datas = originResult.ResultData.Items;
                            // The same two groups and ordering as the constructor and QueryAsync,
                            // so rows keep one order across loads.
                            var itemSpecificalListLeakageSuspect = datas.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상")
                                                      .OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

                            if (itemSpecificalListLeakageSuspect.IsNullOrEmpty() == false)
                                abnormalUsageCriteriaItemList.AddRange(itemSpecificalListLeakageSuspect);


                            var itemSpecificalListUsageFeeling = datas.Where(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상")
                                                                      .OrderBy(i => i.AbnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

                            if (itemSpecificalListUsageFeeling.IsNullOrEmpty() == false)
                                abnormalUsageCriteriaItemList.AddRange(itemSpecificalListUsageFeeling);
                        }
                        else
                        {
                            errorLog = $"{originResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";

                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(new System.Action(() => { DialogManager.Alert(Overlay, errorLog); }));
                        }
                        // On failure the list is replaced with an empty one, so the count shows 0.
                        AbnormalUsageCriteriaItemList = abnormalUsageCriteriaItemList;
                        progress?.Report(Res.common_End ?? "");
                        return;

                    }, "이상 사용량 감지 기준 이력 상세 조회", true);
                }
                else
                {
                    // For example, a null argument produces "loadParam type mismatch: ", which the
                    // check below logs and shows.
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // 전체 오류 발생시 처리
                if (string.IsNullOrWhiteSpace(LogStr) == false)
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
            return;
        }
        #endregion | 데이터 조회 |

        #region | 이벤트 처리 |
        /// <summary>
        /// When a list run fails, its Reason is shown in an alert queued through BeginInvoke;
        /// successful runs only log.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var rResult = e.RunResult;
            if (rResult.IsSuccess == false)
            {
                var errLog = rResult.Reason;
                BeginInvoke(new System.Action(() => { DialogManager.Alert(Overlay, errLog); }));
            }
            return;
        }

        /// <summary>
        /// After each page load, records the list VM's current query parameter and writes a summary
        /// into PaginationInfo.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionMode} /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (AbnormalUsageCriteriaItemRecordDefaultListVM is not null)
            {
                // Counts Items after loading. This is the number the summary reports.
                var totalDatas = AbnormalUsageCriteriaItemRecordDefaultListVM.Items.Count();
                if (AbnormalUsageCriteriaItemRecordDefaultListVM.PageQueryDelegateParameter is not null)
                {
                    // Keeps the last non-null request, so LastPageQueryParam follows what the list
                    // VM actually queried.
                    LastPageQueryParam = AbnormalUsageCriteriaItemRecordDefaultListVM.PageQueryDelegateParameter;
                }

                var items = AbnormalUsageCriteriaItemRecordDefaultListVM.Items;
                if (!items.IsNullOrEmpty())
                {

                }

                if (AbnormalUsageCriteriaItemRecordDefaultListVM.AttachedData is ASRequestNoticeBoardToggleFilterDtoViewModel attachedData)
                {

                }

                // For example, three loaded rows and no attached data give "신규 데이터 로드: 3항목 / "
                // followed by a blank.
                AbnormalUsageCriteriaItemRecordDefaultListVM.PaginationInfo = $"신규 데이터 로드: {totalDatas}항목 / {(AbnormalUsageCriteriaItemRecordDefaultListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
            return;
        }

        /// <summary>
        /// Logs the change's action and counts against the collection view's total; no data is
        /// changed.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var cvs = AbnormalUsageCriteriaItemRecordDefaultListVM.ItemCollectionView;
            if (cvs != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cvs.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = AbnormalUsageCriteriaItemRecordDefaultListVM.IsLoaded;
                }
            }
            return;
        }


        /// <summary>
        /// Uses the first item of the event, if any. It writes RecordKey and the register user into
        /// PaginationInfo, makes the item the selection, and then reloads the criteria list from
        /// that record's detail. Selecting a record while editing therefore replaces the edited
        /// items with that record's stored items.
        /// </summary>
        private async void ItemSelectionChanged(object sender, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var initialItem = e.Items.FirstOrDefault();
            if (initialItem != null)
            {
                AbnormalUsageCriteriaItemRecordDefaultListVM.PaginationInfo = initialItem.Payload.RecordKey + "/" + initialItem.Payload.RecordRegisterUser;
                SelectedAbnormalUsageCriteriaItemRecordDefault = initialItem.Payload;

                await QueryDetailAsync(SelectedAbnormalUsageCriteriaItemRecordDefault);
            }
            return;
        }

        /// <summary>
        /// Writes the checked rows' change dates, formatted yyyy-MM-dd HH:mm, into PaginationInfo.
        /// The text goes through AggregatedPrint with "," and the "항목" suffix.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Environment.CurrentManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var initialItem = e.Items.FirstOrDefault();
            AbnormalUsageCriteriaItemRecordDefaultListVM.PaginationInfo =
                AbnormalUsageCriteriaItemRecordDefaultListVM.CheckedItems
                                   .Select(i => i.Payload.RecordRegisterDate.ToString("yyyy-MM-dd HH:mm"))
                                   .AggregatedPrint(false, ",", 1, "항목");
            return;
        }

        /// <summary>
        /// Logs the current cell's column. When the grid selects by cell, the selection follows
        /// that cell's row. Here the detail is not reloaded; only ItemSelectionChanged does that.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionMode} / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var columnVisibleIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel> selectedItem = null;

            var currentCell = AbnormalUsageCriteriaItemRecordDefaultListVM.CurrentCell;
            // An invalid current cell leaves selectedItem null, so in cell mode the selection is
            // cleared.
            if (currentCell.IsValid)
            {
                var column = currentCell.Column;

                selectedItem = currentCell.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>;
                isFrozen = column.IsFrozen;
                columnVisibleIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={columnVisibleIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            if (AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                // Only in cell selection mode. In row modes the selection comes from
                // ItemSelectionChanged instead.
                SelectedAbnormalUsageCriteriaItemRecordDefault = selectedItem?.Payload;
            }
            return;
        }

        /// <summary>
        /// Logs the double-clicked cell's column and the row's change date; it changes no state.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel, AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionMode} / {AbnormalUsageCriteriaItemRecordDefaultListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var selectedItem = e.RowItem;

            var currentCell = e.Cells.FirstOrDefault();
            // The column details are read only when the first clicked cell is valid.
            if (currentCell.IsValid)
            {
                var column = currentCell.Column;
                var item = currentCell.Item;

                var isFrozen = column.IsFrozen;
                var columnVisibleIndex = column.DisplayIndex;
                var displanName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={columnVisibleIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }


            if (selectedItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={selectedItem?.RecordRegisterDate:yyyy-MM-dd HH:mm}");
            }
            return;
        }

        /// <summary>
        /// Registered and removed with the other list events, but it returns at once without
        /// acting.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            return;
        }
        #endregion | 이벤트 처리 |
    }
}
