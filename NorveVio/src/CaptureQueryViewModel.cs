/*
 * Backs a dialog that shows a captured bitmap and offers commands to shut down the application and
 * to open a URL or filesystem path. LoadAsync runs the base dialog loading first and then, if its
 * parameter is a BitmapSource, publishes it through CaptureImageSource for the view to bind to.
 * Each command property builds its RelayCommand on first read and caches it, so every binding gets
 * the same instance. The action handlers share one pattern: check the can-execute predicate, log
 * the argument, return on null, act according to the argument's runtime type, and log any
 * exception instead of letting it escape.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MUtil = LanvoRix.Util;
using Image = System.Windows.Controls.Image;

namespace NorveVio
{
    public class CaptureQueryViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Backing store for CaptureImageSource; stays null until LoadAsync receives a
        /// BitmapSource.
        /// </summary>
        private BitmapSource _captureImageSource = null;
        #endregion

        #region duplicated field

        private Image _captureImage = null;
        #endregion

        #region Commands

        private RelayCommand<object> _closeCommand = null;
        private RelayCommand<object> _fileOpenCommand = null;
        private RelayCommand<object> _fileDownloadCommand = null;
        #endregion

        #region Properties
        /// <summary>
        /// Assigned only in the constructor by an as-cast, so it is null when the parent is missing
        /// or is not a ViewModelMain.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public BitmapSource CaptureImageSource
        {
            get { return _captureImageSource; }
            set { SetProperty(ref _captureImageSource, value); }
        }        
        public Image CaptureImage
        {
            get { return _captureImage; }
            set { SetProperty(ref _captureImage, value); }
        }
        /// <summary>
        /// The ?? assignment creates the command on the first read only. Without a can-execute
        /// predicate, CloseCommand is always enabled.
        /// </summary>
        public ICommand CloseCommand { get { return _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnClose)); } }
        /// <summary>
        /// CanFileOpen returns true unconditionally, so this command is always enabled, and so is
        /// the download command below.
        /// </summary>
        public ICommand FileOpenCommand { get { return _fileOpenCommand ?? (_fileOpenCommand = new RelayCommand<object>(OnFileOpen, CanFileOpen)); } }
        public ICommand FileDownloadCommand { get { return _fileDownloadCommand ?? (_fileDownloadCommand = new RelayCommand<object>(OnFileDownload, CanFileDownload)); } }
        #endregion

        #region Constructors

        public CaptureQueryViewModel(ViewModelBase parent = null) : base(parent)
        {
            MainVM = parent as ViewModelMain;
        }
        #endregion

        #region Methods

        public override bool CanOk(object obj)
        {
            return base.CanOk(obj);
        }
        public override void Ok(object obj)
        {
            // The guard is repeated here so that calling Ok directly, without going through a
            // command's CanExecute, still respects CanOk.
            if (!CanOk(obj))
                return;
            LogUtil.AddLog("OK Override");
            base.Ok(obj);
        }
        public override bool CanCancel(object obj)
        {
            return base.CanCancel(obj);
        }
        public override void Cancel(object obj)
        {
            if (!CanCancel(obj))
                return;
            base.Cancel(obj);
        }
        private void OnClose(object obj)
        {
            try
            {
                LogUtil.AddLog("Shutdown .");
                // Shutdown(0) ends the whole application with exit code 0, not just this dialog.
                Application.Current.Shutdown(0);
            }
            catch (Exception ex)
            {
                // The exception is logged as its type, message and stack trace on separate lines,
                // and it is not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanFileOpen(object obj)
        {
            return true;
        }
        private async void OnFileOpen(object obj)
        {
            try
            {
                if (!CanFileOpen(obj))
                    return;
                LogUtil.AddLog($"OnFileOpen Start: target={obj}");
                // A null argument is logged and ignored before the type checks below.
                if (obj == null)
                {
                    LogUtil.AddLog("obj is NULL");
                    return;
                }
                // A string is passed on unchanged. FileInfo and DirectoryInfo are passed as
                // FullName, their absolute path, so a FileInfo built from a relative name is
                // resolved against the current directory. Any other type does nothing beyond the
                // start log.
                if (obj is string url)
                    MUtil.OpenUrl(url);
                else if (obj is System.IO.FileInfo fi)
                    MUtil.OpenUrl(fi.FullName);
                else if (obj is System.IO.DirectoryInfo di)
                    MUtil.OpenUrl(di.FullName);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanFileDownload(object obj)
        {
            return true;
        }
        private async void OnFileDownload(object obj)
        {
            try
            {
                if (!CanFileDownload(obj))
                    return;
                // Accepts the same argument types and treats them the same way as OnFileOpen; only
                // the log text differs.
                LogUtil.AddLog($"OnFileManagement Start: target={obj}");
                if (obj == null)
                {
                    LogUtil.AddLog("obj is NULL");
                    return;
                }
                if (obj is string url)
                    MUtil.OpenUrl(url);
                else if (obj is System.IO.FileInfo fi)
                    MUtil.OpenUrl(fi.FullName);
                else if (obj is System.IO.DirectoryInfo di)
                    MUtil.OpenUrl(di.FullName);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanCopyConnectionInfo(object obj)
        {
            return true;
        }
        private async void OnCopyConnectionInfo(object obj)
        {
            try
            {
                if (!CanCopyConnectionInfo(obj))
                    return;
                LogUtil.AddLog($"OnCopyConnectionInfo Start: target={obj}");
                if (obj == null)
                {
                    LogUtil.AddLog("obj is NULL");
                    return;
                }
                // Only a string argument reaches the clipboard; any other non-null type is
                // silently ignored.
                if (obj is string str)
                    UtilUI.SetClipboardText(str);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private void OnHomepageLink(object obj)
        {
            try
            {
                Util.OpenUrl("www.vendor.example");
            }
            catch (Exception ex)
            {
                // A failure is both logged and shown to the user as a warning box, using localized
                // message and title resources.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                MessageBox.Show(FensaTia.Localization.Res.common_OpenHomepageFail, FensaTia.Localization.Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passing caller on explicitly gives the base class the name captured at this method's
            // call site rather than this method's own name.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 코드기반의 비동기 초기화
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base load finishes before the bitmap is assigned. A parameter of any other type
            // leaves CaptureImageSource unchanged.
            await base.LoadAsync(loadParam, caller);
            LogUtil.AddLog("[Window Loaded+]");
            if (loadParam is BitmapSource bs)
            {
                CaptureImageSource = bs;
            }
        }
        #endregion
    }
}
