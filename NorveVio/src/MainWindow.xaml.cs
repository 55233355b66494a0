/*
 * The main window links itself to the singleton ViewModelMain and sets it up once the window has
 * loaded. On load it records its native handle, HwndSource, focus scope, size and position in the
 * view model and reads the app config. It then starts a one-second timer that triggers update
 * checks and registers for WindowRequestMessage. Exceptions are written to the error log, and the
 * view model is only marked initialised when every step has succeeded.
 */
using LanvoRix;
using AlraVio;
using System.Diagnostics;
using System.Net.Http;
using FensaTia;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Media;
using System.Drawing;
using DevExpress.Xpf.Map;
using Point = System.Windows.Point;
using MapItem = DevExpress.Xpf.Map.MapItem;

using DorleZo;
using System.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;

namespace NorveVio;

public partial class MainWindow : MainWindowBase
{
    #region viewModel
    public ViewModelMain MainVM { get; private set; }

    public MainWindow()
    {
        MainVM = ViewModelMain.Instance;

        // In the designer, MainVM is set but the XAML is never loaded.
        if (DesignerProperties.GetIsInDesignMode(this))
            return;

        InitializeComponent();
    }
    #endregion viewModel

    #region Window_Loaded
    
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            Init ();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType ()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion Window_Loaded

    #region Window_Unloaded

    private void Window_Unloaded (object sender, RoutedEventArgs e)
    {
    }

    #endregion Window_Unloaded


    private async void Init ()
    {
        try
        {
            // This runs in Loaded, when the window already has a native handle, and
            // HwndSource.FromHwnd wraps that handle.
            MainVM.MainWindowInteropHelper = new WindowInteropHelper (this);
            MainVM.MainWndHandle = MainVM.MainWindowInteropHelper.Handle;
            MainVM.MainHwndSource = HwndSource.FromHwnd (MainVM.MainWndHandle);

            UtilUI.ReadAllAppConfig ();

            MainVM.MainFocusScope = FocusManager.GetFocusScope (this);

            MainVM.MainWnd = this;
            
            // The cast drops any fraction, so a width of 1280.6 is stored as 1280.
            MainVM.MainWndWidth = (int) Width;
            MainVM.MainWndHeight = (int) Height;
            
            MainVM.CurWndLocation = new Point (Left, Top);
            
            LogUtil.AddLog ($"CurWndLocation / MainWndWidth /  MainWndHeight ={MainVM.CurWndLocation} / {MainVM.MainWndWidth} / {MainVM.MainWndHeight}");
            
            MainVM.MainTimer = new ();
            MainVM.MainTimer.Interval = TimeSpan.FromMilliseconds (1000);
            // Each tick checks for an update once UpdateCheckPeriod (minutes) has passed since the last check.
            MainVM.MainTimer.Tick += (s, e) =>
            {
                // With a period of 30 and a last check at 10:00, the first tick at or after 10:30
                // runs the check, and every earlier tick does nothing.
                if (DateTime.Now - UpdateManager.Instance.LastUpdateCheckTime >= TimeSpan.FromMinutes(UpdateManager.Instance.UpdateCheckPeriod))
                {
                    UpdateManager.Instance.UpdateCheckOnRunning();
                }
            };

            // The await holds the rest of Init until the continuation that starts the timer has
            // run.
            await Task.Run (() =>
            {
            })
            .ContinueWith (a =>
            {
            }, TaskContinuationOptions.OnlyOnRanToCompletion)
            .ContinueWith (b =>
            {
                MainVM.MainTimer.Start ();
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            // WeakReferenceMessenger keeps only a weak reference to this window, and the handler
            // just writes the recipient and message to the console.
            WeakReferenceMessenger.Default.Register<WindowRequestMessage> (this, (r, m) =>
            {
                Console.WriteLine ($"{r} / {m}");
            });

            InitMap();

            VisualTreeHelper.GetDpi (this);
            
            Util.NetStatChek ();
            // Any exception above skips this line, so the flag stays false.
            MainVM.IsInitComplete = true;

            LogUtil.FlushToFile ();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType ()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void InitMap ()
    {
    }

    /// <summary>
    /// The menu popup closed: the view model saves the favourites changed while it was open.
    /// </summary>
    private void MenuPopup_Closed (object sender, EventArgs e)
    {
        // FunctionMenuVM is passed to the command as its parameter.
        MainVM.MenuPopupVisibleChangedCommand.Execute (MainVM.FunctionMenuVM);
    }
}
