/*
 * Base view model for windows: it holds bindable window state, raises close, minimize and
 * show/hide requests as events for the owning view to act on, shows toasts, and runs asynchronous
 * work behind a progress screen. Commands are created lazily and route to virtual Can/Request
 * pairs that subclasses override to change policy. Toasts and the dispatch helpers reach the UI
 * through the application dispatcher, so they can be called from any thread. ToastViewModel holds
 * one toast's shortened text, its level and an urgency flag derived from that level.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Input;

namespace DorleZo
{
    public class WindowViewModel : ViewModelBase, IOverlay
    {
        private IOverlay _overlayByParent;
        private IntPtr _mainWndHandle = IntPtr.Zero;
        /// <summary>
        /// Created on the first read of Toasts; Dispose sets it back to null, so a later read of
        /// Toasts creates a new, empty collection.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ToastViewModel> _toasts;
        private WindowInteropHelper _mainWindowInteropHelper;
        private HwndSource _mainHwndSource;
        /// <summary>
        /// The window metrics below are plain bindable values: nothing in this class reads or
        /// updates them, and they only raise change notifications when set.
        /// </summary>
        private int _mainWndWidth;
        private int _mainWndHeight;
        private bool _isWndMaximized;
        private Point _curWndLocation;
        private Size _curWndSize;
        private bool _isTopMost;
        private bool _isProgressScreenVisible;
        private ProgressItem _inProgressItem;
        private string _watermarkText;
        private string _titleText;
        private string _titleOptionText;
        private bool _isBusy;
        /// <summary>
        /// Starts with its own instance; Dispose sets it to null.
        /// </summary>
        private ScrollSyncViewModel _scrollSyncVM = new ScrollSyncViewModel();
        private bool _isOverlayVisible;
        private bool _isManualLinkEnabled;
        /// <summary>
        /// Default link; OnManualView replaces it only with a non-blank string.
        /// </summary>
        private string _manualLinkUrl = "https://www.google.com";
        /// <summary>
        /// Backing fields for the lazily built commands; the Raise...Changed helpers read them with
        /// ?., so they do nothing until the matching command property has been read once.
        /// </summary>
        private RelayCommand _requestCloseCommand; private RelayCommand _requestMinimizeCommand; private RelayCommand<object> _requestShowHideCommand;
        private RelayCommand _topMostWindowToggleCommand;
        private RelayCommand<object> _manualViewCommand;
        
        /// <summary>
        /// Null when there is no current Application; ToastAsync and the dispatch helpers
        /// dereference it, so they need a running WPF application.
        /// </summary>
        public System.Windows.Threading.Dispatcher UiDispatcher => Application.Current?.Dispatcher;
        /// <summary>
        /// Exposes this instance as the overlay that DialogManager.Alert receives when an action
        /// run by RunActionInProgressAsync fails.
        /// </summary>
        protected IOverlay Overlay => this;
        /// <summary>
        /// Null when the parent is missing or does not implement IOverlay; Dispose clears it.
        /// </summary>
        protected IOverlay OverlayByParent { get => _overlayByParent; set => SetProperty(ref _overlayByParent, value); }
        public System.Collections.ObjectModel.ObservableCollection<ToastViewModel> Toasts => _toasts ??= new();
        public WindowInteropHelper MainWindowInteropHelper { get => _mainWindowInteropHelper; set => SetProperty(ref _mainWindowInteropHelper, value); }
        public HwndSource MainHwndSource { get => _mainHwndSource; set => SetProperty(ref _mainHwndSource, value); }
        public IntPtr MainWndHandle { get => _mainWndHandle; set => SetProperty(ref _mainWndHandle, value); }
        public int MainWndWidth { get => _mainWndWidth; set => SetProperty(ref _mainWndWidth, value); }
        public int MainWndHeight { get => _mainWndHeight; set => SetProperty(ref _mainWndHeight, value); }
        public bool IsWndMaximized { get => _isWndMaximized; set => SetProperty(ref _isWndMaximized, value); }
        public Point CurWndLocation { get => _curWndLocation; set => SetProperty(ref _curWndLocation, value); }
        public Size CurWndSize { get => _curWndSize; set => SetProperty(ref _curWndSize, value); }
        public bool IsTopMost { get => _isTopMost; set => SetProperty(ref _isTopMost, value); }
        public bool IsProgressScreenVisible { get => _isProgressScreenVisible; set => SetProperty(ref _isProgressScreenVisible, value); }
        public ProgressItem InProgressItem { get => _inProgressItem; set => SetProperty(ref _inProgressItem, value); }
        public string WatermarkText { get => _watermarkText; set => SetProperty(ref _watermarkText, value); }
        public string TitleText { get => _titleText; set { var s = value;  SetProperty(ref _titleText, s); } }
        public string TitleOptionText { get => _titleOptionText; set => SetProperty(ref _titleOptionText, value); }
        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }
        public ScrollSyncViewModel ScrollSyncVM { get => _scrollSyncVM; set => SetProperty(ref _scrollSyncVM, value); }
        public bool IsOverlayVisible { get => _isOverlayVisible; set => SetProperty(ref _isOverlayVisible, value); }
        public bool IsManualLinkEnabled { get => _isManualLinkEnabled; set => SetProperty(ref _isManualLinkEnabled, value); }
        public string ManualLinkUrl { get => _manualLinkUrl; set => SetProperty(ref _manualLinkUrl, value); }
        /// <summary>
        /// Each command is built on first read and then reused; its CanExecute calls the virtual
        /// Can... method, so subclass overrides decide whether bound controls are enabled.
        /// </summary>
        public System.Windows.Input.ICommand RequestCloseCommand => _requestCloseCommand ??= new RelayCommand(RequestClose, CanRequestClose); 
        public System.Windows.Input.ICommand RequestMinimizeCommand => _requestMinimizeCommand ??= new RelayCommand(RequestMinimize, CanRequestMinimize); 
        public System.Windows.Input.ICommand RequestShowHideCommand => _requestShowHideCommand ??= new RelayCommand<object>(RequestShowHide, CanRequestShowHide); 
        /// <summary>
        /// Created without a CanExecute delegate, so it is never disabled.
        /// </summary>
        public System.Windows.Input.ICommand TopMostWindowToggleCommand => _topMostWindowToggleCommand ??= new RelayCommand(OnExcuteTopMostWindowToggleCommand);
        public System.Windows.Input.ICommand ManualViewCommand => _manualViewCommand ??= new RelayCommand<object>(OnManualView, CanManualView);

        public event EventHandler<CloseRequestEventArgs> CloseRequested;
        public event EventHandler<EventArgs> MinimizeRequested;   
        public event EventHandler<ShowHideEventArgs> ShowHideRequested;


        public WindowViewModel(ViewModelBase parent = null) : base(parent)
        {
            // The as cast leaves OverlayByParent null instead of throwing when the parent is not
            // an overlay.
            OverlayByParent = parent as IOverlay;

            UpdateWatermarkText();
        }

        /// <summary>
        /// 기본: 부모 닫힘 취소 허용
        /// 필요 VM에서만 override해서 정책을 강화
        /// </summary>
        public virtual bool CanRequestClose() => true;

        /// <summary>
        /// 부모로 닫힘 요청
        /// 비즈니스 VM에서 우선 사용하는 엔트리 포인트
        /// </summary>
        public virtual void RequestClose()
        {
            // Repeats the check so direct calls follow the same rule as RequestCloseCommand; when
            // it returns false, no event is raised.
            if (!CanRequestClose()) return;
            OnCloseRequested();
        }

        /// <summary>
        /// Subclasses call this after the state behind CanRequestClose changes, so bound controls
        /// query it again; it is a no-op if RequestCloseCommand was never read.
        /// </summary>
        protected void RaiseCanRequestCloseChanged() => _requestCloseCommand?.NotifyCanExecuteChanged();

        /// <summary>
        /// 최소화 요청 
        /// </summary>
        public virtual bool CanRequestMinimize() => true;
        /// <summary>
        /// 부모로 최소화 요청
        /// 비즈니스 VM에서 우선 사용하는 엔트리 포인트
        /// </summary>
        public virtual void RequestMinimize()
        {
            if (!CanRequestMinimize()) return;
            OnMinimizeRequested();
        }

        /// <summary>
        /// Same pattern as RaiseCanRequestCloseChanged, for the minimize command.
        /// </summary>
        protected void RaiseCanRequestMinimizeChanged() => _requestMinimizeCommand?.NotifyCanExecuteChanged();

        /// <summary>
        /// 표시/숨김 요청
        /// </summary>
        public virtual bool CanRequestShowHide(object obj) => true;

        /// <summary>
        /// 표시/숨김 요청
        /// </summary>
        public virtual void RequestShowHide(object obj)
        {
            if (!CanRequestShowHide(obj)) return;
            // Only ShowHideEventArgs are forwarded; null or any other type is logged as an error,
            // and no event is raised.
            if (obj is ShowHideEventArgs show)
                OnShowHideRequested(show);
            else
                LogUtil.AddLog($"obj type mismatch obj = {obj} ", LogType.ERROR);
        }

        /// <summary>
        /// 최상위 창 전환
        /// </summary>
        private void OnExcuteTopMostWindowToggleCommand()
        {
            // The flag always changes here, so SetProperty raises a change notification on every
            // toggle.
            IsTopMost = !IsTopMost;
        }

        public virtual bool CanManualView(object obj) => true;
        public virtual void OnManualView(object obj)
        {
            if (!CanManualView(obj)) return;

            LogUtil.AddLog($"매뉴얼 보기: obj = {obj} ");
            // A null, empty or whitespace argument is only logged and leaves ManualLinkUrl
            // unchanged; for example, "  " keeps the previous link.
            if (obj is string s && !string.IsNullOrWhiteSpace(s))
                ManualLinkUrl = s;
        }

        public void ToastAsync(string message, NotiLevel level = NotiLevel.NORMAL)
        {
            // Queues the add on the UI thread so the collection changes on the thread that owns
            // it; the method returns before the toast is added and does nothing asynchronous
            // beyond that queueing.
            UiDispatcher.BeginInvoke(() => Toasts.Add(new ToastViewModel(message, level)));
        }
        /// <summary>
        /// Only sets the bound flag; RunActionInProgressAsync turns it on before the action and off
        /// in its finally block, whether the action failed or not.
        /// </summary>
        public void ShowProgressScreen(bool isVisible)
        {
            IsProgressScreenVisible = isVisible;
        }

        /// <summary>
        /// 비동기 작업 실행 
        /// 예외발생 시 토스트 혹은 메시지 박스로 표시
        /// 기본 설정으로 메시지 박스로 토스트로 변경 가능
        /// </summary>
        /// <param name="toastIfError">메시지 박스가 표시되면 토스트 표시 제외</param>
        public async Task RunActionInProgressAsync(
            Func<IProgress<string>, Task> asyncAction,
            string message = "", bool? isShowMessageBox = true,
            bool isUrgent = false,
            bool toastIfError = false,
            bool showError = true)
        {
            if (asyncAction == null)
            {
                // Thrown before the try block, so a null action neither sets InProgressItem nor
                // shows the progress screen.
                throw new ArgumentNullException(nameof(asyncAction));
            }
            try
            {
                // No await precedes the Progress<string> created below, so it captures the
                // synchronization context of this calling thread, which this log records.
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // The item keeps the base message and flags; the progress callback below rewrites
                // only its Message.
                InProgressItem = new ProgressItem(message, isShowMessageBox, isUrgent);
                ShowProgressScreen(true);

                // [핵심 포인트]
                // Progress<T> 객체 생성을 UI 스레드(PageViewModel.RunActionInProgressAsync가
                // async void 이벤트 핸들러에서 호출될 때)에서 발생
                // 따라서 이 람다 내부 코드는 UI 스레드에서 실행
                var progressIndicator = new Progress<string>(arg => {
                    // A report arriving after InProgressItem has been cleared, for example by
                    // Dispose, is dropped.
                    if (InProgressItem == null)
                        return;
                    // Example: message "Saving" with report "3/10" gives "Saving\r\n3/10"; a blank
                    // report restores just "Saving", and a null message becomes "".
                    if (string.IsNullOrWhiteSpace(arg))
                        InProgressItem.Message = message ?? "";
                    else
                        InProgressItem.Message = $"{message}\r\n{arg}";
                });

                // asyncAction 내부에서 Report를 호출할 때,
                // Progress<T>의 이벤트는 생성된 스레드(UI 스레드)로 마샬링되어 실행
                // 따라서 InProgressItem.Message 업데이트는 비동기 블록 내에서 UI 스레드 안전하게 수행
                await asyncAction(progressIndicator);
            }
            catch (Exception ex)
            {
                // The exception is logged with its type, message and stack and then swallowed, so
                // callers awaiting this method see it complete normally, with no error.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // When showError is false, the user sees nothing; otherwise toastIfError chooses a
                // toast over an alert dialog shown on this window's overlay.
                if (showError)
                {
                    if (toastIfError)
                        ToastAsync(ex.Message);
                    else
                        DialogManager.Alert(Overlay, ex.Message);
                }
            }
            finally
            {
                // 실행 종료 후 상태 복귀
                ShowProgressScreen(false);
            }
        }
        public WindowViewModel GetWindowViewModel()
        {
            return this;
        }
        protected override void Dispose(bool disposing)
        {
            // Skips the cleanup when disposedValue is already set; base.Dispose is called in
            // either case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The collection is cleared before the reference is dropped, so a bound list
                    // empties; the properties below are reset through their setters, which raise
                    // change notifications.
                    _toasts?.Clear();
                    _toasts = null;
                    InProgressItem = null;
                    ScrollSyncVM = null;
                    OverlayByParent = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Fire-and-forget dispatch: the action runs later on the UI thread, and the caller gets no
        /// handle to it.
        /// </summary>
        protected void BeginInvoke(Action action, System.Windows.Threading.DispatcherPriority priority)
            => UiDispatcher.BeginInvoke(action, priority);

        protected void BeginInvoke(Action action)
            => UiDispatcher.BeginInvoke(action);

        /// <summary>
        /// Returns a DispatcherOperation that the caller can await to learn when the action has
        /// run.
        /// </summary>
        public System.Windows.Threading.DispatcherOperation InvokeAsync(Action action, System.Windows.Threading.DispatcherPriority priority)
            => UiDispatcher.InvokeAsync(action, priority);

        public System.Windows.Threading.DispatcherOperation InvokeAsync(Action action)
            => UiDispatcher.InvokeAsync(action);

        /// <summary>
        /// Blocks the calling thread until the action has run on the UI thread.
        /// </summary>
        public void Invoke(Action action)
            => UiDispatcher.Invoke(action);


        public void CloseWindow()
        {
            // Raises CloseRequested without consulting CanRequestClose, unlike RequestClose.
            OnCloseRequested();
        }
        private void UpdateWatermarkText()
        {
            var text = $"";

            WatermarkText = text;
        }
        protected virtual void OnCloseRequested()
        {
            // Raised synchronously on the calling thread, with this view model as the sender and
            // also inside the event arguments.
            CloseRequested?.Invoke(this, new CloseRequestEventArgs(this));
        }
        protected virtual void OnMinimizeRequested()
            => MinimizeRequested?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShowHideRequested(ShowHideEventArgs args) 
            => ShowHideRequested?.Invoke(this, args);
    }

    /// <summary>
    /// Holds one toast; IsUrgent is set once from the level given to the constructor, so later
    /// changes to Level do not recompute it.
    /// </summary>
    public sealed class ToastViewModel
    {
        private readonly string _message;
        public bool IsUrgent { get; set; }
        public NotiLevel Level { get; set; }

        public ToastViewModel(string message, NotiLevel level = NotiLevel.NORMAL)
        {
            _message = GetDisplayMessage(message);
            Level = level;
            // IMPORTANT and URGENT toasts are flagged urgent; NORMAL ones are not.
            IsUrgent = Level == NotiLevel.IMPORTANT || Level == NotiLevel.URGENT;
        }

        private static string GetDisplayMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return "";

            // The limit is exclusive: 199 characters stay as they are, 200 characters keep all
            // their text but gain "...", and 250 characters become the first 200 plus "...", 203
            // in total.
            if (message.Length < 200)
                return message;

            return $"{message[..200]}...";
        }
        public override string ToString()
        {
            // Returns the shortened display text; the full message is not kept.
            return _message;
        }
    }
}
