/*
 * Declares a file viewer list control with the same bindable settings and commands as
 * UcFileListVertical, minus BackgroundBrush and Padding, so Padding here is the one inherited from
 * Control. The constructor loads the XAML layout except in design mode. The host passes in the
 * file collection, dropped paths, folder paths, flags and limits as dependency properties, and
 * receives user actions through the ICommand properties it provides. No property has a change
 * callback, so assigning one runs no code in this part of the class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Win32;

using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using FensaTia;

namespace DorleZo
{
    /// <summary>
    /// UcFileViewerList.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UcFileViewerList : UserControl
    {
        #region Members......................................................

        #endregion Members...................................................

        #region Constructors.................................................
        /// <summary>
        /// Returning early in design mode skips InitializeComponent, so the designer shows an empty
        /// control with none of the XAML-named elements created.
        /// </summary>
        public UcFileViewerList()
        {
            // 🎯 디자이너 체크를 가장 먼저 수행하여 RCW 오류 방지
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Loads the XAML; elements named there are available only once this has run.
            InitializeComponent();
        }
        #endregion Constructors..............................................

        #region FileAddCommand & FileDeleteCommand & MultiFilesDeleteCommand Logic............................
        /// <summary>
        /// No work is done here when the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// No cleanup happens on unload, as this part of the class subscribes to nothing.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only forwards to the base implementation, leaving mouse-move behaviour unchanged from
        /// UserControl.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
        #endregion FileAddCommand & FileDeleteCommand & MultiFilesDeleteCommand Logic.........................

        #region Dependency Properties Of Members............................

        #region IsItemsHorizontal Dependency Property........................

        /// <summary>
        /// Defaults to true, while every other bool flag of this control defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsItemsHorizontalProperty =
                    DependencyProperty.Register(
                        "IsItemsHorizontal",
                        typeof(bool),
                        typeof(UcFileViewerList),
                        new FrameworkPropertyMetadata(true));

        public bool IsItemsHorizontal
        {
            get { return (bool)GetValue(IsItemsHorizontalProperty); }
            set { SetValue(IsItemsHorizontalProperty, value); }
        }
        #endregion IsItemsHorizontal Dependency Property.....................

        #region IsReadOnly Dependency Property................................
        /// <summary>
        /// False by default; this part of the class never reads it, so its effect depends entirely
        /// on what binds to it.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(
                "IsReadOnly",
                typeof(bool),
                typeof(UcFileViewerList),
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
        /// Not checked against FileAddCommand here; that command's own CanExecute decides whether
        /// it runs.
        /// </summary>
        public static readonly DependencyProperty IsFileAddEnabledProperty =
            DependencyProperty.Register(
                "IsFileAddEnabled",
                typeof(bool),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(false));
        public bool IsFileAddEnabled
        {
            get { return (bool)GetValue(IsFileAddEnabledProperty); }
            set { SetValue(IsFileAddEnabledProperty, value); }
        }
        #endregion IsFileAddEnabled

        #region IsFileDeleteEnabled Dependency Property......................
        /// <summary>
        /// Off by default, and stored only, with no link to the delete commands in this code.
        /// </summary>
        public static readonly DependencyProperty IsFileDeleteEnabledProperty =
            DependencyProperty.Register(
                "IsFileDeleteEnabled",
                typeof(bool),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(false));
        public bool IsFileDeleteEnabled
        {
            get { return (bool)GetValue(IsFileDeleteEnabledProperty); }
            set { SetValue(IsFileDeleteEnabledProperty, value); }
        }
        #endregion IsFileDeleteEnabled Dependency Property...................

        #region IsSaveFolderSelectable Dependency Property......................
        /// <summary>
        /// Defaults to false and is only stored; nothing here opens a folder dialog.
        /// </summary>
        public static readonly DependencyProperty IsSaveFolderSelectableProperty =
            DependencyProperty.Register(
                "IsSaveFolderSelectable",
                typeof(bool),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(false));

        public bool IsSaveFolderSelectable
        {
            get { return (bool)GetValue(IsSaveFolderSelectableProperty); }
            set { SetValue(IsSaveFolderSelectableProperty, value); }
        }
        #endregion IsSaveFolderSelectable Dependency Property...................

        #region MaxFileItemsCapacity Dependency Property......................
        /// <summary>
        /// Defaults to 6 with no validation, so a host can set 0 or a negative count and it is kept
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty MaxFileItemsCapacityProperty =
            DependencyProperty.Register(
                "MaxFileItemsCapacity",
                typeof(int),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(6));

        public int MaxFileItemsCapacity
        {
            get { return (int)GetValue(MaxFileItemsCapacityProperty); }
            set { SetValue(MaxFileItemsCapacityProperty, value); }
        }
        #endregion MaxFileItemsCapacity Dependency Property....................

        #region MaxFileItemSize Dependency Property...........................
        /// <summary>
        /// Default 2 × 1024 × 1024 × 10 = 20,971,520, computed as an int constant below
        /// int.MaxValue; any int is accepted unchecked.
        /// </summary>
        public static readonly DependencyProperty MaxFileItemSizeProperty =
            DependencyProperty.Register(
                "MaxFileItemSize",
                typeof(int),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(2 * 1024 * 1024 * 10));

        public int MaxFileItemSize
        {
            get { return (int)GetValue(MaxFileItemSizeProperty); }
            set { SetValue(MaxFileItemSizeProperty, value); }
        }
        #endregion MaxFileItemSize Dependency Property........................

        #region FileSaveFolderPath Dependency Property......................
        /// <summary>
        /// Empty-string default, so the getter returns a non-null string until a host assigns
        /// another value.
        /// </summary>
        public static readonly DependencyProperty FileSaveFolderPathProperty =
            DependencyProperty.Register(
                "FileSaveFolderPath",
                typeof(string),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(""));

        public string FileSaveFolderPath
        {
            get { return (string)GetValue(FileSaveFolderPathProperty); }
            set { SetValue(FileSaveFolderPathProperty, value); }
        }
        #endregion FileSaveFolderPath Dependency Property...................


        #region FileOpenFolderPath Dependency Property......................
        /// <summary>
        /// Independent of FileSaveFolderPath; both start empty and change only when set on their
        /// own.
        /// </summary>
        public static readonly DependencyProperty FileOpenFolderPathProperty =
            DependencyProperty.Register(
                "FileOpenFolderPath",
                typeof(string),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(""));

        public string FileOpenFolderPath
        {
            get { return (string)GetValue(FileOpenFolderPathProperty); }
            set { SetValue(FileOpenFolderPathProperty, value); }
        }
        #endregion FileOpenFolderPath Dependency Property...................

        #region FileRawDataList Dependency Property............................
        /// <summary>
        /// Null default so that no single collection instance is shared through metadata by every
        /// control; each host supplies its own ObservableCollection, whose item changes reach
        /// bindings without reassigning the property.
        /// </summary>
        public static readonly DependencyProperty FileRawDataListProperty =
            DependencyProperty.Register(
                "FileRawDataList",
                typeof(ObservableCollection<FileInfoViewModel>),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ObservableCollection<FileInfoViewModel> FileRawDataList
        {
            get { return (ObservableCollection<FileInfoViewModel>)GetValue(FileRawDataListProperty); }
            set { SetValue(FileRawDataListProperty, value); }
        }
        #endregion FileRawDataList Dependency Property.........................

        #region DroppedFileList Dependency Property............................
        /// <summary>
        /// Accepts any IEnumerable&lt;string&gt;; assignment triggers no processing in this class.
        /// </summary>
        public static readonly DependencyProperty DroppedFileListProperty =
            DependencyProperty.Register(
                "DroppedFileList",
                typeof(IEnumerable<string>),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public IEnumerable<string> DroppedFileList
        {
            get { return (IEnumerable<string>)GetValue(DroppedFileListProperty); }
            set { SetValue(DroppedFileListProperty, value); }
        }
        #endregion DroppedFileList Dependency Property.........................

        #region FileDownloadCommand Dependency Property.........................

        /// <summary>
        /// Host-supplied command, null until set; this class only stores it.
        /// </summary>
        public static readonly DependencyProperty FileDownloadCommandProperty =
            DependencyProperty.Register(
                "FileDownloadCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ICommand FileDownloadCommand
        {
            get { return (ICommand)GetValue(FileDownloadCommandProperty); }
            set { SetValue(FileDownloadCommandProperty, value); }
        }
        #endregion FileDownloadCommand Dependency Property......................

        #region MultiFilesDownloadCommand Dependency Property.........................

        /// <summary>
        /// Separate from FileDownloadCommand, so the two can be bound to different commands.
        /// </summary>
        public static readonly DependencyProperty MultiFilesDownloadCommandProperty =
            DependencyProperty.Register(
                "MultiFilesDownloadCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ICommand MultiFilesDownloadCommand
        {
            get { return (ICommand)GetValue(MultiFilesDownloadCommandProperty); }
            set { SetValue(MultiFilesDownloadCommandProperty, value); }
        }
        #endregion MultiFilesDownloadCommand Dependency Property.......................

        #region FileAddCommand Dependency Property..............................
        /// <summary>
        /// While it is null, anything bound to it has nothing to execute.
        /// </summary>
        public static readonly DependencyProperty FileAddCommandProperty =
            DependencyProperty.Register(
                "FileAddCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ICommand FileAddCommand
        {
            get { return (ICommand)GetValue(FileAddCommandProperty); }
            set { SetValue(FileAddCommandProperty, value); }
        }
        #endregion FileAddCommand Dependency Property..........................

        #region FileDeleteCommand Dependency Property..........................
        /// <summary>
        /// Independent of MultiFilesDeleteCommand; each is set and run on its own.
        /// </summary>
        public static readonly DependencyProperty FileDeleteCommandProperty =
            DependencyProperty.Register(
                "FileDeleteCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ICommand FileDeleteCommand
        {
            get { return (ICommand)GetValue(FileDeleteCommandProperty); }
            set { SetValue(FileDeleteCommandProperty, value); }
        }
        #endregion FileDeleteCommand Dependency Property......................

        #region MultiFilesDeleteCommand Dependency Property..........................

        /// <summary>
        /// Host-supplied; the control keeps no selection state that it would pass to this command.
        /// </summary>
        public static readonly DependencyProperty MultiFilesDeleteCommandProperty =
            DependencyProperty.Register(
                "MultiFilesDeleteCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
                new FrameworkPropertyMetadata(null));

        public ICommand MultiFilesDeleteCommand
        {
            get { return (ICommand)GetValue(MultiFilesDeleteCommandProperty); }
            set { SetValue(MultiFilesDeleteCommandProperty, value); }
        }
        #endregion MultiFilesDeleteCommand Dependency Property.......................

        #region SelectAllItemsCommand Dependency Property..........................

        /// <summary>
        /// Null until the host assigns it; the selecting is done by that command, not by this
        /// class.
        /// </summary>
        public static readonly DependencyProperty SelectAllItemsCommandProperty =
            DependencyProperty.Register(
                "SelectAllItemsCommand",
                typeof(ICommand),
                typeof(UcFileViewerList),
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
