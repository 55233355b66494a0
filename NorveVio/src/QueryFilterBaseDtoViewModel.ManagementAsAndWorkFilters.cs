/*
 * Holds the filter state for management type, processing result, AS request type and date, work
 * request type and date, and complaint type, each kept as a list of SelectableItemViewModel
 * entries whose IsSelected flags mark the chosen enum payloads. Every Selected...List getter
 * re-reads those flags on each access, so it always reflects the current checkbox state. Assigning
 * a single Selected... item clears all flags when it is a NONE or 전체 sentinel, then rebuilds the
 * joined display text. The IsDirtyBy... setters send changes to UpdateFilterItemStatus under the
 * section title unless IsDirtyUpdateImplicitly is set. IsDirtyUpdateBySelectedManagementType
 * re-derives the management state from the flags.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using LanvoRix;
using FensaTia;
using DorleZo;

namespace NorveVio;

public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// Plain notifying property; nothing else in this file reads or writes it.
    /// </summary>
    public CompanyInfoDtoViewModel CommonCompanySelected { get => _commonCompanySelected; set => SetProperty(ref _commonCompanySelected, value); }

    /// <summary>
    /// 관리구분 제목(표시 이름)
    /// </summary>
    public string ManagementTypeTitle { get => _managementTypeTitle; set => SetProperty(ref _managementTypeTitle, value); }
    /// <summary>
    /// 관리구분 항목 선택 사용자 정의(ui에 표시되는 항목 리스트 담는 컨테이너)
    /// </summary>
    public ObservableCollection<SelectableItemViewModel<MngType>> ManagementTypeList { get => _managementTypeList; set => SetProperty(ref _managementTypeList, value); }
    /// <summary>
    /// 관리구분 선택 항목 List
    /// 사용자가 선택한 컨테이너 중에서 IsSelected가 true인 항복을 다시 추출하여 선택된 항목만 모은 리스트
    /// </summary>
    public IEnumerable<MngType> SelectedManagementTypeList => ManagementTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    /// <summary>
    /// 단일 사용자 선택 데이터 (실제로 Filter 대상은 SelectedManagementTypeList)
    /// SelectedManagementTypeList에서 단일로 선택된 사용자가 정의한 데이터가 담기게 됨
    /// UI에 표시됨
    /// </summary>
    public SelectableItemViewModel<MngType> SelectedManagementType
    {
        get => _selectedManagementType;
        set
        {
            // SetProperty returns true only when the value actually changed, so the sentinel
            // handling below runs only on a change, while the display rebuild after this block
            // runs on every assignment, including the same value again.
            if (SetProperty(ref _selectedManagementType, value))
            {
                // A null pick clears the dirty flag here, but the rebuild below can set it back to
                // true if any item is still flagged in ManagementTypeList.
                if (_selectedManagementType == null)
                {
                    IsDirtyBySelectedManagementType = false;
                }
                else if (_selectedManagementType.Payload == MngType.NONE || _selectedManagementType.Payload == MngType.전체)
                {
                    // Choosing NONE or 전체 unchecks every item. For example, with two items flagged
                    // and 전체 picked, both flags become false, the rebuild below yields an empty
                    // selection with a count of 0, and the filter is no longer dirty.
                    ManagementTypeList.ForEach(i => i.IsSelected = false);

                    IsDirtyBySelectedManagementType = false;
                }
            }

            // The list is cleared and refilled in place, so its property setter is not called and
            // no change notification for SelectedManagementTypeListDisplayNameList is raised by
            // this rebuild.
            SelectedManagementTypeListDisplayNameList.Clear();
            if (SelectedManagementTypeList != null)
            {
                // items is a deferred query: AddRange and AggregatedPrint each enumerate it again,
                // and SelectedManagementTypeList is re-evaluated for Count and IsNullOrEmpty, each
                // time reading the current IsSelected flags.
                var items = SelectedManagementTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                // The first entry is CommTypeTitle, followed by one name per selected payload.
                // With two items flagged the list holds three strings: the title, then the two
                // display names.
                SelectedManagementTypeListDisplayNameList.Add(CommTypeTitle);
                SelectedManagementTypeListDisplayNameList.AddRange(items);

                SelectedManagementTypeListDisplayName = items.AggregatedPrint(false);
                SelectedManagementTypeListCount = SelectedManagementTypeList.Count();

                // The dirty state ends up following whether any item is flagged, whatever the
                // earlier branch set it to.
                if (!SelectedManagementTypeList.IsNullOrEmpty())
                {
                    IsDirtyBySelectedManagementType = true;
                }
                else
                {
                    IsDirtyBySelectedManagementType = false;
                }
            }
            else
            {
                SelectedManagementTypeListDisplayName = null;
                SelectedManagementTypeListCount = 0;

                IsDirtyBySelectedManagementType = false;
            }


        }
    }
    /// <summary>
    /// Acts only when the value changes, so setting true twice reports once; the display name
    /// becomes ManagementTypeTitle when dirty and null when not.
    /// </summary>
    public bool IsDirtyBySelectedManagementType
    {
        get => _isDirtyBySelectedManagementType;
        set
        {
            if (SetProperty(ref _isDirtyBySelectedManagementType, value))
            {
                bool isDirty = false;

                if (_isDirtyBySelectedManagementType)
                {
                    IsDirtyBySelectedManagementTypeDisplayName = ManagementTypeTitle;
                    isDirty = true;
                }
                else
                {
                    IsDirtyBySelectedManagementTypeDisplayName = null;
                    isDirty = false;
                }

                // When IsDirtyUpdateImplicitly is true, the display name is still updated but
                // UpdateFilterItemStatus is not called, so the filter item status stays as it was.
                if (!IsDirtyUpdateImplicitly)
                    UpdateFilterItemStatus(isDirty, ManagementTypeTitle);
            }
        }
    }
    public string IsDirtyBySelectedManagementTypeDisplayName { get => _isDirtyBySelectedManagementTypeDisplayName; set => SetProperty(ref _isDirtyBySelectedManagementTypeDisplayName, value); }
    public List<string> SelectedManagementTypeListDisplayNameList { get => _selectedManagementTypeListDisplayNameList; set => SetProperty(ref _selectedManagementTypeListDisplayNameList, value); }
    public string SelectedManagementTypeListDisplayName { get => _selectedManagementTypeListDisplayName; set => SetProperty(ref _selectedManagementTypeListDisplayName, value); }
    public int SelectedManagementTypeListCount { get => _selectedManagementTypeListCount; set => SetProperty(ref _selectedManagementTypeListCount, value); }

    /// <summary>
    /// 암시적 업데이트 IsDirtyBySelectedManagementType 업데이트 트리거
    /// </summary>
    public bool IsDirtyUpdateBySelectedManagementType
    {
        get => _isDirtyUpdateBySelectedManagementType;
        set
        {
            // Runs only on a false-to-true transition; assigning true while it is already true
            // does nothing, so the flag has to go back to false before it can trigger again.
            if (SetProperty(ref _isDirtyUpdateBySelectedManagementType, value) && _isDirtyUpdateBySelectedManagementType)
            {
                if (!ManagementTypeList.IsNullOrEmpty())
                {
                    // The first flagged item becomes SelectedManagementType, and that setter runs
                    // its own rebuild. If that item carries NONE or 전체 and differs from the
                    // current pick, its setter unchecks every item, so the rebuild below then
                    // finds an empty selection.
                    var res = ManagementTypeList.Where(i => i.IsSelected).FirstOrDefault();
                    // With no flagged item the current SelectedManagementType is left as it is and
                    // its setter is not called.
                    if (res != null)
                    {
                        SelectedManagementType = res;
                    }
                }

                // Repeats the rebuild here so the names, count and dirty flag are refreshed even
                // when no item was flagged and the setter above was skipped.
                SelectedManagementTypeListDisplayNameList.Clear();
                if (SelectedManagementTypeList != null)
                {
                    var items = SelectedManagementTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    SelectedManagementTypeListDisplayNameList.Add(CommTypeTitle);
                    SelectedManagementTypeListDisplayNameList.AddRange(items);

                    SelectedManagementTypeListDisplayName = items.AggregatedPrint(false);
                    SelectedManagementTypeListCount = SelectedManagementTypeList.Count();

                    if (!SelectedManagementTypeList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedManagementType = true;
                    }
                    else
                    {
                        IsDirtyBySelectedManagementType = false;
                    }
                }
                else
                {
                    SelectedManagementTypeListDisplayName = null;
                    SelectedManagementTypeListCount = 0;

                    IsDirtyBySelectedManagementType = false;
                }
            }
        }
    }

    /// <summary>
    /// 처리결과 표시 제목
    /// </summary>
    public string ProcessResultTitle { get => _processResultTitle; set => SetProperty(ref _processResultTitle, value); }
    /// <summary>
    /// 처리결과 선택 항목 리스트
    /// </summary>
    public List<MngRst> ProcessResultList { get => _processResultList; set => SetProperty(ref _processResultList, value); }
    /// <summary>
    /// 처리결과 단일 선택 항목 1가지의 항목
    /// </summary>
    public MngRst ProcessResult
    {
        // Single-value counterpart of the management type filter; only 전체 counts as no filter.
        get => _processResult;
        set
        {
            if (SetProperty(ref _processResult, value))
            {
                // 전체 means the processing result is not narrowed, so the filter is not dirty; any
                // other MngRst value marks it dirty. Because this only runs on a change,
                // reassigning the same value does not report again.
                if (_processResult == MngRst.전체)
                {
                    IsDirtyByProcessResult = false;
                }
                else
                {
                    IsDirtyByProcessResult = true;
                }
            }
        }
    }
    /// <summary>
    /// Unlike the management type flag, this keeps no separate display name; it only forwards
    /// changes under ProcessResultTitle.
    /// </summary>
    public bool IsDirtyByProcessResult
    {
        get => _isDirtyByProcessResult;
        set
        {
            if (SetProperty(ref _isDirtyByProcessResult, value))
            {
                bool isDirty = false;

                if (_isDirtyByProcessResult)
                {
                    isDirty = true;
                }
                else
                {
                    isDirty = false;
                }

                // Skips the status report while IsDirtyUpdateImplicitly is true, the same rule the
                // other dirty flags follow.
                if (!IsDirtyUpdateImplicitly)
                    UpdateFilterItemStatus(isDirty, ProcessResultTitle);
            }
        }
    }

    /// <summary>
    /// Checkbox list for AS request date types; the selected payloads are read from the IsSelected
    /// flags.
    /// </summary>
    public ObservableCollection<SelectableItemViewModel<AsReqDateType>> ASRequestDateTypeList { get => _aSRequestDateTypeList; set => SetProperty(ref _aSRequestDateTypeList, value); }
    public IEnumerable<AsReqDateType> SelectedASRequestDateTypeList => ASRequestDateTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    public string SelectedASRequestDateTypeListDisplayName { get => _selectedASRequestDateTypeListDisplayName; set => SetProperty(ref _selectedASRequestDateTypeListDisplayName, value); }
    public SelectableItemViewModel<AsReqDateType> SelectedASRequestDateType
    {
        get => _selectedASRequestDateType; set
        {
            // This filter has no dirty flag; a change only handles the sentinel and the display
            // text.
            if (SetProperty(ref _selectedASRequestDateType, value))
            {
                if (_selectedASRequestDateType != null)
                {
                    // Only NONE clears every flag here; 전체 is not treated as a sentinel for this
                    // list.
                    if (_selectedASRequestDateType.Payload == AsReqDateType.NONE)
                    {
                        ASRequestDateTypeList.ForEach(i => i.IsSelected = false);
                    }
                }
            }

            // Recomputed on every assignment, whether or not the selected item changed, from
            // whichever items are flagged at that moment.
            SelectedASRequestDateTypeListDisplayName = SelectedASRequestDateTypeList.AggregatedPrint(false);
        }
    }

    /// <summary>
    /// Options list and current choice for the BoardDmlType selector; both only raise change
    /// notification.
    /// </summary>
    public IEnumerable<BoardDmlType> RequestResponseRegisterTypeList { get => _requestResponseRegisterTypeList; set => SetProperty(ref _requestResponseRegisterTypeList, value); }
    public BoardDmlType SelectedRequestResponseRegisterType { get => _selectedRequestResponseRegisterType; set => SetProperty(ref _selectedRequestResponseRegisterType, value); }

    public string ASRequestTypeTitle { get => _aSRequestTypeTitle; set => SetProperty(ref _aSRequestTypeTitle, value); }
    public ObservableCollection<SelectableItemViewModel<AsType>> ASRequestTypeList { get => _aSRequestTypeList; set => SetProperty(ref _aSRequestTypeList, value); }
    public IEnumerable<AsType> SelectedASRequestTypeList => ASRequestTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    public SelectableItemViewModel<AsType> SelectedASRequestType
    {
        get => _selectedASRequestType;
        set
        {
            if (SetProperty(ref _selectedASRequestType, value))
            {
                if (_selectedASRequestType != null)
                {
                    // Both NONE and 전체 uncheck every AS request type, leaving
                    // SelectedASRequestTypeList empty.
                    if (_selectedASRequestType.Payload == AsType.NONE || _selectedASRequestType.Payload == AsType.전체)
                    {
                        ASRequestTypeList.ForEach(i => i.IsSelected = false);
                    }
                }
            }

            // This setter refreshes only the joined display name; it does not touch
            // IsDirtyBySelectedASRequestType, the name list or the count.
            SelectedASRequestTypeListDisplayName = SelectedASRequestTypeList.AggregatedPrint(false);
        }
    }
    /// <summary>
    /// On a change, sets the display name to ASRequestTypeTitle or null and reports under that
    /// title unless IsDirtyUpdateImplicitly is set.
    /// </summary>
    public bool IsDirtyBySelectedASRequestType
    {
        get => _isDirtyBySelectedASRequestType;
        set
        {
            if (SetProperty(ref _isDirtyBySelectedASRequestType, value))
            {
                bool isDirty = false;

                if (_isDirtyBySelectedASRequestType)
                {
                    IsDirtyBySelectedASRequestTypeDisplayName = ASRequestTypeTitle;
                    isDirty = true;
                }
                else
                {
                    IsDirtyBySelectedASRequestTypeDisplayName = null;
                    isDirty = false;
                }

                if (!IsDirtyUpdateImplicitly)
                    UpdateFilterItemStatus(isDirty, ASRequestTypeTitle);
            }
        }
    }
    public string IsDirtyBySelectedASRequestTypeDisplayName { get => _isDirtyBySelectedASRequestTypeDisplayName; set => SetProperty(ref _isDirtyBySelectedASRequestTypeDisplayName, value); }
    public List<string> SelectedASRequestTypeListDisplayNameList { get => _selectedASRequestTypeListDisplayNameList; set => SetProperty(ref _selectedASRequestTypeListDisplayNameList, value); }
    public string SelectedASRequestTypeListDisplayName { get => _selectedASRequestTypeListDisplayName; set => SetProperty(ref _selectedASRequestTypeListDisplayName, value); }
    public int SelectedASRequestTypeListCount { get => _selectedASRequestTypeListCount; set => SetProperty(ref _selectedASRequestTypeListCount, value); }

    /// <summary>
    /// Plain notifying flag; no logic in this file reads it.
    /// </summary>
    public bool IsASRequestTypeByRemoteUnitOnly { get => _isASRequestTypeByRemoteUnitOnly; set => SetProperty(ref _isASRequestTypeByRemoteUnitOnly, value); }
    public List<AsStatus> ASProcessResultList { get => _aSProcessResultList; set => SetProperty(ref _aSProcessResultList, value); }
    public AsStatus ASProcessResult
    {
        get => _aSProcessResult;
        set
        {
            if (SetProperty(ref _aSProcessResult, value))
            {
                // 전체 leaves the AS status unfiltered and clears the dirty flag; every other
                // AsStatus value sets it.
                if (_aSProcessResult == AsStatus.전체)
                {
                    IsDirtyByASProcessResult = false;
                }
                else
                {
                    IsDirtyByASProcessResult = true;
                }
            }
        }
    }
    /// <summary>
    /// Reports its changes under ProcessResultTitle, with no display name of its own.
    /// </summary>
    public bool IsDirtyByASProcessResult
    {
        get => _isDirtyByASProcessResult;
        set
        {
            if (SetProperty(ref _isDirtyByASProcessResult, value))
            {
                bool isDirty = false;

                if (_isDirtyByASProcessResult)
                {
                    isDirty = true;
                }
                else
                {
                    isDirty = false;
                }

                if (!IsDirtyUpdateImplicitly)
                    UpdateFilterItemStatus(isDirty, ProcessResultTitle);
            }
        }
    }

    /// <summary>
    /// Checkbox list for work request date types, handled like the AS request date list.
    /// </summary>
    public ObservableCollection<SelectableItemViewModel<WorkReqDateType>> WorkRequestDateTypeList { get => _workRequestDateTypeList; set => SetProperty(ref _workRequestDateTypeList, value); }
    public IEnumerable<WorkReqDateType> SelectedWorkRequestDateTypeList => WorkRequestDateTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    public string SelectedWorkRequestDateTypeListDisplayName { get => _selectedWorkRequestDateTypeListDisplayName; set => SetProperty(ref _selectedWorkRequestDateTypeListDisplayName, value); }
    public SelectableItemViewModel<WorkReqDateType> SelectedWorkRequestDateType
    {
        get => _selectedWorkRequestDateType; set
        {
            if (SetProperty(ref _selectedWorkRequestDateType, value))
            {
                if (_selectedWorkRequestDateType != null)
                {
                    // Only NONE unchecks all work request date types.
                    if (_selectedWorkRequestDateType.Payload == WorkReqDateType.NONE)
                    {
                        WorkRequestDateTypeList.ForEach(i => i.IsSelected = false);
                    }
                }
            }

            // Rebuilt on every assignment from the current flags.
            SelectedWorkRequestDateTypeListDisplayName = SelectedWorkRequestDateTypeList.AggregatedPrint(false);
        }
    }

    /// <summary>
    /// Checkbox list for work item types, with the selected payloads derived from IsSelected.
    /// </summary>
    public ObservableCollection<SelectableItemViewModel<WorkItemType>> WorkRequestTypeList { get => _workRequestTypeList; set => SetProperty(ref _workRequestTypeList, value); }
    public IEnumerable<WorkItemType> SelectedWorkRequestTypeList => WorkRequestTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    public string SelectedWorkRequestTypeListDisplayName { get => _selectedWorkRequestTypeListDisplayName; set => SetProperty(ref _selectedWorkRequestTypeListDisplayName, value); }
    public SelectableItemViewModel<WorkItemType> SelectedWorkRequestType
    {
        get => _selectedWorkRequestType; set
        {
            if (SetProperty(ref _selectedWorkRequestType, value))
            {
                if (_selectedWorkRequestType != null)
                {
                    // For this list the sentinel is 전체 only; picking NONE, if present, leaves the
                    // other flags as they are.
                    if (_selectedWorkRequestType.Payload == WorkItemType.전체)
                    {
                        WorkRequestTypeList.ForEach(i => i.IsSelected = false);
                    }
                }
            }

            // Rebuilt on every assignment from the current flags; there is no dirty flag for this
            // filter.
            SelectedWorkRequestTypeListDisplayName = SelectedWorkRequestTypeList.AggregatedPrint(false);
        }
    }
    /// <summary>
    /// Options list and current choice for the work status selector; setting WorkProcessResult only
    /// raises change notification and marks nothing dirty.
    /// </summary>
    public List<WorkStatus> WorkProcessResultList { get => _workProcessResultList; set => SetProperty(ref _workProcessResultList, value); }
    public WorkStatus WorkProcessResult { get => _workProcessResult; set => SetProperty(ref _workProcessResult, value); }

    /// <summary>
    /// Complaint types have a list and a derived selection but no single-pick setter here, so
    /// nothing in this file fills SelectedComplaintManagementTypeListDisplayName.
    /// </summary>
    public ObservableCollection<SelectableItemViewModel<ComplaintItemType>> ComplaintManagementTypeList { get => _complaintManagementTypeList; set => SetProperty(ref _complaintManagementTypeList, value); }
    public IEnumerable<ComplaintItemType> SelectedComplaintManagementTypeList => ComplaintManagementTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
    public string SelectedComplaintManagementTypeListDisplayName { get => _selectedComplaintManagementTypeListDisplayName; set => SetProperty(ref _selectedComplaintManagementTypeListDisplayName, value); }

}
