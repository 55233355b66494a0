/*
 * Builds a test dialog view model that joins a search section and a file-attachment section and
 * tracks the chosen record in SelectedSuyonggaInfo. The constructor creates both sections and
 * subscribes weakly to the search section's RunCompleted and DataItemSelected events. A selection
 * copies the search result into SelectedSuyonggaInfo, and a failed run clears it. The two close
 * commands log or broadcast a message through the weak-reference messenger and then request
 * closing. Dispose(bool) unhooks the weak handlers before it disposes and releases both sections.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    // 사용되지 않음.
    public class Test2ViewModel : DialogViewModel
    {
        private EventHandler<RunResultEventArgs> _runCompletedHandler;
        private EventHandler<DataItemSelectedEventArgs> _dataItemSelectedHandler;


        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set
            {
                // SetProperty returns true only when the value actually changes, so the toast
                // fires once per change to null, not on repeated null assignments. If
                // ParentViewModel does not implement IOverlay, the null-conditional call skips the
                // toast.
                if (SetProperty(ref _selectedSuyonggaInfo, value))
                {
                    if (_selectedSuyonggaInfo is null)
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!");
                }
            }
        }
        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;

        public ObservableCollection<string> DataItems
        {
            get { return _dataItems; }
            set { _ = SetProperty(ref _dataItems, value); }
        }

        public FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }

        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get => _suyonggaSearchVM;
            set => SetProperty(ref _suyonggaSearchVM, value);
        }

        public string TmpName
        {
            get => _tmpName;
            set => SetProperty(ref _tmpName, value);
        }

        [Display(Name = "None", GroupName = "Grp None", Prompt = "Do Not Enter", Description = "Born as None")]
        public string Tmp
        {
            get => _tmp;
            set => SetProperty(ref _tmp, value);
        }

        public int WinCount
        {
            get => _winCount;
            set => SetProperty(ref _winCount, value);
        }

        public ViewModelUiText UiLangVM => ViewModelMain.Instance.UiLangVM;

        public ObservableCollection<double> TestValueListDouble
        {
            get => _testValueListDouble;
            set => SetProperty(ref _testValueListDouble, value);
        }

        private string _tmp = "1234";
        public ObservableCollection<double> _testValueListDouble = new ObservableCollection<double>();

        /// <summary>
        /// Each command is created on first read and cached in its backing field, so every binding
        /// shares one RelayCommand instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnExcuteCloseCommand));
        public ICommand CloseCommand2 => _closeCommand2 ?? (_closeCommand2 = new RelayCommand<object>(OnExcuteCloseCommand2));

        private string _tmpName;
        private int _winCount;
        private ObservableCollection<string> _dataItems;
        private FileItemsViewModel _attatchedInputSectionVM;
        private SuyonggaSearchViewModel _suyonggaSearchVM;
        private RelayCommand<object> _closeCommand;
        private RelayCommand<object> _closeCommand2;

        private void OnExcuteCloseCommand(object obj)
        {
            Console.WriteLine($"obj={obj}");
            // The as cast yields null instead of throwing when the command parameter is another
            // type, and the ?. then keeps source null as well.
            var e = obj as MouseButtonEventArgs;
            var source = e?.Source; // comp object

            // Writes one entry per log level; the first call uses AddLog's default type.
            LogUtil.AddLog("debug test");
            LogUtil.AddLog("info test", LogType.INFO);
            LogUtil.AddLog("warning test", LogType.WARN);
            LogUtil.AddLog("error test", LogType.ERROR);
            LogUtil.AddLog("fatal test", LogType.FATAL);
            LogUtil.AddLog("keyword test: yapsap and YapSap and YAPSAP");
            // WeakReferenceMessenger.Default delivers this synchronously to registered
            // WindowRequestMessage recipients before OnCloseRequested runs.
            WindowRequestMessage wDocDeletedMsg = new WindowRequestMessage(false);
            WeakReferenceMessenger.Default.Send(wDocDeletedMsg);

            OnCloseRequested();
        }

        private void OnExcuteCloseCommand2(object obj)
        {
            Console.WriteLine($"obj={obj}");

            // Broadcasts a TestMessage wrapping a User with fixed Name and Email, then closes
            // without the log entries that CloseCommand writes.
            WeakReferenceMessenger.Default.Send<TestMessage>(new TestMessage(new User { Name = "AAA", Email = "BBB" }));

            OnCloseRequested();
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // 수용가 정보 (위성정보 포함)
            SelectedSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel(this);

            // The selection is replaced with a fresh instance before the base load, and because
            // the new value is non-null the setter raises no toast.
            await base.LoadAsync(loadParam, caller);
        }

        public Test2ViewModel(ViewModelBase parent = null) : base(parent)
        {
            // MainVM comes from the ViewModelMain singleton and must already hold
            // AppConfig.UserInfo, which is read here, for the search role and again when stamping
            // file entries.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // 수용가 검색
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = null,
                LayoutType = ControlLayoutType.VERTICAL,
                Title = "검색대상",
                IsBorderVisible = false,
                IsResultViewVisible = false,
            };
            // Weak subscriptions let the search section raise events without keeping this view
            // model alive; Dispose(bool) removes the same handlers by event name and method.
            WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.AddHandler(SuyonggaSearchVM, "RunCompleted", RunCompleted);
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchVM, "DataItemSelected", DataItemSelected);

            DataItems = new ObservableCollection<string>
            {
                "항목1", "항목2", "항목3", "항목4", "항목5"
            };
            // Subscribed only after the collection initializer has added the five starting items,
            // so only later changes are logged.
            DataItems.CollectionChanged += DataItems_CollectionChanged;


            #region TEST 첨부사진
            // MainVM?. makes the size-shrink flag fall back to false when MainVM is null.
            AttatchedInputSectionVM = new FileItemsViewModel(false, true,
                false, true,
                5, null,
                null,
                true, null, false,
                MainVM?.IsFileSizeShrinkDisabled ?? false,
                this);
            AttatchedInputSectionVM.Title = "첨부사진";
            AttatchedInputSectionVM.IsConstraintGuideEnabled = false;
            AttatchedInputSectionVM.IsFileDeleteEnabled = true;
            AttatchedInputSectionVM.IsFileDownloadEnabled = false;

            // Captured once, so every entry stamped in the loop below gets the same timestamp.
            DateTime now = DateTime.Now;

            foreach (var item in AttatchedInputSectionVM.FileRawDataList)
            {
                // Stamps each existing file entry with the current user's id and sequence id; with
                // an empty FileRawDataList nothing is stamped.
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
            }
            #endregion
        }

        private void DataItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // For a removal, NewItems is null and the interpolation logs an empty string.
            LogUtil.AddLog($"{e.NewItems}", LogType.INFO);
        }

        public override string ToString()
        {
            // String concatenation treats a null TmpName as empty, so the result is then just the
            // prefix.
            return "항목_" + TmpName;
        }

        public override void Destroyed()
        {
            // Cleanup through Dispose happens before the base teardown runs.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards the cleanup so that a repeated call skips it, while
            // base.Dispose is still called every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // RemoveHandler needs the same SuyonggaSearchVM instance that the handlers
                    // were added on, so the handlers are removed before the property is set to
                    // null below.
                    WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaSearchVM, "RunCompleted", RunCompleted);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchVM, "DataItemSelected", DataItemSelected);

                    SuyonggaSearchVM?.Dispose();
                    SuyonggaSearchVM = null;

                    AttatchedInputSectionVM?.Dispose();
                    AttatchedInputSectionVM = null;

                    // Clearing the selection goes through the setter, so a non-null previous value
                    // raises the empty-target toast when the parent is an IOverlay.
                    SelectedSuyonggaInfo = null;

                    MainVM = null;
                    UserInfo = null;
                }
            }
            base.Dispose(disposing);
        }

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            // Records the managed thread id and background flag to show which thread raises
            // RunCompleted.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var result = e.RunResult;

            // A failed run clears the selection, which triggers the setter's toast if one was set,
            // and a null Reason is logged as an empty string. A successful run leaves the
            // selection unchanged.
            if (!result.IsSuccess)
            {
                SelectedSuyonggaInfo = null;
                LogUtil.AddLog(result.Reason ?? "", LogType.ERROR);
            }
        }

        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            // Copies the search section's current selection; a null selection triggers the toast
            // through the setter.
            SelectedSuyonggaInfo = SuyonggaSearchVM.SelectedSuyongga;
        }
    }
}
