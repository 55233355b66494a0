/*
 * A bindable view model that holds the display state of a request detail screen, split into title,
 * header, target and contents sections. Each property stores its value in a backing field and
 * writes through SetProperty, so every change goes through ViewModelBase. Callers fill in the
 * labels, values and visibility flags, and attach ICommand and parameter pairs for four title
 * actions, two target actions, two contents actions and an attached-files action. Setting
 * TargetSectionItemList also overwrites TargetSectionItem1. Destroyed calls Dispose before
 * base.Destroyed, and Dispose(bool) releases the attached file view models and the contents items'
 * attached data, then clears those collections.
 */
using System;
using System.Threading.Tasks;
using FensaTia;
using System.Collections.Generic;
using LanvoRix;
using UtilExtensions = LanvoRix.UtilExtensions;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections;

namespace DorleZo;

/// <summary>
/// The class has no logic of its own beyond the list setter, the computed item count and disposal;
/// everything else is a field and property pair that a caller sets.
/// </summary>
public class RequestTitleSectionViewModel : ViewModelBase
{
    #region 타이틀
    /// <summary>
    /// The title and tooltip start as empty strings rather than null, so bindings read a non-null
    /// string before anything is assigned.
    /// </summary>
    private string _title = "";
    public string Title
    {
        get => _title; set => SetProperty(ref _title, value);
    }
    private string _titleTooltip = "";
    public string TitleTooltip
    {
        get => _titleTooltip; set => SetProperty(ref _titleTooltip, value);
    }
    #endregion 타이틀

    #region 헤더
    /// <summary>
    /// Visibility flags in the header start true, so the date and user rows show unless a caller
    /// turns them off.
    /// </summary>
    private bool _isRegisterDateEnabled = true;
    public bool IsRegisterDateEnabled
    {
        get => _isRegisterDateEnabled; set => SetProperty(ref _isRegisterDateEnabled, value);
    }
    private string _dateLabel = "일시";
    public string DateLabel
    {
        get => _dateLabel; set => SetProperty(ref _dateLabel, value);
    }
    /// <summary>
    /// RegisterDate has no initializer, so it holds default(DateTime), which is DateTime.MinValue,
    /// until a caller sets it.
    /// </summary>
    private DateTime _registerDate;
    public DateTime RegisterDate
    {
        get => _registerDate; set => SetProperty(ref _registerDate, value);
    }
    /// <summary>
    /// Title section items 1 and 2 are nullable and have no default label. Only item 1 has a
    /// matching highlight flag.
    /// </summary>
    private string? _titleSectionItem1Label;
    public string? TitleSectionItem1Label
    {
        get => _titleSectionItem1Label; set => SetProperty(ref _titleSectionItem1Label, value);
    }
    private string? _titleSectionItem1;
    public string? TitleSectionItem1
    {
        get => _titleSectionItem1; set => SetProperty(ref _titleSectionItem1, value);
    }
    private bool _titleSectionItem1LabelHighlighted;
    public bool TitleSectionItem1LabelHighlighted
    {
        get => _titleSectionItem1LabelHighlighted; set => SetProperty(ref _titleSectionItem1LabelHighlighted, value);
    }
    private string? _titleSectionItem2Label;
    public string? TitleSectionItem2Label
    {
        get => _titleSectionItem2Label; set => SetProperty(ref _titleSectionItem2Label, value);
    }
    private string? _titleSectionItem2;
    public string? TitleSectionItem2
    {
        get => _titleSectionItem2; set => SetProperty(ref _titleSectionItem2, value);
    }
    private bool _isUserEnabled = true;
    public bool IsUserEnabled
    {
        get => _isUserEnabled; set => SetProperty(ref _isUserEnabled, value);
    }
    private string _userLabel = "등록자";
    public string UserLabel
    {
        get => _userLabel; set => SetProperty(ref _userLabel, value);
    }
    /// <summary>
    /// _user has no initializer, so User returns null until assigned, even though it is declared as
    /// a non-nullable string.
    /// </summary>
    private string _user;
    public string User
    {
        get => _user; set => SetProperty(ref _user, value);
    }
    #endregion 헤더

