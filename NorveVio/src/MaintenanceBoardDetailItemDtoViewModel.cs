/*
 * Backs the detail view of a maintenance board item. It holds the customer's total info, the meter
 * and remote-unit install results, the communication-test header and its result rows, and the
 * attached files, as bindable properties. The result rows are shown through an
 * ItemsControlViewModel that the constructor builds once. Assigning
 * RemoteUnitInstallCommTestResultInfoList pushes the rows into that list VM, and the list VM's
 * events rewrite its PaginationInfo caption. A command hands the customer info to MainVM to open
 * the raw communication analysis menu, and Destroyed disposes the instance, which empties the view
 * collection.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Input;

namespace NorveVio
{
    public class MaintenanceBoardDetailItemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Sets WhoAmI, takes MainVM from the ViewModelMain singleton, and builds the result list
        /// VM. LoadAsync is called without await, so the event handlers below are attached after
        /// loading has already been started.
        /// </summary>
        public MaintenanceBoardDetailItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "유지관리게시판 상세보기 항목  DTO VM";
            MainVM = ViewModelMain.Instance;

            // ViewModel incalization
            if (RemoteUnitInstallCommTestResultInfoListVM == null)
            {
                // Each row is labelled by ItemName and grouped by ItemValue, with "" used when
                // ItemValue is null. Pagination is off, so every row is shown in a single list.
                RemoteUnitInstallCommTestResultInfoListVM = new(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.ItemName,
                    GetItemCategoryDelegate = (item) => item.ItemValue ?? "",
                    IsPaginationEnabled = false,
                };

                // When SearchKeyword is null or whitespace, every row passes the filter. Otherwise
                // a row passes only if its lower-cased ItemName contains the lower-cased keyword.
                // For example, the keyword "Rssi" matches a row named "RSSI level". An object of
                // any other type is not filtered out.
                RemoteUnitInstallCommTestResultInfoListVM.Filter = new Predicate<RemoteUnitInstallCommTestResultInfoDtoViewModel > (
                    obj =>
                    {
                        if (obj is RemoteUnitInstallCommTestResultInfoDtoViewModel info)
                        {
                            // 검색어 조건
                            var keyword = RemoteUnitInstallCommTestResultInfoListVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(keyword)) return true;

                            var keywordLen = keyword.ToLower();
                            return info.ItemName.ToLower().Contains(keywordLen);
                        }

                        return true;
                    }
                );

                // The ".ctor" literal is passed as the caller tag, because CallerMemberName would
                // not name the constructor in the log.
                RemoteUnitInstallCommTestResultInfoListVM.InitiaizeVM(".ctor");
                RemoteUnitInstallCommTestResultInfoListVM.LoadAsync(null, ".ctor");

                // Logs the thread id and the background flag, so you can see which thread raises
                // the completion, and reads the result's reason when the run fails.
                RemoteUnitInstallCommTestResultInfoListVM.RunCompleted += (sender, e) =>
                {
                    LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
                    var exeResult = e.RunResult;

                    if (!exeResult.IsSuccess)//실패
                    {
                        string reason = exeResult.Reason;
                    }
                };

                // Rewrites the caption after each load. Suppose 3 rows load and AttachedData is
                // null: result is null and interpolates as empty, so the caption becomes "신규 데이터
                // 로드: 3항목 /  ". A non-null AttachedData inserts the word "AttachedData" instead.
                RemoteUnitInstallCommTestResultInfoListVM.ItemsLoaded += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemsLoaded / {RemoteUnitInstallCommTestResultInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

                    if (RemoteUnitInstallCommTestResultInfoListVM != null)
                    {
                        int newItemCount = RemoteUnitInstallCommTestResultInfoListVM.Items.Count();
                        var query = RemoteUnitInstallCommTestResultInfoListVM.PageQueryDelegateParameter != null ? RemoteUnitInstallCommTestResultInfoListVM.PageQueryDelegateParameter : null;
                        var newItems = RemoteUnitInstallCommTestResultInfoListVM.Items.IsNullOrEmpty();
                        string result = this.RemoteUnitInstallCommTestResultInfoListVM.AttachedData != null ? "AttachedData" : null;
                        RemoteUnitInstallCommTestResultInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemCount}항목 / {result} ";
                    }
                };

                // Shows the payload of the first selected item as "ItemName/ItemValue". For
                // example, ItemName "RSSI" with ItemValue "-70" gives "RSSI/-70". An empty
                // selection leaves the caption unchanged.
                RemoteUnitInstallCommTestResultInfoListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {RemoteUnitInstallCommTestResultInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
                    var selId = e.Items.FirstOrDefault();

                    if (selId != null)
                    {
                        this.RemoteUnitInstallCommTestResultInfoListVM.PaginationInfo = selId.Payload.ItemName + "/" + selId.Payload.ItemValue;
                    }
                };


            }

        }
        /// <summary>
        /// 최상위 VM을 Root VM이라고 함
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Starts as MngType.NONE until a caller assigns a work type.
        /// </summary>
        private MngType _workMngType = MngType.NONE;
        /// <summary>
        /// 작업구분명칭
        /// </summary>
        public MngType WorkMngType
        {
            get { return _workMngType; }
            set { SetProperty(ref _workMngType, value); }
        }

        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo = null;
        /// <summary>
        /// 수용가 전체 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get { return _suyonggaTotalInfo; }
            set { SetProperty(ref _suyonggaTotalInfo, value); }
        }
        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfoBefore = null;
        /// <summary>
        /// 수용가 전체 정보(이전 상태로 오픈된 정보임이 기본 상태임, 그래서 이 값은 출력시(쿼리에서 확인한 후) 값을 Null일 수 있음
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfoBefore
        {
            get { return _suyonggaTotalInfoBefore; }
            set { SetProperty(ref _suyonggaTotalInfoBefore, value); }
        }

        private MeterUnitInstallResultInfoDtoViewModel _meterUnitInstallResultInfo = null;
        /// <summary>
        /// 계량기 설치 정보 ☆(수용가 설치관련 계량기및 원격공통을 위한 통합)
        /// </summary>
        public MeterUnitInstallResultInfoDtoViewModel MeterUnitInstallResultInfo
        {
            get { return _meterUnitInstallResultInfo; }
            set { SetProperty(ref _meterUnitInstallResultInfo, value); }
        }

        private RemoteUnitInstallResultInfoDtoViewModel _remoteUnitInstallResultInfo = null;
        /// <summary>
        /// 원격기기 설치 정보 ☆(설치유형별 원격기기 설치 정보 중 하나만 Volume에 의해 채워짐) AI>Volume / BIC>Multi
        /// </summary>
        public RemoteUnitInstallResultInfoDtoViewModel RemoteUnitInstallResultInfo
        {
            get { return _remoteUnitInstallResultInfo; }
            set { SetProperty(ref _remoteUnitInstallResultInfo, value); }
        }

        private RemoteUnitInstallCommTestInfoDtoViewModel _remoteUnitInstallCommTestInfo = null;
        /// <summary>
        /// 원격기기 통신 테스트 정보★
        /// </summary>
        public RemoteUnitInstallCommTestInfoDtoViewModel RemoteUnitInstallCommTestInfo
        {
            get { return _remoteUnitInstallCommTestInfo; }
            set { SetProperty(ref _remoteUnitInstallCommTestInfo, value); }
        }

        private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _remoteUnitInstallCommTestResultInfoList;
        /// <summary>
        /// The list VM is updated only when SetProperty reports a change. Assigning the same
        /// reference again does nothing. A non-null value is passed to LoadData, and null calls
        /// ClearData.
        /// </summary>
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> RemoteUnitInstallCommTestResultInfoList
        {
            get => _remoteUnitInstallCommTestResultInfoList;
            set
            {
                if (SetProperty(ref _remoteUnitInstallCommTestResultInfoList, value))
                {
                    if (_remoteUnitInstallCommTestResultInfoList != null)
                        RemoteUnitInstallCommTestResultInfoListVM.LoadData(value);
                    else
                        RemoteUnitInstallCommTestResultInfoListVM.ClearData();
                }
            }
        }

        /// <summary>
        /// Created empty, so it is never null before disposal. Dispose clears it and sets it to
        /// null.
        /// </summary>
        private ObservableCollection<RemoteUnitInstallCommTestResultInfoDtoViewModel> _remoteUnitInstallCommTestResultInfoListView = new();
        public ObservableCollection<RemoteUnitInstallCommTestResultInfoDtoViewModel> RemoteUnitInstallCommTestResultInfoListView
        {
            get { return _remoteUnitInstallCommTestResultInfoListView; }
            set { SetProperty(ref _remoteUnitInstallCommTestResultInfoListView, value); }
        }

        private ItemsControlViewModel<DetailViewMaintenanceBoardItemQueryParameterDtoViewModel, RemoteUnitInstallCommTestResultInfoDtoViewModel>? _remoteUnitInstallCommTestResultInfoListVM = null;
        public ItemsControlViewModel<DetailViewMaintenanceBoardItemQueryParameterDtoViewModel, RemoteUnitInstallCommTestResultInfoDtoViewModel>? RemoteUnitInstallCommTestResultInfoListVM
        {
            get { return _remoteUnitInstallCommTestResultInfoListVM; }
            set { SetProperty(ref _remoteUnitInstallCommTestResultInfoListVM, value); }
        }

        private IEnumerable<FileInfoViewModel> _attatchedFileInfoList = null;
        public IEnumerable<FileInfoViewModel> AttatchedFileInfoList
        {
            get { return _attatchedFileInfoList; }
            set { SetProperty(ref _attatchedFileInfoList, value); }
        }

        private RelayCommand<object?>? _commTestRawDataAnalysisCommand = null;
        public ICommand CommTestRawDataAnalysisCommand
        {
            // The command is created on first access and then cached, so every later read returns
            // the same instance. The can-execute check is CanCommTestRawDataAnalysis.
            get => _commTestRawDataAnalysisCommand ?? (_commTestRawDataAnalysisCommand = new(OnCommTestRawDataAnalysis, CanCommTestRawDataAnalysis));
        }

        /// <summary>
        /// Allows execution only when the parameter is a SuyonggaTotalInfoDtoViewModel. Null and
        /// every other type return false.
        /// </summary>
        private bool CanCommTestRawDataAnalysis(object? obj)
        {
            if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Because this is async void, no caller can observe a failure. Any exception thrown here,
        /// including one from the awaited RequestMenu, is therefore caught and logged below. The
        /// can-execute check is repeated, because the command can be invoked without it being
        /// consulted first.
        /// </summary>
        private async void OnCommTestRawDataAnalysis(object? obj)
        {
            try
            {
                if (CanCommTestRawDataAnalysis(obj) is false) { return; }

                LogUtil.AddLog($"통신원본 분석: obj={obj}");

                if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("통신원본 분석", NotiLevel.NORMAL);

                    // Opens the 통신원본분석 menu with the customer info as loadParam. The method
                    // returns only after RequestMenu completes.
                    await MainVM.RequestMenu(MenuType.통신원본분석, this, loadParam: suyongga, caller: nameof(OnCommTestRawDataAnalysis));
                    return;
                }
                else
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("수용가 정보가 없습니다!", NotiLevel.NORMAL);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Writes the exception type, message and stack trace on separate CRLF lines at
                // ERROR level.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #region ViewModelBase 상속 재정의

        /// <summary>
        /// Adds nothing to the base initialization. It only forwards the caller tag.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Only awaits the base load with the same parameter and caller tag.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Disposes this instance before the base teardown runs, so the view collection is already
        /// cleared when base.Destroyed executes.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Local cleanup runs only on the first dispose and only when disposing is true.
        /// base.Dispose is called in every case, including repeated calls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // An empty collection is left in place. Only a non-empty one is cleared and
                    // then dropped.
                    if (RemoteUnitInstallCommTestResultInfoListView.IsNullOrEmpty() == false)
                    {
                        RemoteUnitInstallCommTestResultInfoListView.Clear();
                        RemoteUnitInstallCommTestResultInfoListView = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
