/*
 * A dialog view model that creates, shows and edits one common-code entry under a chosen common
 * index. The constructor builds the index picker and the inner-management-code picker from lookup
 * dictionaries on the shared main view model. LoadAsync receives a (query parameter, edit mode)
 * pair and fetches the full code list into an observable collection. That collection is shown
 * through a grouped view filtered to the selected index. In MODIFY or VIEW mode it then fetches
 * the single entry and copies it into the editable properties. Ok validates the trimmed fields,
 * checks duplicates within the selected index for new entries, confirms, sends an INSERT or
 * UPDATE, broadcasts a reload request to the list menu and hands over to the base Ok on success.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    /// <summary>
    /// Field properties such as Code and CodeName mirror each change into QueryParameterVM once one
    /// is set. The selected index drives both the inner-code choices and which rows the collection
    /// view shows.
    /// </summary>
    public class SystemConfigManagementCommonCodeRegisterViewModel : DialogViewModel
    {
        /// <summary>
        /// Field initializers run before this body, so CommonCodeInfoByMstIndexList already exists
        /// when the index setter below first touches the collection view. The parent view model is
        /// passed straight to the base dialog.
        /// </summary>
        public SystemConfigManagementCommonCodeRegisterViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "환경설정-공통코드관리-등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "공통코드 관리";

            // Writes every entry of both lookup dictionaries to the log, one line per key.
            foreach (var dict in MainVM.MstIndexMstInnerMngCodeDict)
            {
                LogUtil.AddLog($"{dict.Key} : {string.Join(", ", dict.Value)}");
            }
            foreach (var dict in MainVM.CommonIndexCommonCodeInnerTypeDict)
            {
                // Each value here is itself a dictionary, so ToList yields key/value pairs and
                // each pair lands on its own log line.
                LogUtil.AddLog($"{dict.Key} \r\n {string.Join("\r\n", dict.Value.ToList())}");
            }

            //--------------------------------------
            CommonCodeInnerTypeList = Enum.GetValues<CommonCodeInnerType>()
                .Where(i => i != CommonCodeInnerType.NONE)
                .Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION))
                .Distinct()
                .Order();
            // The enum-description list is only a starting set. The index assignment below can
            // replace it through the CommonIndexSelected setter.
            CommonCodeInnerTypeSelected = CommonCodeInnerTypeList.FirstOrDefault();
            //--------------------------------------

            CommonIndexList = MainVM.CommonIndexCommonCodeInnerTypeDict.Keys
                .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME)).ToList();
            // Indexes are ordered by their group-name display attribute. The assignment goes
            // through the setter. If the first key differs from the field's initial NONE, that
            // setter rebuilds CommonCodeInnerTypeList from the key's dictionary, reselects its
            // first item and refreshes the filtered view.
            CommonIndexSelected = CommonIndexList.FirstOrDefault();

            // Starts with an empty DTO so that Ok has an object to fill in NEW mode; QueryAsync
            // replaces it with the server copy in MODIFY and VIEW.
            SystemConfigItemByCommonCode = new CommonCodeInfoDtoViewModel();
        }

        /// <summary>
        /// Shared singleton that supplies the lookup dictionaries and the query/save calls used
        /// throughout.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Its UserID and UserSeqId are stamped onto the DTO by UpdateBaseDmlData before saving.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Defaults to NEW, so setting NEW in LoadAsync changes nothing and the constructor's title
        /// and button text stay.
        /// </summary>
        EditModeType _editMode = EditModeType.NEW;
        /// <summary>
        /// Title and OK button text are updated only when SetProperty reports a real change. VIEW
        /// shows the Modify label and MODIFY shows the Save label, which Ok relies on for its
        /// two-step VIEW-then-save flow.
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                if (SetProperty(ref _editMode, value))
                {
                    if (_editMode == EditModeType.MODIFY)
                    {
                        TitleText = "공통코드 관리 (수정)";
                        OkContents = Res.common_Save;
                    }
                    else if (_editMode == EditModeType.VIEW)
                    {
                        TitleText = "공통코드 관리";
                        OkContents = Res.common_Modify;
                    }
                    else
                    {
                        TitleText = "공통코드 관리";
                        OkContents = Res.common_Save;
                    }
                }
            }
        }

        /// <summary>
        /// Assigned by LoadAsync from the load parameter. The field setters below copy their values
        /// into it, and the list query sends it as its payload.
        /// </summary>
        SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        CommonCodeInfoDtoViewModel _systemConfigItemByCommonCode;

        /// <summary>
        /// The DTO that Ok fills from the form fields and sends to the save call; QueryAsync
        /// overwrites it with the fetched entry.
        /// </summary>
        public CommonCodeInfoDtoViewModel SystemConfigItemByCommonCode
        {
            get => _systemConfigItemByCommonCode;
            set => SetProperty(ref _systemConfigItemByCommonCode, value);
        }

        IEnumerable<CommonIndex> _commonIndexList;
        public IEnumerable<CommonIndex> CommonIndexList
        {
            get => _commonIndexList;
            set => SetProperty(ref _commonIndexList, value);
        }

        /// <summary>
        /// Starts at NONE, which the setter and Ok both treat as "no index chosen".
        /// </summary>
        CommonIndex _commonIndexSelected = CommonIndex.NONE;
        /// <summary>
        /// On a real change, replaces the inner-code list with the non-blank keys of that index's
        /// dictionary, de-duplicated and sorted. For example, keys "B", " " and "A" give ["A",
        /// "B"]. If the index is missing, the existing list is kept. It then reselects the first
        /// inner code and refreshes the view so the filter shows only this index.
        /// </summary>
        public CommonIndex CommonIndexSelected
        {
            get => _commonIndexSelected;
            set
            {
                if (SetProperty(ref _commonIndexSelected, value))
                {
                    Dictionary<string, string> foundDict = null;
                    // The short-circuit means TryGetValue runs only when the dictionary is
                    // non-empty and the index is not NONE; foundDict is read only when this is
                    // true.
                    var foundValue = MainVM.CommonIndexCommonCodeInnerTypeDict?.Any() == true
                        && _commonIndexSelected != CommonIndex.NONE
                        && _commonIndexSelected != CommonIndex.NONE
                        && MainVM.CommonIndexCommonCodeInnerTypeDict.TryGetValue(_commonIndexSelected, out foundDict);
                    if (foundValue)
                    {
                        if (foundDict.Count() > 0)
                        {
                            var list = foundDict.Keys.Where(i => !string.IsNullOrWhiteSpace(i)).Distinct().OrderBy(x => x);
                            if (!list.IsNullOrEmpty())
                            {
                                CommonCodeInnerTypeList = list.ToList();
                            }
                            else
                            {
                                CommonCodeInnerTypeList = Enumerable.Empty<string>();
                            }
                        }
                        else
                        {
                            CommonCodeInnerTypeList = Enumerable.Empty<string>();
                        }
                    }
                    // Runs even when no dictionary was found, so the selection falls back to the
                    // first item of whatever list is current. That assignment also recomputes the
                    // description.
                    CommonCodeInnerTypeSelected = CommonCodeInnerTypeList.FirstOrDefault();

                    // Reading the property builds the view on first use, so the first index change
                    // in the constructor is what creates it.
                    CommonCodeInfoByMstIndexCollectionView?.Refresh();  //- 컬렉션 뷰 필터링 강제 리프레쉬!
                }
            }
        }

        /// <summary>
        /// Holds enum descriptions after construction and the selected index's dictionary keys
        /// after any index change.
        /// </summary>
        IEnumerable<string> _commonCodeInnerTypeList;
        public IEnumerable<string> CommonCodeInnerTypeList
        {
            get => _commonCodeInnerTypeList;
            set => SetProperty(ref _commonCodeInnerTypeList, value);
        }

        string _commonCodeInnerTypeSelected;

        /// <summary>
        /// Unlike the other setters, the description lookup runs even when the value is unchanged.
        /// It reads dict[CommonIndexSelected][selected]. If index X maps "A" to "desc a", selecting
        /// "A" gives "desc a", and any missing index or key gives "".
        /// </summary>
        public string CommonCodeInnerTypeSelected
        {
            get => _commonCodeInnerTypeSelected;
            set
            {
                SetProperty(ref _commonCodeInnerTypeSelected, value);
                if (string.IsNullOrWhiteSpace(_commonCodeInnerTypeSelected))
                {
                    CommonCodeInnerTypeSelectedDescription = "";
                }
                else
                {
                    if (MainVM.CommonIndexCommonCodeInnerTypeDict?.Any() == true)
                    {
                        if (MainVM.CommonIndexCommonCodeInnerTypeDict.TryGetValue(CommonIndexSelected, out Dictionary<string, string> foundDict))
                        {
                            if(foundDict?.TryGetValue(_commonCodeInnerTypeSelected, out string inner) == true)
                            {
                                CommonCodeInnerTypeSelectedDescription = inner;
                            }
                            else
                            {
                                CommonCodeInnerTypeSelectedDescription = "";
                            }
                        }
                        else
                        {
                            CommonCodeInnerTypeSelectedDescription = "";
                        }
                    }
                    else
                    {
                        CommonCodeInnerTypeSelectedDescription = "";
                    }
                }
            }
        }

        string _commonCodeInnerTypeSelectedDescription;
        /// <summary>
        /// Display-only text resolved by the CommonCodeInnerTypeSelected setter; nothing else
        /// writes it in this class.
        /// </summary>
        public string CommonCodeInnerTypeSelectedDescription
        {
            get => _commonCodeInnerTypeSelectedDescription;
            set => SetProperty(ref _commonCodeInnerTypeSelectedDescription, value);
        }

        string _code;
        /// <summary>
        /// This setter and the next five share one pattern. They copy the new value into
        /// QueryParameterVM only when SetProperty reports a change and QueryParameterVM is not
        /// null, so edits made before LoadAsync assigns it are not mirrored.
        /// </summary>
        public string Code
        {
            get => _code;
            set
            {
                if (SetProperty(ref _code, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.Code = _code;
                }
            }
        }

        string _codeName;
        public string CodeName
        {
            get => _codeName;
            set
            {
                if (SetProperty(ref _codeName, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.CodeName = _codeName;
                }
            }
        }

        string _codeDisplayName;
        public string CodeDisplayName
        {
            get => _codeDisplayName;
            set
            {
                if (SetProperty(ref _codeDisplayName, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.CodeDisplayName = _codeDisplayName;
                }
            }
        }

        string _codeDesc;
        public string CodeDesc
        {
            get => _codeDesc;
            set
            {
                if (SetProperty(ref _codeDesc, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.CodeDesc = _codeDesc;
                }
            }
        }

        MstType _codeMstType;
        /// <summary>
        /// Taken from the loaded entry and written back unchanged on save; Ok applies no check to
        /// it.
        /// </summary>
        public MstType CodeMstType
        {
            get => _codeMstType;
            set
            {
                if (SetProperty(ref _codeMstType, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.CodeMstType = _codeMstType;
                }
            }
        }

        bool _isCodeReadOnly;

        /// <summary>
        /// Copied to the DTO's IsReadOnly flag on save.
        /// </summary>
        public bool IsCodeReadOnly
        {
            get => _isCodeReadOnly;
            set
            {
                if (SetProperty(ref _isCodeReadOnly, value) && (QueryParameterVM is not null))
                {
                    QueryParameterVM.IsCodeReadOnly = _isCodeReadOnly;
                }
            }
        }


        System.Windows.Data.ListCollectionView _commonCodeInfoByMstIndexCollectionView;
        /// <summary>
        /// Built lazily as the default view of CommonCodeInfoByMstIndexList, filtered by
        /// CommonCodeInfoFilter and grouped by MstIndex, then MstCode. Because the filter admits
        /// only the selected index, all visible rows fall into a single MstIndex group with code
        /// subgroups.
        /// </summary>
        public System.Windows.Data.ListCollectionView CommonCodeInfoByMstIndexCollectionView
        {
            get
            {
                if (_commonCodeInfoByMstIndexCollectionView is null)
                {
                    // GetDefaultView returns the one shared default view for this collection
                    // instance, so any other binding to the same collection sees the same filter
                    // and grouping.
                    _commonCodeInfoByMstIndexCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(CommonCodeInfoByMstIndexList) as ListCollectionView;
                    _commonCodeInfoByMstIndexCollectionView.Filter = CommonCodeInfoFilter;
                    _commonCodeInfoByMstIndexCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(nameof(CommonCodeInfoDtoViewModel.MstIndex)));
                    _commonCodeInfoByMstIndexCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(nameof(CommonCodeInfoDtoViewModel.MstCode)));
                }
                return _commonCodeInfoByMstIndexCollectionView;
            }
            // Assigning null lets the getter rebuild the view on the next read.
            set => SetProperty(ref _commonCodeInfoByMstIndexCollectionView, value);
        }

        /// <summary>
        /// The cached view is tied to this instance, which is why the list query clears and refills
        /// it in place instead of assigning a new collection.
        /// </summary>
        ObservableCollection<CommonCodeInfoDtoViewModel> _commonCodeInfoByMstIndexList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

        public ObservableCollection<CommonCodeInfoDtoViewModel> CommonCodeInfoByMstIndexList
        {
            get => _commonCodeInfoByMstIndexList;
            set => SetProperty(ref _commonCodeInfoByMstIndexList, value);
        }

        CommonCodeInfoDtoViewModel _selectedCommonCodeInfoByMstIndex;

        /// <summary>
        /// QueryAsync points this at the first row whose MstCode equals the loaded Code.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeInfoByMstIndex
        {
            get => _selectedCommonCodeInfoByMstIndex;
            set => SetProperty(ref _selectedCommonCodeInfoByMstIndex, value);
        }

        bool _isDuplicationCheckPassedByCode = false;
        public bool IsDuplicationCheckPassedByCode
        {
            get => _isDuplicationCheckPassedByCode;
            set => SetProperty(ref _isDuplicationCheckPassedByCode, value);
        }

        bool _isDuplicationCheckPassedByCodeName = false;
        public bool IsDuplicationCheckPassedByCodeName
        {
            get => _isDuplicationCheckPassedByCodeName;
            set => SetProperty(ref _isDuplicationCheckPassedByCodeName, value);
        }

        bool _isDuplicationCheckPassedByCodeDisplayName = false;
        public bool IsDuplicationCheckPassedByCodeDisplayName
        {
            get => _isDuplicationCheckPassedByCodeDisplayName;
            set => SetProperty(ref _isDuplicationCheckPassedByCodeDisplayName, value);
        }
        //=========================================================


        const int _commonNameMinLength = 1;
        /// <summary>
        /// Lengths are string.Length values after trimming. Code and name share the 1 to 16 range,
        /// so "A01" passes and a 17-character code is rejected.
        /// </summary>
        const int _commonNameMaxLength = 16;

        const int _displayNameMinLength = 0;
        /// <summary>
        /// Display name allows 0 to 16 characters; a blank one is replaced by CodeName in Ok.
        /// </summary>
        const int _displayNameMaxLength = 16;

        const int _codeDescMinLength = 0;
        /// <summary>
        /// Description allows up to 32 characters; a blank one is saved as "".
        /// </summary>
        const int _codeDescMaxLength = 32;
        //---------------------------------------

        #region //=== [RelayCommand] =============================================
        ICommand? _commonIndexSelectionChangedCommand;
        /// <summary>
        /// Built once on first access through the toolkit's RelayCommand; its can-execute check
        /// always returns true.
        /// </summary>
        public ICommand CommonIndexSelectionChangedCommand => _commonIndexSelectionChangedCommand ??= new RelayCommand<object>(OnCommonIndexSelectionChanged, CanCommonIndexSelectionChanged);
        bool CanCommonIndexSelectionChanged(object obj) => true;
        /// <summary>
        /// Only logs the argument, plus a second line when it equals the current selection; the
        /// list and filter updates happen in the CommonIndexSelected setter.
        /// </summary>
        async void OnCommonIndexSelectionChanged(object obj)
        {
            try
            {
                if (!CanCommonIndexSelectionChanged(obj))
                {
                    return;
                }

                LogUtil.AddLog($"인덱스 변경: obj={obj}");

                if (obj is not null)
                {
                    if (obj is CommonIndex commonIndex)
                    {
                        if (CommonIndexSelected == commonIndex)
                        {
                            LogUtil.AddLog("CommonIndexSelected == commonIndex");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion ==============================================================

        int msgCount = 0;
        /// <summary>
        /// In VIEW the first press only switches to MODIFY. Otherwise the code, name, display name
        /// and description are checked in that order, and the first failure alerts and returns.
        /// Once the user answers YES, the DTO is filled and saved as INSERT for NEW or UPDATE for
        /// MODIFY. An error message keeps the dialog open; success calls base.Ok. LogStr and IsBusy
        /// are reset on every exit.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // In ReadOnly the button reads "Modify": it only switches to Modify mode, and
                // the next press saves as an update.
                if (EditMode == EditModeType.VIEW)
                {
                    EditMode = EditModeType.MODIFY;
                    return;
                }

                // Taken before validation and used as the audit time passed to UpdateBaseDmlData.
                DateTime todayEnd = DateTime.Now;

                if (SystemConfigItemByCommonCode is null)
                {
                    DialogManager.Alert(Overlay, "공통코드 설정 객체가 없습니다!", null);
                    return;
                }
                if (CommonIndexSelected == CommonIndex.NONE || CommonIndexSelected == CommonIndex.NONE)
                {
                    DialogManager.Alert(Overlay, "인덱스가 선택되지 않았습니다.");
                    return;
                }

                // A lazy query re-run at each duplicate check. Only entries of the selected index
                // count, so the same code under another index is allowed.
                var itemList = CommonCodeInfoByMstIndexList.Where(i => i.MstIndex == CommonIndexSelected);

                //===[항목코드]
                Code = Code?.Trim();

                // The trim goes through the property setter, so the trimmed value is also mirrored
                // into QueryParameterVM.
                if (string.IsNullOrWhiteSpace(Code))
                {
                    DialogManager.Alert(Overlay, "항목코드를 입력하세요!");
                    return;
                }
                else if (Code.Length > _commonNameMaxLength)
                {
                    DialogManager.Alert(Overlay, $"항목코드: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_commonNameMaxLength}");
                    return;
                }
                else if (Code.Length < _commonNameMinLength)
                {
                    DialogManager.Alert(Overlay, $"항목코드: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_commonNameMinLength}");
                    return;
                }
                else
                {
                    // Duplicates are checked only for new entries. In MODIFY the edited entry's
                    // own row, say "A01" under index X, would always match itself.
                    if (EditMode == EditModeType.NEW)
                    {
                        // Contains uses the default string comparer, so the match is exact and
                        // case-sensitive; "a01" does not collide with "A01".
                        if (!itemList.IsNullOrEmpty() && itemList.Select(i => i.MstCode).Contains(Code))
                        {
                            DialogManager.Alert(Overlay, $"중복 항목 코드가 존재합니다! {Code} @ {CommonIndexSelected}");
                            return;
                        }
                    }
                }
                //===[항목명]
                CodeName = CodeName?.Trim();

                // Blank or whitespace-only names stop here, so the minimum-length branch below
                // only applies to non-blank text.
                if (string.IsNullOrWhiteSpace(CodeName))
                {
                    DialogManager.Alert(Overlay, "항목명을 입력하세요!");
                    return;
                }
                else if (CodeName.Length > _commonNameMaxLength)
                {
                    DialogManager.Alert(Overlay, $"항목명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_commonNameMaxLength}");
                    return;
                }
                else if (CodeName.Length < _commonNameMinLength)
                {
                    DialogManager.Alert(Overlay, $"항목명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_commonNameMinLength}");
                    return;
                }
                else
                {
                    if (EditMode == EditModeType.NEW)
                    {
                        if (!itemList.IsNullOrEmpty() && itemList.Select(i => i.MstName).Contains(CodeName))
                        {
                            DialogManager.Alert(Overlay, $"중복 항목명이 존재합니다! {CodeName} @ {CommonIndexSelected}");
                            return;
                        }
                    }
                }
                //===[표시명]
                CodeDisplayName = CodeDisplayName?.Trim();

                // A blank display name copies CodeName, which has already passed its own checks.
                // This branch skips the display-name duplicate check.
                if (string.IsNullOrWhiteSpace(CodeDisplayName))
                {
                    CodeDisplayName = CodeName;
                }
                else if (CodeDisplayName.Length > _displayNameMaxLength)
                {
                    DialogManager.Alert(Overlay, $"표시명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_displayNameMaxLength}");
                    return;
                }
                else if (CodeDisplayName.Length < _displayNameMinLength)
                {
                    DialogManager.Alert(Overlay, $"표시명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_displayNameMinLength}");
                    return;
                }
                else
                {
                    if (EditMode == EditModeType.NEW)
                    {
                        if (!itemList.IsNullOrEmpty() && itemList.Select(i => i.MstDisplayName).Contains(CodeDisplayName))
                        {
                            DialogManager.Alert(Overlay, $"중복 표시명이 존재합니다! {CodeDisplayName} @ {CommonIndexSelected}");
                            return;
                        }
                    }
                }
                //===[항목설명]
                CodeDesc = CodeDesc?.Trim();

                // A blank description is normalised to "" instead of null; descriptions have no
                // duplicate check.
                if (string.IsNullOrWhiteSpace(CodeDesc))
                {
                    CodeDesc = "";
                }
                else if (CodeDesc.Length > _codeDescMaxLength)
                {
                    DialogManager.Alert(Overlay, $"항목설명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_codeDescMaxLength}");
                    return;
                }
                else if (CodeDesc.Length < _codeDescMinLength)
                {
                    DialogManager.Alert(Overlay, $"항목설명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_codeDescMinLength}");
                    return;
                }

                // Any answer other than YES leaves the dialog open with nothing sent.
                var resultDialog = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk, iconType: MessageBoxIconType.INFO);
                Console.WriteLine($"확인메시지 결과={resultDialog}");
                if (resultDialog == DialogReturnType.YES)
                {
                    string errorLog = null;
                    // The lambda reports errors through the captured errorLog, which is read after
                    // the progress run finishes.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report("공통코드설정");


                        //===[RPC 서버에게 명령 요청] @@Set-CommonCode
                        var setType = SetType.INSERT;
                        // All form values are copied into the DTO inside the progress action, just
                        // before the save call.
                        SystemConfigItemByCommonCode.MstIndex = CommonIndexSelected;
                        SystemConfigItemByCommonCode.MstCode = Code;
                        SystemConfigItemByCommonCode.MstName = CodeName;
                        SystemConfigItemByCommonCode.MstDisplayName = CodeDisplayName;
                        SystemConfigItemByCommonCode.MstNote = CodeDesc;
                        // The "-----" choice is stored as an empty inner management code.
                        SystemConfigItemByCommonCode.MstInnerMngCode = (CommonCodeInnerTypeSelected == "-----") ? ""
                            : CommonCodeInnerTypeSelected; 
                        SystemConfigItemByCommonCode.MstType = CodeMstType;
                        SystemConfigItemByCommonCode.IsReadOnly = IsCodeReadOnly;
                        // VIEW returned earlier, so only NEW (INSERT) and MODIFY (UPDATE) reach
                        // this point.
                        if (this.EditMode == EditModeType.MODIFY)
                        {
                            setType = SetType.UPDATE;
                        }

                        SystemConfigItemByCommonCode.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, todayEnd, UserInfo);

                        // Popups are turned off here so that any failure is shown by this method's
                        // own alert after the progress run ends.
                        var result = await MainVM.DataQueryConfigSetCommonCodeInfo(SystemConfigItemByCommonCode, setType, allSuccess: true, containsData: true, showMessagePopup: false);
                        RunResult runResult = result.QueryResult;
                        // The call's transport result is checked first. The save's own IsSuccess
                        // flag decides the error text, but the reload request below is sent
                        // whenever the call itself succeeded.
                        if (runResult.IsSuccess)
                        {
                            var isSuccess = result.ResultData.IsSuccess;
                            var userItem = result.ResultData.Data;

                            LogUtil.AddLog($"isSuccess={isSuccess} / userItem={userItem}", LogType.DEBUG);
                            if (isSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(result.ErrorLog) ? "공통코드 정보 저장에 실패했습니다." : result.ErrorLog;
                            }

                            // Targets the list menu. This dialog's own listener reacts only to the
                            // register/modify menu type, so it does not reload itself here.
                            var targetList = new List<MenuType> { MenuType.환경설정_공통코드관리 };
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(targetList));
                        }
                        else
                        {
                            errorLog = result.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                // Builds the message from the result code, its display error code
                                // and the reason text.
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog = errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // On error the dialog stays open for correction; with no error the base Ok
                    // runs.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                        DialogManager.Alert(Overlay, $"{errorLog}");
                    }
                    else
                    {
                        base.Ok(obj);
                    }
                }
            }
            catch (Exception ex)
            {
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
        /// Only a YES to the unsaved-exit prompt reaches the base Cancel; any other answer keeps
        /// the dialog open.
        /// </summary>
        public override void Cancel(object obj)
        {
            var resultDialog = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2, iconType: MessageBoxIconType.WARN);
            Console.WriteLine($"확인메시지 결과={resultDialog}");
            if (resultDialog == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        /// <summary>
        /// Adds nothing beyond forwarding the caller name to the base initialiser.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// The order matters. The query parameter and mode come from loadParam, the search
        /// conditions are reset, and the full list is fetched. Only then is the single entry
        /// fetched, because QueryAsync selects the matching row from that list.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);
                IsBusy = true;

                // Positional pattern on a two-element tuple: the first item must be the query
                // parameter view model and the second the edit mode.
                if (loadParam is (SystemConfigQueryParameterDtoViewModel 조회파라미터, EditModeType 편집모드))
                {
                    QueryParameterVM = 조회파라미터;
                    // Goes through the EditMode setter, so the title and OK text follow the
                    // requested mode.
                    EditMode = 편집모드;
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                //===[조회조건 세팅]=================================
                QueryParameterVM.CommonCodeSearchType = CommonCodeSearchType.항목코드;
               // Forces a code-type search with no text or number, so the list query is not
               // narrowed by leftover search input.
               QueryParameterVM.SearchInt = 0;
                QueryParameterVM.SearchText = null;
                QueryParameterVM.IsContainInActive = false; //- 비활성화 항목도 포함
                                                            //==================================================

                await QueryCommonCodeInfoListAsync(QueryParameterVM);

                // NEW leaves the fields blank; MODIFY and VIEW load the existing entry into them.
                if (EditMode == EditModeType.MODIFY || EditMode == EditModeType.VIEW)
                {
                    await QueryAsync(QueryParameterVM);
                }



                if (!string.IsNullOrWhiteSpace(LogStr))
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
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "") 
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Reload requests arrive through the shared messaging manager. This instance reloads only
        /// when the message's target list names the register/modify menu type.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null && message.TargetList.Contains(MenuType.환경설정_공통코드관리_등록수정))
                {
                    await ReLoadAsync(caller: "InitMessaging");
                }
            });
        }
        public override void Destroyed()
        {
            base.Destroyed();
            // Unregisters this instance from the shared messenger so it stops receiving reload
            // requests.
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }

        /// <summary>
        /// Fetches one entry and, on success with data, copies it into the form. A null parameter
        /// or a failed call leaves the fields untouched and shows the built message in an alert.
        /// </summary>
        public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            try
            {
                if (queryParam is null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else
                {
                    string errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        var result = await MainVM.DataQueryConfigGetCommonCodeInfo(queryParam);
                        RunResult runResult = result.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            if (result.ResultData is null)
                            {
                                Overlay.ToastAsync("응답 공통코드정보 객체가 NULL입니다.");
                            }
                            else
                            {
                                //===[화면에 데이터 설정!]
                                SystemConfigItemByCommonCode = result.ResultData;

                                // Set first because its setter rebuilds CommonCodeInnerTypeList,
                                // which the inner-code match below searches.
                                CommonIndexSelected = SystemConfigItemByCommonCode.MstIndex;
                                Code = SystemConfigItemByCommonCode.MstCode;
                                CodeName = SystemConfigItemByCommonCode.MstName;
                                CodeDisplayName = SystemConfigItemByCommonCode.MstDisplayName;
                                CodeDesc = SystemConfigItemByCommonCode.MstNote;
                                // Exact match of the stored inner code against the rebuilt list;
                                // no match selects "-----".
                                var list = CommonCodeInnerTypeList.Where(i => i == SystemConfigItemByCommonCode.MstInnerMngCode);
                                if (list.IsNullOrEmpty())
                                {
                                    CommonCodeInnerTypeSelected = "-----";
                                }
                                else
                                {
                                    var first = list.First();
                                    CommonCodeInnerTypeSelected = first;
                                }
                                if (!CommonCodeInfoByMstIndexList.IsNullOrEmpty())
                                {
                                    // Matches on MstCode alone across all indexes and takes the
                                    // first row in list order.
                                    SelectedCommonCodeInfoByMstIndex = CommonCodeInfoByMstIndexList.Where(i => i.MstCode == this.Code).FirstOrDefault();
                                }
                                

                                CodeMstType = SystemConfigItemByCommonCode.MstType;
                                IsCodeReadOnly = SystemConfigItemByCommonCode.IsReadOnly; 
                               
                            }
                        }
                        else
                        {
                            // Same message shape as in Ok: server error text followed by the
                            // result code, display error code and reason.
                            errorLog = result.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog = errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // Moved into LogStr so the shared alert block below shows it.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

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
        }

        /// <summary>
        /// Fetches page 1 with up to 1000 items per page. A non-empty result replaces the
        /// collection's contents in place; an empty or missing result shows a toast and keeps the
        /// previous rows.
        /// </summary>
        public async Task QueryCommonCodeInfoListAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            try
            {
                LogStr = null;
                string errorLog = null;

                if (queryParam is null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // The payload is QueryParameterVM, not the queryParam argument, which is
                        // only used for the null check above.
                        var queryParamX = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, currentPageIndex: 0, targetPageIndex: 1, itemsPerPageCount: 1000, payload: QueryParameterVM)
                        { AsAsync = false };

                        var result = await MainVM.DataQueryConfigGetCommonCodeInfoList(queryParamX);
                        RunResult runResult = result.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            if (result.ResultData is null || result.ResultData.Items.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync("응답 공통코드 목록이 없습니다!");
                            }
                            else
                            {
                                // Cleared and refilled in place so the cached collection view
                                // keeps tracking the same instance.
                                CommonCodeInfoByMstIndexList.Clear();
                                CommonCodeInfoByMstIndexList.AddRange(result.ResultData.Items);
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog = errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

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
        }

        //--- (Dto.dll 버전 이슈) 공통코드-인덱스를 원하지 않는 값을 필터링 ---
        private bool CommonCodeInfoFilter(object obj)
        {
            // A row is shown only when its MstIndex equals CommonIndexSelected. With index X
            // selected, rows of X pass and rows of any other index are hidden until the selection
            // changes and the view is refreshed.
            if (obj is CommonCodeInfoDtoViewModel c)
            {
                bool isPass = true;
                //- 인덱스 필터링
                if (c.MstIndex == CommonIndexSelected)
                {
                    isPass = true;
                }
                else
                {
                    isPass = false;
                }
                //--------------------------
                return isPass;
            }

            // Items that are not common-code DTOs are always shown.
            return true;
        }
    }
}