    #region 헤더액션
    /// <summary>
    /// The group flag for title actions starts false, the two main action items start true and the
    /// two option items start false. Each flag is independent and none of them sets another.
    /// </summary>
    private bool _isTitleSectionActionEnabled;
    public bool IsTitleSectionActionEnabled
    {
        get => _isTitleSectionActionEnabled; set => SetProperty(ref _isTitleSectionActionEnabled, value);
    }

    private bool _isTitleSectionActionItem1Enabled = true;
    public bool IsTitleSectionActionItem1Enabled
    {
        get => _isTitleSectionActionItem1Enabled; set => SetProperty(ref _isTitleSectionActionItem1Enabled, value);
    }
    /// <summary>
    /// These captions are the defaults shown until a caller replaces them. Item 2 below and the
    /// contents section actions use the same pair of default texts.
    /// </summary>
    private string _titleSectionActionItem1 = "긍정";
    public string TitleSectionActionItem1
    {
        get => _titleSectionActionItem1; set => SetProperty(ref _titleSectionActionItem1, value);
    }

    private bool _isTitleSectionActionItem2Enabled = true;
    public bool IsTitleSectionActionItem2Enabled
    {
        get => _isTitleSectionActionItem2Enabled; set => SetProperty(ref _isTitleSectionActionItem2Enabled, value);
    }
    private string _titleSectionActionItem2 = "부정";
    public string TitleSectionActionItem2
    {
        get => _titleSectionActionItem2; set => SetProperty(ref _titleSectionActionItem2, value);
    }

    private bool _isTitleSectionOptionActionItem1Enabled;
    public bool IsTitleSectionOptionActionItem1Enabled
    {
        get => _isTitleSectionOptionActionItem1Enabled; set => SetProperty(ref _isTitleSectionOptionActionItem1Enabled, value);
    }
    private string _titleSectionOptionActionItem1 = "옵션1";
    public string TitleSectionOptionActionItem1
    {
        get => _titleSectionOptionActionItem1; set => SetProperty(ref _titleSectionOptionActionItem1, value);
    }

    private bool _isTitleSectionOptionActionItem2Enabled;
    public bool IsTitleSectionOptionActionItem2Enabled
    {
        get => _isTitleSectionOptionActionItem2Enabled; set => SetProperty(ref _isTitleSectionOptionActionItem2Enabled, value);
    }
    private string _titleSectionOptionActionItem2 = "옵션2";
    public string TitleSectionOptionActionItem2
    {
        get => _titleSectionOptionActionItem2; set => SetProperty(ref _titleSectionOptionActionItem2, value);
    }
    #endregion 헤더액션

    #region 대상
    /// <summary>
    /// This backing field is declared here, but its public property IsTargetSectionExists appears
    /// at the end of the region.
    /// </summary>
    private bool _isTargetSectionExists = true;
    private string _targetSectionTitle = "대상";
    public string TargetSectionTitle
    {
        get => _targetSectionTitle; set => SetProperty(ref _targetSectionTitle, value);
    }

    /// <summary>
    /// Target items 1, 2, 3, 5 and 6 come with default labels. Items 4, 7 and 8 have null labels
    /// until a caller sets them.
    /// </summary>
    private string _targetSectionItem1Label = "수용가명";
    public string TargetSectionItem1Label
    {
        get => _targetSectionItem1Label; set => SetProperty(ref _targetSectionItem1Label, value);
    }
    private string? _targetSectionItem1;
    public string? TargetSectionItem1
    {
        get => _targetSectionItem1; set => SetProperty(ref _targetSectionItem1, value);
    }

    private string _targetSectionItem2Label = "수용가번호";
    public string TargetSectionItem2Label
    {
        get => _targetSectionItem2Label; set => SetProperty(ref _targetSectionItem2Label, value);
    }
    private string? _targetSectionItem2;
    public string? TargetSectionItem2
    {
        get => _targetSectionItem2; set => SetProperty(ref _targetSectionItem2, value);
    }

    private string _targetSectionItem3Label = "주소";
    public string TargetSectionItem3Label
    {
        get => _targetSectionItem3Label; set => SetProperty(ref _targetSectionItem3Label, value);
    }
    private string? _targetSectionItem3;
    public string? TargetSectionItem3
    {
        get => _targetSectionItem3; set => SetProperty(ref _targetSectionItem3, value);
    }

