/*
 * Creates WPF windows for view models and ties their lifetimes together. Every close is routed
 * through the view model, minimize and show/hide requests from the view model are applied to the
 * window, and a closing window first closes the windows it owns. Create does this wiring;
 * ShowWindow and ShowWindowAsync build the view model, run an optional load step on the first
 * Loaded event, and show the window modally or modelessly.
 */
using System.ComponentModel;
using System.Windows;
using LanvoRix;
using FensaTia;

namespace DorleZo;

public static class NewWindow
{
	static WeakReference wrForLeak = null;

	public static T Create<T>(WindowViewModel viewModel, ViewModelBase owner = null) where T : WindowBase
	{
		viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

		// These locals are shared by the local functions below: isCloseRequested starts false so
		// the first close attempt is intercepted, and closingHandler is kept so it can be detached
		// after the window closes.
		var (window, isCloseRequested, closingHandler) = (Activator.CreateInstance<T>(), false, (CancelEventHandler)null);
		void OnCloseRequested(object s, EventArgs e)
		{
			WindowCloseRequested(window);
		}

		void CloseWindow()
		{
			isCloseRequested = true;
			window.Close();
		}

		// Closes owned windows first and returns without closing the parent; each child's Closed
		// event runs this again. For a parent with one child, the first pass closes the child and
		// returns, and the second pass finds no owned window and reaches CloseWindow.
		void WindowCloseRequested(T windowBase)
		{
			bool closingChildren = false;
			try
			{
				// 동시에 열려있는 창이 존재하면 자식창 먼저 닫힘 => 부모창에 CloseRequested 발생 => 무한 닫기 => Stack Overflow 발생
				if (Application.Current.Windows.OfType<Window>().Any())
					foreach (var w in Application.Current.Windows.OfType<Window>().Where(w => w.Owner == windowBase).ToList())
					{
						closingChildren = true;
						WeakEventManager<Window, EventArgs>.AddHandler(w, "Closed", (c, arg) => {
							WindowCloseRequested(windowBase);
						});
						w.Close(); // 자식 닫기
					}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"WindowCloseRequested Error!\r\n{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
			if (!closingChildren)
				CloseWindow();
		}

		void OnMinimizeRequested(object c, EventArgs __)
		{
			if (window.WindowStateEx != WindowStateEx.Minimized)
				window.WindowStateEx = WindowStateEx.Minimized;
		}

		void OnShowHideRequested(object c, ShowHideEventArgs arg)
		{
			bool makeShow = arg.IsVisible;
			LogUtil.AddLog($">>>>>>>>>>>>>>>>>>>>>>>ShowHideRequested: makeShow={makeShow}");
			if (makeShow) /* Show */
				window.Show();
			else /* Hide */
				window.Hide();
		}

		// Add handlers and ViewModel
		window!.Closing += closingHandler = (c, args) => {
			// A close not started by CloseWindow is cancelled and handed to the view model's
			// RequestClose, posted through the dispatcher so it runs after this Closing event
			// finishes; the window really closes only once CloseWindow sets isCloseRequested.
			if (!isCloseRequested)
			{
				args.Cancel = true;
				window.Dispatcher.BeginInvoke(new Action(() => { viewModel.RequestClose(); }));
			}
		};
		window.Closed += WindowClosedEvent;

		// Subscribe to ViewModel's CloseRequested event
		WeakEventManager<WindowViewModel, EventArgs>.AddHandler(viewModel, "CloseRequested", OnCloseRequested);
		WeakEventManager<WindowViewModel, EventArgs>.AddHandler(viewModel, "MinimizeRequested", OnMinimizeRequested);
		WeakEventManager<WindowViewModel, ShowHideEventArgs>.AddHandler(viewModel, "ShowHideRequested", OnShowHideRequested);

		// Set DataContext
		window.DataContext = viewModel;

		if (owner != null)
		{
			// An owner that is not a window view model is resolved to its root view model;
			// GetOwnerWindow falls back to the active window and then the main window.
			window.Owner = GetOwnerWindow(owner as WindowViewModel ?? owner.FindRootViewModel() as WindowViewModel);
		}

		return window;

		void WindowClosedEvent(object c, EventArgs __)
		{
			try
			{
				// Detaches the Closing handler and the CloseRequested subscription, clears Owner
				// and, unless the window opts out, DataContext, then calls Destroyed; nulling the
				// captured viewModel leaves the closures above without it. Exceptions here are
				// swallowed.
				WeakEventManager<WindowViewModel, EventArgs>.RemoveHandler(viewModel, "CloseRequested", OnCloseRequested);
				window.Closing -= closingHandler;
				if (window.Owner != null)
					window.Owner = null;
				/* 명시적으로 DataContext = null 로 경계를 그어줘서 자원을 해제해준다. */
				if (window is not IAsyncDisposableWindow { SkipAutomaticDataContextNull: true })
					window.DataContext = null;
				viewModel.Destroyed();
				viewModel = null;
				LogUtil.AddLog($"Window Closed");
			}
			catch (Exception)
			{
			}
		}
	}

	public static T Create<T>(WindowViewModel viewModel, IOverlay overlay) where T : WindowBase
	{
		return Create<T>(viewModel, (ViewModelBase)(overlay?.GetWindowViewModel() ?? GetActiveWindowViewModel()));
	}

    public static TViewModel ShowWindow<TWindow, TViewModel>(
	    Func<TViewModel> createViewModel,
	    Func<TViewModel, Task> loadAsync = null
		    , IOverlay overlay = null
	    )
	    where TWindow : WindowBase
	    where TViewModel : WindowViewModel
    {
	    if (createViewModel == null) throw new ArgumentNullException(nameof(createViewModel));

	    TViewModel viewModel = createViewModel();

	    TWindow window = Create<TWindow>(viewModel, (ViewModelBase)overlay?.GetWindowViewModel());

        try
        {
	        if (loadAsync != null)
	        {
		        RoutedEventHandler loadHandler = null;

		        // The handler removes itself before awaiting, so the load step runs only on the
		        // first Loaded event.
		        loadHandler = async (_, __) =>
		        {
			        window.Loaded -= loadHandler;
			        await loadAsync(viewModel);
		        };

		        window.Loaded += loadHandler;
	        }

            // ShowDialog blocks until the window closes, and the view model is returned so the
            // caller can read what the dialog left in it.
            window.ShowDialog();
        }
        finally
        {
	        window.DataContext = null;
        }

        return viewModel;
    }

    public static async Task<TWindow> ShowWindowAsync<TWindow, TViewModel>(
	    Func<TViewModel> createViewModel,
	    Func<TViewModel, Task> loadAsync = null
		    , bool isNewWindow = false
		    , IOverlay overlay = null
		    , bool releaseOwner = false
	    )
	    where TWindow : WindowBase
	    where TViewModel : WindowViewModel
    {
	    if (createViewModel == null) throw new ArgumentNullException(nameof(createViewModel));

	    var window = isNewWindow ? default(TWindow) : FindWindow<TWindow>();

        // 이미 열린 창 있으면 닫고 다시 시작
        if (isNewWindow is false && window is not null)
        {
	        TaskCompletionSource tcs = new();

	        EventHandler handler = null;
	        handler = (_, __) => {
		        window!.Closed -= handler;
		        tcs.SetResult();
            };

            window.Closed += handler;
            window.Close();

            await tcs.Task;

            window = null; /* 안전하게 null처리 */
        }

        TViewModel viewModel = createViewModel();

        window = Create<TWindow>(viewModel, (ViewModelBase)overlay?.GetWindowViewModel());

        if (loadAsync != null)
        {
            RoutedEventHandler loadHandler = null;

            loadHandler = async (_, __) =>
            {
	            window!.Loaded -= loadHandler;
                await loadAsync(viewModel);
            };

            window.Loaded += loadHandler;
        }

        window!.Show();

        // Clearing Owner after Show detaches the new window, so it no longer stays above or
        // minimizes with its owner.
        if (releaseOwner)
            window.Owner = null;

        return window;
    }

    static Window GetActiveWindow()
		=> Application.Current.Windows.OfType<Window>().FirstOrDefault(p => p.IsActive);

    public static T FindWindow<T>() where T : WindowBase
	    => Application.Current.Windows.OfType<T>().FirstOrDefault();

    public static IEnumerable<T> FindWindows<T>() where T : WindowBase
	    => Application.Current.Windows.OfType<T>();

    public static Window GetWindowFromViewModel(WindowViewModel viewModel)
	{
		viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

	    var window = Application.Current.Windows
			.OfType<Window>()
			.FirstOrDefault(p => p.DataContext == viewModel);
		return window;
	}

	public static Window GetOwnerWindow(WindowViewModel viewModel = null)
	{
        // 받은 ViewModel로 윈도우가 있다면 그것을 반환
        Window ownWindow = null;
        if (viewModel is not null && (ownWindow = GetWindowFromViewModel(viewModel)) is not null)
            return ownWindow;
        // 활성화된 윈도우 우선
        if ((ownWindow = GetActiveWindow()) is not null)
            return ownWindow;
        // 그 외에는 Application.Current.MainWindow
        return Application.Current.MainWindow;
    }

    public static WindowViewModel GetActiveWindowViewModel()
	{
		var window = GetActiveWindow();
		if (window?.DataContext is WindowViewModel viewModel)
			return viewModel;
		return default(WindowViewModel);
	}
}
