/*
 * Tracks the selection state of several query-filter groups in this view model: communication
 * type, protocol type, build status and meter reader. For each list-based group, a selected-item
 * setter or a one-shot refresh flag rebuilds a summary from the checked items. That summary is a
 * name list headed by the group title, a joined display string and a count, and the rebuild then
 * sets a per-group dirty flag. Each dirty-flag setter defined here mirrors its flag into display
 * state and, unless IsDirtyUpdateImplicitly is true, reports it through UpdateFilterItemStatus
 * with a label. The build-status checkbox booleans bypass the list and feed their own dirty flags,
 * which report under fixed labels. In the protocol, build-status and meter-reader groups,
 * assigning a sentinel entry unchecks the whole group before the summary is rebuilt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using DorleZo;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using System.Windows.Controls;
using System.Windows;
using System.Security.Cryptography;
using System;


namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {

        #region : IspCommType
        /// <summary>
        /// Summary rows for the communication-type filter: index 0 holds CommTypeTitle and the
        /// remaining rows hold the display names of the selected items. The list is cleared and
        /// refilled in place, so it must already be assigned before
        /// IsDirtyUpdateBySelectedIspCommType fires.
        /// </summary>
        public List<string> SelectedIspCommTypeListDisplayNameList
        {
            get => _selectedIspCommTypeListDisplayNameList;
            set => SetProperty(ref _selectedIspCommTypeListDisplayNameList, value);
        }


        /// <summary>
        /// Joined text of the selected communication-type names, produced by AggregatedPrint from
        /// the same names as the row list; null when SelectedIspCommTypeList is null.
        /// </summary>
        public string SelectedIspCommTypeListDisplayName
        {
            get => _selectedIspCommTypeListDisplayName;
            set => SetProperty(ref _selectedIspCommTypeListDisplayName, value);
        }


        /// <summary>
        /// Number of selected communication types at the last refresh, or 0 when the selection list
        /// is null.
        /// </summary>
        public int SelectedIspCommTypeListCount
        {
            get => _selectedIspCommTypeListCount;
            set => SetProperty(ref _selectedIspCommTypeListCount, value);
        }


        /// <summary>
        /// One-shot refresh trigger: the body runs only when the value changes from false to true.
        /// Setting true twice in a row refreshes once, so the value must go back to false before it
        /// can fire again.
        /// </summary>
        public bool IsDirtyUpdateBySelectedIspCommType
        {
            get => _isDirtyUpdateBySelectedIspCommType;
            set
            {
                if (SetProperty(ref _isDirtyUpdateBySelectedIspCommType, value) && _isDirtyUpdateBySelectedIspCommType)
                {
                    // Promotes the first checked item in _ispCommTypeList to SelectedIspCommType;
                    // when nothing is checked, the current selection is left as it was.
                    if (_ispCommTypeList.IsNullOrEmpty() == false)
                    {
                        var firstItem = _ispCommTypeList.Where(i => i.IsSelected).FirstOrDefault();
                        if (firstItem != null)
                        {
                            SelectedIspCommType = firstItem;
                        }
                    }

                    // The summary is rebuilt here from SelectedIspCommTypeList whether or not the
                    // selection above was reassigned. Clear runs on the existing list, so that
                    // list must be non-null.
                    SelectedIspCommTypeListDisplayNameList.Clear();
                    if (SelectedIspCommTypeList != null)
                    {
                        // resultNames is a deferred query, so AddRange and AggregatedPrint each
                        // enumerate SelectedIspCommTypeList again.
                        var resultNames = SelectedIspCommTypeList.Select(i => i.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME));

                        // Example: with two checked items named A and B, the rows become
                        // [CommTypeTitle, A, B] and the count becomes 2.
                        SelectedIspCommTypeListDisplayNameList.Add(CommTypeTitle);
                        SelectedIspCommTypeListDisplayNameList.AddRange(resultNames);

                        SelectedIspCommTypeListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                        SelectedIspCommTypeListCount = SelectedIspCommTypeList.Count();

                        // The dirty flag follows the outcome: true for at least one selected item,
                        // false for an empty selection.
                        if (SelectedIspCommTypeList.IsNullOrEmpty() == false)
                        {
                            IsDirtyBySelectedIspCommType = true;
                        }
                        else
                        {
                            IsDirtyBySelectedIspCommType = false;
                        }
                    }
                    else
                    {
                        // Text, count and dirty flag are reset together; the row list stays empty
                        // from the Clear above.
                        SelectedIspCommTypeListDisplayName = null;
                        SelectedIspCommTypeListCount = 0;

                        IsDirtyBySelectedIspCommType = false;
                    }
                }
            }
        }
        #endregion

        #region : ProtocolType
        /// <summary>
        /// Group title for protocol types; it serves as summary row 0, as the dirty display name
        /// and as the label passed to UpdateFilterItemStatus.
        /// </summary>
        public string ProtocolTypeTitle
        {
            get => _protocolTypeTitle;
            set => SetProperty(ref _protocolTypeTitle, value);
        }
        /// <summary>
        /// Source items for the protocol-type tree; the selection views and the clear-all step read
        /// and write their IsSelected flags.
        /// </summary>
        public ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel> ProtocolTypeList
        {
            get => _protocolTypeList;
            set => SetProperty(ref _protocolTypeList, value);
        }
        /// <summary>
        /// Deferred view over ProtocolTypeList: each enumeration re-reads the current IsSelected
        /// flags and projects Payload.ProtocolType of each checked item, in list order.
        /// ProtocolTypeList must be non-null whenever this is enumerated.
        /// </summary>
        public IEnumerable<ProtocolType> SelectedProtocolTypeList
        {
            get => ProtocolTypeList.Where(i => i.IsSelected).Select(i => i.Payload.ProtocolType);
        }
        /// <summary>
        /// The summary rebuild in this setter runs on every assignment, even when the value is
        /// unchanged. Only the clear-all step depends on SetProperty reporting a change.
        /// </summary>
        public TreeViewItemByProtocolTypeInfoViewModel SelectedProtocolType
        {
            get => _selectedProtocolType;
            set
            {
                // NOTE : 프로토콜 유형 중 전체 선택된 경우 체크는 해제 한다.
                if (SetProperty(ref _selectedProtocolType, value) && _selectedProtocolType != null && _selectedProtocolType.IsDummy)
                {
                    // Example: picking the dummy entry while two types are checked unchecks both
                    // and drops the dirty flag. The rebuild below then finds zero selected, leaves
                    // only ProtocolTypeTitle in the rows and sets the count to 0.
                    ProtocolTypeList.ForEach(i => i.IsSelected = false);
                    IsDirtyBySelectedProtocolType = false;
                }


                // Cleared and refilled in place, so the list reference is kept and no SetProperty
                // call is made for this property.
                SelectedProtocolTypeListDisplayNameList.Clear();


                if (SelectedProtocolTypeList != null)
                {
                    // protocol type list
                    var resultNames = SelectedProtocolTypeList.Select(i => i.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME));

                    // Row 0 is the group title; the following rows follow the order of
                    // ProtocolTypeList.
                    SelectedProtocolTypeListDisplayNameList.Add(ProtocolTypeTitle);
                    SelectedProtocolTypeListDisplayNameList.AddRange(resultNames);

                    // The joined text and the count come from separate enumerations of the same
                    // deferred query.
                    SelectedProtocolTypeListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                    SelectedProtocolTypeListCount = SelectedProtocolTypeList.Count();


                    // Assigning IsDirtyBySelectedProtocolType its current value does nothing, so
                    // UpdateFilterItemStatus is reached only when the selection moves between
                    // empty and non-empty.
                    if (SelectedProtocolTypeList.IsNullOrEmpty() == false)
                    {
                        IsDirtyBySelectedProtocolType = true;
                    }
                    else
                    {
                        IsDirtyBySelectedProtocolType = false;
                    }
                }
                else
                {
                    SelectedProtocolTypeListDisplayName = null;
                    SelectedProtocolTypeListCount = 0;

                    IsDirtyBySelectedProtocolType = false;
                }


                
            }
        }
        /// <summary>
        /// Dirty flag for the protocol group. On a change, it sets
        /// IsDirtyBySelectedProtocolTypeDisplayName to the title or null and reports the new state
        /// with the title and 1.
        /// </summary>
        public bool IsDirtyBySelectedProtocolType
        {
            get => _isDirtyBySelectedProtocolType;
            set
            {
                if (SetProperty(ref _isDirtyBySelectedProtocolType, value))
                {

                    var selFlag = false;

                    if (_isDirtyBySelectedProtocolType == true)
                    {
                        IsDirtyBySelectedProtocolTypeDisplayName = ProtocolTypeTitle;
                        selFlag = true;
                    }
                    else
                    {
                        IsDirtyBySelectedProtocolTypeDisplayName = null;
                        selFlag = false;
                    }

                    // While IsDirtyUpdateImplicitly is true, the display name still updates but no
                    // report is made.
                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, ProtocolTypeTitle, 1);
                    }
                }
            }
        }
        /// <summary>
        /// Holds ProtocolTypeTitle while the group is dirty and null otherwise.
        /// </summary>
        public string IsDirtyBySelectedProtocolTypeDisplayName
        {
            get => _isDirtyBySelectedProtocolTypeDisplayName;
            set => SetProperty(ref _isDirtyBySelectedProtocolTypeDisplayName, value);
        }

        /// <summary>
        /// Summary rows for the protocol group, rebuilt in place by both SelectedProtocolType and
        /// IsDirtyUpdateBySelectedProtocolType; it must be non-null before either runs.
        /// </summary>
        public List<string> SelectedProtocolTypeListDisplayNameList
        {
            get => _selectedProtocolTypeListDisplayNameList;
            set => SetProperty(ref _selectedProtocolTypeListDisplayNameList, value);
        }


        public string SelectedProtocolTypeListDisplayName
        {
            get => _selectedProtocolTypeListDisplayName;
            set => SetProperty(ref _selectedProtocolTypeListDisplayName, value);
        }


        public int SelectedProtocolTypeListCount
        {
            get => _selectedProtocolTypeListCount;
            set => SetProperty(ref _selectedProtocolTypeListCount, value);
        }


        /// <summary>
        /// One-shot refresh trigger with the same false-to-true rule as the communication-type
        /// trigger.
        /// </summary>
        public bool IsDirtyUpdateBySelectedProtocolType
        {
            get => _isDirtyUpdateBySelectedProtocolType;
            set
            {
                if (SetProperty(ref _isDirtyUpdateBySelectedProtocolType, value) && _isDirtyUpdateBySelectedProtocolType)
                {
                    // Assigning the first checked item goes through the SelectedProtocolType
                    // setter, which already rebuilds the summary. The rebuild below repeats that
                    // work and also covers the case where nothing is checked and no assignment
                    // happens. If the first checked item is a dummy that differs from the current
                    // selection, the setter unchecks everything first.
                    if (ProtocolTypeList.IsNullOrEmpty() == false)
                    {
                        var firstItem = ProtocolTypeList.Where(i => i.IsSelected).FirstOrDefault();
                        if (firstItem != null)
                        {
                            SelectedProtocolType = firstItem;
                        }
                    }

                    SelectedProtocolTypeListDisplayNameList.Clear();
                    if (SelectedProtocolTypeList != null)
                    {
                        var resultNames = SelectedProtocolTypeList.Select(i => i.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME));

                        SelectedProtocolTypeListDisplayNameList.Add(ProtocolTypeTitle);
                        SelectedProtocolTypeListDisplayNameList.AddRange(resultNames);

                        // Example: checked types X and Y give a count of 2 and set
                        // IsDirtyBySelectedProtocolType to true, which reports only if it was
                        // false before.
                        SelectedProtocolTypeListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                        SelectedProtocolTypeListCount = SelectedProtocolTypeList.Count();

                        if (SelectedProtocolTypeList.IsNullOrEmpty() == false)
                        {
                            IsDirtyBySelectedProtocolType = true;
                        }
                        else
                        {
                            IsDirtyBySelectedProtocolType = false;
                        }
                    }
                    else
                    {
                        SelectedProtocolTypeListDisplayName = null;
                        SelectedProtocolTypeListCount = 0;

                        IsDirtyBySelectedProtocolType = false;
                    }
                }
            }
        }
        #endregion

        #region : buildStatus
        /// <summary>
        /// Group title for build status; it serves as summary row 0, as the dirty display name and
        /// as the report label.
        /// </summary>
        public string BuildStatusTitle
        {
            get => _buildStatusTitle;
            set => SetProperty(ref _buildStatusTitle, value);
        }
        /// <summary>
        /// Checkable wrappers around BuildStatus values; the NONE wrapper acts as the clear-all
        /// entry.
        /// </summary>
        public ObservableCollection<SelectableItemViewModel<BuildStatus>> BuildStatusList
        {
            get => _buildStatusList;
            set => SetProperty(ref _buildStatusList, value);
        }
        /// <summary>
        /// Deferred view of the BuildStatus payloads whose wrappers are checked, in BuildStatusList
        /// order; re-evaluated on every enumeration.
        /// </summary>
        public IEnumerable<BuildStatus> SelectedBuildStatusList
        {
            get => BuildStatusList.Where(i => i.IsSelected).Select(i => i.Payload);
        }
        /// <summary>
        /// As with protocol types, the rebuild runs on every assignment. The clear-all step needs
        /// both a changed value and a NONE payload.
        /// </summary>
        public SelectableItemViewModel<BuildStatus> SelectedBuildStatus
        {
            get => _selectedBuildStatus;
            set
            {
                // BuildStatus.NONE plays the "all" role here: selecting it clears every status
                // checkbox and the filter flag.
                if (SetProperty(ref _selectedBuildStatus, value) && _selectedBuildStatus != null && _selectedBuildStatus.Payload == BuildStatus.NONE)
                {
                    BuildStatusList.ForEach(i => i.IsSelected = false);
                    IsDirtyBySelectedBuildStatus = false;
                }

                // After a NONE pick, the rebuild finds no checked payloads, so the rows are
                // [BuildStatusTitle], the count is 0 and the dirty flag stays false.
                SelectedBuildStatusListDisplayNameList.Clear();

                if (SelectedBuildStatusList != null)
                {
                    var resultNames = SelectedBuildStatusList.Select(i => i.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME));

                    SelectedBuildStatusListDisplayNameList.Add(BuildStatusTitle);
                    SelectedBuildStatusListDisplayNameList.AddRange(resultNames);

                    SelectedBuildStatusListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                    SelectedBuildStatusListCount = SelectedBuildStatusList.Count();

                    // A dirty value equal to the current one is ignored by that setter, so
                    // repeated assignments do not report again.
                    if (SelectedBuildStatusList.IsNullOrEmpty() == false)
                    {
                        IsDirtyBySelectedBuildStatus = true;
                    }
                    else
                    {
                        IsDirtyBySelectedBuildStatus = false;
                    }
                }
                else
                {
                    SelectedBuildStatusListDisplayName = null;
                    SelectedBuildStatusListCount = 0;

                    IsDirtyBySelectedBuildStatus = false;
                }
            }
        }
        /// <summary>
        /// Dirty flag for the build-status list. On a change, it mirrors into
        /// IsDirtyBySelectedBuildStatusDisplayName and reports under BuildStatusTitle unless
        /// IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyBySelectedBuildStatus{
            get => _isDirtyBySelectedBuildStatus;
            set
            {
                if (SetProperty(ref _isDirtyBySelectedBuildStatus, value))
                {

                    var selFlag = false;

                    if (_isDirtyBySelectedBuildStatus == true)
                    {
                        IsDirtyBySelectedBuildStatusDisplayName = BuildStatusTitle;
                        selFlag = true;
                    }
                    else
                    {
                        IsDirtyBySelectedBuildStatusDisplayName = null;
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        // The trailing 1 is passed unchanged, as in every report call in this
                        // group.
                        UpdateFilterItemStatus(selFlag, BuildStatusTitle, 1);
                    }
                }
            }
        }
        public string IsDirtyBySelectedBuildStatusDisplayName
        {
            get => _isDirtyBySelectedBuildStatusDisplayName;
            set => SetProperty(ref _isDirtyBySelectedBuildStatusDisplayName, value);
        }

        public string SelectedBuildStatusListDisplayName
        {
            get => _selectedBuildStatusListDisplayName;
            set => SetProperty(ref _selectedBuildStatusListDisplayName, value);
        }

        /// <summary>
        /// Rows for the build-status summary, cleared in place by both the selection setter and the
        /// refresh trigger, so the list must be assigned beforehand.
        /// </summary>
        public List<string> SelectedBuildStatusListDisplayNameList
        {
            get => _selectedBuildStatusListDisplayNameList;
            set => SetProperty(ref _selectedBuildStatusListDisplayNameList, value);
        }


        public int SelectedBuildStatusListCount
        {
            get => _selectedBuildStatusListCount;
            set => SetProperty(ref _selectedBuildStatusListCount, value);
        }


        /// <summary>
        /// One-shot refresh trigger for build status, with the same false-to-true rule and the same
        /// repeated rebuild as the protocol trigger.
        /// </summary>
        public bool IsDirtyUpdateBySelectedBuildStatus
        {
            get => _isDirtyUpdateBySelectedBuildStatus;
            set
            {
                if (SetProperty(ref _isDirtyUpdateBySelectedBuildStatus, value) && _isDirtyUpdateBySelectedBuildStatus)
                {
                    if (BuildStatusList.IsNullOrEmpty() == false)
                    {
                        var firstItem = BuildStatusList.Where(i => i.IsSelected).FirstOrDefault();
                        if (firstItem != null)
                        {
                            // This assignment goes through the SelectedBuildStatus setter. A first
                            // checked item with a NONE payload that differs from the current
                            // selection unchecks the whole list before the rebuild below.
                            SelectedBuildStatus = firstItem;
                        }
                    }

                    SelectedBuildStatusListDisplayNameList.Clear();
                    if (SelectedBuildStatusList != null)
                    {
                        var resultNames = SelectedBuildStatusList.Select(i => i.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME));

                        SelectedBuildStatusListDisplayNameList.Add(BuildStatusTitle);
                        SelectedBuildStatusListDisplayNameList.AddRange(resultNames);

                        // Example: checked statuses P, Q and R give rows [BuildStatusTitle, P, Q,
                        // R] and a count of 3.
                        SelectedBuildStatusListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                        SelectedBuildStatusListCount = SelectedBuildStatusList.Count();

                        if (SelectedBuildStatusList.IsNullOrEmpty() == false)
                        {
                            IsDirtyBySelectedBuildStatus = true;
                        }
                        else
                        {
                            IsDirtyBySelectedBuildStatus = false;
                        }
                    }
                    else
                    {
                        SelectedBuildStatusListDisplayName = null;
                        SelectedBuildStatusListCount = 0;

                        IsDirtyBySelectedBuildStatus = false;
                    }
                }
            }
        }
        /// <summary>
        /// Checkbox for one build state, separate from BuildStatusList. A change copies the value
        /// into IsDirtyByIsBuildStatusReplaceReadySelected, whose setter does the reporting.
        /// </summary>
        public bool IsBuildStatusReplaceReadySelected
        {
            get => _isBuildStatusReplaceReadySelected;
            set
            {
                if (SetProperty(ref _isBuildStatusReplaceReadySelected, value))
                {
                    // The branches just copy the new value. Both setters compare before acting, so
                    // re-setting the same value reports nothing.
                    if (IsBuildStatusReplaceReadySelected == true)
                    {
                        IsDirtyByIsBuildStatusReplaceReadySelected = true;
                    }
                    else
                    {
                        IsDirtyByIsBuildStatusReplaceReadySelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// On a change, reports under a fixed label string instead of a title property; no
        /// display-name property is kept for this flag.
        /// </summary>
        public bool IsDirtyByIsBuildStatusReplaceReadySelected
        {
            get => _isDirtyByIsBuildStatusReplaceReadySelected;
            set
            {
                if (SetProperty(ref _isDirtyByIsBuildStatusReplaceReadySelected, value))
                {
                    var selFlag = false;

                    if (_isDirtyByIsBuildStatusReplaceReadySelected == true)
                    {
                        selFlag = true;
                    }
                    else
                    {
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        // Skipped while IsDirtyUpdateImplicitly is true, so the flag can change
                        // without a report.
                        UpdateFilterItemStatus(selFlag, "설치현황 교체대기", 1);
                    }
                }
            }
        }
                /// <summary>
                /// Same checkbox-to-dirty-flag pattern as the replace-ready state, for the
                /// install-possible state.
                /// </summary>
                public bool IsBuildStatusInstallPossibleSelected
        {
            get => _isBuildStatusInstallPossibleSelected;
            set
            {
                if (SetProperty(ref _isBuildStatusInstallPossibleSelected, value))
                {
                    if (IsBuildStatusInstallPossibleSelected == true)
                    {
                        IsDirtyByIsBuildStatusInstallPossibleSelected = true;
                    }
                    else
                    {
                        IsDirtyByIsBuildStatusInstallPossibleSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Reports under its own fixed label when the value changes, unless IsDirtyUpdateImplicitly
        /// is true.
        /// </summary>
        public bool IsDirtyByIsBuildStatusInstallPossibleSelected
        {
            get => _isDirtyByIsBuildStatusInstallPossibleSelected;
            set
            {
                if (SetProperty(ref _isDirtyByIsBuildStatusInstallPossibleSelected, value))
                {
                    var selFlag = false;

                    if (_isDirtyByIsBuildStatusInstallPossibleSelected == true)
                    {
                        selFlag = true;
                    }
                    else
                    {
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, "설치현황 설치가능", 1);
                    }
                }
            }
        }

        /// <summary>
        /// Checkbox for the install-hold state; a change is copied into
        /// IsDirtyByIsBuildStatusInstallHoldSelected.
        /// </summary>
        public bool IsBuildStatusInstallHoldSelected
        {
            get => _isBuildStatusInstallHoldSelected;
            set
            {
                if (SetProperty(ref _isBuildStatusInstallHoldSelected, value))
                {
                    if (IsBuildStatusInstallHoldSelected == true)
                    {
                        IsDirtyByIsBuildStatusInstallHoldSelected = true;
                    }
                    else
                    {
                        IsDirtyByIsBuildStatusInstallHoldSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Reports the install-hold flag under its fixed label on each change, unless
        /// IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyByIsBuildStatusInstallHoldSelected
        {
            get => _isDirtyByIsBuildStatusInstallHoldSelected;
            set
            {
                if (SetProperty(ref _isDirtyByIsBuildStatusInstallHoldSelected, value))
                {
                    var selFlag = false;

                    if (_isDirtyByIsBuildStatusInstallHoldSelected == true)
                    {
                        selFlag = true;
                    }
                    else
                    {
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, "설치현황 설치보류", 1);
                    }
                }
            }
        }
        /// <summary>
        /// Checkbox for the install-done state; a change is copied into
        /// IsDirtyByIsBuildStatusInstallDoneSelected.
        /// </summary>
        public bool IsBuildStatusInstallDoneSelected
        {
            get => _isBuildStatusInstallDoneSelected;
            set
            {
                if (SetProperty(ref _isBuildStatusInstallDoneSelected, value))
                {
                    if (IsBuildStatusInstallDoneSelected == true)
                    {
                        IsDirtyByIsBuildStatusInstallDoneSelected = true;
                    }
                    else
                    {
                        IsDirtyByIsBuildStatusInstallDoneSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Reports the install-done flag under its fixed label on each change, unless
        /// IsDirtyUpdateImplicitly is true.
        /// </summary>
        public bool IsDirtyByIsBuildStatusInstallDoneSelected
        {
            get => _isDirtyByIsBuildStatusInstallDoneSelected;
            set
            {
                if (SetProperty(ref _isDirtyByIsBuildStatusInstallDoneSelected, value))
                {
                    var selFlag = false;

                    if (_isDirtyByIsBuildStatusInstallDoneSelected == true)
                    {
                        selFlag = true;
                    }
                    else
                    {
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, "설치현황 설치완료", 1);
                    }
                }
            }
        }

         
        /// <summary>
        /// Checkbox for the installed-and-check state; a change is copied into
        /// IsDirtyByIsBuildStatusInstalledAndCheckSelected.
        /// </summary>
        public bool IsBuildStatusInstalledAndCheckSelected 
        {
            get => _isBuildStatusInstalledAndCheckSelected;
            set
            {
                if (SetProperty(ref _isBuildStatusInstalledAndCheckSelected, value))
                {
                    if (IsBuildStatusInstalledAndCheckSelected == true)
                    {
                        IsDirtyByIsBuildStatusInstalledAndCheckSelected = true;
                    }
                    else
                    {
                        IsDirtyByIsBuildStatusInstalledAndCheckSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Backed by _isDirtyByIsBuildStatusInstalledAndCheckSelectedd, which the getter,
        /// SetProperty and the comparison all use. Reports under its fixed label on each change.
        /// </summary>
        public bool IsDirtyByIsBuildStatusInstalledAndCheckSelected
        {
            get => _isDirtyByIsBuildStatusInstalledAndCheckSelectedd;
            set
            {
                if (SetProperty(ref _isDirtyByIsBuildStatusInstalledAndCheckSelectedd, value))
                {
                    var selFlag = false;

                    if (_isDirtyByIsBuildStatusInstalledAndCheckSelectedd == true)
                    {
                        selFlag = true;
                    }
                    else
                    {
                        selFlag = false;
                    }

                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, "설치현황 AS점검", 1);
                    }
                }
            }
        }

        #endregion

        #region : 검침원
        /// <summary>
        /// Group title for meter readers; it serves as summary row 0, as the dirty display name and
        /// as the report label.
        /// </summary>
        public string MeterManTitle
        {
            get => _meterManTitle;
            set => SetProperty(ref _meterManTitle, value);
        }

        /// <summary>
        /// Reader entries whose IsSelected flags drive SelectedMeterManList; the clear-all step
        /// resets every one of them.
        /// </summary>
        public ObservableCollection<MeterManInfoDtoViewModel> MeterManList
        {
            get => _meterManList;

            set => SetProperty(ref _meterManList, value);
        }
        /// <summary>
        /// Deferred view of the checked reader view models themselves, not a payload projection.
        /// </summary>
        public IEnumerable<MeterManInfoDtoViewModel> SelectedMeterManList
        {
            get => MeterManList.Where(i => i.IsSelected);
        }
        /// <summary>
        /// The clear-all entry here is recognised by content rather than a flag: MeterManCode is
        /// null, empty or whitespace and MeterManDisplayName is exactly "-----". An entry with a
        /// blank code but any other display name counts as an ordinary reader.
        /// </summary>
        public MeterManInfoDtoViewModel SelectedMeterMan
        {
            get => _selectedMeterMan;
            set
            {
                if (SetProperty(ref _selectedMeterMan, value) && _selectedMeterMan != null && string.IsNullOrWhiteSpace(_selectedMeterMan.MeterManCode) && _selectedMeterMan.MeterManDisplayName == "-----")
                {
                    MeterManList.ForEach(i => i.IsSelected = false);
                    IsDirtyBySelectedMeterMan = false;
                }

                SelectedMeterManListDisplayNameList.Clear();

                if (SelectedMeterManList != null)
                {
                    // Names come directly from MeterManDisplayName instead of the
                    // display-attribute lookup used by the enum-based groups.
                    var resultNames = SelectedMeterManList.Select(i => i.MeterManDisplayName);

                    SelectedMeterManListDisplayNameList.Add(MeterManTitle);
                    SelectedMeterManListDisplayNameList.AddRange(resultNames);

                    SelectedMeterManListDisplayName = resultNames.AggregatedPrint(true, ",", 1, "항목");
                    SelectedMeterManListCount = SelectedMeterManList.Count();

                    // Example: two checked readers give a count of 2 and set the dirty flag;
                    // unchecking both and reassigning gives a count of 0 and clears it.
                    if (SelectedMeterManList.IsNullOrEmpty() == false)
                    {
                        IsDirtyBySelectedMeterMan = true;
                    }
                    else
                    {
                        IsDirtyBySelectedMeterMan = false;
                    }

                }
                else
                {
                    SelectedMeterManListDisplayName = null;
                    SelectedMeterManListCount = 0;

                    IsDirtyBySelectedMeterMan = false;
                }
            }
        }

        /// <summary>
        /// Dirty flag for the meter-reader group. On a change, it sets
        /// IsDirtyBySelectedMeterManDisplayName to MeterManTitle or null.
        /// </summary>
        public bool IsDirtyBySelectedMeterMan
        {
            get => _isDirtyBySelectedMeterMan;
            set
            {
                if (SetProperty(ref _isDirtyBySelectedMeterMan, value))
                {
                    var selFlag = false;

                    if (_isDirtyBySelectedMeterMan == true)
                    {
                        IsDirtyBySelectedMeterManDisplayName = MeterManTitle;
                        selFlag = true;
                    }
                    else
                    {
                        IsDirtyBySelectedMeterManDisplayName = null;
                        selFlag = false;
                    }

                    // As in the other groups, the report is suppressed while
                    // IsDirtyUpdateImplicitly is true, but the display name above is still
                    // updated.
                    if (IsDirtyUpdateImplicitly == false)
                    {
                        UpdateFilterItemStatus(selFlag, MeterManTitle, 1);
                    }
                }
            }
        }
        #endregion








    }

}