    private string? _targetSectionItem4Label;
    public string? TargetSectionItem4Label
    {
        get => _targetSectionItem4Label; set => SetProperty(ref _targetSectionItem4Label, value);
    }
    private string? _targetSectionItem4;
    public string? TargetSectionItem4
    {
        get => _targetSectionItem4; set => SetProperty(ref _targetSectionItem4, value);
    }

    private string _targetSectionItem5Label = "단말기AS업체";
    public string TargetSectionItem5Label
    {
        get => _targetSectionItem5Label; set => SetProperty(ref _targetSectionItem5Label, value);
    }
    private string? _targetSectionItem5;
    public string? TargetSectionItem5
    {
        get => _targetSectionItem5; set => SetProperty(ref _targetSectionItem5, value);
    }

    private string _targetSectionItem6Label = "계량기AS업체";
    public string TargetSectionItem6Label
    {
        get => _targetSectionItem6Label; set => SetProperty(ref _targetSectionItem6Label, value);
    }
    private string? _targetSectionItem6;
    public string? TargetSectionItem6
    {
        get => _targetSectionItem6; set => SetProperty(ref _targetSectionItem6, value);
    }

    private string? _targetSectionItem7Label;
    public string? TargetSectionItem7Label
    {
        get => _targetSectionItem7Label; set => SetProperty(ref _targetSectionItem7Label, value);
    }
    private string? _targetSectionItem7;
    public string? TargetSectionItem7
    {
        get => _targetSectionItem7; set => SetProperty(ref _targetSectionItem7, value);
    }

    private string? _targetSectionItem8Label;
    public string? TargetSectionItem8Label
    {
        get => _targetSectionItem8Label; set => SetProperty(ref _targetSectionItem8Label, value);
    }
    private string? _targetSectionItem8;
    public string? TargetSectionItem8
    {
        get => _targetSectionItem8; set => SetProperty(ref _targetSectionItem8, value);
    }

    /// <summary>
    /// The target list feeds item 1 and is not exposed in any other derived form.
    /// IsTargetSectionItemListExists is not updated when the list changes, so callers must set it
    /// themselves.
    /// </summary>
    private IEnumerable<string>? _targetSectionItemList;
    public IEnumerable<string>? TargetSectionItemList
    {
        get => _targetSectionItemList; set
        {
            // SetProperty's bool result gates the update. Assigning the same reference again
            // returns false and leaves TargetSectionItem1 untouched, which also preserves any text
            // written to item 1 directly.
            if (SetProperty(ref _targetSectionItemList, value))
            {
                // Item 1 is overwritten with AggregatedPrint(true, ",") of the new sequence.
                // Setting the list to null makes item 1 null through the null-conditional call.
                // Writing TargetSectionItem1 afterwards does not change the list.
                TargetSectionItem1 = _targetSectionItemList?.AggregatedPrint(true, ",");
            }
        }
    }
    private bool _isTargetSectionItemListExists;
    public bool IsTargetSectionItemListExists
    {
        get => _isTargetSectionItemListExists; set => SetProperty(ref _isTargetSectionItemListExists, value);
    }
    private bool _isTargetSectionActionEnabled;
    public bool IsTargetSectionActionEnabled
    {
        get => _isTargetSectionActionEnabled; set => SetProperty(ref _isTargetSectionActionEnabled, value);
    }
    /// <summary>
    /// The first target action defaults to a list-view caption. The second reuses the same default
    /// text as the title section's second action.
    /// </summary>
    private string _targetSectionActionItem1 = "목록보기";
    public string TargetSectionActionItem1
    {
        get => _targetSectionActionItem1; set => SetProperty(ref _targetSectionActionItem1, value);
    }
    private string _targetSectionActionItem2 = "부정";
    public string TargetSectionActionItem2
    {
        get => _targetSectionActionItem2; set => SetProperty(ref _targetSectionActionItem2, value);
    }
    public bool IsTargetSectionExists
    {
        get => _isTargetSectionExists; set => SetProperty(ref _isTargetSectionExists, value);
    }
    #endregion 대상

