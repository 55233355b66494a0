/*
 * Keeps the filter state for several remote-unit criteria in step with the user's choices: target
 * projects, unit type, unique ID, assigned workers and remark types. Each list-based criterion has
 * a refresh that rebuilds a list holding the title followed by the chosen names, a condensed
 * display string and a count. It also has an IsDirtyBy flag whose setter sets a display name and,
 * unless IsDirtyUpdateImplicitly is true, passes the new state and the criterion's title to
 * UpdateFilterItemStatus. Selection setters and IsDirtyUpdateBy trigger properties start the
 * refresh, and a trigger acts only when it changes to true. The unique-ID criterion works
 * differently: it takes its flags from typed text and remembers the label it reported, so the
 * later removal is reported under the same label.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// /////////////////////////////////////////////////////////
    /// QueryFilterBaseDtoViewModel 
    /// </summary>
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        #region SelectedTargetProjectList
        /// <summary>
        /// Flags whether the target-project filter is active; the body runs only when SetProperty
        /// reports a real change, so assigning the current value neither resets the display name
        /// nor reports again.
        /// </summary>
        public bool IsDirtyBySelectedTargetProject
        {
            get => _isDirtyBySelectedTargetProject;
            set
            {
                if(SetProperty(ref _isDirtyBySelectedTargetProject, value))
                {
                    // isDirty always ends up equal to the new flag value; the branch exists to
                    // pair it with the matching display name.
                    bool isDirty = false;
                    if (_isDirtyBySelectedTargetProject)
                    {
                        IsDirtyBySelectedTargetProjectDisplayName = TargetProjectTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedTargetProjectDisplayName = null;
                        isDirty = false;
                    }

                    // With IsDirtyUpdateImplicitly true, the display name still follows the flag
                    // but UpdateFilterItemStatus is not called, so the flag can be set in bulk
                    // without reporting each change.
                    if (IsDirtyUpdateImplicitly == false)
                        UpdateFilterItemStatus(isDirty, TargetProjectTitle);
                }
            }
        }

        
        /// <summary>
        /// The flag setter above sets this to TargetProjectTitle when the filter turns active and
        /// to null when it turns inactive.
        /// </summary>
        public string? IsDirtyBySelectedTargetProjectDisplayName
        {
            get => _isDirtyBySelectedTargetProjectDisplayName;
            set => SetProperty(ref _isDirtyBySelectedTargetProjectDisplayName, value);
        }
        /// <summary>
        /// Holds TargetProjectTitle first, followed by one entry per selected project; the refresh
        /// clears and refills it in place, so it must already hold a list before a refresh runs.
        /// </summary>
        public List<string>? SelectedTargetProjectListDisplayNameList
        {
            get => _selectedTargetProjectListDisplayNameList;
            set => SetProperty(ref _selectedTargetProjectListDisplayNameList, value);
        }

        public string? SelectedTargetProjectListDisplayName
        {
            get => _selectedTargetProjectListDisplayName;
            set => SetProperty(ref _selectedTargetProjectListDisplayName, value);
        }

        /// <summary>
        /// Number of selected projects, not counting the title entry that sits in the display name
        /// list; 0 when SelectedTargetProjectList is null.
        /// </summary>
        public int SelectedTargetProjectListCount
        {
            get => _selectedTargetProjectListCount;
            set => SetProperty(ref _selectedTargetProjectListCount, value);
        }

        /// <summary>
        /// A trigger that rebuilds the target-project display values; it works only on a change
        /// from false to true, so it must be set back to false before setting it to true again has
        /// any effect.
        /// </summary>
        public bool IsDirtyUpdateBySelectedTargetProject
        {
            get => _isDirtyUpdateBySelectedTargetProject;
            set
            {
                if(SetProperty(ref _isDirtyUpdateBySelectedTargetProject, value))
                {
                    if(_isDirtyUpdateBySelectedTargetProject)
                    {
                        // Cleared before the null check so that names from an earlier selection
                        // are removed even when there is now no project list.
                        SelectedTargetProjectListDisplayNameList.Clear();
                        if (SelectedTargetProjectList != null)
                        {
                            // projectNameList is a lazy query, so AddRange and AggregatedPrint
                            // each read SelectedTargetProjectList again at the moment they run.
                            var projectNameList = SelectedTargetProjectList.Select(i => i.ProjectName);
                            // Example: with projects A and B selected the list becomes
                            // [TargetProjectTitle, A, B] and the count becomes 2; an empty but
                            // non-null selection leaves only [TargetProjectTitle] and a count of
                            // 0.
                            SelectedTargetProjectListDisplayNameList.Add(TargetProjectTitle);
                            SelectedTargetProjectListDisplayNameList.AddRange(projectNameList);
                            SelectedTargetProjectListDisplayName = projectNameList!.AggregatedPrint(true, ",", 1, "항목")!;
                            SelectedTargetProjectListCount = SelectedTargetProjectList.Count();
                            // Set after the display values; a non-empty selection makes the filter
                            // active, and that flag's setter then reports under
                            // TargetProjectTitle.
                            IsDirtyBySelectedTargetProject = SelectedTargetProjectList.IsNullOrEmpty() == false;
                        }
                        else
                        {
                            SelectedTargetProjectListDisplayName = null;
                            SelectedTargetProjectListCount = 0;
                            IsDirtyBySelectedTargetProject = false;
                        }
                    }
                }
            }
        }

        

        
        #endregion //SelectedTargetProjectList

        #region RemoteUnitType
        /// <summary>
        /// Serves both as the first entry of the unit-type display name list and as the label
        /// passed to UpdateFilterItemStatus.
        /// </summary>
        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle;
            set => SetProperty(ref _remoteUnitTypeTitle, value);
        }

        public ObservableCollection<SelectableItemViewModel<DisplayType>>? RemoteUnitTypeList
        {
            get => _remoteUnitTypeList;
            set => SetProperty(ref _remoteUnitTypeList, value);
        }

        /// <summary>
        /// Recomputed on every read from the IsSelected marks of the items; it is null only when
        /// RemoteUnitTypeList is null, and an unmarked list yields an empty sequence.
        /// </summary>
        public IEnumerable<DisplayType>? SelectedRemoteUnitTypeList => RemoteUnitTypeList?.Where(i => i.IsSelected).Select(i => i.Payload);

        /// <summary>
        /// Sets the clicked unit-type item. Choosing the 전체 or NONE entry clears every IsSelected
        /// mark, and choosing any other entry marks the filter active. The refresh below then runs
        /// on every assignment, changed or not.
        /// </summary>
        public SelectableItemViewModel<DisplayType>? SelectedRemoteUnitType
        {
            get => _selectedRemoteUnitType;
            set
            {
                if(SetProperty(ref _selectedRemoteUnitType, value))
                {
                    // A null assignment only turns the flag off; it leaves the items' IsSelected
                    // marks as they are.
                    if (_selectedRemoteUnitType == null)
                        IsDirtyBySelectedRemoteUnitType = false;
                    else if (_selectedRemoteUnitType.Payload == DisplayType.전체 || _selectedRemoteUnitType.Payload == DisplayType.NONE)
                    {
                        //전체,미확정
                        RemoteUnitTypeList.ForEach(i => i.IsSelected = false);
                        IsDirtyBySelectedRemoteUnitType = false;
                    }
                    else
                    {
                        //개별 대상 받자
                        IsDirtyBySelectedRemoteUnitType = true;
                    }
                }

                #region Refresh
                // The refresh runs outside the change check, so assigning the same item again
                // still rebuilds the display values, and its dirty value comes from the IsSelected
                // marks. For example, choosing 전체 clears all marks, so the refresh finds an empty
                // selection and keeps the flag false.
                SelectedRemoteUnitTypeListDisplayNameList.Clear();
                if (SelectedRemoteUnitTypeList != null)
                {
                    var displayNameList = SelectedRemoteUnitTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    SelectedRemoteUnitTypeListDisplayNameList.Add(RemoteUnitTypeTitle);
                    SelectedRemoteUnitTypeListDisplayNameList.AddRange(displayNameList);
                    SelectedRemoteUnitTypeListDisplayName = displayNameList!.AggregatedPrint( true, ",", 1, "항목")!;
                    SelectedRemoteUnitTypeListCount = SelectedRemoteUnitTypeList.Count();
                    // This recomputed value is the one that remains, even if the branch above set
                    // the flag differently during the same assignment.
                    IsDirtyBySelectedRemoteUnitType = SelectedRemoteUnitTypeList.IsNullOrEmpty() == false;
                }
                else
                {
                    SelectedRemoteUnitTypeListDisplayName = null;
                    SelectedRemoteUnitTypeListCount = 0;
                    IsDirtyBySelectedRemoteUnitType = false;
                }
                #endregion
            }
        }
        /// <summary>
        /// Same pattern as the target-project flag: on a real change it sets the display name to
        /// RemoteUnitTypeTitle or null and reports unless IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyBySelectedRemoteUnitType
        {
            get => _isDirtyBySelectedRemoteUnitType;
            set
            {
                if(SetProperty(ref _isDirtyBySelectedRemoteUnitType, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedRemoteUnitType)
                    {
                        IsDirtyBySelectedRemoteUnitTypeDisplayName = RemoteUnitTypeTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedRemoteUnitTypeDisplayName = null;
                        isDirty = false;
                    }
                    if(IsDirtyUpdateImplicitly == false)
                       UpdateFilterItemStatus(isDirty, RemoteUnitTypeTitle);
                }
            }
        }
        public string? IsDirtyBySelectedRemoteUnitTypeDisplayName
        {
            get => _isDirtyBySelectedRemoteUnitTypeDisplayName;
            set => SetProperty(ref _isDirtyBySelectedRemoteUnitTypeDisplayName, value);
        }
        /// <summary>
        /// Clear and Add are called on this list directly, so it needs an instance before either
        /// refresh of the unit type runs.
        /// </summary>
        public List<string>? SelectedRemoteUnitTypeListDisplayNameList
        {
            get => _selectedRemoteUnitTypeListDisplayNameList;
            set => SetProperty(ref _selectedRemoteUnitTypeListDisplayNameList, value);
        }

        public string? SelectedRemoteUnitTypeListDisplayName
        {
            get => _selectedRemoteUnitTypeListDisplayName;
            set => SetProperty(ref _selectedRemoteUnitTypeListDisplayName, value);
        }

        public int SelectedRemoteUnitTypeListCount
        {
            get => _selectedRemoteUnitTypeListCount;
            set => SetProperty(ref _selectedRemoteUnitTypeListCount, value);
        }

        /// <summary>
        /// A trigger that moves the list's own selection into SelectedRemoteUnitType and then
        /// rebuilds the display values; like the other triggers it acts only on a change from false
        /// to true.
        /// </summary>
        public bool IsDirtyUpdateBySelectedRemoteUnitType
        {
            get => _isDirtyUpdateBySelectedRemoteUnitType;
            set
            {
                if(SetProperty(ref _isDirtyUpdateBySelectedRemoteUnitType, value))
                {
                    if(_isDirtyUpdateBySelectedRemoteUnitType)
                    {
                        // Skipped for a null or empty list; the refresh below still runs and
                        // resets the display values.
                        if (RemoteUnitTypeList.IsNullOrEmpty() == false)
                        {
                            // Takes the first marked item in list order. If that item is 전체 or
                            // NONE, assigning it clears every mark through the
                            // SelectedRemoteUnitType setter, and the refresh here then finds
                            // nothing selected.
                            var selectedItem = RemoteUnitTypeList?.Where(i => i.IsSelected).FirstOrDefault();
                            if (selectedItem != null)
                                SelectedRemoteUnitType = selectedItem;
                        }

                        #region Refresh
                        // Repeats the refresh even though the SelectedRemoteUnitType setter
                        // already ran one, so the values are rebuilt when no item was marked and
                        // the setter was never called.
                        SelectedRemoteUnitTypeListDisplayNameList.Clear();
                        if (SelectedRemoteUnitTypeList != null)
                        {
                            var displayNameList = SelectedRemoteUnitTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                            SelectedRemoteUnitTypeListDisplayNameList.Add(RemoteUnitTypeTitle);
                            SelectedRemoteUnitTypeListDisplayNameList.AddRange(displayNameList);
                            SelectedRemoteUnitTypeListDisplayName = displayNameList!.AggregatedPrint( true, ",", 1, "항목")!;
                            SelectedRemoteUnitTypeListCount = SelectedRemoteUnitTypeList.Count();
                            IsDirtyBySelectedRemoteUnitType = SelectedRemoteUnitTypeList.IsNullOrEmpty() == false;
                        }
                        else
                        {
                            SelectedRemoteUnitTypeListDisplayName = null;
                            SelectedRemoteUnitTypeListCount = 0;
                            IsDirtyBySelectedRemoteUnitType = false;
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion //RemoteUnitType

        #region RemoteUnitUniqueIdType
        /// <summary>
        /// The choices offered for the kind of unique ID; this file only stores the sequence and
        /// does not read it.
        /// </summary>
        public IEnumerable<RemoteUnitUniqueIdType>? RemoteUnitUniqueIdTypeList
        {
            get => _remoteUnitUniqueIdTypeList;
            set => SetProperty(ref _remoteUnitUniqueIdTypeList, value);
        }

        /// <summary>
        /// The body after SetProperty runs on every assignment, whether or not the value changed,
        /// so the NONE branch clears RemoteUnitUniqueId each time NONE is assigned.
        /// </summary>
        public RemoteUnitUniqueIdType SelectedRemoteUnitUniqueIdType
        {
            get => _selectedRemoteUnitUniqueIdType;
            set 
            {
                SetProperty(ref _selectedRemoteUnitUniqueIdType, value);
                if (_selectedRemoteUnitUniqueIdType == RemoteUnitUniqueIdType.NONE)
                {
                    // Clearing the ID goes through its setter. If it held text,
                    // IsDirtyByRemoteUnitUniqueId turns false and reports removal under the stored
                    // label.
                    RemoteUnitUniqueId = null;
                    IsDirtyBySelectedRemoteUnitUniqueIdType = false;
                }
                else
                {
                    IsDirtyBySelectedRemoteUnitUniqueIdType = true;
                }
            }
        }
        /// <summary>
        /// Only sets the display name to the literal "단말기 고유ID" or to null. It does not call
        /// UpdateFilterItemStatus; IsDirtyByRemoteUnitUniqueId does the reporting for this
        /// criterion.
        /// </summary>
        public bool IsDirtyBySelectedRemoteUnitUniqueIdType
        {
            get => _isDirtyBySelectedRemoteUnitUniqueIdType;
            set
            {
                if(SetProperty(ref _isDirtyBySelectedRemoteUnitUniqueIdType, value))
                {
                    if (_isDirtyBySelectedRemoteUnitUniqueIdType)
                    {
                        IsDirtyBySelectedRemoteUnitUniqueIdDisplayName = "단말기 고유ID";
                    }
                    else
                        IsDirtyBySelectedRemoteUnitUniqueIdDisplayName = null;
                }
            }
        }

        public string? IsDirtyBySelectedRemoteUnitUniqueIdDisplayName
        {
            get => _isDirtyBySelectedRemoteUnitUniqueIdDisplayName;
            set => SetProperty(ref _isDirtyBySelectedRemoteUnitUniqueIdDisplayName, value);
        }

        /// <summary>
        /// Text that is null, empty or only whitespace counts as no ID. For example "  " makes
        /// IsDirtyByRemoteUnitUniqueId false and "123" makes it true, and each applies only when
        /// the stored text changes.
        /// </summary>
        public string? RemoteUnitUniqueId
        {
            get => _remoteUnitUniqueId;
            set 
            {
                if(SetProperty(ref _remoteUnitUniqueId, value))
                {
                    if(string.IsNullOrWhiteSpace(_remoteUnitUniqueId))
                        IsDirtyByRemoteUnitUniqueId = false;
                    else
                        IsDirtyByRemoteUnitUniqueId = true;
                }
            }
        }

        /// <summary>
        /// Reports the unique-ID filter state. An active state saves the label it reports, and an
        /// inactive state reuses that saved label, so adding and removing the filter are reported
        /// under the same name.
        /// </summary>
        public bool IsDirtyByRemoteUnitUniqueId
        {
            get => _isDirtyByRemoteUnitUniqueId;
            set
            {
                if (SetProperty(ref _isDirtyByRemoteUnitUniqueId, value))
                {
                    bool isDirty = false;
                    if (_isDirtyByRemoteUnitUniqueId)
                    {
                        isDirty = true;
                    }
                    else
                    {
                        isDirty = false;
                    }
                    // The label combines the literal prefix with the display name of the ID type
                    // selected right now; it is built on both branches but kept only when the
                    // filter turns active.
                    var displayName = "단말기 고유ID:"+SelectedRemoteUnitUniqueIdType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    if (isDirty)
                    {
                        //화면에서 키보드 엔터칠때 방어코드
                        FinalRemoteUnitUniqueIdItemName = displayName;
                    }
                    else
                    {
                        // Example: with type A chosen and an ID typed, the label "단말기 고유ID:" plus
                        // A's name is saved. Choosing NONE then clears the ID, and removal is
                        // reported under that saved A label rather than one built from NONE.
                        displayName = FinalRemoteUnitUniqueIdItemName;
                    }
                    if(IsDirtyUpdateImplicitly == false)
                        UpdateFilterItemStatus(isDirty, displayName);
                }
            }
        }

        /// <summary>
        /// The end of the ID range is tracked separately: blank or whitespace text clears its flag,
        /// and other text sets it.
        /// </summary>
        public string? RemoteUnitUniqueIdEnd
        {
            get => _remoteUnitUniqueIdEnd;
            set
            {
                if(SetProperty(ref _remoteUnitUniqueIdEnd, value))
                {
                    if(string.IsNullOrWhiteSpace(_remoteUnitUniqueIdEnd))
                        IsDirtyByRemoteUnitUniqueIdEnd = false;
                    else
                        IsDirtyByRemoteUnitUniqueIdEnd = true;
                }
            }
        }

        /// <summary>
        /// Plain storage; unlike the start ID it sets no display name and does not call
        /// UpdateFilterItemStatus.
        /// </summary>
        public bool IsDirtyByRemoteUnitUniqueIdEnd
        {
            get => _isDirtyByRemoteUnitUniqueIdEnd;
            set => SetProperty(ref _isDirtyByRemoteUnitUniqueIdEnd, value);
        }
        #endregion //RemoteUnitUniqueIdType

        #region SelectedRemoteUnitWorkerList
        /// <summary>
        /// Serves both as the first entry of the worker display name list and as the label passed
        /// to UpdateFilterItemStatus.
        /// </summary>
        public string RemoteUnitWorkerTitle
        {
            get => _remoteUnitWorkerTitle;
            set => SetProperty(ref _remoteUnitWorkerTitle, value);
        }

        public ObservableCollection<TreeViewItemByUserInfoViewModel>? RemoteUnitWorkerList
        {
            get => _remoteUnitWorkerList;
            set => SetProperty(ref _remoteUnitWorkerList, value);
        }

        /// <summary>
        /// Reads RemoteUnitWorkerList without a null check, so that collection must be set before
        /// this is read; the result is the payloads of the marked tree items, recomputed on each
        /// read.
        /// </summary>
        public IEnumerable<UserItemInfo>? SelectedRemoteUnitWorkerList => RemoteUnitWorkerList.Where(i => i.IsSelected).Select(i => i.Payload);

        /// <summary>
        /// Choosing a dummy tree item clears every worker mark. Choosing any other item, or null,
        /// changes no marks. The refresh after the change check always runs and sets the dirty flag
        /// from the marks.
        /// </summary>
        public TreeViewItemByUserInfoViewModel? SelectedRemoteUnitWorker
        {
            get => _selectedRemoteUnitWorker;
            set
            {
                if(SetProperty(ref _selectedRemoteUnitWorker, value))
                {
                    if (_selectedRemoteUnitWorker != null && _selectedRemoteUnitWorker.IsDummy == true)
                    {
                        RemoteUnitWorkerList.ForEach(i => i.IsSelected = false);
                        IsDirtyBySelectedRemoteUnitWorker = false;
                    }
                }

                #region Refresh
                SelectedRemoteUnitWorkerListDisplayNameList.Clear();
                if (SelectedRemoteUnitWorkerList != null)
                {
                    // Workers are shown by UserName, after RemoteUnitWorkerTitle as the first
                    // entry.
                    var displayNameList = SelectedRemoteUnitWorkerList.Select(i => i.UserName);
                    SelectedRemoteUnitWorkerListDisplayNameList.Add(RemoteUnitWorkerTitle);
                    SelectedRemoteUnitWorkerListDisplayNameList.AddRange(displayNameList);
                    SelectedRemoteUnitWorkerListDisplayName = displayNameList!.AggregatedPrint(true, ",", 1, "항목")!;
                    SelectedRemoteUnitWorkerListCount = SelectedRemoteUnitWorkerList.Count();
                    IsDirtyBySelectedRemoteUnitWorker = SelectedRemoteUnitWorkerList.IsNullOrEmpty() == false;
                }
                else
                {
                    SelectedRemoteUnitWorkerListDisplayName = null;
                    SelectedRemoteUnitWorkerListCount = 0;
                    IsDirtyBySelectedRemoteUnitWorker = false;
                }
                #endregion
            }
        }
        /// <summary>
        /// On a real change it sets the display name to RemoteUnitWorkerTitle or null and reports
        /// unless IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyBySelectedRemoteUnitWorker
        {
            get => _isDirtyBySelectedRemoteUnitWorker;
            set
            {
                if (SetProperty(ref _isDirtyBySelectedRemoteUnitWorker, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedRemoteUnitWorker)
                    {
                        IsDirtyBySelectedRemoteUnitWorkerDisplayName = RemoteUnitWorkerTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedRemoteUnitWorkerDisplayName = null;
                        isDirty = false;
                    }
                    if(IsDirtyUpdateImplicitly == false)
                        UpdateFilterItemStatus(isDirty, RemoteUnitWorkerTitle);
                }
            }
        }
        public string? IsDirtyBySelectedRemoteUnitWorkerDisplayName
        {
            get => _isDirtyBySelectedRemoteUnitWorkerDisplayName;
            set => SetProperty(ref _isDirtyBySelectedRemoteUnitWorkerDisplayName, value);
        }
        /// <summary>
        /// Cleared and filled in place by both worker refreshes, so it must hold a list before
        /// either one runs.
        /// </summary>
        public List<string>? SelectedRemoteUnitWorkerListDisplayNameList
        {
            get => _selectedRemoteUnitWorkerListDisplayNameList;
            set => SetProperty(ref _selectedRemoteUnitWorkerListDisplayNameList, value);
        }

        public string? SelectedRemoteUnitWorkerListDisplayName
        {
            get => _selectedRemoteUnitWorkerListDisplayName;
            set => SetProperty(ref _selectedRemoteUnitWorkerListDisplayName, value);
        }

        /// <summary>
        /// Number of marked workers, not counting the title entry; it is 0 when the selection is
        /// empty.
        /// </summary>
        public int SelectedRemoteUnitWorkerListCount
        {
            get => _selectedRemoteUnitWorkerListCount;
            set => SetProperty(ref _selectedRemoteUnitWorkerListCount, value);
        }

        /// <summary>
        /// A trigger that moves the first marked worker into SelectedRemoteUnitWorker and then
        /// rebuilds the display values; it acts only on a change from false to true.
        /// </summary>
        public bool IsDirtyUpdateBySelectedRemoteUnitWorker
        {
            get => _isDirtyUpdateBySelectedRemoteUnitWorker;
            set
            {
                if(SetProperty(ref _isDirtyUpdateBySelectedRemoteUnitWorker, value))
                {
                    if (_isDirtyUpdateBySelectedRemoteUnitWorker)
                    {
                        if (RemoteUnitWorkerList.IsNullOrEmpty() == false)
                        {
                            // If the first marked item is a dummy, assigning it clears all marks,
                            // and the refresh below then reports no workers selected.
                            var selectedItem = RemoteUnitWorkerList?.Where(i => i.IsSelected).FirstOrDefault();
                            if (selectedItem != null)
                                SelectedRemoteUnitWorker = selectedItem;
                        }

                        #region Refresh
                        // Runs even when no item was marked and the setter was not called, so the
                        // display values always match the current marks after the trigger fires.
                        SelectedRemoteUnitWorkerListDisplayNameList.Clear();
                        if (SelectedRemoteUnitWorkerList != null)
                        {
                            var displayNameList = SelectedRemoteUnitWorkerList.Select(i => i.UserName);
                            SelectedRemoteUnitWorkerListDisplayNameList.Add(RemoteUnitWorkerTitle);
                            SelectedRemoteUnitWorkerListDisplayNameList.AddRange(displayNameList);
                            SelectedRemoteUnitWorkerListDisplayName = displayNameList!.AggregatedPrint( true, ",", 1, "항목")!;
                            SelectedRemoteUnitWorkerListCount = SelectedRemoteUnitWorkerList.Count();
                            IsDirtyBySelectedRemoteUnitWorker = SelectedRemoteUnitWorkerList.IsNullOrEmpty() == false;
                        }
                        else
                        {
                            SelectedRemoteUnitWorkerListDisplayName = null;
                            SelectedRemoteUnitWorkerListCount = 0;
                            IsDirtyBySelectedRemoteUnitWorker = false;
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion //SelectedRemoteUnitWorkerList

        #region SelectedRemoteUnitRemarkType
        /// <summary>
        /// The remark-type choices; each item carries its own IsSelected mark, which drives the
        /// refresh.
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel>? RemoteUnitRemarkTypeList
        {
            get => _remoteUnitRemarkTypeList;
            set => SetProperty(ref _remoteUnitRemarkTypeList, value);
        }

        /// <summary>
        /// Needs RemoteUnitRemarkTypeList to be set before it is read, since it filters without a
        /// null check.
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? SelectedRemoteUnitRemarkTypeList => RemoteUnitRemarkTypeList.Where(i => i.IsSelected);
        /// <summary>
        /// Choosing a placeholder entry clears every remark mark. The refresh after the change
        /// check then rebuilds the display values from the remaining marks and sets the dirty flag
        /// from them.
        /// </summary>
        public CommonCodeInfoDtoViewModel? SelectedRemoteUnitRemarkType
        {
            get => _selectedRemoteUnitRemarkType;
            set
            {
                if(SetProperty(ref _selectedRemoteUnitRemarkType, value))
                {
                    if(_selectedRemoteUnitRemarkType != null)
                    {
                        // Because && binds tighter than ||, this reads as IsDummy, or else
                        // MstIndex NONE together with MstName "-----"; an item with NONE but
                        // another name is not treated as a placeholder.
                        if (_selectedRemoteUnitRemarkType.IsDummy == true || _selectedRemoteUnitRemarkType.MstIndex == CommonIndex.NONE && _selectedRemoteUnitRemarkType.MstName == "-----")
                        {
                            RemoteUnitRemarkTypeList.ForEach(i => i.IsSelected = false);
                            IsDirtyBySelectedRemoteUnitRemarkType = false;
                        }
                    }
                }
                #region Refresh
                SelectedRemoteUnitRemarkTypeListDisplayNameList.Clear();
                if (SelectedRemoteUnitRemarkTypeList != null)
                {
                    var displayNameList = SelectedRemoteUnitRemarkTypeList.Select(i => i.MstDisplayName);
                    // The list starts with RemarkTitle, a member outside this file, followed by
                    // each marked item's MstDisplayName.
                    SelectedRemoteUnitRemarkTypeListDisplayNameList.Add(RemarkTitle);
                    SelectedRemoteUnitRemarkTypeListDisplayNameList.AddRange(displayNameList);
                    SelectedRemoteUnitRemarkTypeListDisplayName = displayNameList!.AggregatedPrint( true, ",", 1, "항목")!;
                    SelectedRemoteUnitRemarkTypeListCount = SelectedRemoteUnitRemarkTypeList.Count();
                    IsDirtyBySelectedRemoteUnitRemarkType = SelectedRemoteUnitRemarkTypeList.IsNullOrEmpty() == false;
                }
                else
                {
                    SelectedRemoteUnitRemarkTypeListDisplayName = null;
                    SelectedRemoteUnitRemarkTypeListCount = 0;
                    IsDirtyBySelectedRemoteUnitRemarkType = false;
                }
                #endregion
            }
        }
        /// <summary>
        /// On a real change it sets the display name to RemarkTitle or null and reports under
        /// RemarkTitle unless IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyBySelectedRemoteUnitRemarkType
        {
            get => _isDirtyBySelectedRemoteUnitRemarkType;
            set
            {
                if(SetProperty(ref _isDirtyBySelectedRemoteUnitRemarkType, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedRemoteUnitRemarkType)
                    {
                        IsDirtyBySelectedRemoteUnitRemarkTypeDisplayName = RemarkTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedRemoteUnitRemarkTypeDisplayName = null;
                        isDirty = false;
                    }
                    if(IsDirtyUpdateImplicitly == false)
                       UpdateFilterItemStatus(isDirty, RemarkTitle);
                }
            }
        }
        #endregion //SelectedRemoteUnitRemarkType
    }
}
