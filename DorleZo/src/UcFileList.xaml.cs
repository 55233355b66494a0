using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// UcFileList.xaml의 상호 작용 논리
    /// </summary>
    public partial class UcFileList : UserControl
    {
        #region ■■■■■ Dependency Property ■■■■■

        //■■■■■ Value Type 일 경우
        #region Bool

        /// <summary>
        /// This dependency property gets/sets the value for the ItemsPanel style switch.
        /// </summary>

        public static readonly DependencyProperty IsItemsHorizontalProperty =
            DependencyProperty.Register("IsItemsHorizontal", typeof(bool), typeof(UcFileList),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to true, so the items are laid out horizontally unless the host sets this to
        /// false.
        /// </summary>
        public bool IsItemsHorizontal
        {
            get { return (bool)GetValue(IsItemsHorizontalProperty); }
            set { SetValue(IsItemsHorizontalProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the IsReadOnly.
        /// </summary>

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(UcFileList),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to false. Nothing in this class reads it, so any effect on the list comes from
        /// whatever binds to it.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the IsFileAddEnabled switch."
        /// </summary>

        public static readonly DependencyProperty IsFileAddEnabledProperty =
            DependencyProperty.Register("IsFileAddEnabled", typeof(bool), typeof(UcFileList),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to false, so adding files is off until the host turns it on.
        /// </summary>
        public bool IsFileAddEnabled
        {
            get { return (bool)GetValue(IsFileAddEnabledProperty); }
            set { SetValue(IsFileAddEnabledProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the IsFileDeleteEnabled switch."
        /// </summary>

        public static readonly DependencyProperty IsFileDeleteEnabledProperty =
            DependencyProperty.Register("IsFileDeleteEnabled", typeof(bool), typeof(UcFileList),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to false, so deleting files is off until the host turns it on.
        /// </summary>
        public bool IsFileDeleteEnabled
        {
            get { return (bool)GetValue(IsFileDeleteEnabledProperty); }
            set { SetValue(IsFileDeleteEnabledProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the IsSaveFolderSelectable.
        /// </summary>

        public static readonly DependencyProperty IsSaveFolderSelectableProperty =
            DependencyProperty.Register("IsSaveFolderSelectable", typeof(bool), typeof(UcFileList),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to false, so choosing a save folder is off until the host enables it.
        /// </summary>
        public bool IsSaveFolderSelectable
        {
            get { return (bool)GetValue(IsSaveFolderSelectableProperty); }
            set { SetValue(IsSaveFolderSelectableProperty, value); }
        }

        #endregion Bool

        #region int

        /// <summary>
        /// This dependency property gets/sets the value for the MaxFileItemsCapacity.
        /// </summary>

        public static readonly DependencyProperty MaxFileItemsCapacityProperty =
            DependencyProperty.Register("MaxFileItemsCapacity", typeof(int), typeof(UcFileList),
                new FrameworkPropertyMetadata(6));

        /// <summary>
        /// Defaults to 6. This class only stores the limit and never checks the count against it.
        /// </summary>
        public int MaxFileItemsCapacity
        {
            get { return (int)GetValue(MaxFileItemsCapacityProperty); }
            set { SetValue(MaxFileItemsCapacityProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the MaxFileItemSize.
        /// </summary>

        public static readonly DependencyProperty MaxFileItemSizeProperty =
            DependencyProperty.Register("MaxFileItemSize", typeof(int), typeof(UcFileList),
                new FrameworkPropertyMetadata(20971520));

        /// <summary>
        /// Defaults to 20971520, which is 20 * 1024 * 1024. Being an int, it caps at int.MaxValue,
        /// just under 2 GiB. This class stores it and does not check it.
        /// </summary>
        public int MaxFileItemSize
        {
            get { return (int)GetValue(MaxFileItemSizeProperty); }
            set { SetValue(MaxFileItemSizeProperty, value); }
        }

        #endregion int

        #region string

        /// <summary>
        /// This dependency property gets/sets the value for the FileSaveFolderPath.
        /// </summary>

        public static readonly DependencyProperty FileSaveFolderPathProperty =
            DependencyProperty.Register("FileSaveFolderPath", typeof(string), typeof(UcFileList),
                new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Defaults to an empty string rather than null, so code reading it without a null check
        /// gets "" until the host sets a path.
        /// </summary>
        public string FileSaveFolderPath
        {
            get { return (string)GetValue(FileSaveFolderPathProperty); }
            set { SetValue(FileSaveFolderPathProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the FileOpenFolderPath.
        /// </summary>

        public static readonly DependencyProperty FileOpenFolderPathProperty =
            DependencyProperty.Register("FileOpenFolderPath", typeof(string), typeof(UcFileList),
                new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Defaults to an empty string rather than null, the same as FileSaveFolderPath.
        /// </summary>
        public string FileOpenFolderPath
        {
            get { return (string)GetValue(FileOpenFolderPathProperty); }
            set { SetValue(FileOpenFolderPathProperty, value); }
        }

        #endregion string

        //■■■■■ Reference Type 일 경우
        #region ObservableCollection<FileInfoViewModel>

        /// <summary>
        /// This dependency property gets/sets the value for the FileRawDataList.
        /// </summary>

        public static readonly DependencyProperty FileRawDataListProperty =
            DependencyProperty.Register("FileRawDataList", typeof(ObservableCollection<FileInfoViewModel>), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, so readers must allow for no collection until the host binds one. The
        /// default is shared by every instance, so no mutable collection is created here.
        /// </summary>
        public ObservableCollection<FileInfoViewModel> FileRawDataList
        {
            get { return (ObservableCollection<FileInfoViewModel>)GetValue(FileRawDataListProperty); }
            set { SetValue(FileRawDataListProperty, value); }
        }

        #endregion ObservableCollection<FileInfoViewModel>

        #region IEnumerable<string>

        /// <summary>
        /// This dependency property gets/sets the value for the DroppedFileList.
        /// </summary>

        public static readonly DependencyProperty DroppedFileListProperty =
            DependencyProperty.Register("DroppedFileList", typeof(IEnumerable<string>), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null. Typed as IEnumerable&lt;string&gt;, so any sequence of paths can be
        /// assigned, and it may be enumerated lazily.
        /// </summary>
        public IEnumerable<string> DroppedFileList
        {
            get { return (IEnumerable<string>)GetValue(DroppedFileListProperty); }
            set { SetValue(DroppedFileListProperty, value); }
        }

        #endregion IEnumerable<string>

        #region ICommand

        /// <summary>
        /// This dependency property gets/sets the value for the FileDownloadCommand.
        /// </summary>

        public static readonly DependencyProperty FileDownloadCommandProperty =
            DependencyProperty.Register("FileDownloadCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null. Invoking code has to check for a missing command before calling
        /// Execute.
        /// </summary>
        public ICommand FileDownloadCommand
        {
            get { return (ICommand)GetValue(FileDownloadCommandProperty); }
            set { SetValue(FileDownloadCommandProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the MultiFilesDownloadCommand.
        /// </summary>

        public static readonly DependencyProperty MultiFilesDownloadCommandProperty =
            DependencyProperty.Register("MultiFilesDownloadCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, the same as FileDownloadCommand.
        /// </summary>
        public ICommand MultiFilesDownloadCommand
        {
            get { return (ICommand)GetValue(MultiFilesDownloadCommandProperty); }
            set { SetValue(MultiFilesDownloadCommandProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the FileAddCommand.
        /// </summary>

        public static readonly DependencyProperty FileAddCommandProperty =
            DependencyProperty.Register("FileAddCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, so there is no add action until the host supplies one.
        /// </summary>
        public ICommand FileAddCommand
        {
            get { return (ICommand)GetValue(FileAddCommandProperty); }
            set { SetValue(FileAddCommandProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the FileDeleteCommand.
        /// </summary>

        public static readonly DependencyProperty FileDeleteCommandProperty =
            DependencyProperty.Register("FileDeleteCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, so there is no delete action until the host supplies one.
        /// </summary>
        public ICommand FileDeleteCommand
        {
            get { return (ICommand)GetValue(FileDeleteCommandProperty); }
            set { SetValue(FileDeleteCommandProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the MultiFilesDeleteCommand.
        /// </summary>

        public static readonly DependencyProperty MultiFilesDeleteCommandProperty =
            DependencyProperty.Register("MultiFilesDeleteCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, the same as FileDeleteCommand.
        /// </summary>
        public ICommand MultiFilesDeleteCommand
        {
            get { return (ICommand)GetValue(MultiFilesDeleteCommandProperty); }
            set { SetValue(MultiFilesDeleteCommandProperty, value); }
        }

        /// <summary>
        /// This dependency property gets/sets the value for the SelectAllItemsCommand.
        /// </summary>

        public static readonly DependencyProperty SelectAllItemsCommandProperty =
            DependencyProperty.Register("SelectAllItemsCommand", typeof(ICommand), typeof(UcFileList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, so there is no select-all action until the host supplies one.
        /// </summary>
        public ICommand SelectAllItemsCommand
        {
            get { return (ICommand)GetValue(SelectAllItemsCommandProperty); }
            set { SetValue(SelectAllItemsCommandProperty, value); }
        }

        #endregion ICommand

        #endregion ■■■■■ Dependency Property ■■■■■

        public UcFileList()
        {
            // Returns before InitializeComponent in the designer, so the design surface never
            // loads the XAML. FileListBox and the Loaded and Unloaded handlers are therefore not
            // wired there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

        /// <summary>
        /// Kept because the XAML names this handler in Loaded. Removing it breaks the XAML compile.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Kept because the XAML names this handler in Unloaded. Removing it breaks the XAML
        /// compile.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only forwards to the base, so mouse-move handling is unchanged. Keep the base call if
        /// logic is added here.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
    }
}