    #region 내용
    /// <summary>
    /// The contents section's backing fields are grouped here and their properties follow. The
    /// section and its content list start visible, while actions and attachments start off.
    /// </summary>
    private bool _isContentsSectionExists = true;
    private IEnumerable<HistoryDataItem>? _contentsList;
    private HistoryDataItem? _contentsListSelectedItem;
    private int _contentsListItemCount;
    private bool _isContentsSectionActionEnabled;
    private bool _isContentsSectionAttatchedExists;
    private IEnumerable<FileInfoViewModel>? _contentsSectionAttatchedList;
    private FileInfoViewModel? _contentsSectionAttatchedSelected;
    private string _contentsSectionTitle = "내용";
    private string _contentsSectionSubTitle = "";
    private string _contentsSectionSubTitle2 = "";
    private string _contentsSectionSubTitle3 = "";
    private string _contents = "";
    private string _subContents = "";
    private string _subContents2 = "";
    private string _subContents3 = "";
    /// <summary>
    /// The list height starts at 2000 and changes only when a caller assigns ContentsListHeight.
    /// Nothing here recalculates it from the item count.
    /// </summary>
    private double _contentsListHeight = 2000;
    public string ContentsSectionTitle
    {
        get => _contentsSectionTitle; set => SetProperty(ref _contentsSectionTitle, value);
    }
    public string ContentsSectionSubTitle
    {
        get => _contentsSectionSubTitle; set => SetProperty(ref _contentsSectionSubTitle, value);
    }
    public string ContentsSectionSubTitle2
    {
        get => _contentsSectionSubTitle2; set => SetProperty(ref _contentsSectionSubTitle2, value);
    }
    public string ContentsSectionSubTitle3
    {
        get => _contentsSectionSubTitle3; set => SetProperty(ref _contentsSectionSubTitle3, value);
    }


    public string Contents
    {
        get => _contents; set => SetProperty(ref _contents, value);
    }
    public string SubContents
    {
        get => _subContents; set => SetProperty(ref _subContents, value);
    }
    public string SubContents2
    {
        get => _subContents2; set => SetProperty(ref _subContents2, value);
    }
    public string SubContents3
    {
        get => _subContents3; set => SetProperty(ref _subContents3, value);
    }

    public IEnumerable<HistoryDataItem>? ContentsList
    {
        get => _contentsList; set => SetProperty(ref _contentsList, value);
    }
    public HistoryDataItem? ContentsListSelectedItem
    {
        get => _contentsListSelectedItem; set => SetProperty(ref _contentsListSelectedItem, value);
    }
    /// <summary>
    /// The count is read-only and computed on demand. Assigning ContentsList raises no notification
    /// for it, so a bound view must be refreshed some other way.
    /// </summary>
    public int ContentsListItemCount
    {
        // Each read calls Count() on the current sequence, which may enumerate it, and stores the
        // result in _contentsListItemCount. For example, a list of 3 items yields 3 and a null
        // list yields 0. The field keeps only the last value read.
        get => _contentsListItemCount = ContentsList?.Count() ?? 0;
    }
    public double ContentsListHeight
    {
        get => _contentsListHeight;
        set => SetProperty(ref _contentsListHeight, value);
    }
    public bool IsContentsSectionActionEnabled
    {
        get => _isContentsSectionActionEnabled; set => SetProperty(ref _isContentsSectionActionEnabled, value);
    }
    private string _contentsSectionActionItem1 = "긍정";
    public string ContentsSectionActionItem1
    {
        get => _contentsSectionActionItem1; set => SetProperty(ref _contentsSectionActionItem1, value);
    }
    private string _contentsSectionActionItem2 = "부정";
    public string ContentsSectionActionItem2
    {
        get => _contentsSectionActionItem2; set => SetProperty(ref _contentsSectionActionItem2, value);
    }
    /// <summary>
    /// The attachments flag is not derived from ContentsSectionAttatchedList and has to be kept in
    /// step by the caller.
    /// </summary>
    public bool IsContentsSectionAttatchedExists
    {
        get => _isContentsSectionAttatchedExists; set => SetProperty(ref _isContentsSectionAttatchedExists, value);
    }
    public IEnumerable<FileInfoViewModel>? ContentsSectionAttatchedList
    {
        get => _contentsSectionAttatchedList; set => SetProperty(ref _contentsSectionAttatchedList, value);
    }
    public FileInfoViewModel? ContentsSectionAttatchedSelected
    {
        get => _contentsSectionAttatchedSelected; set => SetProperty(ref _contentsSectionAttatchedSelected, value);
    }
    private string _contentsSectionAttatchedTitle = "첨부파일";
    public string ContentsSectionAttatchedTitle
    {
        get => _contentsSectionAttatchedTitle; set => SetProperty(ref _contentsSectionAttatchedTitle, value);
    }

