/*
 * Backs a WPF file-attachment list: FileRawDataList holds FileInfoViewModel entries, shown through
 * a view sorted by FileIndex, and commands add files (file dialog, drag-drop or screen capture),
 * delete them, save them to disk and step through them. In positional mode the list is a fixed row
 * of dummy slots that files replace in place; otherwise files are inserted ahead of one trailing
 * dummy add tile. Changes to the attached collection pass through
 * FileRawDataList_CollectionChanged, which decodes image previews, tracks items for disposal and
 * updates attach status. When enabled, external pre-action commands must set the matching
 * Is…PreActionDone flag to true or the step stops; outcomes are raised as FileAddRemoveEvent and
 * FileDownloadedEvent.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace DorleZo
{
    #region FileItems ViewModel
    /// <summary>
    /// FileItemsViewModel
    /// </summary>
    public class FileItemsViewModel : DialogViewModel
    {
        #region Fields // ViewModel 내부 클래스 전용 변수들을 정의 하는 곳

        // 내부 전용 필드 (FileAdd 후 적용)
        private const int _maxItemCapacity = 5;
        private string? _mainItemTitle = null!;
        private readonly HashSet<AttatchedFileType> ImageTypes = new HashSet<AttatchedFileType> { AttatchedFileType.JPG, AttatchedFileType.JPG, AttatchedFileType.PNG };
        private string? _constraintGuideMessageOverride;

        // 내부 전용 필드 (FileAdd 전)
        private DateTime _fileAddTime;


        #endregion

        #region Constructor // 생성자 정의 하는 곳. 생성하면서 객체 정도를 받을 수 있게 하고 적절한 값으로 초기화 하는 로직은 여기에 구현하도록 한다.
        /// <summary>
        /// FileItemsViewModel
        /// </summary>
        /// <param name="isReadOnly"></param>
        /// <param name="isPositional"></param>
        /// <param name="isExtraInfoAdd"></param>
        /// <param name="withInitEmptyFiles"></param>
        /// <param name="maxItemCapacity"></param>
        /// <param name="placeHolderNames"></param>
        /// <param name="isPlaceHolderNamesMarkedList"></param>
        /// <param name="canAddImageFileOnly"></param>
        /// <param name="loadFileInfoList"></param>
        /// <param name="showFileAttachStatus"></param>
        /// <param name="isFileSizeShrinkDisabled"></param>
        /// <param name="parent"></param>
        public FileItemsViewModel(
            bool isReadOnly = false, bool isPositional = true, bool isExtraInfoAdd = false, bool withInitEmptyFiles = true,
            int maxItemCapacity = 5, IEnumerable<string>? placeHolderNames = null, IEnumerable<bool>? isPlaceHolderNamesMarkedList = null,
            bool canAddImageFileOnly = false, IEnumerable<FileInfoViewModel>? loadFileInfoList = null,
            bool showFileAttachStatus = false, bool isFileSizeShrinkDisabled = false,
            ViewModelBase? parent = null)
            : base(parent)
        {
            WhoAmI = "파일 목록 VM";
            TitleText = "이미지 보기";

            // Assigning through the property setter hooks CollectionChanged on this empty
            // collection, so every placeholder added further down already goes through
            // FileRawDataList_CollectionChanged and ends up in _trackedFiles.
            FileRawDataList = new ObservableCollection<FileInfoViewModel>();

            // Arguments are copied into properties before any placeholder is built, because the
            // loops below read IsPositional, WithInitEmptyFiles, MaxFileItemsCapacity and the
            // placeholder lists through these properties rather than through the parameters.
            IsPositional = isPositional;
            IsExtraInfoAdd = isExtraInfoAdd;
            MaxFileItemsCapacity = maxItemCapacity;
            PlaceHolderNames = placeHolderNames;
            IsPlaceHolderNamesMarkedList = isPlaceHolderNamesMarkedList;
            // Passing true runs the IsReadOnly setter, which also turns IsFileAddEnabled and
            // IsFileDeleteEnabled off; passing false leaves both at their default of true.
            IsReadOnly = isReadOnly;
            CanAddImageFileOnly = canAddImageFileOnly;
            WithInitEmptyFiles = withInitEmptyFiles;
            // Set before any placeholder is added so the collection handler already flags marked
            // but empty slots with HasErrorByFileAttach during construction.
            ShowFileAttachStatus = showFileAttachStatus;

            // MaxFileItemSize still holds its 20 MB default here and its setter only refreshes the
            // text when the value changes, so the human-readable limit is computed once
            // explicitly; without this it would stay "0 B".
            MaxFileItemSizeAsString = Util.DataSizeToHumanReadable(MaxFileItemSize); 

            if (FileRawDataList == null)
            {
                FileRawDataList = new ObservableCollection<FileInfoViewModel>();
            }

            FileInfoViewModel? emptyFileItem = null;

            // Positional layout: one dummy slot per capacity index. Example: capacity 3 with
            // PlaceHolderNames {"A","B"} and no mark list gives slots 0, 1, 2 labelled "A", "B"
            // and "" and all unmarked.
            if (IsPositional)
            {
                if (WithInitEmptyFiles)
                {
                    for (int i = 0; i < MaxFileItemsCapacity; i++)
                    {
                        var fileName = "빈파일";
                        var fileType = AttatchedFileType.NONE;
                        // ElementAtOrDefault yields null (or false) past the end of a shorter
                        // list, so the null-coalescing fallbacks leave trailing slots unnamed and
                        // unmarked instead of throwing.
                        var displayName = PlaceHolderNames?.ElementAtOrDefault(i) ?? "";
                        var isDisplayNameMarked = IsPlaceHolderNamesMarkedList?.ElementAtOrDefault(i) ?? false;

                        // The loop counter becomes the slot's FileIndex, which ItemCollectionView
                        // sorts on and which AddFileItem compares with the slot's real list
                        // position before replacing it.
                        emptyFileItem = MakeEmptyFileItem(fileName, fileType, displayName, isDisplayNameMarked, i);
                        FileRawDataList.Add(emptyFileItem);
                    }
                }
            }
            else
            {
                // Non-positional and editable: a single dummy add tile whose FileIndex is
                // MaxFileItemsCapacity - 1 (4 for the default capacity of 5). A read-only list
                // gets no placeholder at all, because nothing can be added to it by the user.
                if (IsReadOnly == false)
                {
                    if (WithInitEmptyFiles)
                    {
                        emptyFileItem = MakeEmptyFileItem(FensaTia.Localization.Res.common_AddFile ?? "", AttatchedFileType.NONE, "", false, MaxFileItemsCapacity - 1);
                        FileRawDataList.Add(emptyFileItem);
                    }
                }
            }

            // Only OnFileAdd reads this flag; when true, ToFileInfoViewModel receives null for
            // isFileSizeShrink instead of an explicit true or false.
            IsFileSizeShrinkDisabled = isFileSizeShrinkDisabled;

            // Default download target is a folder named DOWNLOAD_ plus the current day in
            // yyyy-MM-dd form on the desktop; the download commands replace it when
            // IsSaveFolderSelectable is on and the user picks a folder.
            FileSaveFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), $"DOWNLOAD_{DateTime.Now:yyyy-MM-dd}");
        }
        #endregion

        #region Properties // 속성들을 정의 하는 곳
        public string? MainItemTitle
        {
            get => _mainItemTitle;
            set => SetProperty(ref _mainItemTitle, value);
        }


        private string _title = FensaTia.Localization.Res.common_AttachedFile;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool _isTitleVisible = true;
        public bool IsTitleVisible
        {
            get => _isTitleVisible;
            set => SetProperty(ref _isTitleVisible, value);
        }

        private bool _isPositional = true;
        public bool IsPositional
        {
            get => _isPositional;
            set => SetProperty(ref _isPositional, value);
        }

        private bool _isReadOnly = false;
        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                // Only the switch to read-only has a side effect: add and delete are forced off.
                // Switching back to false leaves them off, so a caller must re-enable
                // IsFileAddEnabled and IsFileDeleteEnabled itself.
                if (SetProperty(ref _isReadOnly, value))
                {
                    if (_isReadOnly == true)
                    {
                        IsFileAddEnabled = false;
                        IsFileDeleteEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Read by the constructor, by OnFileDelete when it decides whether to restore the add
        /// tile, and by AddFileItem when choosing where to insert; changing it later does not
        /// rebuild existing placeholders.
        /// </summary>
        private bool _withInitEmptyFiles = true;
        public bool WithInitEmptyFiles
        {
            get => _withInitEmptyFiles;
            set => SetProperty(ref _withInitEmptyFiles, value);
        }

        private bool _isFilePreviewEnabled = true;
        public bool IsFilePreviewEnabled
        {
            get => _isFilePreviewEnabled;
            set => SetProperty(ref _isFilePreviewEnabled, value);
        }

        private bool _isConstraintGuideEnabled = true;
        public bool IsConstraintGuideEnabled
        {
            get => _isConstraintGuideEnabled;
            set => SetProperty(ref _isConstraintGuideEnabled, value);
        }

        public string? ConstraintGuideMessageOverride
        {
            get => _constraintGuideMessageOverride;
            set => SetProperty(ref _constraintGuideMessageOverride, value);
        }


        private bool _showFileAttachStatus = false;

        /// <summary>
        /// When true, every collection change re-derives HasErrorByFileAttach on marked slots: a
        /// marked slot with no file data is flagged, a filled one is cleared.
        /// </summary>
        public bool ShowFileAttachStatus
        {
            get => _showFileAttachStatus;
            set => SetProperty(ref _showFileAttachStatus, value);
        }

        private bool _canAddImageFileOnly = false;
        /// <summary>
        /// When true, OnFileAdd and both capture commands reject any converted item whose
        /// IsImageFile is false and report the FileType in LogStr.
        /// </summary>
        public bool CanAddImageFileOnly
        {
            get => _canAddImageFileOnly;
            set => SetProperty(ref _canAddImageFileOnly, value);
        }

        private bool _isFileShowEnabled = false;
        /// <summary>
        /// OnMouseLeftDown runs FileShowCommand for non-dummy items only while this is true, so
        /// IsFileShowEnabled assumes FileShowCommand has been assigned.
        /// </summary>
        public bool IsFileShowEnabled
        {
            get => _isFileShowEnabled;
            set => SetProperty(ref _isFileShowEnabled, value);
        }

        private IAsyncRelayCommand<object?>? _fileShowCommand;
        public IAsyncRelayCommand<object?>? FileShowCommand
        {
            get => _fileShowCommand;
            set => SetProperty(ref _fileShowCommand, value);
        }

        private object? _fileShowCommandParam;
        public object? FileShowCommandParam
        {
            get => _fileShowCommandParam;
            set => SetProperty(ref _fileShowCommandParam, value);
        }


        private bool _isFileDownloadEnabled = true;
        public bool IsFileDownloadEnabled
        {
            get => _isFileDownloadEnabled;
            set => SetProperty(ref _isFileDownloadEnabled, value);
        }

        /// <summary>
        /// Gate for FileDownloadPreActionCommand in both download commands; when false the save
        /// proceeds without any pre-action.
        /// </summary>
        private bool _isFileDownloadPreActionEnabled = false;
        public bool IsFileDownloadPreActionEnabled
        {
            get => _isFileDownloadPreActionEnabled;
            set => SetProperty(ref _isFileDownloadPreActionEnabled, value);
        }

        /// <summary>
        /// Result slot for the download pre-action. The download command resets it to null, awaits
        /// the pre-action, then continues only on true; false and a left-over null both stop the
        /// download.
        /// </summary>
        private bool? _isFileDownloadPreActionDone = null;
        public bool? IsFileDownloadPreActionDone
        {
            get => _isFileDownloadPreActionDone;
            set => SetProperty(ref _isFileDownloadPreActionDone, value);
        }
        private IAsyncRelayCommand<object?>? _fileDownloadPreActionCommand;
        public IAsyncRelayCommand<object?>? FileDownloadPreActionCommand
        {
            get => _fileDownloadPreActionCommand;
            set => SetProperty(ref _fileDownloadPreActionCommand, value);
        }

        /// <summary>
        /// Set to the single FileInfoViewModel or to the filtered file list right before the
        /// pre-action runs, and reset to null in each download command's finally block.
        /// </summary>
        private object? _fileDownloadPreActionCommandParam = null;
        public object? FileDownloadPreActionCommandParam
        {
            get => _fileDownloadPreActionCommandParam;
            set => SetProperty(ref _fileDownloadPreActionCommandParam, value);
        }


        private bool _isFileDownloadPostActionEnabled = false;
        public bool IsFileDownloadPostActionEnabled
        {
            get => _isFileDownloadPostActionEnabled;
            set => SetProperty(ref _isFileDownloadPostActionEnabled, value);
        }

        private bool? _isFileDownloadPostActionDone = null;
        public bool? IsFileDownloadPostActionDone
        {
            get => _isFileDownloadPostActionDone;
            set => SetProperty(ref _isFileDownloadPostActionDone, value);
        }

        private IAsyncRelayCommand<object?>? _fileDownloadPostActionCommand = null;
        public IAsyncRelayCommand<object?>? FileDownloadPostActionCommand
        {
            get => _fileDownloadPostActionCommand;
            set => SetProperty(ref _fileDownloadPostActionCommand, value);
        }

        private object? _fileDownloadPostActionCommandParam;
        public object? FileDownloadPostActionCommandParam
        {
            get => _fileDownloadPostActionCommandParam;
            set => SetProperty(ref _fileDownloadPostActionCommandParam, value);
        }

        private bool _isFileCheckEnabled = true;
        public bool IsFileCheckEnabled
        {
            get => _isFileCheckEnabled;
            set
            {
                // Turning item checking off also turns select-all checking off; turning it back on
                // does not restore IsFileCheckAllEnabled.
                if (SetProperty(ref _isFileCheckEnabled, value) && _isFileCheckEnabled == false)
                {
                    IsFileCheckAllEnabled = false;
                }
            }
        }

        private bool _isFileCheckAllEnabled = true;
        public bool IsFileCheckAllEnabled
        {
            get => _isFileCheckAllEnabled;
            set => SetProperty(ref _isFileCheckAllEnabled, value);
        }

        /// <summary>
        /// Recomputed by File_DataItemsChecked whenever an item reports a check change;
        /// OnSelectAllItems does not set it directly.
        /// </summary>
        private bool _isFileAllCheckd = false;
        public bool IsFileAllCheckd
        {
            get => _isFileAllCheckd;
            set => SetProperty(ref _isFileAllCheckd, value);
        }



        private bool _isFileAddEnabled = true;
        public bool IsFileAddEnabled
        {
            get => _isFileAddEnabled;
            set
            {
                // The add command is created lazily, hence the null-conditional; once it exists,
                // bound controls re-query CanFileAdd whenever this flag actually changes.
                if (SetProperty(ref _isFileAddEnabled, value))
                {
                    _fileAddCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Consulted only in the two file-dialog branches of OnFileAdd, once per converted file;
        /// the drag-drop branch adds without a pre-action.
        /// </summary>
        private bool _isFileAddPreActionEnabled = false;
        public bool IsFileAddPreActionEnabled
        {
            get => _isFileAddPreActionEnabled;
            set => SetProperty(ref _isFileAddPreActionEnabled, value);
        }

        /// <summary>
        /// Reset to null at the start of OnFileAdd; the pre-action must set it to true for each
        /// file, otherwise the add returns at once and no alert or add event is raised for that
        /// run.
        /// </summary>
        private bool? _isFileAddPreActionDone = null;
        public bool? IsFileAddPreActionDone
        {
            get => _isFileAddPreActionDone;
            set => SetProperty(ref _isFileAddPreActionDone, value);
        }
        private IAsyncRelayCommand<object?>? _fileAddPreActionCommand;
        public IAsyncRelayCommand<object?>? FileAddPreActionCommand
        {
            get => _fileAddPreActionCommand;
            set => SetProperty(ref _fileAddPreActionCommand, value);
        }

        /// <summary>
        /// Set to the current converted file just before each pre-action call and not cleared
        /// afterwards.
        /// </summary>
        private object? _fileAddPreActionCommandParam = null;
        public object? FileAddPreActionCommandParam
        {
            get => _fileAddPreActionCommandParam;
            set => SetProperty(ref _fileAddPreActionCommandParam, value);
        }


        /// <summary>
        /// When true, FileAddPostActionCommand is awaited once after a fully successful add, with
        /// FileAddPostActionCommandParam exactly as the caller left it, since this class never
        /// assigns that parameter.
        /// </summary>
        private bool _isFileAddPostActionEnabled = false;
        public bool IsFileAddPostActionEnabled
        {
            get => _isFileAddPostActionEnabled;
            set => SetProperty(ref _isFileAddPostActionEnabled, value);
        }

        private bool? _isFileAddPostActionDone = null;
        public bool? IsFileAddPostActionDone
        {
            get => _isFileAddPostActionDone;
            set => SetProperty(ref _isFileAddPostActionDone, value);
        }

        private IAsyncRelayCommand<object?>? _fileAddPostActionCommand = null;
        public IAsyncRelayCommand<object?>? FileAddPostActionCommand
        {
            get => _fileAddPostActionCommand;
            set => SetProperty(ref _fileAddPostActionCommand, value);
        }
        private object? _fileAddPostActionCommandParam;
        public object? FileAddPostActionCommandParam
        {
            get => _fileAddPostActionCommandParam;
            set => SetProperty(ref _fileAddPostActionCommandParam, value);
        }


        private bool _isFileDeleteEnabled = true;
        public bool IsFileDeleteEnabled
        {
            get => _isFileDeleteEnabled;
            set
            {
                // Single and multi delete share this gate, so both commands are told to
                // re-evaluate CanExecute when it changes.
                if (SetProperty(ref _isFileDeleteEnabled, value))
                {
                    _fileDeleteCommand?.NotifyCanExecuteChanged();
                    _multiFilesDeleteCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gate for the delete pre-action, which runs after the user confirms the deletion and
        /// before any item is removed.
        /// </summary>
        private bool _isFileDeletePreActionEnabled = false;
        public bool IsFileDeletePreActionEnabled
        {
            get => _isFileDeletePreActionEnabled;
            set => SetProperty(ref _isFileDeletePreActionEnabled, value);
        }

        /// <summary>
        /// Same three-state protocol as the other pre-actions: reset to null before the confirm
        /// dialog, and anything but true after the pre-action ends the delete without removing
        /// items.
        /// </summary>
        private bool? _isFileDeletePreActionDone = null;
        public bool? IsFileDeletePreActionDone
        {
            get => _isFileDeletePreActionDone;
            set => SetProperty(ref _isFileDeletePreActionDone, value);
        }
        private IAsyncRelayCommand<object?>? _fileDeletePreActionCommand;
        public IAsyncRelayCommand<object?>? FileDeletePreActionCommand
        {
            get => _fileDeletePreActionCommand;
            set => SetProperty(ref _fileDeletePreActionCommand, value);
        }

        /// <summary>
        /// Receives the single item in OnFileDelete or the selected list in OnMultiFilesDelete.
        /// </summary>
        private object? _fileDeletePreActionCommandParam = null;
        public object? FileDeletePreActionCommandParam
        {
            get => _fileDeletePreActionCommandParam;
            set => SetProperty(ref _fileDeletePreActionCommandParam, value);
        }


        /// <summary>
        /// Only OnFileDelete runs the delete post-action, after a successful single removal;
        /// OnMultiFilesDelete raises its event without it.
        /// </summary>
        private bool _isFileDeletePostActionEnabled = false;
        public bool IsFileDeletePostActionEnabled
        {
            get => _isFileDeletePostActionEnabled;
            set => SetProperty(ref _isFileDeletePostActionEnabled, value);
        }

        private bool? _isFileDeletePostActionDone = null;
        public bool? IsFileDeletePostActionDone
        {
            get => _isFileDeletePostActionDone;
            set => SetProperty(ref _isFileDeletePostActionDone, value);
        }

        private IAsyncRelayCommand<object?>? _fileDeletePostActionCommand = null;
        public IAsyncRelayCommand<object?>? FileDeletePostActionCommand
        {
            get => _fileDeletePostActionCommand;
            set => SetProperty(ref _fileDeletePostActionCommand, value);
        }

        private object? _fileDeletePostActionCommandParam;
        public object? FileDeletePostActionCommandParam
        {
            get => _fileDeletePostActionCommandParam;
            set => SetProperty(ref _fileDeletePostActionCommandParam, value);
        }

        /// <summary>
        /// 파일 추가 시각
        /// </summary>
        public DateTime FileAddTime
        {
            // Stamped at the start of each OnFileAdd run; AddFileItem uses its date for
            // ExtraInfoDisplay when no explicit text is set.
            get => _fileAddTime;
            set => SetProperty(ref _fileAddTime, value);
        }


        /// <summary>
        /// When true, AddFileItem writes a bracketed ExtraInfoDisplay onto each new item before
        /// inserting it.
        /// </summary>
        private bool _isExtraInfoAdd;

        public bool IsExtraInfoAdd
        {
            get => _isExtraInfoAdd;
            set => SetProperty(ref _isExtraInfoAdd, value);
        }

        /// <summary>
        /// Text wrapped in brackets by AddFileItem: "memo" becomes "[memo]"; when blank, the date
        /// of FileAddTime in the yyyy년MM월dd일 format is bracketed instead.
        /// </summary>
        private string? _extraInfoDisplay;
        public string? ExtraInfoDisplay
        {
            get => _extraInfoDisplay;
            set => SetProperty(ref _extraInfoDisplay, value);
        }

        /// <summary>
        /// Holds the slot a screen capture will fill; set when OnScreenCapture starts a capture and
        /// cleared after the immediate capture path, and disposed by Dispose if still set.
        /// </summary>
        private FileInfoViewModel? _targetFileItemOld;
        /// <summary>
        /// 타겟 아이템 OLD
        /// </summary>
        public FileInfoViewModel? TargetFileItemOld
        {
            get => _targetFileItemOld;
            set => SetProperty(ref _targetFileItemOld, value);
        }

        private bool _isSubActionEnabled = false;
        public bool IsSubActionEnabled
        {
            get => _isSubActionEnabled;
            set => SetProperty(ref _isSubActionEnabled, value);
        }

        private bool _isSubAction2Enabled = false;
        public bool IsSubAction2Enabled
        {
            get => _isSubAction2Enabled;
            set => SetProperty(ref _isSubAction2Enabled, value);
        }

        private string? _subActionItem1 = "부가기능1";
        public string? SubActionItem1
        {
            get => _subActionItem1;
            set => SetProperty(ref _subActionItem1, value);
        }

        private ICommand? _subActionItem1Command;
        public ICommand? SubActionItem1Command
        {
            get => _subActionItem1Command;
            set => SetProperty(ref _subActionItem1Command, value);
        }

        private object? _subActionItem1CommandParam;
        public object? SubActionItem1CommandParam
        {
            get => _subActionItem1CommandParam;
            set => SetProperty(ref _subActionItem1CommandParam, value);
        }

        private string? _subActionItem2 = "부가기능2";
        public string? SubActionItem2
        {
            get => _subActionItem2;
            set => SetProperty(ref _subActionItem2, value);
        }

        private ICommand? _subActionItem2Command;
        public ICommand? SubActionItem2Command
        {
            get => _subActionItem2Command;
            set => SetProperty(ref _subActionItem2Command, value);
        }

        private object? _subActionItem2CommandParam;
        public object? SubActionItem2CommandParam
        {
            get => _subActionItem2CommandParam;
            set => SetProperty(ref _subActionItem2CommandParam, value);
        }

        /// <summary>
        /// Sole condition of CanScreenCapture and half of CanScreenCaptureDelaySelect.
        /// </summary>
        private bool _isScreenCaptureEnabled = true;
        /// <summary>
        /// 화면캡쳐 활성 상태
        /// </summary>
        public bool IsScreenCaptureEnabled
        {
            get => _isScreenCaptureEnabled;
            set => SetProperty(ref _isScreenCaptureEnabled, value);
        }


        /// <summary>
        /// Chooses between capturing at once in OnScreenCapture and opening the item's delay popup
        /// so OnScreenCaptureDelaySelect captures after the chosen wait.
        /// </summary>
        private bool _isScreenCaptureDelayEnabled = true;
        /// <summary>
        /// 화면 캡쳐 딜레이 상태
        /// </summary>
        public bool IsScreenCaptureDelayEnabled
        {
            get => _isScreenCaptureDelayEnabled;
            set => SetProperty(ref _isScreenCaptureDelayEnabled, value);
        }


        /// <summary>
        /// Delay choices in seconds; OnScreenCaptureDelaySelect multiplies ScreenCaptureDelay by
        /// 1000, so choosing 3 waits 3000 ms before grabbing the screen.
        /// </summary>
        private List<int> _screenCaptureDelayList = new List<int> { 0, 3, 5, 10 };
        /// <summary>
        /// 화면 캡쳐 지연
        /// </summary>
        public List<int> ScreenCaptureDelayList
        {
            get => _screenCaptureDelayList;
            set => SetProperty(ref _screenCaptureDelayList, value);
        }

        /// <summary>
        /// -1 means no delay chosen yet; it is reset before the popup opens and in
        /// OnScreenCaptureDelaySelect's finally, and any value of 0 or less captures without
        /// waiting.
        /// </summary>
        private int _screenCaptureDelay = -1;
        public int ScreenCaptureDelay
        {
            get => _screenCaptureDelay;
            set => SetProperty(ref _screenCaptureDelay, value);
        }

        /// <summary>
        /// When true, both download commands ask for a folder first, and cancelling the dialog ends
        /// the download with only a log entry and no event.
        /// </summary>
        private bool _isSaveFolderSelectable = true;
        /// <summary>
        /// 폴더 선택 가능 여부
        /// </summary>
        public bool IsSaveFolderSelectable
        {
            get => _isSaveFolderSelectable;
            set => SetProperty(ref _isSaveFolderSelectable, value);
        }

        /// <summary>
        /// The int.MaxValue default means unlimited, but the constructor overwrites it with its
        /// maxItemCapacity argument (5 unless given).
        /// </summary>
        private int _maxFileItemsCapacity = int.MaxValue;
        /// <summary>
        /// 최대 파일수
        /// </summary>
        public int MaxFileItemsCapacity
        {
            get => _maxFileItemsCapacity;
            set => SetProperty(ref _maxFileItemsCapacity, value);
        }

        /// <summary>
        /// 20 * 1024 * 1024 = 20,971,520 bytes; ExceedMaxFileSizeLimit rejects a file only when its
        /// FileSize is strictly greater.
        /// </summary>
        private int _maxFileItemSize = 20 * 1024 * 1024; // 20 MB
        /// <summary>
        /// 최대 사이즈
        /// </summary>
        public int MaxFileItemSize
        {
            get => _maxFileItemSize;
            set
            {
                // Keeps MaxFileItemSizeAsString in step with the limit, but only on real changes
                // because SetProperty returns false for an equal value.
                if (SetProperty(ref _maxFileItemSize, value))
                {
                    MaxFileItemSizeAsString = Util.DataSizeToHumanReadable(MaxFileItemSize);
                }
            }
        }


        private string? _maxFileItemSizeAsString = "0 B";
        /// <summary>
        /// 최대 사이즈 문자열
        /// </summary>
        public string? MaxFileItemSizeAsString
        {
            get => _maxFileItemSizeAsString;
            set => SetProperty(ref _maxFileItemSizeAsString, value);
        }

        /// <summary>
        /// Overwritten in the constructor with the dated DOWNLOAD_ folder, and later by the folder
        /// picked in a download dialog.
        /// </summary>
        private string _fileSaveFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// 파일저장폴더경로
        /// </summary>
        public string FileSaveFolderPath
        {
            get => _fileSaveFolderPath;
            set => SetProperty(ref _fileSaveFolderPath, value);
        }

        /// <summary>
        /// Starting directory for both the file-open dialogs in OnFileAdd and the folder pickers in
        /// the download commands.
        /// </summary>
        private string _fileOpenFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// 파일오픈폴더경로
        /// </summary>
        public string FileOpenFolderPath
        {
            get => _fileOpenFolderPath;
            set => SetProperty(ref _fileOpenFolderPath, value);
        }

        /// <summary>
        /// Optional subfolder under FileSaveFolderPath; a value failing IsValidFolderName is logged
        /// and ignored, and files go straight into FileSaveFolderPath.
        /// </summary>
        private string? _fileSaveSubFolderName;
        public string? FileSaveSubFolderName
        {
            get => _fileSaveSubFolderName;
            set => SetProperty(ref _fileSaveSubFolderName, value);
        }



        private ObservableCollection<FileInfoViewModel>? _fileRawDataList;
        public ObservableCollection<FileInfoViewModel>? FileRawDataList
        {
            get => _fileRawDataList;
            set
            {
                // Re-assigning the same instance returns before any unhooking, so handlers are not
                // dropped and the images are not decoded again.
                if (_fileRawDataList == value) return;

                // The old collection and each of its items are unhooked before the swap so they
                // stop feeding this view model; weak event subscriptions keep them from holding it
                // alive.
                if (_fileRawDataList != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(_fileRawDataList, "CollectionChanged", FileRawDataList_CollectionChanged);

                    foreach (var item in _fileRawDataList)
                    {
                        if (item != null)
                        {
                            WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.RemoveHandler(item, "DataItemsChecked", File_DataItemsChecked);
                        }

                    }
                }

                // Items already in an assigned collection are decoded and hooked here but not put
                // into _trackedFiles, so only Dispose(bool) disposes them, while items added later
                // are tracked by the collection handler.
                if (SetProperty(ref _fileRawDataList, value))
                {
                    if (_fileRawDataList != null)
                    {
                        if (_fileRawDataList.IsNullOrEmpty() == false)
                        {
                            foreach (var item in _fileRawDataList)
                            {
                                if (item != null)
                                {
                                    if (item.FileSize > 0)
                                    {
                                        // Only JPG, PNG and BMP entries with a non-zero FileSize
                                        // get a preview bitmap; other types keep whatever
                                        // FileImageSource they had.
                                        if (item.FileType == AttatchedFileType.JPG ||
                                            item.FileType == AttatchedFileType.PNG ||
                                            item.FileType == AttatchedFileType.JPG ||
                                            item.FileType == AttatchedFileType.BMP)
                                        {
                                            // Cleared first so a PropertyChanged is raised for the
                                            // image even when decoding fails and null is stored
                                            // below.
                                            item.FileImageSource = null;
                                            var bitmap = UtilUI.MakeBitmapImageFromByteArray(item.FileData!);

                                            if (bitmap != null)
                                            {
                                                // The bitmap is orientation-corrected first and its
                                                // rotation is then read back into ImageRotation,
                                                // which SelectedFileItem later turns into
                                                // ImageRotateAngle.
                                                bitmap = UtilUI.GetRotationTranformedImage(bitmap);
                                                item.ImageRotation = UtilUI.GetRotationFromImage(bitmap);
                                            }

                                            item.FileImageSource = bitmap;
                                        }
                                    }

                                    // Each item reports check changes through DataItemsChecked,
                                    // which keeps IsFileAllCheckd current.
                                    WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.AddHandler(item, "DataItemsChecked", File_DataItemsChecked);
                                }
                            }
                        }

                        // Hooked even when the new collection is empty, so files added later still
                        // get previews, tracking and attach-status updates.
                        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(_fileRawDataList, "CollectionChanged", FileRawDataList_CollectionChanged);
                    }
                }
            }
        }

        // 뷰용 프록시
        private ListCollectionView? _itemCollectionView;
        /// <summary>
        /// 아이템 목록 Collection View
        /// </summary>
        public ListCollectionView ItemCollectionView
        {
            get
            {
                // Built once from whatever FileRawDataList is at first access and then cached, so
                // a collection assigned afterwards is not reflected here.
                if (_itemCollectionView == null)
                {
                    // GetDefaultView returns the shared default view for this collection instance,
                    // so the FileIndex sort applies to every binding that uses the default view of
                    // it.
                    _itemCollectionView = CollectionViewSource.GetDefaultView(this.FileRawDataList!) as ListCollectionView;
                    _itemCollectionView
                    ?.SortDescriptions.Add(new SortDescription("FileIndex", ListSortDirection.Ascending));
                }

                return _itemCollectionView!;
            }
        }

        /// <summary>
        /// Every FileInfoViewModel the collection handler has seen added; needed because a Reset
        /// notification (for example from Clear) carries no OldItems, so removed items could not
        /// otherwise be disposed.
        /// </summary>
        private readonly HashSet<FileInfoViewModel> _trackedFiles = new HashSet<FileInfoViewModel>();

        /// <summary>
        /// Runs on every change to the attached list: disposes removed items, prepares added ones,
        /// re-derives attach errors, re-evaluates navigation and raises DataChanged, in that order.
        /// </summary>
        public void FileRawDataList_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // On Reset every tracked item is unhooked and disposed and the tracking set is
            // emptied.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (var file in _trackedFiles)
                {
                    CleanupFile(file);
                }
                _trackedFiles.Clear();
            }
            // Any item reported in OldItems is unhooked, disposed and untracked, so a removed or
            // replaced FileInfoViewModel must not be used again after it leaves the list.
            if (e.OldItems != null)
            {
                foreach (var oldItem in e.OldItems)
                {
                    if (oldItem is FileInfoViewModel removedFile)
                    {
                        CleanupFile(removedFile);
                        _trackedFiles.Remove(removedFile);
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    if (newItem is FileInfoViewModel addedFile)
                    {
                        // Removing first keeps an item that was already hooked (for example
                        // through the setter) from ending up with two subscriptions.
                        WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.RemoveHandler(addedFile, "DataItemsChecked", File_DataItemsChecked);

                        // Same preview preparation as the setter: JPG, PNG or BMP with data gets
                        // an orientation-corrected bitmap and a matching ImageRotation.
                        if (addedFile.FileSize > 0)
                        {
                            if (addedFile.FileType == AttatchedFileType.JPG ||
                                addedFile.FileType == AttatchedFileType.PNG ||
                                addedFile.FileType == AttatchedFileType.JPG ||
                                addedFile.FileType == AttatchedFileType.BMP)
                            {
                                addedFile.FileImageSource = null;
                                var bitmap = UtilUI.MakeBitmapImageFromByteArray(addedFile.FileData!);

                                if (bitmap != null)
                                {
                                    bitmap = UtilUI.GetRotationTranformedImage(bitmap);
                                    addedFile.ImageRotation = UtilUI.GetRotationFromImage(bitmap);
                                }

                                addedFile.FileImageSource = bitmap;
                            }
                        }

                        WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.AddHandler(addedFile, "DataItemsChecked", File_DataItemsChecked);

                        _trackedFiles.Add(addedFile);
                    }
                }
            }


            // With status display on, only marked slots are touched: FileSize 0 sets
            // HasErrorByFileAttach, anything larger clears it; unmarked slots keep their current
            // flag.
            if (ShowFileAttachStatus)
            {
                if (FileRawDataList.IsNullOrEmpty() == false)
                {
                    foreach (var item in FileRawDataList)
                    {
                        if (item != null)
                        {
                            if (item.IsDisplayNameMarked == true)
                            {
                                if (item.FileSize > 0)
                                {
                                    item.HasErrorByFileAttach = false;
                                }
                                else
                                {
                                    item.HasErrorByFileAttach = true;
                                }
                            }
                        }
                    }
                }
            }

            // CanExecute 재평가
            _selectedItemMoveBeforeCommand?.NotifyCanExecuteChanged();
            // Adding or removing items can move the current position relative to the first and
            // last entry, so both navigation commands re-check their limits.
            _selectedItemMoveNextCommand?.NotifyCanExecuteChanged();

            // Raised once per collection notification, after all per-item work, so listeners see
            // the updated items and attach flags.
            OnDataChanged(new DataChangedEventArgs(true, 1, null));
        }

        /// <summary>
        /// True only when every item, dummy placeholders included, has IsChecked true; an empty
        /// list also yields true because All over no elements returns true.
        /// </summary>
        public void File_DataItemsChecked(object? sender, DataItemCheckedEventArgs? e)
        {
            this.IsFileAllCheckd = this.FileRawDataList.All(i => i.IsChecked == true);
        }

        /// <summary>
        /// Unhooks the check event before disposing so a disposed item cannot call back into this
        /// view model; null input is ignored.
        /// </summary>
        private void CleanupFile(FileInfoViewModel file)
        {
            if (file == null)
            {
                return;
            }

            WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.RemoveHandler(file, "DataItemsChecked", File_DataItemsChecked);
            file.Dispose();
        }

        /// <summary>
        /// Number of non-dummy entries; recomputed by AddFileItem, ReplaceFileItem and OnFileDelete
        /// after they change the list.
        /// </summary>
        private int _fileItemCount = 0;

        /// <summary>
        /// 파일 아이템 수량
        /// </summary>
        public int FileItemCount
        {
            get => _fileItemCount;
            set => SetProperty(ref _fileItemCount, value);
        }

        /// <summary>
        /// Slot labels used by the constructor; OnFileAdd's replace branch also reads the label at
        /// the replaced slot's FileIndex to pick the shrink setting.
        /// </summary>
        private IEnumerable<string>? _placeHolderNames;
        public IEnumerable<string>? PlaceHolderNames
        {
            get => _placeHolderNames;
            set => SetProperty(ref _placeHolderNames, value);
        }

        /// <summary>
        /// Mark flags paired by position with PlaceHolderNames; UpdatePlaceHolderNamesMarkedList
        /// replaces them and pushes them onto existing items.
        /// </summary>
        private IEnumerable<bool>? _isPlaceHolderNamesMarkedList;
        public IEnumerable<bool>? IsPlaceHolderNamesMarkedList
        {
            get => _isPlaceHolderNamesMarkedList;
            set => SetProperty(ref _isPlaceHolderNamesMarkedList, value);
        }



        private IEnumerable<string>? _droppedFileList;
        public IEnumerable<string>? DroppedFileList
        {
            get => _droppedFileList;
            set
            {
                // A new non-empty list of paths goes straight to FileAddCommand as an
                // IEnumerable<string>; OnFileAdd re-checks CanFileAdd itself, and setting null or
                // an empty list adds nothing.
                if (SetProperty(ref _droppedFileList, value))
                {
                    if (_droppedFileList.IsNullOrEmpty() == false)
                    {
                        FileAddCommand.Execute(_droppedFileList);
                    }
                }
            }
        }

        private string? _addButtonTitle = "사진";
        public string? AddButtonTitle
        {
            get => _addButtonTitle;
            set => SetProperty(ref _addButtonTitle, value);
        }

        private FileInfoViewModel? _selectedFileItem = null;

        /// <summary>
        /// 선택된 아이템
        /// </summary>
        public FileInfoViewModel? SelectedFileItem
        {
            get => _selectedFileItem;
            set
            {
                // Angle follows the stored orientation only for image items, e.g. Rotate270 gives
                // 270 and Rotate0 or an unknown value gives 0; selecting a non-image item leaves
                // the previous angle in place.
                if (SetProperty(ref _selectedFileItem, value))
                {
                    if (_selectedFileItem?.IsImageFile == true)
                    {
                        switch (_selectedFileItem?.ImageRotation)
                        {
                            case Rotation.Rotate90: ImageRotateAngle = 90; break;       // 90°
                            case Rotation.Rotate180: ImageRotateAngle = 180; break;     // 180°
                            case Rotation.Rotate270: ImageRotateAngle = 270; break;     // 270°
                            default: ImageRotateAngle = 0; break;  // Rotate0
                        }
                    }

                    // CanExecute 재평가
                    _selectedItemMoveBeforeCommand?.NotifyCanExecuteChanged();
                    _selectedItemMoveNextCommand?.NotifyCanExecuteChanged();
                }

            }
        }
        private double _imageScale = 1.0;
        public double ImageScale
        {
            get => _imageScale;
            set => SetProperty(ref _imageScale, value);
        }

        private double _imageX = 0;
        public double ImageX
        {
            get => _imageX;
            set => SetProperty(ref _imageX, value);
        }

        private double _imageY = 0;
        public double ImageY
        {
            get => _imageY;
            set => SetProperty(ref _imageY, value);
        }

        private Point _imageRenderOrigin = new Point(0.5, 0.5);
        public Point ImageRenderOrigin
        {
            get => _imageRenderOrigin;
            set => SetProperty(ref _imageRenderOrigin, value);
        }

        private double _imageRenderOriginX = 0.5;
        public double ImageRenderOriginX
        {
            get => _imageRenderOriginX;
            set => SetProperty(ref _imageRenderOriginX, value);
        }

        private double _imageRenderOriginY = 0.5;
        public double ImageRenderOriginY
        {
            get => _imageRenderOriginY;
            set => SetProperty(ref _imageRenderOriginY, value);
        }

        private double _imageDeltaX = 0;
        public double ImageDeltaX
        {
            get => _imageDeltaX;
            set => SetProperty(ref _imageDeltaX, value);
        }

        private double _imageDeltaY = 0;
        public double ImageDeltaY
        {
            get => _imageDeltaY;
            set => SetProperty(ref _imageDeltaY, value);
        }

        /// <summary>
        /// Changed by SelectedFileItem and by OnImageRotate; it only rotates the displayed image
        /// and never alters FileData.
        /// </summary>
        private double _imageRotateAngle = 0;
        public double ImageRotateAngle
        {
            get => _imageRotateAngle;
            set => SetProperty(ref _imageRotateAngle, value);
        }

        private bool _isFileSizeShrinkDisabled = false;
        /// <summary>
        /// 파일크기축소 비활성화
        /// </summary>
        public bool IsFileSizeShrinkDisabled
        {
            get => _isFileSizeShrinkDisabled;
            set => SetProperty(ref _isFileSizeShrinkDisabled, value);
        }


        /// <summary>
        /// If the placeholder name of the slot being replaced contains any of these words,
        /// OnFileAdd passes isFileSizeShrink true to ToFileInfoViewModel instead of false.
        /// </summary>
        private IEnumerable<string> imageShrinkAsHighQualityTargetKeywords = new string[]
        {
            "QR코드", "기물번호", "지침", "철거지침", "설치지침", "신규계량기", "신규 계량기"
        };


        #endregion

        #region CanExecuteChanged // CanExecute 등 속성을 외부에서 동적으로 변경하려 할 때, 속성이 변경된 시점에 CanExecutChanged를 호출하여 현재 속성에 대해 다시 판단하게 하는 처리를 수행

        /// <summary>
        /// Commands are created on first access; CanExecute is re-queried only where
        /// NotifyCanExecuteChanged is raised (add, delete, multi-delete and navigation), so each
        /// handler re-checks its own condition.
        /// </summary>
        private RelayCommand<object?>? _mouseLeftDownCommand;

        #endregion

        #region Commands // View와 바인딩 가능한 Command를 정의 하는 곳
        public ICommand MouseLeftDownCommand
            => _mouseLeftDownCommand ??
                (_mouseLeftDownCommand = new RelayCommand<object?>(OnMouseLeftDown, CanMouseLeftDown));

        private RelayCommand<object?>? _fileDownloadCommand;
        public ICommand FileDownloadCommand
            => _fileDownloadCommand ??
                (_fileDownloadCommand = new RelayCommand<object?>(OnFileDownload, CanFileDownload));

        private RelayCommand<object?>? _multiFilesDownloadCommand;
        public ICommand MultiFilesDownloadCommand
            => _multiFilesDownloadCommand ??
                (_multiFilesDownloadCommand = new RelayCommand<object?>(OnMultiFilesDownload, CanMultiFilesDownload));
        private RelayCommand<object?>? _fileAddCommand;
        public ICommand FileAddCommand
            => _fileAddCommand ??
                (_fileAddCommand = new RelayCommand<object?>(OnFileAdd, CanFileAdd));

        private RelayCommand<object?>? _fileDeleteCommand;
        public ICommand FileDeleteCommand
            => _fileDeleteCommand ??
                (_fileDeleteCommand = new RelayCommand<object?>(OnFileDelete, CanFileDelete));

        private RelayCommand<object?>? _multiFilesDeleteCommand;
        public ICommand MultiFilesDeleteCommand
            => _multiFilesDeleteCommand ??
                (_multiFilesDeleteCommand = new RelayCommand<object?>(OnMultiFilesDelete, CanMultiFilesDelete));

        private RelayCommand<object?>? _selectAllItemsCommand;
        public ICommand SelectAllItemsCommand
            => _selectAllItemsCommand ??
                (_selectAllItemsCommand = new RelayCommand<object?>(OnSelectAllItems, CanSelectAllItems));

        private RelayCommand<object?>? _selectedItemMoveBeforeCommand;
        public ICommand SelectedItemMoveBeforeCommand
            => _selectedItemMoveBeforeCommand ??
                (_selectedItemMoveBeforeCommand = new RelayCommand<object?>(OnSelectedItemMoveBefore, CanSelectedItemMoveBefore));

        private RelayCommand<object?>? _selectedItemMoveNextCommand;
        public ICommand SelectedItemMoveNextCommand
            => _selectedItemMoveNextCommand ??
                (_selectedItemMoveNextCommand = new RelayCommand<object?>(OnSelectedItemMoveNext, CanSelectedItemMoveNext));

        private RelayCommand<object?>? _screenCaptureCommand;
        /// <summary>
        /// 화면 캡쳐 커맨드
        /// </summary>
        public ICommand ScreenCaptureCommand
            => _screenCaptureCommand ??
                (_screenCaptureCommand = new RelayCommand<object?>(OnScreenCapture, CanScreenCapture));


        private RelayCommand<object?>? _screenCaptureDelaySelectCommand;
        /// <summary>
        /// 화면 캡쳐 지연 선택 커맨드
        /// </summary>
        public ICommand ScreenCaptureDelaySelectCommand
            => _screenCaptureDelaySelectCommand ??
                (_screenCaptureDelaySelectCommand = new RelayCommand<object?>(OnScreenCaptureDelaySelect, CanScreenCaptureDelaySelect));


        private RelayCommand<object?>? _imageRotateCommand;
        /// <summary>
        /// 이미지 회전 커맨드
        /// </summary>
        public ICommand ImageRotateCommand
            => _imageRotateCommand ??
                (_imageRotateCommand = new RelayCommand<object?>(OnImageRotate, CanImageRotate));



        /// <summary>
        /// Clicks carry the FileInfoViewModel of the clicked entry; any other parameter makes the
        /// click a no-op.
        /// </summary>
        private bool CanMouseLeftDown(object? obj)
        {
            if (obj is FileInfoViewModel)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// A click selects the item, then, if enabled and the item is real, awaits FileShowCommand,
        /// and only after that starts the single-file download.
        /// </summary>
        private async void OnMouseLeftDown(object? obj)
        {
            try
            {
                if (!CanMouseLeftDown(obj))
                {
                    return;
                }

                LogUtil.AddLog($"마우스 클릭", LogType.INFO, LogSrcType.PC);

                var selectedFileItem = obj as FileInfoViewModel;
                if (selectedFileItem != null)
                {
                    this.SelectedFileItem = selectedFileItem;

                    if (this.IsFileShowEnabled == true && selectedFileItem.IsDummy == false)
                    {
                        // Awaited so showing the file finishes before the download step starts.
                        await this.FileShowCommand?.ExecuteAsync(selectedFileItem);
                    }
                    if (this.IsFileDownloadEnabled == true)
                    {
                        // Execute on the relay command starts OnFileDownload without waiting for
                        // it; that handler re-checks IsFileDownloadEnabled and the parameter
                        // itself.
                        this.FileDownloadCommand?.Execute(selectedFileItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                LogStr = null;
            }

        }

        private bool CanFileDownload(object? obj)
        {
            return obj is FileInfoViewModel && IsFileDownloadEnabled;
        }
        /// <summary>
        /// Saves one item's bytes to disk: optional pre-action, data checks, folder choice, file
        /// naming, write, then FileDownloadedEvent. The event's second flag is false when no write
        /// was attempted, true once a write was tried and null after an exception.
        /// </summary>
        private async void OnFileDownload(object? obj)
        {
            try
            {
                if (!CanFileDownload(obj))
                {
                    return;
                }

                LogUtil.AddLog("파일 다운로드", LogType.INFO, LogSrcType.PC);

                var saveFileList = new List<FileInfoViewModel>();
                FileDownloadEventArgs<FileInfoViewModel>? downloadResult = null;

                var selectedFileItem = obj as FileInfoViewModel;
                if (selectedFileItem != null)
                {
                    saveFileList.Add(selectedFileItem);

                    // Cleared so a result left over from an earlier run cannot let this download
                    // pass the pre-action check.
                    IsFileDownloadPreActionDone = null;
                    // 다운로드 파일 저장전 처리 (예: 다운로드 로그 기록)
                    if (this.IsFileDownloadPreActionEnabled == true)
                    {
                        FileDownloadPreActionCommandParam = selectedFileItem;
                        await this.FileDownloadPreActionCommand?.ExecuteAsync(FileDownloadPreActionCommandParam);

                        if (IsFileDownloadPreActionDone == true)
                        {
                            // After a successful pre-action the item is looked up again by
                            // FileKey, so the instance now in FileRawDataList under that key is
                            // what gets saved; if none is found the original is used and the user
                            // is told.
                            var foundItem = FileRawDataList!.Where(i => i.FileKey == selectedFileItem.FileKey).FirstOrDefault();
                            if (foundItem != null)
                            {
                                selectedFileItem = foundItem;
                            }
                            else
                            {
                                LogStr = $"다운로드한 파일이 원본 목록에 없습니다!\r\n- {selectedFileItem}";
                                LogUtil.AddLog(LogStr, LogType.INFO, LogSrcType.PC);
                                Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);
                            }
                        }
                        else if (IsFileDownloadPreActionDone == false)
                        {
                            LogStr = $"파일 다운로드 전처리 수행 실패: {selectedFileItem}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            // An explicit false from the pre-action stops the download without an
                            // event.
                            return;
                        }
                        else
                        {
                            LogStr = $"파일 다운로드 전처리 미수행: {selectedFileItem}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            // A pre-action that never set the flag leaves it null, which also
                            // stops the download.
                            return;
                        }
                    }

                    // Items without data (such as dummies) are refused and reported as not saved
                    // with no write attempted.
                    if (selectedFileItem.IsFileDataExists == false)
                    {
                        LogStr = "실제 파일 데이터가 없습니다!";
                        (this.ParentViewModel as IOverlay ?? this.Overlay)?.ToastAsync(LogStr, NotiLevel.NORMAL);

                        downloadResult = new FileDownloadEventArgs<FileInfoViewModel>(false, false, saveFileList);
                        OnFileDownloadedEvent(downloadResult);

                        return;
                    }

                    if (selectedFileItem.IsFileMetaDataExistsOnly == true)
                    {
                        LogStr = "실제 파일 데이터가 없습니다(파일 메타데이터만 존재)!";
                        (this.ParentViewModel as IOverlay ?? this.Overlay)?.ToastAsync(LogStr, NotiLevel.NORMAL);

                        downloadResult = new FileDownloadEventArgs<FileInfoViewModel>(false, false, saveFileList);
                        OnFileDownloadedEvent(downloadResult);

                        return;
                    }

                    if (IsSaveFolderSelectable)
                    {
                        // An empty or whitespace result counts as a cancelled dialog and ends the
                        // download with only a log entry.
                        var selectSaveFolderPath = UtilUI.OpenFolderDialog("폴더 선택", FileOpenFolderPath, false);
                        if (string.IsNullOrWhiteSpace(selectSaveFolderPath) == false)
                        {
                            FileSaveFolderPath = selectSaveFolderPath;
                        }
                        else
                        {
                            LogStr = $"User Selected Folder is NULL!";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            return;
                        }
                    }

                    // 파일을 저장 폴더에 저장
                    string saveFolder = FileSaveFolderPath;

                    var fileItem = selectedFileItem;
                    string? saveFilePath = null;

                    // Directory parts of FileName are dropped; a blank name becomes the timestamp,
                    // key and type, and a name without extension gets the FileType appended, e.g.
                    // "scan" with FileType PNG becomes "scan.PNG".
                    var saveFileName = Path.GetFileName(fileItem.FileName);
                    var nowData = DateTime.Now;
                    if (string.IsNullOrWhiteSpace(saveFileName))
                    {
                        saveFileName = $"{nowData:yyyyMMddHHmmss}-{fileItem.FileKey}.{fileItem.FileType}";
                    }
                    else if (string.IsNullOrEmpty(Path.GetExtension(saveFileName)))
                    {
                        saveFileName = saveFileName + $".{fileItem.FileType}";
                    }

                    if (string.IsNullOrWhiteSpace(FileSaveSubFolderName))
                    {
                        saveFilePath = Path.Combine(saveFolder, saveFileName);
                    }
                    else
                    {
                        // An invalid subfolder name is logged and the file is written directly
                        // into the chosen folder instead.
                        if (FileSaveSubFolderName.IsValidFolderName() == true)
                        {
                            saveFilePath = Path.Combine(saveFolder, FileSaveSubFolderName, saveFileName);
                        }
                        else
                        {
                            LogStr = $"FileSaveSubFolderName is INVALID! = {FileSaveSubFolderName}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                            saveFilePath = Path.Combine(saveFolder, saveFileName);
                        }
                    }

                    LogStr = $"파일저장을 시작합니다 \r\n- 저장경로 ({saveFilePath})";
                    Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);

                    // 파일 정보를 변환하여 저장
                    var fileInfo = Util.ConvertByteArrayToFile(fileItem.FileData!, saveFilePath, true);
                    if (fileInfo != null)
                    {
                        LogStr = $"{FensaTia.Localization.Res.common_FileSave} {FensaTia.Localization.Res.common_Success}\r\n- {fileInfo.FullName}\r\n- 저장경로 ({saveFilePath})";
                        LogUtil.AddLog(LogStr, LogType.INFO, LogSrcType.PC);
                        DialogManager.DisplayMessage(this.Overlay, LogStr);

                        downloadResult = new FileDownloadEventArgs<FileInfoViewModel>(true, true, saveFileList);
                        OnFileDownloadedEvent(downloadResult);
                    }
                    else
                    {
                        LogStr = $"{FensaTia.Localization.Res.common_FileSaveFailed}\r\n - fileInfo is NULL";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);

                        downloadResult = new FileDownloadEventArgs<FileInfoViewModel>(false, true, saveFileList);
                        OnFileDownloadedEvent(downloadResult);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                // Any exception reports failure with an empty file list and a null attempt flag.
                var downloadFail = new FileDownloadEventArgs<FileInfoViewModel>(false, null, Enumerable.Empty<FileInfoViewModel>());
                OnFileDownloadedEvent(downloadFail);
            }
            finally
            {
                // Cleared on every exit so the next pre-action call never sees this run's
                // parameter.
                FileDownloadPreActionCommandParam = null;
                LogStr = null;
            }
        }

        private bool CanMultiFilesDownload(object? obj)
        {
            // Executable only for a non-empty sequence of FileInfoViewModel while downloads are
            // enabled; Ok passes the checked items here.
            var fileList = obj as IEnumerable<FileInfoViewModel>;

            return fileList != null && fileList.IsNullOrEmpty() == false && IsFileDownloadEnabled;
        }
        private async void OnMultiFilesDownload(object? obj)
        {
            try
            {
                if (!CanMultiFilesDownload(obj))
                {
                    return;
                }

                LogUtil.AddLog("다중 파일 다운로드", LogType.INFO, LogSrcType.PC);

                var fileList = obj as IEnumerable<FileInfoViewModel>;
                if (fileList != null)
                {

                    if (IsFileDownloadEnabled == false)
                    {
                        this.Overlay.ToastAsync("다운로드 기능이 비활성화 되었습니다!");
                        return;
                    }

                    if (fileList.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync("선택 항목이 없습니다.");
                        return;
                    }


                    // Dummies and nulls are dropped; the filter is deferred, so the count, the
                    // pre-action parameter and the save loop each re-run it over the source
                    // sequence.
                    var validFileList = fileList.Where(i => i != null && i.IsDummy == false);
                    if (validFileList.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync("유효한 파일이 없습니다.");
                        return;
                    }

                    fileList = validFileList;
                    if (IsSaveFolderSelectable)
                    {
                        var selectSaveFolderPath = UtilUI.OpenFolderDialog("폴더 선택", FileOpenFolderPath, false);
                        if (string.IsNullOrWhiteSpace(selectSaveFolderPath) == false)
                        {
                            FileSaveFolderPath = selectSaveFolderPath;
                        }
                        else
                        {
                            LogStr = $"User Selected Folder is NULL!";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            return;
                        }
                    }

                    // 파일을 저장 폴더에 저장
                    string? saveFolderInner = null;

                    // Computes the target folder once for all files; an invalid subfolder name
                    // falls back to FileSaveFolderPath with a toast.
                    if (string.IsNullOrWhiteSpace(FileSaveSubFolderName))
                    {
                        saveFolderInner = FileSaveFolderPath;
                    }
                    else
                    {
                        if (FileSaveSubFolderName.IsValidFolderName() == true)
                        {
                            saveFolderInner = Path.Combine(FileSaveFolderPath, FileSaveSubFolderName);
                        }
                        else
                        {
                            LogStr = $"FileSaveSubFolderName is INVALID! = {FileSaveSubFolderName}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);

                            saveFolderInner = FileSaveFolderPath;
                        }
                    }

                    // Taken after filtering and later used as the total when reporting, so dummies
                    // never count as saved or failed.
                    var targetFileCount = fileList.Count();
                    LogStr = $"파일저장을 시작합니다 (총 {targetFileCount:N0}개)\r\n- 저장경로 ({saveFolderInner})";
                    Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);

                    var isAllFileSaved = true;
                    var saveFailList = new List<string>();

                    // Runs after the folder is chosen; the pre-action receives the whole filtered
                    // list and, unless it sets the flag to true, an alert is shown and nothing is
                    // written.
                    IsFileDownloadPreActionDone = null;
                    // 다운로드 파일 저장전 처리 (예: 다운로드 로그 기록)
                    if (this.IsFileDownloadPreActionEnabled == true)
                    {
                        FileDownloadPreActionCommandParam = fileList;
                        await this.FileDownloadPreActionCommand?.ExecuteAsync(FileDownloadPreActionCommandParam);

                        if (IsFileDownloadPreActionDone != true)
                        {
                            if (IsFileDownloadPreActionDone == false)
                            {
                                LogStr = $"파일 다운로드 전처리 수행 실패: {fileList}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                DialogManager.Alert(this.Overlay, LogStr);
                                return;
                            }
                            else
                            {
                                LogStr = $"파일 다운로드 전처리 미수행: {fileList}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                DialogManager.Alert(this.Overlay, LogStr);
                                return;
                            }
                        }

                    }
                    // Writes run on a thread-pool thread; the awaiting handler resumes afterwards
                    // to build the summary from the flags and failure list set inside the loop.
                    await Task.Run(() =>
                    {
                        // One timestamp for the batch: two unnamed files are told apart only by
                        // FileKey in "timestamp-key.type".
                        var nowData = DateTime.Now;

                        foreach (var fileItem in fileList!)
                        {
                            if (fileItem == null)
                            {
                                LogStr = $"fileItem is NULL";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                                isAllFileSaved = false;
                                saveFailList.Add($"{fileItem}");

                                continue;
                            }
                            else if (fileItem.IsFileMetaDataExistsOnly == true)
                            {
                                LogStr = $"실제 파일 데이터가 없습니다(파일 메타데이터만 존재)! fileItem={fileItem}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                                isAllFileSaved = false;
                                saveFailList.Add($"{fileItem}");

                                continue;
                            }
                            else if (fileItem == null || fileItem.FileData.IsNullOrEmpty())
                            {
                                LogStr = $"fileItem is NULL or EMPTY! fileItem={fileItem}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                                isAllFileSaved = false;
                                saveFailList.Add($"{fileItem}");

                                continue;
                            }



                            string? saveFilePath = null;
                            var fileItemAcc = fileItem;

                            // Same naming rules as the single download, except the extension is
                            // appended after combining the path; e.g. "photo" with FileType JPG
                            // gives <folder>\photo.JPG.
                            var saveFileName = Path.GetFileName(fileItemAcc.FileName);
                            if (string.IsNullOrWhiteSpace(saveFileName))
                            {
                                saveFileName = $"{nowData:yyyyMMddHHmmss}-{fileItemAcc.FileKey}.{fileItemAcc.FileType}";
                                saveFilePath = Path.Combine(saveFolderInner, saveFileName);
                            }
                            else if (string.IsNullOrEmpty(Path.GetExtension(saveFileName)))
                            {
                                saveFilePath = Path.Combine(saveFolderInner, saveFileName);
                                saveFilePath = saveFilePath + $".{fileItemAcc.FileType}";
                            }
                            else
                            {
                                saveFilePath = Path.Combine(saveFolderInner, saveFileName);
                            }


                            // 파일 정보를 변환하여 저장
                            var fileInfo = Util.ConvertByteArrayToFile(fileItemAcc.FileData!, saveFilePath, true);
                            // A failed write marks the batch incomplete and records the item, but
                            // the loop continues with the remaining files.
                            if (fileInfo == null)
                            {
                                isAllFileSaved = false;
                                saveFailList.Add($"{fileItem}");
                            }
                        }
                    });

                    // The completion toast appears even when some files failed; the alert below
                    // gives the breakdown.
                    LogStr = $"파일저장이 완료되었습니다!";
                    Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);

                    if (isAllFileSaved == false)
                    {
                        var saveFailReason = "";
                        foreach (var saveFail in saveFailList)
                        {
                            saveFailReason += $"\r\n -{saveFail}";
                        }

                        var saveFailCount = saveFailList.Count();
                        // Successes are derived from the total, e.g. 5 targets with 2 failures
                        // report 3 saved and 2 failed.
                        var saveOkCount = targetFileCount - saveFailCount;

                        LogStr = $"{FensaTia.Localization.Res.common_FileSaveFailed} \r\n- 성공:{saveOkCount}개 \r\n- 실패:{saveFailCount}개 \r\n- {saveFailReason}\r\n- 저장경로 ({saveFolderInner})";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);
                    }
                    else
                    {
                        LogStr = $"{FensaTia.Localization.Res.common_FileSave} {FensaTia.Localization.Res.common_Success}\r\n- {targetFileCount}개\r\n- 저장경로 ({saveFolderInner})";
                        LogUtil.AddLog(LogStr, LogType.INFO, LogSrcType.PC);
                        DialogManager.DisplayMessage(this.Overlay, LogStr);
                    }
                }
                else
                {
                    this.Overlay.ToastAsync("입력 파라미터가 잘못되었습니다.");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = $"{FensaTia.Localization.Res.common_FileSaveFailed} \r\n- {ex.GetType()}\r\n- {ex.Message}\r\n- {ex.StackTrace}";
                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                FileDownloadPreActionCommandParam = null;
                LogStr = null;
            }
        }

        private bool CanFileAdd(object? obj)
        {
            // 여기에 명령 실행 조건을 정의 합니다.
            if (!IsFileAddEnabled)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Adds files from a dropped path list, or from a file dialog either into a clicked slot or
        /// as new entries, converting each with ToFileInfoViewModel and inserting via AddFileItem.
        /// Messages collect in LogStr; a non-empty LogStr at the end means an alert and a failed
        /// FileAddRemoveEvent, otherwise success and the optional post-action.
        /// </summary>
        private async void OnFileAdd(object? obj)
        {
            try
            {
                if (!CanFileAdd(obj))
                {
                    return;
                }

                LogUtil.AddLog($"파일 추가:  obj={obj}", LogType.INFO, LogSrcType.PC);

                var filesAdded = new List<FileInfoViewModel>();
                FileAddRemoveEventArgs<FileInfoViewModel>? addFileResult = null;

                // Only the debug-mode shrink toasts use this overlay; alerts go to this.Overlay.
                var overlay = ParentViewModel as IOverlay ?? Overlay;

                // 파일 추가 전 체크
                var maxCountLimitResult = ExceedMaxFileItemCountLimit();
                // Checked once up front so a full list stops before any dialog opens.
                if (maxCountLimitResult.IsError)
                {
                    DialogManager.Alert(this.Overlay, maxCountLimitResult.Desc);
                    return;
                }

                // LogStr is the collector for this run, so it starts empty; any message written
                // below turns the whole add into a reported failure.
                LogStr = null;
                // Stamped before any item is built so every item added in this run shares the same
                // ExtraInfoDisplay date.
                FileAddTime = DateTime.Now;


                // 파일 추가 준비
                IsFileAddPreActionDone = null;


                if (obj is IEnumerable<string>)
                {
                    // Positional lists refuse dropped files outright: the message makes the run
                    // end as a failure with an empty file list.
                    if (IsPositional)
                    {
                        var filesText = ((IEnumerable<string>)obj).AggregatedPrint();

                        LogStr = $"{FensaTia.Localization.Res.common_DragDrop} {FensaTia.Localization.Res.common_NotSupport}\r\n- {filesText}";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    }
                    else
                    {
                        var filesSelected = (IEnumerable<string>?)obj;

                        var count = filesSelected.Count();
                        for (int i = 0; i < count; i++)
                        {
                            var file = filesSelected.ElementAtOrDefault(i);

                            // A null entry in the path list makes the FileInfo constructor throw,
                            // which lands in the outer catch and stops the remaining files.
                            var fileItemAcc = new FileInfo(file);
                            if (fileItemAcc != null)
                            {
                                // Re-checked per file because each add raises the count. Example:
                                // capacity 5 with 4 filled and 3 dropped, the first is added, the
                                // second finds 5 of 5 and the loop breaks.
                                maxCountLimitResult = ExceedMaxFileItemCountLimit();
                                if (maxCountLimitResult.IsError)
                                {
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = maxCountLimitResult.Desc;
                                    }
                                    else
                                    {
                                        LogStr += $"\r\n{maxCountLimitResult.Desc} ";
                                    }

                                    break;
                                }

                                // Dropped files request shrinking (true) unless shrinking is
                                // disabled, in which case null is passed.
                                bool? shrinkOverride = IsFileSizeShrinkDisabled ? null : true;

                                // A failed conversion sets LogStr to its own message and moves to
                                // the next file.
                                var fileItem = fileItemAcc.ToFileInfoViewModel(isFileSizeShrink: shrinkOverride);
                                if (fileItem == null)
                                {
                                    LogStr = $"파일 데이터 변환 실패\r\n- {file}";
                                    continue;
                                }
                                else
                                {
                                    // Recorded before the image-type check and the add, so the
                                    // event's file list can include files that were then rejected.
                                    filesAdded.Add(fileItem);
                                }

                                // Index within this drop; AddFileItem keeps it in the add-tile
                                // layout and replaces it with max + 1 when there is no
                                // placeholder.
                                fileItem!.FileIndex = i;
                                if (CanAddImageFileOnly && fileItem != null && fileItem.IsImageFile == false)
                                {
                                    LogStr = $"이미지 파일만 추가할 수 있습니다 (FileType:{fileItem.FileType})";
                                    continue;
                                }

                                // No slot is given, so AddFileItem appends or inserts according to
                                // the list layout.
                                var addMethodResult = AddFileItem(fileItem);

                                if (addMethodResult.IsSuccess == false)
                                {
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = addMethodResult.Desc;
                                    }
                                    else
                                    {
                                        LogStr += $"\r\n{addMethodResult.Desc} ";
                                    }
                                }

                                // Shrink details are shown only in debug mode.
                                if (string.IsNullOrWhiteSpace(fileItem?.FileSizeShrinkDesc) == false)
                                {
                                    if (IsDebugMode == true)
                                    {
                                        overlay.ToastAsync(fileItem.FileSizeShrinkDesc, NotiLevel.NORMAL);

                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = $"파일 추가 실패. fileItem is NULL\r\n- {file}";
                                }
                                else
                                {
                                    LogStr = LogStr + $"\r\n파일 추가 실패. fileItem is NULL\r\n- {file}";
                                }
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            }
                        }
                    }
                }
                else
                {
                    // A FileInfoViewModel parameter names the slot or add tile that was clicked;
                    // it is listed first in the event's file list.
                    var fileItemOld = obj as FileInfoViewModel;
                    if (fileItemOld != null)
                    {
                        filesAdded.Add(fileItemOld);

                        var filesSelected = UtilUI.OpenFileDialog(FensaTia.Localization.Res.common_AddFile!, FileOpenFolderPath, "All files|*.*", false);
                        // Cancelling the dialog stores the no-selection text in LogStr, so the run
                        // ends with an alert and a failed add event.
                        if (filesSelected.IsNullOrEmpty())
                        {
                            LogStr = FensaTia.Localization.Res.common_NoSelectedFiles ?? "";
                            LogUtil.AddLog(LogStr, LogType.INFO, LogSrcType.PC);
                        }
                        else
                        {
                            var count = filesSelected.Count();
                            for (int i = 0; i < count; i++)
                            {
                                var file = filesSelected.ElementAtOrDefault(i);

                                var fileItemAcc = new FileInfo(file!);
                                if (fileItemAcc != null)
                                {
                                    maxCountLimitResult = ExceedMaxFileItemCountLimit();
                                    if (maxCountLimitResult.IsError)
                                    {
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = maxCountLimitResult.Desc;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n{maxCountLimitResult.Desc} ";
                                        }

                                        break;
                                    }


                                    // Dialog files default to no shrink (false), or null when
                                    // shrinking is disabled; the replaced slot's label can turn it
                                    // to true when it contains a listed keyword.
                                    bool? shrinkOverride = IsFileSizeShrinkDisabled == true ? null : false;
                                    if (IsFileSizeShrinkDisabled == false && PlaceHolderNames.IsNullOrEmpty() == false)
                                    {
                                        var fileIndex = fileItemOld.FileIndex;
                                        // The label is taken by the clicked slot's FileIndex; an
                                        // index past the list or a blank label keeps the false
                                        // default.
                                        var photoDesc = PlaceHolderNames!.ElementAtOrDefault(fileIndex);
                                        if (string.IsNullOrWhiteSpace(photoDesc) == false)
                                        {
                                            shrinkOverride = photoDesc.ContainsAny(imageShrinkAsHighQualityTargetKeywords);
                                        }
                                    }

                                    var fileItem = fileItemAcc.ToFileInfoViewModel(isFileSizeShrink: shrinkOverride);
                                    if (fileItem == null)
                                    {
                                        LogStr = $"파일 데이터 변환 실패\r\n- {file}";
                                        continue;
                                    }
                                    else
                                    {
                                        filesAdded.Add(fileItem);
                                    }

                                    // In positional mode AddFileItem overwrites this with the
                                    // clicked slot's FileIndex.
                                    fileItem!.FileIndex = i;
                                    if (CanAddImageFileOnly && fileItem != null && fileItem.IsImageFile == false)
                                    {
                                        LogStr = $"이미지 파일만 추가할 수 있습니다 (FileType:{fileItem.FileType})";
                                        continue;
                                    }


                                    if (IsFileAddPreActionEnabled == true)
                                    {
                                        FileAddPreActionCommandParam = fileItem;
                                        // Awaited per file; any result other than true returns at
                                        // once, keeping files already added in earlier iterations
                                        // and raising no event.
                                        await this.FileAddPreActionCommand?.ExecuteAsync(FileAddPreActionCommandParam);

                                        if (IsFileAddPreActionDone != true)
                                        {
                                            if (IsFileAddPreActionDone == false)
                                            {
                                                LogStr = $"파일 추가 전처리 수행 실패\r\n- {file}";
                                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                                return;
                                            }
                                            else
                                            {
                                                LogStr = $"파일 추가 전처리 미수행\r\n- {file}";
                                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                                return;
                                            }
                                        }

                                    }

                                    // Positional mode replaces the clicked slot; a second file
                                    // against the same slot finds it gone (IndexOf gives -1, not
                                    // its FileIndex), so AddFileItem returns a failure. In the
                                    // add-tile layout the old item only feeds IndexOf and the file
                                    // is inserted before the tile.
                                    var addMethodResult = AddFileItem(fileItem, fileItemOld);

                                    if (addMethodResult.IsSuccess == false)
                                    {
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = addMethodResult.Desc;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n{addMethodResult.Desc} ";
                                        }
                                    }

                                    if (string.IsNullOrWhiteSpace(fileItem?.FileSizeShrinkDesc) == false)
                                    {
                                        if (IsDebugMode == true)
                                        {
                                            overlay.ToastAsync(fileItem.FileSizeShrinkDesc, NotiLevel.NORMAL);

                                        }
                                    }

                                }
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"파일 추가 실패. fileItem is NULL\r\n- {file}";
                                    }
                                    else
                                    {
                                        LogStr = LogStr + $"\r\n파일 추가 실패. fileItem is NULL\r\n- {file}";
                                    }
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                }


                            }
                        }


                    }
                    else
                    {
                        // No slot given: files from the dialog are added as new entries with
                        // shrink off (false), or null when shrinking is disabled, without keyword
                        // checks.
                        var filesSelected = UtilUI.OpenFileDialog(FensaTia.Localization.Res.common_AddFile!, FileOpenFolderPath, "All files|*.*", false);
                        if (filesSelected.IsNullOrEmpty())
                        {
                            LogStr = FensaTia.Localization.Res.common_NoSelectedFiles ?? "";
                            LogUtil.AddLog(LogStr, LogType.INFO, LogSrcType.PC);
                        }
                        else
                        {
                            var count = filesSelected.Count();
                            for (int i = 0; i < count; i++)
                            {
                                var file = filesSelected.ElementAtOrDefault(i);

                                var fileItemAcc = new FileInfo(file!);
                                if (fileItemAcc != null)
                                {
                                    maxCountLimitResult = ExceedMaxFileItemCountLimit();
                                    if (maxCountLimitResult.IsError)
                                    {
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = maxCountLimitResult.Desc;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n{maxCountLimitResult.Desc} ";
                                        }

                                        break;
                                    }

                                    bool? shrinkOverride = IsFileSizeShrinkDisabled ? null : false;

                                    var fileItem = fileItemAcc.ToFileInfoViewModel(isFileSizeShrink: shrinkOverride);
                                    if (fileItem == null)
                                    {
                                        LogStr = $"파일 데이터 변환 실패\r\n- {file}";
                                        continue;
                                    }
                                    else
                                    {
                                        filesAdded.Add(fileItem);
                                    }

                                    fileItem!.FileIndex = i;
                                    if (CanAddImageFileOnly && fileItem != null && fileItem.IsImageFile == false)
                                    {
                                        LogStr = $"이미지 파일만 추가할 수 있습니다 (FileType:{fileItem.FileType})";
                                        continue;
                                    }


                                    if (IsFileAddPreActionEnabled == true)
                                    {
                                        FileAddPreActionCommandParam = fileItem;
                                        await this.FileAddPreActionCommand?.ExecuteAsync(FileAddPreActionCommandParam);

                                        if (IsFileAddPreActionDone != true)
                                        {
                                            if (IsFileAddPreActionDone == false)
                                            {
                                                LogStr = $"파일 추가 전처리 수행 실패\r\n- {file}";
                                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                                return;
                                            }
                                            else
                                            {
                                                LogStr = $"파일 추가 전처리 미수행\r\n- {file}";
                                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                                return;
                                            }
                                        }

                                    }

                                    // In positional mode AddFileItem, with no old item, only logs
                                    // that no slot matched and still returns success, so the list
                                    // does not change.
                                    var addMethodResult = AddFileItem(fileItem);

                                    if (addMethodResult.IsSuccess == false)
                                    {
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = addMethodResult.Desc;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n{addMethodResult.Desc} ";
                                        }
                                    }

                                    if (string.IsNullOrWhiteSpace(fileItem?.FileSizeShrinkDesc) == false)
                                    {
                                        if (IsDebugMode == true)
                                        {
                                            overlay.ToastAsync(fileItem.FileSizeShrinkDesc, NotiLevel.NORMAL);

                                        }
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"파일 추가 실패. fileItem is NULL\r\n- {file}";
                                    }
                                    else
                                    {
                                        LogStr = LogStr + $"\r\n파일 추가 실패. fileItem is NULL\r\n- {file}";
                                    }
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                }
                            }
                        }
                    }
                }



                // Any collected message makes the whole run a failure even if some files were
                // added.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    DialogManager.Alert(this.Overlay, LogStr);

                    addFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(false, isAdd: true, fileList: filesAdded);
                    OnFileAddRemoveEvent(addFileResult);
                }
                else
                {
                    addFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(true, isAdd: true, fileList: filesAdded);
                    OnFileAddRemoveEvent(addFileResult);

                    // 파일 추가 후처리 (예: 업로드 로그 기록)
                    if (IsFileAddPostActionEnabled == true)
                    {
                        // Runs only on a clean run and receives whatever
                        // FileAddPostActionCommandParam the caller set.
                        await this.FileAddPostActionCommand?.ExecuteAsync(FileAddPostActionCommandParam);
                    }


                }

                LogStr = null;
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = $"{FensaTia.Localization.Res.common_AddFile} {FensaTia.Localization.Res.common_Fail}\r\n- {ex.GetType()}\r\n- {ex.Message}\r\n- {ex.StackTrace}";
                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                LogStr = null;
            }
        }

        private bool CanFileDelete(object? obj)
        {
            // 여기에 명령 실행 조건을 정의 합니다.
            if (obj is FileInfoViewModel && IsFileDeleteEnabled)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Deletes one entry after a confirm dialog and an optional pre-action: positional lists
        /// swap in a dummy that keeps the slot's identity, other lists remove the entry and may
        /// restore the add tile; the result is raised as FileAddRemoveEvent and a success triggers
        /// the post-action.
        /// </summary>
        private async void OnFileDelete(object? obj)
        {
            try
            {
                if (!CanFileDelete(obj))
                {
                    return;
                }

                var filesRemoved = new List<FileInfoViewModel>();
                FileAddRemoveEventArgs<FileInfoViewModel>? removeFileResult = null;

                var selectedFileItem = obj as FileInfoViewModel;
                if (selectedFileItem != null)
                {
                    LogUtil.AddLog($"파일 삭제: selectedFileItem={selectedFileItem}", LogType.INFO, LogSrcType.PC);

                    // 파일 삭제 준비
                    IsFileDeletePreActionDone = null;

                    var deleteAskMsg = FensaTia.Localization.Res.common_DeleteAsk + "\r\n- " + selectedFileItem.FileName;

                    var result = DialogManager.Confirm(Overlay,
                                                deleteAskMsg,
                                                subMessages: null,
                                                iconType: MessageBoxIconType.INFO);

                    // Any answer other than OK or YES leaves the list unchanged and raises no
                    // event.
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        LogUtil.AddLog("Remove Item: " + selectedFileItem.FileName, LogType.WARN, LogSrcType.PC);

                        filesRemoved.Add(selectedFileItem);

                        if (IsFileDeletePreActionEnabled == true)
                        {
                            FileDeletePreActionCommandParam = selectedFileItem;
                            await this.FileDeletePreActionCommand?.ExecuteAsync(FileDeletePreActionCommandParam);

                            if (IsFileDeletePreActionDone != true)
                            {
                                if (IsFileDeletePreActionDone == false)
                                {
                                    LogStr = $"파일 삭제 전처리 수행 실패\r\n- {selectedFileItem}";
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                    return;
                                }
                                else
                                {
                                    LogStr = $"파일 삭제 전처리 미수행\r\n- {selectedFileItem}";
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                    return;
                                }
                            }

                        }

                        var removeOk = true;

                        if (IsPositional)
                        {
                            // The deleted item is passed as oldFileItem, so the dummy copies its
                            // key, ID, index, label, mark and memo and is marked UPDATE; the -1
                            // index is ignored on this path.
                            var emptyFileItem = MakeEmptyFileItem("빈파일", AttatchedFileType.NONE, "", false, -1, selectedFileItem);

                            // removeOk stays true on this path, so the outcome is reported as
                            // success.
                            this.FileRawDataList!.ReplaceInList(selectedFileItem, emptyFileItem);
                        }
                        else
                        {
                            removeOk = this.FileRawDataList!.Remove(selectedFileItem);

                            if (WithInitEmptyFiles)
                            {
                                if (removeOk)
                                {
                                    // The add tile is restored only when the list is below
                                    // capacity and no entry without data remains. Example:
                                    // capacity 5 with five files, deleting one leaves four, so a
                                    // tile with index 4 is appended.
                                    if (ExceedMaxFileItemCountLimit().IsError == false)
                                    {
                                        // 비어있는 파일 아이템이 없으면 추가
                                        if (this.FileRawDataList.Any(i => i.IsFileDataExists == false) == false)
                                        {
                                            var emptyFileItem = MakeEmptyFileItem("빈파일", AttatchedFileType.NONE, "", false, MaxFileItemsCapacity - 1);
                                            this.FileRawDataList.Add(emptyFileItem);
                                        }
                                    }
                                }
                            }
                        }

                        // Dummy slots and the add tile are excluded from the count.
                        FileItemCount = this.FileRawDataList?.Where(i => i.IsDummy == false)?.Count() ?? 0;


                        // Only the non-positional Remove can report failure, which is shown in an
                        // alert and a failed event.
                        if (removeOk == false)
                        {
                            LogStr = $"{FensaTia.Localization.Res.common_FileDelete} {FensaTia.Localization.Res.common_Fail}\r\n - {selectedFileItem.FileName}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            DialogManager.Alert(this.Overlay, LogStr);

                            removeFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(false, isAdd: false, fileList: filesRemoved);
                            OnFileAddRemoveEvent(removeFileResult);

                            return;
                        }
                        else
                        {
                            removeFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(true, isAdd: false, fileList: filesRemoved);
                            OnFileAddRemoveEvent(removeFileResult);

                            // 파일 삭제 후처리 (예: 삭제 로그 기록)
                            if (IsFileDeletePostActionEnabled == true)
                            {
                                await this.FileDeletePostActionCommand?.ExecuteAsync(FileDeletePostActionCommandParam);
                            }

                        }
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = $"{FensaTia.Localization.Res.common_FileDelete} {FensaTia.Localization.Res.common_Fail}\r\n - {ex.GetType()}\r\n - {ex.Message}\r\n - {ex.StackTrace}";
                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                LogStr = null;
            }
        }

        private bool CanMultiFilesDelete(object? obj)
        {
            if (IsFileDeleteEnabled)
            {
                // Multi-delete works on IsSelected, not IsChecked, and needs at least one selected
                // entry.
                return this.FileRawDataList!.Any(i => i.IsSelected == true);
            }

            return false;
        }
        /// <summary>
        /// Removes every selected entry after one confirm and one pre-action call for the whole
        /// list; entries are removed outright in both layouts, with no placeholder put back.
        /// </summary>
        private async void OnMultiFilesDelete(object? obj)
        {
            try
            {
                if (!CanMultiFilesDelete(obj))
                {
                    return;
                }

                var filesRemoved = new List<FileInfoViewModel>();
                FileAddRemoveEventArgs<FileInfoViewModel>? removeFileResult = null;

                var removeOk = true;
                var removeFailList = new List<string>();

                // Materialised with ToList so removing items from FileRawDataList does not disturb
                // the loop below.
                List<FileInfoViewModel> selectedFileList = this.FileRawDataList!.Where(i => i.IsSelected == true).ToList();
                LogUtil.AddLog($"다중 파일 삭제: selectedFileList Count={selectedFileList.Count}", LogType.INFO, LogSrcType.PC);

                // 파일 삭제 준비
                IsFileDeletePreActionDone = null;

                var selectedFileNames = selectedFileList.AggregatedPrint();
                var deleteAskMsg = FensaTia.Localization.Res.common_DeleteAsk + "\r\n- " + selectedFileNames;

                var result = DialogManager.Confirm(Overlay,
                                            deleteAskMsg,
                                            subMessages: null,
                                            iconType: MessageBoxIconType.INFO);

                if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                {
                    LogUtil.AddLog("Remove Item: " + selectedFileNames, LogType.WARN, LogSrcType.PC);

                    filesRemoved.AddRange(selectedFileList);

                    if (IsFileDeletePreActionEnabled == true)
                    {
                        FileDeletePreActionCommandParam = selectedFileList;
                        await this.FileDeletePreActionCommand?.ExecuteAsync(FileDeletePreActionCommandParam);

                        if (IsFileDeletePreActionDone != true)
                        {
                            if (IsFileDeletePreActionDone == false)
                            {
                                LogStr = $"파일 삭제 전처리 수행 실패\r\n- {selectedFileList.Count()}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                return;
                            }
                            else
                            {
                                LogStr = $"파일 삭제 전처리 미수행\r\n- {selectedFileList.Count()}";
                                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                return;
                            }
                        }

                    }

                    foreach (var selectedFileItem in selectedFileList)
                    {
                        var removeResult = this.FileRawDataList!.Remove(selectedFileItem);

                        // A failed removal is recorded and the loop carries on; the event then
                        // reports failure but lists every selected file.
                        if (removeResult == false)
                        {
                            removeOk = removeResult;
                            LogUtil.AddLog($"item remove failed!\r\n - {selectedFileItem}", LogType.ERROR, LogSrcType.PC);

                            removeFailList.Add($"{selectedFileItem}");
                        }
                    }

                    if (removeOk == false)
                    {
                        var removeFailReason = "";
                        foreach (var saveFail in removeFailList)
                        {
                            removeFailReason += $"\r\n -{saveFail}";
                        }
                        LogStr = $"{FensaTia.Localization.Res.common_FileDelete} {FensaTia.Localization.Res.common_Fail} {removeFailReason}";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);

                        removeFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(false, isAdd: false, fileList: filesRemoved);
                        OnFileAddRemoveEvent(removeFileResult);

                        return;
                    }
                    else
                    {
                        removeFileResult = new FileAddRemoveEventArgs<FileInfoViewModel>(true, isAdd: false, fileList: filesRemoved);
                        OnFileAddRemoveEvent(removeFileResult);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = $"{FensaTia.Localization.Res.common_FileDelete} {FensaTia.Localization.Res.common_Fail}\r\n - {ex.GetType()}\r\n - {ex.Message}\r\n - {ex.StackTrace}";
                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                LogStr = null;
            }
        }

        private bool CanSelectAllItems(object? obj)
        {
            if (this.FileRawDataList.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }
        private void OnSelectAllItems(object? obj)
        {
            try
            {
                if (!CanSelectAllItems(obj))
                {
                    return;
                }

                // The parameter must be a bool giving the new state; it sets IsSelected on every
                // item and, while checking is enabled, IsChecked too.
                if (obj is bool select)
                {
                    LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectAll}: select={select} ", LogType.INFO, LogSrcType.PC);

                    foreach (var item in this.FileRawDataList!)
                    {
                        item.IsSelected = select;

                        if (IsFileCheckEnabled == true)
                        {
                            item.IsChecked = select;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = $"{FensaTia.Localization.Res.common_SelectAll} {FensaTia.Localization.Res.common_Fail}\r\n - {ex.GetType()}\r\n - {ex.Message}\r\n - {ex.StackTrace}";
                DialogManager.Alert(this.Overlay, LogStr);
            }
        }

        /// <summary>
        /// False with no current item or at the first position, so position 0 disables moving back.
        /// </summary>
        private bool CanSelectedItemMoveBefore(object? obj)
        {
            if (this.ItemCollectionView.CurrentItem != null)
            {
                if (ItemCollectionView.CurrentPosition <= 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
        private void OnSelectedItemMoveBefore(object? obj)
        {
            try
            {
                if (!CanSelectedItemMoveBefore(obj))
                {
                    return;
                }

                LogUtil.AddLog("이전 항목", LogType.INFO, LogSrcType.PC);
                if (this.ItemCollectionView != null)
                {
                    if (this.ItemCollectionView.CurrentItem != null)
                    {
                        // Moves the current item of the sorted view, not of FileRawDataList, so
                        // order follows FileIndex.
                        this.ItemCollectionView.MoveCurrentToPrevious();
                    }
                    else
                    {
                        this.Overlay.ToastAsync("현재 선택 항목이 없습니다!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(this.Overlay, LogStr);
            }
        }

        /// <summary>
        /// False with no current item or at the last position; with 3 entries, position 2 disables
        /// moving forward.
        /// </summary>
        private bool CanSelectedItemMoveNext(object? obj)
        {
            if (this.ItemCollectionView.CurrentItem != null)
            {
                if (ItemCollectionView.CurrentPosition >= ItemCollectionView.Count - 1)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
        private void OnSelectedItemMoveNext(object? obj)
        {
            try
            {
                if (!CanSelectedItemMoveNext(obj))
                {
                    return;
                }

                LogUtil.AddLog("다음 항목", LogType.INFO, LogSrcType.PC);
                if (this.ItemCollectionView != null)
                {
                    if (this.ItemCollectionView.CurrentItem != null)
                    {
                        this.ItemCollectionView!.MoveCurrentToNext();
                    }
                    else
                    {
                        this.Overlay.ToastAsync("현재 선택 항목이 없습니다!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(this.Overlay, LogStr);
            }
        }



        private bool CanScreenCapture(object? obj)
        {
            return IsScreenCaptureEnabled;
        }
        /// <summary>
        /// Captures the screen into the clicked slot: with delay enabled it only opens the item's
        /// delay popup and leaves the capture to OnScreenCaptureDelaySelect, otherwise it captures,
        /// shrinks and adds the JPG at once.
        /// </summary>
        private async void OnScreenCapture(object? obj)
        {
            try
            {
                if (!CanScreenCapture(obj))
                {
                    return;
                }

                LogUtil.AddLog("화면 캡쳐", LogType.INFO, LogSrcType.PC);

                LogStr = null;

                if (obj is FileInfoViewModel oldFile)
                {
                    // Counts filled entries, so with the list already at capacity even recapturing
                    // an already filled slot is refused.
                    var maxCountLimitResult = ExceedMaxFileItemCountLimit();
                    if (maxCountLimitResult.IsError)
                    {
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = maxCountLimitResult.Desc;
                        }
                        else
                        {
                            LogStr += $"\r\n{maxCountLimitResult.Desc} ";
                        }
                    }
                    else
                    {
                        this.TargetFileItemOld = oldFile;
                        {
                            if (IsScreenCaptureDelayEnabled)
                            {
                                // 초기 비워둠
                                this.ScreenCaptureDelay = -1;

                                // 생성된 파일 항목에 대한 딜레이 지정을 팝업 처리 이후 하도록 유도
                                oldFile.IsScreenCaptureDelayPopupOpen = true;
                            }
                            else
                            {
                                // A null capture result is alerted and ends the command.
                                var result = UtilUI.ScreenCaptureToByteArray();
                                if (result == null)
                                {
                                    LogStr = $"화면 캡쳐 결과가 없습니다(rawData)";
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                    DialogManager.Alert(this.Overlay, LogStr);
                                    return;
                                }

                                (bool isResize, int limitWidth, int limitHeight, int codeChkTh) resizeOptions = ObservableRelayDimension.GetResizeOptions();


                                // The original bytes stay in use unless the shrunk copy is
                                // smaller: a 3 MB capture shrunk to 800 KB is replaced, a shrink
                                // result of 3.2 MB is discarded.
                                byte[] orgBytes = result;
                                byte[] finalBytes = orgBytes;
                                Rotation orientation = Rotation.Rotate0;

                                string? compareResultDesc = null;
                                // Encoding starts at quality 92 and the longest side is capped by
                                // the width limit from GetResizeOptions; the height limit and
                                // orientation output are not used here.
                                var shrinkOptions = new UtilUI.ImageFileShrinkOptions
                                {
                                    Quality = 92,
                                    MaxDimension = resizeOptions.limitWidth,
                                };

                                var source = UtilUI.MakeShrinkSourceFromByteArray(orgBytes, shrinkOptions.MaxDimension, out orientation);
                                if (source != null)
                                {
                                    // 원본 포맷(JPEG/PNG/WebP 등) 유지 + 목표 크기까지 -> Q 낮춰서 줄이기
                                    var orgBytesShrinked = UtilUI.BitmapSourceShrink(source, shrinkOptions);
                                    if (orgBytesShrinked != null)
                                    {
                                        compareResultDesc = $"원본파일    \r\n- Width:{source.PixelWidth}\r\n- Height: {source.PixelHeight}\r\n- ByteLength: {Util.DataSizeToHumanReadable(orgBytes.Length)}" +
                                            $"\r\n------------------------------\r\n압축파일\r\n- Width:{orgBytesShrinked.Width}\r\n- Height: {orgBytesShrinked.Height}" +
                                            $"\r\n- ByteLength: {Util.DataSizeToHumanReadable(orgBytesShrinked.ByteLength)}\r\n- QualityUsed: {orgBytesShrinked.QualityUsed}";
                                        LogUtil.AddLog(compareResultDesc, LogType.INFO, LogSrcType.PC);

                                        if (orgBytesShrinked.Data!.Length < orgBytes.Length)
                                        {
                                            finalBytes = orgBytesShrinked.Data;
                                        }
                                    }
                                    else
                                    {
                                        LogUtil.AddLog("BitmapSourceShrink result NULL", LogType.ERROR, LogSrcType.PC);
                                    }
                                }
                                else
                                {
                                    LogStr = $"화면 캡쳐 이미지 생성 실패!(MakeBitmapImageFromByteArray)";
                                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                                    DialogManager.Alert(this.Overlay, LogStr);
                                    return;
                                }

                                // Captures are always stored as Jpg under a timestamp name and
                                // marked UPDATE, so replacing a slot carries its key over.
                                var item = new FileInfoViewModel(null)
                                {
                                    FileName = $"ScreenCapture_{DateTime.Now:yyyyMMddHHmmss}",
                                    FileType = AttatchedFileType.JPG,
                                    FileData = finalBytes,
                                    SetType = ManipulationType.UPDATE,
                                    FileSizeShrinkDesc = compareResultDesc,
                                };

                                if (CanAddImageFileOnly && item != null && item.IsImageFile == false)
                                {
                                    LogStr = $"이미지 파일만 추가할 수 있습니다 (FileType:{item.FileType})";
                                }
                                else
                                {
                                    // Replaces the clicked slot; AddFileItem copies key and ID
                                    // only when that slot itself is marked UPDATE, such as a dummy
                                    // left by a delete.
                                    var addMethodResult = AddFileItem(item, oldFile);
                                    if (addMethodResult.IsSuccess == false)
                                    {
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = addMethodResult.Desc;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n{addMethodResult.Desc} ";
                                        }
                                    }
                                }

                                // Cleared so a later delay-select run does not see this slot as
                                // still pending.
                                this.TargetFileItemOld = null;
                            }
                        }
                    }

                    if (string.IsNullOrWhiteSpace(LogStr) == false)
                    {
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);
                    }
                }
                else
                {
                    // Any parameter other than a FileInfoViewModel shows a toast and changes
                    // nothing.
                    this.Overlay.ToastAsync("입력 파라미터가 잘못되었습니다.");
                }

                LogStr = null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                LogStr = null;
            }
        }



        private bool CanScreenCaptureDelaySelect(object? obj)
        {
            return IsScreenCaptureEnabled && IsScreenCaptureDelayEnabled;
        }
        /// <summary>
        /// Second half of a delayed capture: waits ScreenCaptureDelay seconds, e.g. 5 gives
        /// Task.Delay(5000), then runs the same capture, shrink and add steps as the immediate
        /// path. Capacity was already checked when the popup opened, so it is not checked again.
        /// </summary>
        private async void OnScreenCaptureDelaySelect(object? obj)
        {
            try
            {
                if (!CanScreenCaptureDelaySelect(obj))
                {
                    return;
                }

                LogUtil.AddLog($"화면 캡쳐 지연 항목 선택: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (obj is FileInfoViewModel oldFile)
                {
                    if (this.ScreenCaptureDelay > 0)
                    {
                        await Task.Delay(this.ScreenCaptureDelay * 1000);
                    }

                    var result = UtilUI.ScreenCaptureToByteArray();
                    if (result == null)
                    {
                        LogStr = $"화면 캡쳐 결과가 없습니다(rawData)";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);
                        return;
                    }

                    (bool isResize, int limitWidth, int limitHeight, int codeChkTh) resizeOptions = ObservableRelayDimension.GetResizeOptions();


                    byte[] orgBytes = result;
                    byte[] finalBytes = orgBytes;
                    Rotation orientation = Rotation.Rotate0;

                    string? compareResultDesc = null;
                    var shrinkOptions = new UtilUI.ImageFileShrinkOptions
                    {
                        Quality = 92,
                        MaxDimension = resizeOptions.limitWidth,
                    };

                    var source = UtilUI.MakeShrinkSourceFromByteArray(orgBytes, shrinkOptions.MaxDimension, out orientation);
                    if (source != null)
                    {
                        // 원본 포맷(JPEG/PNG/WebP 등) 유지 + 목표 크기까지 -> Q 낮춰서 줄이기
                        var orgBytesShrinked = UtilUI.BitmapSourceShrink(source, shrinkOptions);
                        if (orgBytesShrinked != null)
                        {
                            compareResultDesc = $"원본파일    \r\n- Width:{source.PixelWidth}\r\n- Height: {source.PixelHeight}\r\n- ByteLength: {Util.DataSizeToHumanReadable(orgBytes.Length)}" +
                                $"\r\n------------------------------\r\n압축파일\r\n- Width:{orgBytesShrinked.Width}\r\n- Height: {orgBytesShrinked.Height}" +
                                $"\r\n- ByteLength: {Util.DataSizeToHumanReadable(orgBytesShrinked.ByteLength)}\r\n- QualityUsed: {orgBytesShrinked.QualityUsed}";
                            LogUtil.AddLog(compareResultDesc, LogType.INFO, LogSrcType.PC);

                            if (orgBytesShrinked.Data!.Length < orgBytes.Length)
                            {
                                finalBytes = orgBytesShrinked.Data;
                            }
                        }
                        else
                        {
                            LogUtil.AddLog("BitmapSourceShrink result NULL", LogType.ERROR, LogSrcType.PC);
                        }
                    }
                    else
                    {
                        LogStr = $"화면 캡쳐 이미지 생성 실패!(MakeBitmapImageFromByteArray)";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(this.Overlay, LogStr);
                        return;
                    }

                    var item = new FileInfoViewModel(null)
                    {
                        FileName = $"ScreenCapture_{DateTime.Now:yyyyMMddHHmmss}",
                        FileType = AttatchedFileType.JPG,
                        FileData = finalBytes,
                        SetType = ManipulationType.UPDATE,
                        FileSizeShrinkDesc = compareResultDesc,
                    };

                    if (CanAddImageFileOnly && item != null && item.IsImageFile == false)
                    {
                        LogStr = $"이미지 파일만 추가할 수 있습니다 (FileType:{item.FileType})";
                    }
                    else
                    {
                        var addMethodResult = AddFileItem(item, oldFile);
                        if (addMethodResult.IsSuccess == false)
                        {
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = addMethodResult.Desc;
                            }
                            else
                            {
                                LogStr += $"\r\n{addMethodResult.Desc} ";
                            }
                        }
                    }
                }
                else
                {
                    this.Overlay.ToastAsync("입력 파라미터가 잘못되었습니다.");
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(this.Overlay, LogStr);
            }
            finally
            {
                // Put back to -1 on every exit so the next popup starts with no delay chosen.
                this.ScreenCaptureDelay = -1;
                LogStr = null;
            }
        }


        private bool CanImageRotate(object? obj)
        {
            if (obj is FileInfoViewModel)
            {
                return true;
            }

            return false;
        }
        private async void OnImageRotate(object? obj)
        {
            try
            {
                if (!CanImageRotate(obj))
                {
                    return;
                }

                LogUtil.AddLog($"이미지 회전", LogType.INFO, LogSrcType.PC);

                if (obj is FileInfoViewModel)
                {
                    // Steps by 90 degrees and wraps, so 270 becomes 0; only the view angle
                    // changes, not the item's data or ImageRotation.
                    this.ImageRotateAngle = (this.ImageRotateAngle + 90) % 360;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                LogStr = null;
            }

        }

        #endregion

        #region Method Overrided

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Selects the item given as loadParam; when it lacks data or a preview it is swapped for
        /// the list entry with the same FileKey, or for the first entry when the key is blank, and
        /// becomes null if no entry matches.
        /// </summary>
        public async override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            var selectedFileItem = loadParam as FileInfoViewModel;
            if (selectedFileItem != null)
            {
                if (selectedFileItem.FileData == null || selectedFileItem.FileImageSource == null)
                {
                    if (FileRawDataList.IsNullOrEmpty() == false)
                    {
                        if (string.IsNullOrWhiteSpace(selectedFileItem.FileKey))
                        {
                            selectedFileItem = FileRawDataList!.FirstOrDefault();
                        }
                        else
                        {
                            selectedFileItem = FileRawDataList!.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
                        }
                    }
                }

                this.SelectedFileItem = selectedFileItem;
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // Only the type-mismatch message is logged; an unresolved key just leaves
            // SelectedFileItem null.
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }

            // CanExecute 재평가
            _selectedItemMoveBeforeCommand?.NotifyCanExecuteChanged();
            // Navigation limits depend on the new selection, so both commands re-check their
            // state.
            _selectedItemMoveNextCommand?.NotifyCanExecuteChanged();
        }


        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }


        public override void Destroyed()
        {
            // Disposes this view model before the base teardown so items, handlers and external
            // commands are released first.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ScreenCaptureDelayList?.Clear();
                    ScreenCaptureDelayList = null;

                    PlaceHolderNames = null;
                    IsPlaceHolderNamesMarkedList = null;
                    // Goes through the setter, but a null list is treated as empty, so no add is
                    // triggered.
                    DroppedFileList = null;

                    this.TargetFileItemOld?.Dispose();
                    this.TargetFileItemOld = null;

                    // The selected item is usually also a list entry, so it is disposed here and
                    // again in the loop below.
                    this.SelectedFileItem?.Dispose();
                    this.SelectedFileItem = null;



                    FileShowCommand = null;
                    FileDownloadPreActionCommand = null;
                    FileDownloadPostActionCommand = null;
                    FileAddPreActionCommand = null;
                    FileAddPostActionCommand = null;
                    FileDeletePreActionCommand = null;
                    FileDeletePostActionCommand = null;

                    if (_fileRawDataList != null)
                    {
                        // Unhooked before Clear so the Reset that Clear raises does not reach
                        // FileRawDataList_CollectionChanged.
                        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(_fileRawDataList, "CollectionChanged", FileRawDataList_CollectionChanged);

                        if (_fileRawDataList.Count() > 0)
                        {
                            // 저장된 핸들러 제거
                            foreach (var item in _fileRawDataList)
                            {
                                if (item != null)
                                {
                                    // File 객체들에 대한 이벤트 핸들러 해제
                                    WeakEventManager<FileInfoViewModel, DataItemCheckedEventArgs>.RemoveHandler(item, "DataItemsChecked", File_DataItemsChecked);
                                    item.Dispose();
                                }
                            }
                        }

                        _fileRawDataList.Clear();
                        // The field is nulled directly, skipping the setter and its
                        // PropertyChanged during teardown.
                        _fileRawDataList = null;
                    }

                    // Catches tracked items no longer in the list; items in both are disposed a
                    // second time here.
                    foreach (var file in _trackedFiles)
                    {
                        CleanupFile(file);
                    }
                    _trackedFiles.Clear();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region UserMethod // 여기에 메서드를 정의하세요.
        /// <summary>
        /// Inserts or swaps in one file after count and size checks. Positional mode swaps the old
        /// slot for the new item, inheriting index and label; otherwise the item is appended, or
        /// inserted ahead of the trailing add tile, which is dropped once capacity is reached.
        /// Returns (true, "") or (false, reason); exceptions are logged and returned as failure.
        /// </summary>
        public (bool IsSuccess, string Desc) AddFileItem(FileInfoViewModel? newItem, FileInfoViewModel? oldItem = null)
        {
            string errDesc = "";
            try
            {
                if (newItem == null)
                {
                    errDesc = "newItem is NULL";
                    return (false, errDesc);
                }


                var oldIndex = -1;
                if (oldItem != null)
                {
                    // A slot missing from the list gives -1 here, which in positional mode can
                    // never equal a FileIndex of 0 or more, so it also fails the check below.
                    oldIndex = FileRawDataList!.IndexOf(oldItem);
                    // In positional mode the old item's position in the list must match its FileIndex; a mismatch
                    // throws, the catch below logs it, and the add returns a failure, so callers
                    // never replace the wrong slot.
                    if (IsPositional && oldIndex != oldItem.FileIndex)
                    {
                        throw new Exception($"Index Match! oldIndex={oldIndex} / oldItem.FileIndex={oldItem.FileIndex}");
                    }
                }

                // Counts only entries with data. A positional replace of an empty slot passes
                // below capacity; replacing a filled slot when the list is full fails.
                var maxCountLimitResult = ExceedMaxFileItemCountLimit();
                if (maxCountLimitResult.IsError)
                {
                    errDesc = maxCountLimitResult.Desc;
                    return (false, errDesc);
                }

                // Strict comparison against MaxFileItemSize: with the 20 MB default a 25 MB file
                // fails and a file of exactly 20,971,520 bytes passes.
                var maxFileSizeLimitResult = ExceedMaxFileSizeLimit(newItem, MaxFileItemSize);
                if (maxFileSizeLimitResult.IsError)
                {
                    errDesc = maxFileSizeLimitResult.Desc;
                    return (false, errDesc);
                }




                // 추가 정보 생성
                if (IsExtraInfoAdd)
                {
                    string? extraInfoDisplay = null;
                    if (string.IsNullOrWhiteSpace(this.ExtraInfoDisplay))
                    {
                        extraInfoDisplay = "[" + FileAddTime.ToString("yyyy년MM월dd일") + "]";
                    }
                    else
                    {
                        extraInfoDisplay = $"[{this.ExtraInfoDisplay}]";
                    }

                    newItem.ExtraInfoDisplay = extraInfoDisplay;
                }

                if (IsPositional)
                {
                    if (oldIndex != -1)
                    {
                        // Only a slot marked UPDATE, such as a dummy left behind by OnFileDelete,
                        // passes its key and ID to the new file; constructor placeholders do not,
                        // so the new file keeps its own.
                        if (oldItem.SetType == ManipulationType.UPDATE)
                        {
                            newItem!.FileKey = oldItem.FileKey;
                            newItem!.FileID = oldItem.FileID;
                        }

                        // The new file takes over the slot's index, label and mark so the
                        // FileIndex sort and attach-status checks treat it as the same slot.
                        newItem.FileIndex = oldItem.FileIndex;
                        newItem.DisplayName = oldItem?.DisplayName ?? "";
                        newItem.IsDisplayNameMarked = oldItem?.IsDisplayNameMarked ?? false;

                        FileRawDataList!.ReplaceInList(oldItem, newItem!);
                    }
                    else
                    {
                        // In positional mode without a matching slot nothing is added, yet the
                        // method still returns success.
                        LogUtil.AddLog($"OldItem Not Exist in IsPositional Type!, oldIndex={oldIndex} ", LogType.ERROR, LogSrcType.PC);
                    }
                }
                else
                {
                    var idList = FileRawDataList!.Select(i => i.FileID).ToList();
                    var index = FileRawDataList!.Select(i => i.FileIndex).ToList();

                    var maxFileID = -1;
                    var maxFileIndex = -1;
                    // Both maxima start at -1, so the first entry in an empty list gets ID 0 and
                    // index 0; existing IDs {0, 1, 4} give the next file ID 5.
                    if (FileRawDataList.IsNullOrEmpty() == false)
                    {
                        maxFileID = idList.Max();
                        maxFileIndex = index.Max();
                    }

                    // 읽기 전용인 경우 기존 아이템이 없음
                    if (IsReadOnly)
                    {
                        newItem!.FileID = maxFileID + 1;    // 기존 파일 ID의 최대치 + 1
                        newItem.FileIndex = maxFileIndex + 1;   // 기존 인덱스의 최대치 + 1

                        FileRawDataList.Add(newItem!);
                    }
                    else
                    {
                        // 기본 2개 이상인 경우 설정
                        if (WithInitEmptyFiles)
                        {
                            // 기본 1개 이상인 경우 항상 마지막 아이템은 컨테이너이므로 새로운 파일은 항상 (Count - 1) 위치로 설정됨
                            var insertIdx = FileRawDataList.Count - 1;
                            if (insertIdx < 0)
                            {
                                insertIdx = 0;
                            }

                            FileRawDataList.Insert(insertIdx, newItem!);


                            // Reaching capacity removes the first entry without data, normally the
                            // add tile. Example: capacity 5 with four files plus the tile, the
                            // fifth file is inserted and the tile is removed.
                            maxCountLimitResult = ExceedMaxFileItemCountLimit();
                            if (maxCountLimitResult.IsError)
                            {
                                var emptyItems = FileRawDataList!.Where(i => i.IsFileDataExists == false);

                                LogUtil.AddLog($"Will Remove Empty Item Container:  emptyItem count={emptyItems.Count()} ", LogType.INFO, LogSrcType.PC);

                                if (emptyItems.Any())
                                {
                                    var removeTargetEmptyItem = emptyItems.FirstOrDefault();
                                    var emptyItem = FileRawDataList!.Remove(removeTargetEmptyItem!);
                                    if (emptyItem == false)
                                    {
                                        LogUtil.AddLog($"emptyItem remove failed! {removeTargetEmptyItem!.FileName} ", LogType.ERROR, LogSrcType.PC);
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Without an add tile the file is appended with the next ID and index
                            // above the current maxima.
                            newItem!.FileID = maxFileID + 1;    // 기존 파일 ID의 최대치 + 1
                            newItem.FileIndex = maxFileIndex + 1;   // 기존 인덱스의 최대치 + 1

                            FileRawDataList.Add(newItem!);
                        }
                    }

                }


                FileItemCount = this.FileRawDataList?.Where(i => i.IsDummy == false)?.Count() ?? 0;

                LogUtil.AddLog($"파일 추가: file={newItem} ",
                                LogType.INFO, LogSrcType.PC);
                return (true, errDesc);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return (false, $"파일 추가 실패: file={newItem}");
            }


        }


        /// <summary>
        /// 파일아이템 대체
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="oldItem"></param>
        /// <returns></returns>
        public (bool IsSuccess, string Desc) ReplaceFileItem(FileInfoViewModel? newItem, FileInfoViewModel? oldItem = null)
        {
            string errDesc = "";
            try
            {
                if (newItem == null)
                {
                    errDesc = "newItem is NULL";
                    return (false, errDesc);
                }


                var oldIndex = -1;
                if (oldItem != null)
                {
                    oldIndex = FileRawDataList!.IndexOf(oldItem);
                    if (oldIndex != oldItem.FileIndex)
                    {
                        throw new Exception($"Index Match! oldIndex={oldIndex} / oldItem.FileIndex={oldItem.FileIndex}");
                    }
                }

                var maxCountLimitResult = ExceedMaxFileItemCountLimit();
                if (maxCountLimitResult.IsError)
                {
                    errDesc = maxCountLimitResult.Desc;
                    return (false, errDesc);
                }

                var maxFileSizeLimitResult = ExceedMaxFileSizeLimit(newItem, MaxFileItemSize);
                if (maxFileSizeLimitResult.IsError)
                {
                    errDesc = maxFileSizeLimitResult.Desc;
                    return (false, errDesc);
                }


                if (IsPositional)
                {
                    if (oldIndex != -1)
                    {
                        if (oldItem.SetType == ManipulationType.UPDATE)
                        {
                            newItem!.FileKey = oldItem.FileKey;
                            newItem!.FileID = oldItem.FileID;
                        }

                        newItem.FileIndex = oldItem.FileIndex;
                        newItem.DisplayName = oldItem?.DisplayName ?? "";
                        newItem.IsDisplayNameMarked = oldItem?.IsDisplayNameMarked ?? false;

                        FileRawDataList!.ReplaceInList(oldItem, newItem!);
                    }
                    else
                    {
                        LogUtil.AddLog($"OldItem Not Exist in IsPositional Type!, oldIndex={oldIndex} ", LogType.ERROR, LogSrcType.PC);
                    }
                }
                else
                {
                    // 읽기 전용인 경우 기존 아이템이 없음
                    if (IsReadOnly)
                    {
                        // 파일이 입력 되어 추가될 수 있도록 FileKey에 상관 없음.
                        FileRawDataList.Add(newItem!);
                    }
                    else
                    {
                        // 마지막 아이템은 컨테이너이므로 새로운 파일은 항상 (Count - 1) 위치로 설정됨
                        var insertIdx = FileRawDataList.Count - 1;

                        FileRawDataList.Insert(insertIdx, newItem!);


                        maxCountLimitResult = ExceedMaxFileItemCountLimit();
                        if (maxCountLimitResult.IsError)
                        {
                            var emptyItems = FileRawDataList!.Where(i => i.IsFileDataExists == false);

                            LogUtil.AddLog($"Will Remove Empty Item Container:  emptyItem count={emptyItems.Count()} ", LogType.INFO, LogSrcType.PC);

                            if (emptyItems.Any())
                            {
                                var removeTargetEmptyItem = emptyItems.FirstOrDefault();
                                var emptyItem = FileRawDataList!.Remove(removeTargetEmptyItem!);
                                if (emptyItem == false)
                                {
                                    LogUtil.AddLog($"emptyItem remove failed! {removeTargetEmptyItem!.FileName} ", LogType.ERROR, LogSrcType.PC);
                                }
                            }

                        }
                    }

                }


                FileItemCount = this.FileRawDataList?.Where(i => i.IsDummy == false)?.Count() ?? 0;

                LogUtil.AddLog($"파일 추가: file={newItem} ",
                                LogType.INFO, LogSrcType.PC);
                return (true, errDesc);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return (false, $"파일 추가 실패: file={newItem}");
            }


        }

        /// <summary>
        /// 같은 파일 인덱스를 가지는 모든 파일아이템을 가져옴
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IEnumerable<FileInfoViewModel>? TakeItemsOnSameFileIndex(FileInfoViewModel item)
        {
            try
            {
                if (item == null)
                {
                    throw new ArgumentNullException(nameof(item));
                }

                if (FileRawDataList.IsNullOrEmpty())
                {
                    return null;
                }

                var foundFiles = FileRawDataList!.Where(i => i.FileIndex == item.FileIndex);
                int count = foundFiles.Count();

                LogUtil.AddLog($"TakeItemsOnSameFileIndex Result = {count}", LogType.INFO, LogSrcType.PC);
                return foundFiles;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return null;
            }
        }

        /// <summary>
        /// 최대 파일 수 제한 확인
        /// </summary>
        /// <param name="countWithAppend">명일 추가를 더할지 여부</param>
        /// <returns></returns>
        private (bool IsError, string Desc) ExceedMaxFileItemCountLimit(bool countWithAppend = false)
        {
            if (this.FileRawDataList.IsNullOrEmpty())
            {
                return (false, "");
            }

            var currItemCount = this.FileRawDataList!.Count(i => i.IsFileDataExists == true);
            var limit = MaxFileItemsCapacity;

            if (countWithAppend && limit < int.MaxValue)
            {
                limit = limit + 1;
            }
            
            if (currItemCount < limit)
            {
                return (false, "");
            }

            // The message quotes the full list count, dummies included, while the check above
            // counted only filled entries.
            var desc = $"{FensaTia.Localization.Res.common_ExceedItemCountLimit}: 현재수량 {this.FileRawDataList!.Count()} / 최대수량 {this.MaxFileItemsCapacity}";

            LogUtil.AddLog(desc, LogType.ERROR, LogSrcType.PC);
            return (true, desc);
        }

        /// <summary>
        /// Throws for a null item instead of returning an error; AddFileItem and ReplaceFileItem
        /// check for null before calling it.
        /// </summary>
        private (bool IsError, string Desc) ExceedMaxFileSizeLimit(FileInfoViewModel fileItem, long maxFileSize)
        {
            if (fileItem == null)
            {
                throw new ArgumentNullException("fileItem is NULL");
            }

            if (fileItem.FileSize > maxFileSize)
            {
                // The message quotes MaxFileItemSize, not the maxFileSize argument, so both must
                // carry the same limit for the text to match the check.
                var desc = $"{FensaTia.Localization.Res.common_FileSizeLimitExceed} ({FensaTia.Localization.Res.common_Max} {Util.DataSizeToHumanReadable(MaxFileItemSize)}) : {fileItem}";

                LogUtil.AddLog(desc, LogType.ERROR, LogSrcType.PC);
                return (true, desc);
            }

            return (false, "");
        }

        /// <summary>
        /// 빈 파일 아이템 생성
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private FileInfoViewModel MakeEmptyFileItem(
                                                    string? fileName = "빈파일",
                                                    AttatchedFileType fileType = AttatchedFileType.NONE,
                                                    string displayName = "",
                                                    bool isDisplayNameMarked = false,
                                                    int index = -1,
                                                    FileInfoViewModel? oldFileItem = null)
        {
            FileInfoViewModel? fileItem = null;
            if (oldFileItem != null)
            {
                // A placeholder replacing a deleted file keeps the old key, ID, index, label and
                // memo and is marked UPDATE, so the removal can be matched to the stored record.
                fileItem = new FileInfoViewModel(this)    // VM에 의해 생성된 객체
                {
                    FileKey = oldFileItem.FileKey,
                    FileID = oldFileItem.FileID,
                    FileIndex = oldFileItem.FileIndex,
                    FileType = fileType,    // 설정될 파일타입 적용
                    DisplayName = oldFileItem.DisplayName,
                    IsDisplayNameMarked = oldFileItem.IsDisplayNameMarked,
                    Memo = oldFileItem.Memo,

                    SetType = ManipulationType.UPDATE,
                };
            }
            else
            {
                fileItem = new FileInfoViewModel(this)    // VM에 의해 생성된 객체
                {
                    FileIndex = index,
                    FileType = fileType,    // 설정될 파일타입 적용
                    DisplayName = displayName,
                    IsDisplayNameMarked = isDisplayNameMarked,
                    Memo = fileName ?? "",
                };
            }

            // IsDummy excludes the placeholder from FileItemCount, click-to-show and multi-file
            // downloads.
            fileItem.IsDummy = true;
            return fileItem;
        }

        /// <summary>
        /// Replaces the mark flags and copies them onto the current items by position; it needs at
        /// least one flag per item. Example: 5 items with 3 flags returns false, with 6 flags the
        /// first 5 are applied. An empty list or empty flag list returns false.
        /// HasErrorByFileAttach is not refreshed until the next collection change.
        /// </summary>
        public bool UpdatePlaceHolderNamesMarkedList(IEnumerable<bool> isPlaceHolderNamesMarkedList)
        {
            if (FileRawDataList.IsNullOrEmpty() == false)
            {
                if (isPlaceHolderNamesMarkedList.IsNullOrEmpty() == true)
                {
                    return false;
                }

                var markedCount = isPlaceHolderNamesMarkedList.Count();
                var fileItemCount = FileRawDataList!.Count();

                if (markedCount < fileItemCount)
                {
                    return false;
                }

                IsPlaceHolderNamesMarkedList = isPlaceHolderNamesMarkedList;

                if (fileItemCount > markedCount)
                {
                    fileItemCount = markedCount;
                }

                for (int i = 0; i < fileItemCount; i++)
                {
                    var fileItem = FileRawDataList[i];
                    if (fileItem != null)
                    {
                        fileItem.IsDisplayNameMarked = isPlaceHolderNamesMarkedList.ElementAtOrDefault(i);
                    }
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Ok
        /// <summary>
        /// With downloads enabled, OK downloads the checked entries and keeps the dialog open; with
        /// none checked it asks the user to check entries, or closes when checking is off. An empty
        /// list, or downloads disabled, closes through base.Ok.
        /// </summary>
        public override void Ok(object? obj)
        {
            if (IsFileDownloadEnabled)
            {
                if (FileRawDataList.IsNullOrEmpty())
                {
                    this.Overlay.ToastAsync("파일 목록이 없습니다.");
                    base.Ok(obj);
                    return;
                }

                // Dummies may be checked as well; OnMultiFilesDownload filters them out later.
                var downloadTargets = this.FileRawDataList.Where(i => i.IsChecked == true);

                if (downloadTargets.IsNullOrEmpty())
                {
                    if (IsFileCheckEnabled == true)
                    {
                        this.Overlay.ToastAsync("다운로드할 항목을 체크하세요!");
                        return;
                    }
                    else
                    {
                        base.Ok(obj);
                        return;
                    }
                }
                else
                {
                    this.MultiFilesDownloadCommand?.Execute(downloadTargets);
                    return;
                }
            }



            base.Ok(obj);
        }
        #endregion

        #region Event Handling Implementation
        public event EventHandler<FileDownloadEventArgs<FileInfoViewModel>>? FileDownloadedEvent;
        /// <summary>
        /// Raised for every outcome of a single download, including early refusals and exceptions;
        /// the multi-file download raises no event.
        /// </summary>
        protected virtual void OnFileDownloadedEvent(FileDownloadEventArgs<FileInfoViewModel> args)
        {
            FileDownloadedEvent?.Invoke(this, args);
        }

        public event EventHandler<FileAddRemoveEventArgs<FileInfoViewModel>>? FileAddRemoveEvent;
        /// <summary>
        /// Shared by add and delete; isAdd tells them apart and the file list holds the files
        /// involved, including any that were rejected.
        /// </summary>
        protected virtual void OnFileAddRemoveEvent(FileAddRemoveEventArgs<FileInfoViewModel> args)
        {
            FileAddRemoveEvent?.Invoke(this, args);
        }
        #endregion
    }
    #endregion
}
