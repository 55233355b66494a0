/*
 * Runs a remote-unit search dialog for one customer site, where the user searches by serial number
 * or UUID/IMEI keyword and picks a result. The constructor builds a child
 * RemoteUnitSearchResultViewModel and listens weakly to its RunCompleted and DataItemSelected
 * events. OnSearchCommand checks the keyword against SearchKeywordMinLength, sets IsQueryFinished
 * to false, runs the paged query on a background thread, and polls until the RunCompleted handler
 * sets the flag back. After a successful run it branches on the result count: no result, a single
 * auto-selected item, or the full result menu. Dispose removes both handlers before it releases
 * the child and the last page query.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 검색
    /// </summary>
    public class RemoteUnitSearchViewModel : DialogViewModel
    {
        /// <summary>
        /// customerInfo must not be null. The site code and name are copied from it, and the same
        /// object and parent go to the child result view model.
        /// </summary>
        public RemoteUnitSearchViewModel(CustomerInfoViewModel customerInfo, ViewModelBase parent = null) : base(parent)
        {
            WhoAmI = "원격단말기 검색 VM";
            MainVM = ViewModelMain.Instance;

            if (customerInfo == null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }

            CustomerSite = customerInfo.CustomerSite;
            CustomerSiteName = customerInfo.CustomerSiteName;

            // The child has every memo, AS, install and dump action turned off and shows its OK
            // button as Select, so here it only acts as a picker.
            RemoteUnitSearchResultVM = new RemoteUnitSearchResultViewModel(customerInfo, true, parent)
            {
                OkContents = FensaTia.Localization.Res.common_Select,
                CancelContents = FensaTia.Localization.Res.common_Cancel,
                OkButtonWidth = 140.0,
                CancelButtonWidth = 140.0,
                IsShowMemoEnabled = false,
                IsRegisterMemoEnabled = false,
                IsRegisterASEnabled = false,
                IsInstallDoneManagementEnabled = false,
                IsInstallChangeManagementEnabled = false,
                IsRemoteUnitDumpAsNotAvailableEnabled = false,
                IsRemoteUnitDumpAsLostEnabled = false,
                IsRemoteUnitInstallCancelRetrieveEnabled = false,
                IsOkButtonVisible = true
            };
            // Weak subscriptions let the child raise events without holding this dialog alive.
            // Dispose still removes both handlers explicitly.
            WeakEventManager<RemoteUnitSearchResultViewModel, RunResultEventArgs>.AddHandler(RemoteUnitSearchResultVM, nameof(RemoteUnitSearchResultVM.RunCompleted), RunCompleted);
            WeakEventManager<RemoteUnitSearchResultViewModel, DataItemSelectedEventArgs>.AddHandler(RemoteUnitSearchResultVM, nameof(RemoteUnitSearchResultVM.DataItemSelected), DataItemSelected);

            // Only two search types are offered. If SERIAL_NO is not the enum's default value, the
            // next line triggers the setter's change branch and sets the minimum length to 5.
            // Otherwise the minimum stays at its initial 3.
            RemoteUnitSearchTypeItemList = new List<RmUnitSearchType>() { RmUnitSearchType.SERIAL_NO, RmUnitSearchType.UUID_IMEI };
            SelectedRemoteUnitTypeItem = RmUnitSearchType.SERIAL_NO;
        }

        #region 메인 ViewModels
        /// <summary>
        /// Shared main view model. It is used only to open the result menu when several items
        /// match, and Dispose clears it.
        /// </summary>
        public ViewModelMain MainVM { get; set; } = null;
        #endregion 메인 ViewModels

        #region 사이트정보
        /// <summary>
        /// 코드유형 서버코드
        /// </summary>
        private ServerCode _customerSite;
        /// <summary>
        /// 코드유형 서버코드를 가져오거나 설정합니다.
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {
                _ = SetProperty(ref _customerSite, value);
            }
        }

        /// <summary>
        /// 사이트명
        /// </summary>
        private string _customerSiteName;
        /// <summary>
        /// 사이트명을 가져오거나 설정합니다.
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set
            {
                _ = SetProperty(ref _customerSiteName, value);
            }
        }
        #endregion 사이트정보

        #region 뷰모델 제어/속성/표시정보
        /// <summary>
        /// 주화면 내 표시여부
        /// 결과화면에 대한 가시성 True=표시 / False=숨김
        /// </summary>
        private bool _isResultViewVisible = true;
        /// <summary>
        /// 주화면 내 표시여부를 가져오거나 설정합니다.
        /// 결과화면에 대한 가시성 True=표시 / False=숨김
        /// </summary>
        public bool IsResultViewVisible
        {
            get
            {
                return _isResultViewVisible;
            }
            set
            {
                _ = SetProperty(ref _isResultViewVisible, value);
            }
        }
        
        /// <summary>
        /// 회사역할여부
        /// 회선사/운영사/자배공/수용가가 아닌 나머지 회사가 현장에서부설/장애처리시 이 모드 사용
        /// 예: 자재상사/유지보수/주식회사/수도사업소/지방공사/출장소/지사/일반모뎀제조사/원격단말기수리장소
        /// </summary>
        private bool _asCompanyRole = false;
        /// <summary>
        /// 회사역할여부를 가져오거나 설정합니다.
        /// 회선사/운영사/자배공/수용가가 아닌 나머지 회사가 현장에서부설/장애처리시 이 모드 사용
        /// </summary>
        public bool AsCompanyRole
        {
            get { return _asCompanyRole; }
            set
            {
                _ = SetProperty(ref _asCompanyRole, value);
            }
        }

        /// <summary>
        /// 활성 여부
        /// </summary>
        private bool _isActive = false;
        /// <summary>
        /// 활성 여부를 가져오거나 설정합니다.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _ = SetProperty(ref _isActive, value);
            }
        }

        /// <summary>
        /// 윗부분 둥글게 처리할지 여부. true = 둥글게 / false = 사2각 / null = 미설정(양쪽모두 둥글게)
        /// </summary>
        private bool? _hasUpperRoundCorner = null;
        /// <summary>
        /// 윗부분 둥글게 처리할지 여부. true = 둥글게 / false = 사2각 / null = 미설정(양쪽모두 둥글게)를 가져오거나 설정합니다.
        /// </summary>
        public bool? HasUpperRoundCorner
        {
            get { return _hasUpperRoundCorner; }
            set
            {
                _ = SetProperty(ref _hasUpperRoundCorner, value);
            }
        }


        /// <summary>
        /// 상단바와 하단바가 포함된 보더박스로 표시할지 여부 True(기본값)=포함됨 / False=포함되지 않음(컨텐츠영역만 표시)
        /// </summary>
        private bool _isBorderVisible = true;
        /// <summary>
        /// 상단바와 하단바가 포함된 보더박스로 표시할지 여부 True(기본값)=포함됨 / False=포함되지 않음(컨텐츠영역만 표시)를 가져오거나 설정합니다.
        /// </summary>
        public bool IsBorderVisible
        {
            get { return _isBorderVisible; }
            set
            {
                _ = SetProperty(ref _isBorderVisible, value);
            }
        }
        /// <summary>
        /// true일 때 타이틀바를 표시하고 false일 때 타이틀바가 표시되지 않습니다.
        /// true=표시 / false(기본값)=표시하지 않기
        /// </summary>
        private bool _isTitleVisible = false;
        /// <summary>
        /// true일 때 타이틀바를 표시하고 false일 때 타이틀바가 표시되지 않습니다.
        /// true=표시 / false(기본값)=표시하지 않기를 가져오거나 설정합니다.
        /// </summary>
        public bool IsTitleVisible
        {
            get { return _isTitleVisible; }
            set
            {
                _ = SetProperty(ref _isTitleVisible, value);
            }
        }

        /// <summary>
        /// 화면 표시 타이틀 문자열
        /// ※ 모달 또는 Window(팝업) 창 형태의 표시에 적용됨
        /// </summary>
        private string _title = FensaTia.Localization.Res.common_RemoteUnitSearch;
        /// <summary>
        /// 화면 표시 타이틀 문자열을 가져오거나 설정합니다.
        /// ※ 모달 또는 Window(팝업) 창 형태의 표시에 적용됨
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _ = SetProperty(ref _title, value);
            }
        }

        /// <summary>
        /// 레이아웃 표시 유형
        /// </summary>
        private ControlLayoutType _layoutType;
        /// <summary>
        /// 레이아웃 표시 유형을 가져오거나 설정합니다.
        /// </summary>
        public ControlLayoutType LayoutType
        {
            get { return _layoutType; }
            set
            {
                // The side effects run only when the value really changes. HORIZONTALL_NARROW
                // forces a borderless, untitled layout with the corner setting reset to null.
                // Other layouts leave those three flags as they were.
                if (SetProperty(ref _layoutType, value))
                {
                    if (_layoutType == ControlLayoutType.HORIZONTALL_NARROW)
                    {
                        HasUpperRoundCorner = null;
                        IsBorderVisible = false;
                        IsTitleVisible = false;
                    }

                    // The child is null after Dispose, so the layout is forwarded only while it
                    // exists. This keeps both views on the same layout.
                    if (RemoteUnitSearchResultVM != null)
                    {
                        RemoteUnitSearchResultVM.LayoutType = value;
                    }
                }
            }
        }

        /// <summary>
        /// 화면 최대 크기
        /// </summary>
        private double _maxWidth = 500.0;
        /// <summary>
        /// 화면 최대 크기를 가져오거나 설정합니다.
        /// </summary>
        public double MaxWidth
        {
            get { return _maxWidth; }
            set
            {
                _ = SetProperty(ref _maxWidth, value);
            }
        }

        /// <summary>
        /// 콤보박스 최대 크기
        /// </summary>
        private double _comboMaxWidth = 200.0;
        /// <summary>
        /// 콤보박스 최대 크기를 가져오거나 설정합니다.
        /// </summary>
        public double ComboMaxWidth
        {
            get { return _comboMaxWidth; }
            set
            {
                _ = SetProperty(ref _comboMaxWidth, value);
            }
        }

        /// <summary>
        /// 텍스트박스 최대 크기
        /// </summary>
        private double _textBoxMaxWidth = 200.0;
        /// <summary>
        /// 텍스트박스 최대 크기를 가져오거나 설정합니다.
        /// </summary>
        public double TextBoxMaxWidth
        {
            get { return _textBoxMaxWidth; }
            set
            {
                _ = SetProperty(ref _textBoxMaxWidth, value);
            }
        }

        #endregion 뷰모델 제어/속성/표시정보

        #region 검색 속성
        /// <summary>
        /// 원격단말기 검색유형목록
        /// </summary>
        private IEnumerable<RmUnitSearchType> _remoteUnitTypeItemList;
        /// <summary>
        /// 원격단말기 검색유형목록을 가져오거나 설정합니다.
        /// </summary>
        public IEnumerable<RmUnitSearchType> RemoteUnitSearchTypeItemList
        {
            get { return _remoteUnitTypeItemList; }
            set
            {
                _ = SetProperty(ref _remoteUnitTypeItemList, value);
            }
        }

        /// <summary>
        /// 선택된 원격단말기 검색유형
        /// </summary>
        private RmUnitSearchType _selectedRemoteUnitTypeItem;
        /// <summary>
        /// 선택된 원격단말기 검색유형을 가져오거나 설정합니다.
        /// </summary>
        public RmUnitSearchType SelectedRemoteUnitTypeItem
        {
            get { return _selectedRemoteUnitTypeItem; }
            set
            {
                // Each search type sets its own minimum keyword length: 5 for SERIAL_NO, UUID_IMEI
                // and CTN, and 3 for DEVICE_LOGGER_KEY. NONE clears the keyword and keeps the
                // previous minimum. Example: with DEVICE_LOGGER_KEY the keyword "ABC" passes
                // validation, and after switching to SERIAL_NO the same keyword fails because 3 <
                // 5.
                if(SetProperty(ref _selectedRemoteUnitTypeItem, value))
                {
                    if (SelectedRemoteUnitTypeItem == RmUnitSearchType.NONE) SearchKeyword= "";
                    else if (SelectedRemoteUnitTypeItem == RmUnitSearchType.SERIAL_NO) SearchKeywordMinLength = 5;
                    else if (SelectedRemoteUnitTypeItem == RmUnitSearchType.UUID_IMEI) SearchKeywordMinLength = 5;
                    else if (SelectedRemoteUnitTypeItem == RmUnitSearchType.DEVICE_LOGGER_KEY) SearchKeywordMinLength = 3;
                    else if (SelectedRemoteUnitTypeItem == RmUnitSearchType.NONE) SearchKeywordMinLength = 5;
                    else if (SelectedRemoteUnitTypeItem == RmUnitSearchType.CTN) SearchKeywordMinLength = 5;
                }
            }
        }

        /// <summary>
        /// 검색어
        /// </summary>
        private string _searchKeyword;
        /// <summary>
        /// 검색어를 가져오거나 설정합니다.
        /// </summary>
        public string SearchKeyword
        {
            get { return _searchKeyword; }
            set
            {
                _ = SetProperty(ref _searchKeyword, value);
            }
        }

        /// <summary>
        /// 검색어 최소 길이 (register)는 5 이상 
        /// </summary>
        private int _SearchKeywordMinLength = 3;
        /// <summary>
        /// 검색어 최소 길이 (register)는 5 이상 를 가져오거나 설정합니다.
        /// </summary>
        public int SearchKeywordMinLength
        {
            // Starts at 3 and is changed only by the SelectedRemoteUnitTypeItem setter.
            // OnSearchCommand reads it for validation and for its alert text.
            get { return _SearchKeywordMinLength; }
            set
            {
                _ = SetProperty(ref _SearchKeywordMinLength, value);
            }
        }

        /// <summary>
        /// 검색조건
        /// </summary>
        private RemoteUnitSearchRequestConditionDtoViewModel _searchCondition;
        /// <summary>
        /// 검색조건을 가져오거나 설정합니다.
        /// </summary>
        public RemoteUnitSearchRequestConditionDtoViewModel SearchCondition
        {
            get { return _searchCondition; }
            set
            {
                _ = SetProperty(ref _searchCondition, value);
            }
        }

        /// <summary>
        /// 검색결과 페이지 정보
        /// </summary>
        private PaginationQueryItemViewModel<RemoteUnitSearchRequestConditionDtoViewModel> _lastPageQueryParam = null;
        /// <summary>
        /// 검색결과 페이지 정보를 가져오거나 설정합니다.
        /// </summary>
        public PaginationQueryItemViewModel<RemoteUnitSearchRequestConditionDtoViewModel> LastPageQueryParam
        {
            // Replaced by a new page query on every search. Dispose disposes and clears whichever
            // instance is current.
            get { return _lastPageQueryParam; }
            set
            {
                _ = SetProperty(ref _lastPageQueryParam, value);
            }
        }

        /// <summary>
        /// 원격단말기 검색결과
        /// </summary>
        private RemoteUnitSearchResultViewModel _remoteUnitSearchResultVM;
        /// <summary>
        /// 원격단말기 검색결과를 가져오거나 설정합니다.
        /// </summary>
        public RemoteUnitSearchResultViewModel RemoteUnitSearchResultVM
        {
            get { return _remoteUnitSearchResultVM; }
            set
            {
                _ = SetProperty(ref _remoteUnitSearchResultVM, value);
            }
        }

        /// <summary>
        /// 수용가 선택정보
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// 수용가 선택정보를 가져오거나 설정합니다.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get { return _selectedSuyongga; }
            set
            {
                _ = SetProperty(ref _selectedSuyongga, value);
            }
        }

        /// <summary>
        /// 검색결과가 성공여부를 가져오거나 설정합니다.(False시 SelectedSuyongga 초기화함)
        /// </summary>
        private bool _isSearchSuccess;
        /// <summary>
        /// Clears SelectedSuyongga only when the value actually changes to false. Setting false
        /// while it is already false does nothing, which is why OnSearchCommand also clears the
        /// selection directly.
        /// </summary>
        public bool IsSearchSuccess
        {
            get { return _isSearchSuccess; }
            set
            {
                if (SetProperty(ref _isSearchSuccess, value))
                {
                    if (_isSearchSuccess == false)
                    {
                        SelectedSuyongga = null;
                    }
                }
            }
        }


        /// <summary>
        /// 쿼리완료 여부
        /// </summary>
        private bool _isQueryFinished = true;
        /// <summary>
        /// 쿼리완료 여부를 가져오거나 설정합니다.
        /// </summary>
        public bool IsQueryFinished
        {
            // Starts true. OnSearchCommand sets it to false before querying, and only RunCompleted
            // sets it back to true. The wait loop inside the search ends only at that point.
            get { return _isQueryFinished; }
            set { _ = SetProperty(ref _isQueryFinished, value); }
        }


        /// <summary>
        /// 쿼리실패로 완료 여부
        /// </summary>
        private bool _isQueryFinishedAsFail;
        /// <summary>
        /// 쿼리실패로 완료 여부를 가져오거나 설정합니다.
        /// </summary>
        public bool IsQueryFinishedAsFail
        {
            // Set by RunCompleted on every run, success or failure, before IsQueryFinished turns
            // true. So it is current by the time the wait loop ends.
            get { return _isQueryFinishedAsFail; }
            set { _ = SetProperty(ref _isQueryFinishedAsFail, value); }
        }
        #endregion 검색 속성

        #region 검색 명령(Command)
        /// <summary>
        /// 검색
        /// </summary>
        private RelayCommand<object>? _searchCommand;
        /// <summary>
        /// The command is created once, on first access. CanSearchCommand always returns true, so
        /// the command is always enabled.
        /// </summary>
        public ICommand SearchCommand => _searchCommand ??= new RelayCommand<object>(OnSearchCommand, CanSearchCommand);
        /// <summary>
        /// 검색: 조정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSearchCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// 검색: 실행
        /// </summary>
        /// <param name="obj"></param>
        private async void OnSearchCommand(object obj)
        {
            // This check always passes because CanSearchCommand returns true.
            if (CanSearchCommand(obj) == false) return;

            LogUtil.AddLog($"원격단말기 검색: obj={obj}");

            try
            {
                // Every exit path clears IsBusy in the finally block, including the early
                // validation returns.
                IsBusy = true;

                //@
                //@ 유효성 검사
                //@
                if(string.IsNullOrWhiteSpace(SearchKeyword))
                {
                    // Empty or whitespace-only keywords stop here with an alert, and no query is
                    // sent.
                    DialogManager.Alert(Overlay, "검색 키워드가 없습니다!");
                    return;
                }


                // The length check counts raw characters, including spaces. Example: with a
                // minimum of 5, "12 34" has length 5 and passes, while "1234" fails.
                if (SearchKeyword.Length < SearchKeywordMinLength)
                {
                    DialogManager.Alert(Overlay, $"검색 키워드가 유효하지 않습니다! (최소길이 {SearchKeywordMinLength}자 이상)");
                    return;
                }


                //@
                //@ 쿼리 시작/준비
                //@
                IsSearchSuccess = false;
                // Needed because the IsSearchSuccess setter clears the selection only when the
                // flag changes from true to false.
                SelectedSuyongga = null;


                // Must be false before the query starts. A true value left over from the previous
                // search would end the wait loop at once, before any results arrive.
                IsQueryFinished = false;

                await Task.Delay(100);

                // The query runs under the parent's progress overlay when the parent implements
                // IOverlay, and under this dialog's own Overlay otherwise.
                await ((ParentViewModel as IOverlay) ?? Overlay).RunActionInProgressAsync(async (progress) =>
                {
                    //@
                    //@ 쿼리 진행
                    //@
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // The condition captures the search type and keyword as they are now. Changes
                    // made during the query do not affect this run.
                    SearchCondition = new RemoteUnitSearchRequestConditionDtoViewModel()
                    {
                        SearchType = SelectedRemoteUnitTypeItem,
                        SearchKeyword = SearchKeyword,
                    };

                    // A new page query wrapping this condition replaces LastPageQueryParam and is
                    // what the child's PageQueryCommand receives.
                    LastPageQueryParam = new PaginationQueryItemViewModel<RemoteUnitSearchRequestConditionDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, SearchCondition)
                    {
                        AsAsync = false
                    };

                    RemoteUnitSearchResultVM.IsRunCompleted = false;
                    // The awaited task finishes when Execute returns. That need not be when
                    // results arrive, so completion is detected through IsQueryFinished instead.
                    await Task.Run(() => //@ ▲ UI 스레딩 관련 적용함!
                    {
                        RemoteUnitSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    // Checks every 200 ms with no timeout in this loop. It relies on RunCompleted
                    // firing for the child's run.
                    while (IsQueryFinished == false)
                    {
                        await Task.Delay(200);
                    }

                    //@
                    //@ 쿼리 완료
                    //@
                    if (IsQueryFinished == true && IsQueryFinishedAsFail == false)
                    {
                        // Reached only when RunCompleted reported success. A failed run just ends
                        // the progress action with nothing selected.
                        BeginInvoke(() => //@ UI 스레드에서 실행하도록 강제한다!!!!!
                        {
                            // Three outcomes follow. With no result, the child's selection is
                            // cleared and a toast is shown, but only if the parent is an IOverlay.
                            // With exactly one result, that item is selected. With several, MainVM
                            // opens the result menu with the child view model.
                            if (RemoteUnitSearchResultVM.HasNoSuyongga == true)
                            {
                                RemoteUnitSearchResultVM.SelectedSuyongga = null;
                                (ParentViewModel as IOverlay)?.ToastAsync("검색 결과가 없습니다!");
                            }
                            else if (RemoteUnitSearchResultVM.HasSingleSuyongga == true)
                            {
                                RemoteUnitSearchResultVM.SelectedSuyongga = RemoteUnitSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First();
                            }

                            else
                            {
                                MainVM.RequestMenu(MenuType.원격단말기검색결과, RemoteUnitSearchResultVM);
                            }
                        });
                    }


                }, message: FensaTia.Localization.Res.common_OnQuery);
            }
            finally
            {
                // Runs whether the search was rejected, finished, or threw.
                IsBusy = false;
            }
        }

        #endregion 검색 명령(Command)



        #region 주요 이벤트 핸들
        /// <summary>
        /// Any exception from the confirm dialog or from base.Ok is logged as an error and not
        /// rethrown.
        /// </summary>
        public override void Ok(object obj)
        {
            try
            {
                //@
                LogUtil.AddLog(" " + OkContents);

                //@
                //@ 확인창
                //@
                var ret = DialogManager.Confirm(Overlay, FensaTia.Localization.Res.common_ExitNoSaveAsk2);
                Console.WriteLine($"확인메시지 결과={ret}");

                //@ base는 맨 마지막에 있어야함
                base.Ok(obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            //@
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }


        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // When no parameter is given, the stored LoadParam is used for the reload.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // After base setup, MessagingService is replaced with the MessagingManager singleton,
            // overriding whatever the base assigned.
            base.InitMessaging(caller);

            //@ Dummy 서비스모드 (실제로 작동되지 않는 서비스로 대체해놓음)
            MessagingService = MessagingManager.Instance;
        }
        /// <summary>
        /// This view model is disposed before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }
        #endregion 주요 이벤트 핸들




        #region 메모리 해제
        /// <summary>
        /// The handlers are removed while RemoteUnitSearchResultVM is still set, because
        /// RemoveHandler needs that source. After this the child is null, which the LayoutType
        /// setter checks for. The cleanup is skipped once disposedValue is true, but base.Dispose
        /// is still called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    //@ ▼ 관리리소스(IDisposable 확장)
                    WeakEventManager<RemoteUnitSearchResultViewModel, RunResultEventArgs>.RemoveHandler((RemoteUnitSearchResultVM), nameof(RemoteUnitSearchResultVM.RunCompleted), RunCompleted);
                    WeakEventManager<RemoteUnitSearchResultViewModel, DataItemSelectedEventArgs>.RemoveHandler((RemoteUnitSearchResultVM), nameof(RemoteUnitSearchResultVM.DataItemSelected), DataItemSelected);
                    //@ ▲ 관리리소스(IDisposable 확장)

                    //@ ▼ 관리리소스(IDisposable 확장)
                    RemoteUnitSearchResultVM?.Dispose();
                    RemoteUnitSearchResultVM = null;

                    RemoteUnitSearchTypeItemList = null;

                    LastPageQueryParam?.Dispose();
                    LastPageQueryParam = null;

                    MainVM = null;
                    //@ ▲ 관리리소스(IDisposable 확장)
                }
            }

            base.Dispose(disposing);
        }
        #endregion 메모리 해제





        #region 사용자제어(UserControl) 이벤트 핸들
        /// <summary>
        /// Handles the child's query completion. On failure it marks the run as failed, clears the
        /// selection and logs the error.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {

            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var res = e.RunResult;
            if (!res.IsSuccess)
            {
                IsQueryFinishedAsFail = true;
                SelectedSuyongga = null;
                // Logs ErrorLog when it is non-null, otherwise Reason, and an empty string if both
                // are null.
                LogUtil.AddLog(((res.ErrorLog == null) ? res.Reason : res.ErrorLog) ?? "", LogType.ERROR);
            }
            else
            {
                IsQueryFinishedAsFail = false;
            }

            // Set after the fail flag so the polling loop in OnSearchCommand never sees a finished
            // run with a stale fail value.
            IsQueryFinished = true;

            // Re-raises the same result to this dialog's own listeners as a new event args object.
            OnRunCompleted(new RunResultEventArgs(res));
        }

        /// <summary>
        /// Copies the child's selection into this dialog and passes it on, so listeners here
        /// receive the same item the result view picked.
        /// </summary>
        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            SelectedSuyongga = RemoteUnitSearchResultVM.SelectedSuyongga;
            OnDataItemSelected(new DataItemSelectedEventArgs(SelectedSuyongga));
        }
        #endregion 사용자제어(UserControl) 이벤트 핸들
    }
}