    private bool _isContentsSectionContentsListExists = true;
    public bool IsContentsSectionContentsListExists
    {
        get => _isContentsSectionContentsListExists; set => SetProperty(ref _isContentsSectionContentsListExists, value);
    }

    public bool IsContentsSectionExists
    {
        get => _isContentsSectionExists; set => SetProperty(ref _isContentsSectionExists, value);
    }
    #endregion 내용

    /// <summary>
    /// Each command property has its backing field declared right after its closing brace. All
    /// commands and parameters start null, so a view bound to an unassigned action has no command
    /// to run.
    /// </summary>
    public ICommand? TitleSectionActionItem1Command
    {
        get => _titleSectionActionItem1Command; set => SetProperty(ref _titleSectionActionItem1Command, value);
    } ICommand? _titleSectionActionItem1Command = null;
    public ICommand? TitleSectionActionItem2Command
    {
        get => _titleSectionActionItem2Command; set => SetProperty(ref _titleSectionActionItem2Command, value);
    } ICommand? _titleSectionActionItem2Command = null;
    public ICommand? TitleSectionOptionActionItem1Command
    {
        get => _titleSectionOptionActionItem1Command; set => SetProperty(ref _titleSectionOptionActionItem1Command, value);
    } ICommand? _titleSectionOptionActionItem1Command = null;
    public ICommand? TitleSectionOptionActionItem2Command
    {
        get => _titleSectionOptionActionItem2Command; set => SetProperty(ref _titleSectionOptionActionItem2Command, value);
    } ICommand? _titleSectionOptionActionItem2Command = null;
    /// <summary>
    /// Parameters are stored separately from their commands, so a caller can replace a command
    /// without losing the object that is passed to it.
    /// </summary>
    public object? TitleSectionActionItem1CommandParam
    {
        get => _titleSectionActionItem1CommandParam; set => SetProperty(ref _titleSectionActionItem1CommandParam, value);
    } object? _titleSectionActionItem1CommandParam = null;
    public object? TitleSectionActionItem2CommandParam
    {
        get => _titleSectionActionItem2CommandParam; set => SetProperty(ref _titleSectionActionItem2CommandParam, value);
    } object? _titleSectionActionItem2CommandParam = null;
    public object? TitleSectionOptionActionItem1CommandParam
    {
        get => _titleSectionOptionActionItem1CommandParam; set => SetProperty(ref _titleSectionOptionActionItem1CommandParam, value);
    } object? _titleSectionOptionActionItem1CommandParam = null;
    public object? TitleSectionOptionActionItem2CommandParam
    {
        get => _titleSectionOptionActionItem2CommandParam; set => SetProperty(ref _titleSectionOptionActionItem2CommandParam, value);
    } object? _titleSectionOptionActionItem2CommandParam = null;

    public ICommand? TargetSectionActionItem1Command
    {
        get => _targetSectionActionItem1Command; set => SetProperty(ref _targetSectionActionItem1Command, value);
    } ICommand? _targetSectionActionItem1Command = null;
    public ICommand? TargetSectionActionItem2Command
    {
        get => _targetSectionActionItem2Command; set => SetProperty(ref _targetSectionActionItem2Command, value);
    } ICommand? _targetSectionActionItem2Command = null;
    public object? TargetSectionActionItem1CommandParam
    {
        get => _targetSectionActionItem1CommandParam; set => SetProperty(ref _targetSectionActionItem1CommandParam, value);
    } object? _targetSectionActionItem1CommandParam = null;
    public object? TargetSectionActionItem2CommandParam
    {
        get => _targetSectionActionItem2CommandParam; set => SetProperty(ref _targetSectionActionItem2CommandParam, value);
    } object? _targetSectionActionItem2CommandParam = null;

