/*
 * Declares a file-list user control whose code-behind holds only bindable settings and commands,
 * with no list logic in this part of the class. The constructor loads the XAML layout except in
 * design mode. Data comes in from the host through dependency properties: the file collection,
 * dropped paths, folder paths, flags and size limits. Actions go back out through ICommand
 * properties the host fills in. No property registers a change callback, so setting one runs no
 * code here; its effect depends on what binds to it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Win32;

using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using FensaTia;

namespace DorleZo
{
    /// <summary>
    /// UcFileListVertical.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UcFileListVertical : UserControl
    {
        #region Members......................................................

        #endregion Members...................................................

        #region Constructors.................................................
        /// <summary>
        /// In design mode the constructor returns before InitializeComponent, so the designer gets
        /// an empty control and no element named in the XAML is created; any code added later that
        /// touches those elements must allow for that case.
        /// </summary>
        public UcFileListVertical()
        {
            // 🎯 디자이너 체크를 가장 먼저 수행하여 RCW 오류 방지
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Builds the visual tree from the XAML; named elements exist only after this call, so
            // code that uses them has to run after it.
            InitializeComponent();
        }
        #endregion Constructors..............................................

        #region FileAddCommand & FileDeleteCommand & MultiFilesDeleteCommand Logic............................
        /// <summary>
        /// Empty body: nothing in this part of the class runs when the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Also empty, so nothing is detached or released on unload; this part of the class makes
        /// no subscriptions that would need it.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Passes the event straight to the base class, so mouse-move handling is exactly that of
        /// UserControl.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
        #endregion FileAddCommand & FileDeleteCommand & MultiFilesDeleteCommand Logic.........................

        #region Dependency Properties Of Members............................

        #region BackgroundBrush Dependency Property.........................
        /// <summary>
        /// Background brush with a null default; it is a property of its own, apart from the
        /// inherited Background, so setting one leaves the other unchanged.
        /// </summary>
        public static readonly DependencyProperty BackgroundBrushProperty =
            DependencyProperty.Register(
                "BackgroundBrush",
                typeof(Brush),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));
        public Brush BackgroundBrush
        {
            get { return (Brush)GetValue(BackgroundBrushProperty); }
            set { SetValue(BackgroundBrushProperty, value); }
        }
        #endregion BackgroundBrush Dependency Property......................

        #region Padding Dependency Property..................................
        /// <summary>
        /// Registered with this control as owner, so it is a separate dependency property from
        /// Control.PaddingProperty, with a default of 4 on left, top, right and bottom.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register(
                "Padding",
                typeof(Thickness),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(new Thickness(4)));
        /// <summary>
        /// Hides Control.Padding: reads and writes through a UcFileListVertical reference go to
        /// PaddingProperty above, while reads and writes through a Control reference reach the
        /// inherited property.
        /// </summary>
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
        #endregion Padding Dependency Property...............................

        #region IsItemsHorizontal Dependency Property........................

        /// <summary>
        /// Unlike the other bool flags of this control, this one defaults to true.
        /// </summary>
        public static readonly DependencyProperty IsItemsHorizontalProperty =
                    DependencyProperty.Register(
                        "IsItemsHorizontal",
                        typeof(bool),
                        typeof(UcFileListVertical),
                        new FrameworkPropertyMetadata(true));

        public bool IsItemsHorizontal
        {
            get { return (bool)GetValue(IsItemsHorizontalProperty); }
            set { SetValue(IsItemsHorizontalProperty, value); }
        }
        #endregion IsItemsHorizontal Dependency Property.....................

        #region IsReadOnly Dependency Property................................
        /// <summary>
        /// Defaults to false, as do IsFileAddEnabled, IsFileDeleteEnabled and
        /// IsSaveFolderSelectable, so each of these four flags stays false until a host sets it.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(
                "IsReadOnly",
                typeof(bool),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(
                    false)
            );

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        #endregion IsReadOnly Dependency Property.............................

        #region IsFileAddEnabled Dependency Property.......................
        /// <summary>
        /// This class never reads the flag, so it is not tied to FileAddCommand here; the command's
        /// own CanExecute decides whether that command can run.
        /// </summary>
        public static readonly DependencyProperty IsFileAddEnabledProperty =
            DependencyProperty.Register(
                "IsFileAddEnabled",
                typeof(bool),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(false));
        public bool IsFileAddEnabled
        {
            get { return (bool)GetValue(IsFileAddEnabledProperty); }
            set { SetValue(IsFileAddEnabledProperty, value); }
        }
        #endregion IsFileAddEnabled

        #region IsFileDeleteEnabled Dependency Property......................
        /// <summary>
        /// Independent of FileDeleteCommand and MultiFilesDeleteCommand in this code; the flag is
        /// only stored for bindings to use.
        /// </summary>
        public static readonly DependencyProperty IsFileDeleteEnabledProperty =
            DependencyProperty.Register(
                "IsFileDeleteEnabled",
                typeof(bool),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(false));
        public bool IsFileDeleteEnabled
        {
            get { return (bool)GetValue(IsFileDeleteEnabledProperty); }
            set { SetValue(IsFileDeleteEnabledProperty, value); }
        }
        #endregion IsFileDeleteEnabled Dependency Property...................

        #region IsSaveFolderSelectable Dependency Property......................
        /// <summary>
        /// Stored only; nothing in this part of the class opens a folder picker or checks the flag.
        /// </summary>
        public static readonly DependencyProperty IsSaveFolderSelectableProperty =
            DependencyProperty.Register(
                "IsSaveFolderSelectable",
                typeof(bool),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(false));

        public bool IsSaveFolderSelectable
        {
            get { return (bool)GetValue(IsSaveFolderSelectableProperty); }
            set { SetValue(IsSaveFolderSelectableProperty, value); }
        }
        #endregion IsSaveFolderSelectable Dependency Property...................

        #region MaxFileItemsCapacity Dependency Property......................
        /// <summary>
        /// Default 6. There is no validation or coercion callback, so zero or a negative number is
        /// stored just as given.
        /// </summary>
        public static readonly DependencyProperty MaxFileItemsCapacityProperty =
            DependencyProperty.Register(
                "MaxFileItemsCapacity",
                typeof(int),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(6));

        public int MaxFileItemsCapacity
        {
            get { return (int)GetValue(MaxFileItemsCapacityProperty); }
            set { SetValue(MaxFileItemsCapacityProperty, value); }
        }
        #endregion MaxFileItemsCapacity Dependency Property....................

        #region MaxFileItemSize Dependency Property...........................
        /// <summary>
        /// Default evaluates to 2 × 1024 × 1024 × 10 = 20,971,520, computed in int and well below
        /// int.MaxValue (2,147,483,647); like the count limit, any int value is accepted unchecked.
        /// </summary>
        public static readonly DependencyProperty MaxFileItemSizeProperty =
            DependencyProperty.Register(
                "MaxFileItemSize",
                typeof(int),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(2 * 1024 * 1024 * 10));

        public int MaxFileItemSize
        {
            get { return (int)GetValue(MaxFileItemSizeProperty); }
            set { SetValue(MaxFileItemSizeProperty, value); }
        }
        #endregion MaxFileItemSize Dependency Property........................

        #region FileSaveFolderPath Dependency Property......................
        /// <summary>
        /// Defaults to an empty string rather than null, so a reader of the property gets a string
        /// reference before any host sets a folder.
        /// </summary>
        public static readonly DependencyProperty FileSaveFolderPathProperty =
            DependencyProperty.Register(
                "FileSaveFolderPath",
                typeof(string),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(""));

        public string FileSaveFolderPath
        {
            get { return (string)GetValue(FileSaveFolderPathProperty); }
            set { SetValue(FileSaveFolderPathProperty, value); }
        }
        #endregion FileSaveFolderPath Dependency Property...................


        #region FileOpenFolderPath Dependency Property......................
        /// <summary>
        /// Same default as FileSaveFolderPath; the two paths are separate properties, so setting
        /// one never changes the other.
        /// </summary>
        public static readonly DependencyProperty FileOpenFolderPathProperty =
            DependencyProperty.Register(
                "FileOpenFolderPath",
                typeof(string),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(""));

        public string FileOpenFolderPath
        {
            get { return (string)GetValue(FileOpenFolderPathProperty); }
            set { SetValue(FileOpenFolderPathProperty, value); }
        }
        #endregion FileOpenFolderPath Dependency Property...................

        #region FileRawDataList Dependency Property............................
        /// <summary>
        /// Default null: a collection given as the metadata default would be one instance shared by
        /// every control, so each host assigns its own. As an ObservableCollection it reports item
        /// additions and removals to bindings without the property value itself being replaced.
        /// </summary>
        public static readonly DependencyProperty FileRawDataListProperty =
            DependencyProperty.Register(
                "FileRawDataList",
                typeof(ObservableCollection<FileInfoViewModel>),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ObservableCollection<FileInfoViewModel> FileRawDataList
        {
            get { return (ObservableCollection<FileInfoViewModel>)GetValue(FileRawDataListProperty); }
            set { SetValue(FileRawDataListProperty, value); }
        }
        #endregion FileRawDataList Dependency Property.........................

        #region DroppedFileList Dependency Property............................
        /// <summary>
        /// Typed as IEnumerable&lt;string&gt;, so any sequence of paths can be assigned; with no
        /// callback, assigning it starts no processing in this class.
        /// </summary>
        public static readonly DependencyProperty DroppedFileListProperty =
            DependencyProperty.Register(
                "DroppedFileList",
                typeof(IEnumerable<string>),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public IEnumerable<string> DroppedFileList
        {
            get { return (IEnumerable<string>)GetValue(DroppedFileListProperty); }
            set { SetValue(DroppedFileListProperty, value); }
        }
        #endregion DroppedFileList Dependency Property.........................

        #region FileDownloadCommand Dependency Property.........................

        /// <summary>
        /// Default null and filled in by the host; this class only stores the command, so the host
        /// decides what it does and when it can execute.
        /// </summary>
        public static readonly DependencyProperty FileDownloadCommandProperty =
            DependencyProperty.Register(
                "FileDownloadCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand FileDownloadCommand
        {
            get { return (ICommand)GetValue(FileDownloadCommandProperty); }
            set { SetValue(FileDownloadCommandProperty, value); }
        }
        #endregion FileDownloadCommand Dependency Property.......................

        #region MultiFilesDownloadCommand Dependency Property.........................

        /// <summary>
        /// Kept separate from FileDownloadCommand, so a host can bind different commands to the
        /// two; nothing here links them.
        /// </summary>
        public static readonly DependencyProperty MultiFilesDownloadCommandProperty =
            DependencyProperty.Register(
                "MultiFilesDownloadCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand MultiFilesDownloadCommand
        {
            get { return (ICommand)GetValue(MultiFilesDownloadCommandProperty); }
            set { SetValue(MultiFilesDownloadCommandProperty, value); }
        }
        #endregion MultiFilesDownloadCommand Dependency Property.......................

        #region FileAddCommand Dependency Property..............................
        /// <summary>
        /// Host-supplied like the other commands; while it is null, anything bound to it has no
        /// action to run.
        /// </summary>
        public static readonly DependencyProperty FileAddCommandProperty =
            DependencyProperty.Register(
                "FileAddCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand FileAddCommand
        {
            get { return (ICommand)GetValue(FileAddCommandProperty); }
            set { SetValue(FileAddCommandProperty, value); }
        }
        #endregion FileAddCommand Dependency Property..........................

        #region FileDeleteCommand Dependency Property..........................
        /// <summary>
        /// Separate from MultiFilesDeleteCommand below; each is bound and executed on its own.
        /// </summary>
        public static readonly DependencyProperty FileDeleteCommandProperty =
            DependencyProperty.Register(
                "FileDeleteCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand FileDeleteCommand
        {
            get { return (ICommand)GetValue(FileDeleteCommandProperty); }
            set { SetValue(FileDeleteCommandProperty, value); }
        }
        #endregion FileDeleteCommand Dependency Property......................

        #region MultiFilesDeleteCommand Dependency Property..........................

        /// <summary>
        /// Host-supplied; this class neither selects items nor reads the selection before the
        /// command runs.
        /// </summary>
        public static readonly DependencyProperty MultiFilesDeleteCommandProperty =
            DependencyProperty.Register(
                "MultiFilesDeleteCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand MultiFilesDeleteCommand
        {
            get { return (ICommand)GetValue(MultiFilesDeleteCommandProperty); }
            set { SetValue(MultiFilesDeleteCommandProperty, value); }
        }
        #endregion MultiFilesDeleteCommand Dependency Property.......................

        #region SelectAllItemsCommand Dependency Property..........................

        /// <summary>
        /// Default null; the host's command does the selecting, since this class keeps no selection
        /// state.
        /// </summary>
        public static readonly DependencyProperty SelectAllItemsCommandProperty =
            DependencyProperty.Register(
                "SelectAllItemsCommand",
                typeof(ICommand),
                typeof(UcFileListVertical),
                new FrameworkPropertyMetadata(null));

        public ICommand SelectAllItemsCommand
        {
            get { return (ICommand)GetValue(SelectAllItemsCommandProperty); }
            set { SetValue(SelectAllItemsCommandProperty, value); }
        }
        #endregion SelectAllItemsCommand Dependency Property.......................
        #endregion Dependency Properties Of Members.........................
    }
}