    /// <summary>
    /// In the contents section the backing fields are declared between the properties rather than
    /// after each one. Behaviour is the same as the pairs above.
    /// </summary>
    public ICommand? ContentsSectionActionItem1Command
    {
        get => _contentsSectionActionItem1Command; set => SetProperty(ref _contentsSectionActionItem1Command, value);
    }
    private ICommand? _contentsSectionActionItem1Command = null;
    public ICommand? ContentsSectionActionItem2Command
    {
        get => _contentsSectionActionItem2Command; set => SetProperty(ref _contentsSectionActionItem2Command, value);
    }
    private object? _contentsSectionActionItem1CommandParam = null;
    private ICommand? _contentsSectionActionItem2Command = null;
    public object? ContentsSectionActionItem1CommandParam
    {
        get => _contentsSectionActionItem1CommandParam; set => SetProperty(ref _contentsSectionActionItem1CommandParam, value);
    }
    private object? _contentsSectionActionItem2CommandParam = null;
    public object? ContentsSectionActionItem2CommandParam
    {
        get => _contentsSectionActionItem2CommandParam; set => SetProperty(ref _contentsSectionActionItem2CommandParam, value);
    }

    /// <summary>
    /// The attached-files command and its parameter are not linked to ContentsSectionAttatchedList.
    /// Setting one does not affect the other.
    /// </summary>
    public ICommand? ContentsSectionShowAttatchedFilesCommand
    {
        get => _contentsSectionShowAttatchedFilesCommand; set => SetProperty(ref _contentsSectionShowAttatchedFilesCommand, value);
    }
    private ICommand? _contentsSectionShowAttatchedFilesCommand = null;
    private object? _contentsSectionShowAttatchedFilesCommandParam = null;

    public object? ContentsSectionShowAttatchedFilesCommandParam
    {
        get => _contentsSectionShowAttatchedFilesCommandParam; set => SetProperty(ref _contentsSectionShowAttatchedFilesCommandParam, value);
    }
    /// <summary>
    /// The optional parent is only passed to the base constructor. No section state is set here, so
    /// the field initializers are the starting values.
    /// </summary>
    public RequestTitleSectionViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
    }

    /// <summary>
    /// Passes caller through unchanged. Because of CallerMemberName, an omitted argument is filled
    /// with the name of the member that made the call.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Returns the base task directly without awaiting it, so any exception surfaces to whoever
    /// awaits the returned task.
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// Teardown order matters here: Dispose runs first, then base.Destroyed.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }
    protected override void Dispose(bool disposing)
    {
        // disposedValue is not set in this class. It guards the release block, so once the base
        // marks the object disposed, a later call skips straight to base.Dispose.
        if (!disposedValue)
        {
            if (disposing)
            {
                // The null-coalescing fallback to an empty collection in the loop header keeps the
                // foreach from throwing if the property is null when the loop starts. The per-item
                // null-conditional call skips null entries.
                if (ContentsSectionAttatchedList.IsNullOrEmpty() == false)
                {
                    foreach (var item in ContentsSectionAttatchedList ?? [])
                    {
                        item?.Dispose();
                    }
                }
                // Clearing the list through the property rather than the field raises change
                // notification, so bound views stop holding the disposed items.
                ContentsSectionAttatchedList = null;
                // The selected attachment is disposed on its own, but the property still
                // references it after this line.
                ContentsSectionAttatchedSelected?.Dispose();
                if (ContentsList.IsNullOrEmpty() == false)
                {
                    foreach (var item in ContentsList ?? [])
                    {
                        // Only history items with non-empty attached data are processed. Items
                        // whose attached list is null or empty keep that reference.
                        if (item.AttatchedDataList.IsNullOrEmpty() == false)
                        {
                            // Attached entries are disposed only if they implement IDisposable.
                            // The as-cast yields null for the others, and they are skipped.
                            foreach (var item2 in item.AttatchedDataList ?? [])
                            {
                                (item2 as IDisposable)?.Dispose();
                            }
                            // The attached data list is cleared after its entries are disposed, so
                            // the history item no longer references them.
                            item.AttatchedDataList = null;
                        }
                    }
                }
                // The contents list and its selection are cleared last, after the loop over items
                // has finished. Clearing earlier would leave nothing to iterate.
                ContentsList = null;
                ContentsListSelectedItem = null;
            }
        }
        // base.Dispose runs on every call, whether disposing is false or the object was already
        // disposed.
        base.Dispose(disposing);
    }
}
