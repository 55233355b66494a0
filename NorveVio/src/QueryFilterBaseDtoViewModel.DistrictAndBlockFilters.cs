/*
 * Keeps the query-filter state for upper and lower administrative districts, blocks, small blocks
 * and the charge base day in step with what the user picks in tree-style lists. Choosing an upper
 * district refills DistrictLowerList with a "-----" placeholder plus the children that apply, and
 * choosing a block refills SmallBlockList the same way, so the upper choice has to be made before
 * the lower list means anything. After a selection, each setter rebuilds a header-plus-names list,
 * a joined display string and a count from the items whose IsSelected is true, then sets a dirty
 * flag from whether any are selected. Each dirty flag, on a real change, sets its label and,
 * unless IsDirtyUpdateImplicitly is true, passes its label and 1 to UpdateFilterItemStatus. The
 * IsDirtyUpdateBy properties rerun the summary step when switched from false to true.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    /// <summary>
    /// 조회조건 필터 뷰모델
    /// </summary>
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        #region 행정구역(상위)
        /// <summary>
        /// 행정구역(상위)
        /// </summary>
        public TreeViewItemByDistrictInfoViewModel SelectedDistrictUpper
        {
            get => _selectedDistrictUpper;
            set
            {
                // SetProperty returns true only when the value actually changes, so the lower-list
                // rebuild inside this block runs once per new upper selection. The summary step
                // after the block runs on every assignment, including assigning the same item
                // again, so re-assigning refreshes the labels and the dirty flag.
                if (SetProperty(ref _selectedDistrictUpper, value))
                {
                    // 더미뷰모델
                    var dummyItemVm = new TreeViewItemByDistrictInfoViewModel(null, null, "-----", isExpanded: false, isDummy: false, parentViewModel: null) { IsSelected = false };

                    // The lower list is emptied and the unselected "-----" placeholder is put
                    // first, so whichever branch follows, index 0 of DistrictLowerList holds that
                    // placeholder and any children are appended after it.
                    DistrictLowerList.Clear();
                    DistrictLowerList.Add(dummyItemVm);

                    // A null upper selection skips the rebuild, leaving only the placeholder in
                    // the lower list and setting the lower selection to null in the else branch
                    // below.
                    if (_selectedDistrictUpper != null)
                    {
                        // A dummy upper item stands for every district: every upper item and every
                        // child is deselected, and the lower list is offered the children of all
                        // upper items rather than one.
                        if (_selectedDistrictUpper.IsDummy)
                        {
                            // 선택된 행정구역(상위)이 더미일 때 
                            if (!DistrictUpperList.IsNullOrEmpty())
                            {
                                // IsSelected is reset on both levels. The children reset here are
                                // the same objects later added to DistrictLowerList, so
                                // SelectedDistrictLowerList reports none of them until the user
                                // selects again.
                                foreach (var item in DistrictUpperList)
                                {
                                    item.IsSelected = false;
                                    if (!item.ChildrenNodeItems.IsNullOrEmpty())
                                        item.ChildrenNodeItems.ForEach(i => i.IsSelected = false);
                                }

                                // Children are flattened across all upper items. Cast is lazy, so
                                // a child that is not a TreeViewItemByDistrictInfoViewModel throws
                                // InvalidCastException only when the sequence is first enumerated,
                                // at the IsNullOrEmpty check below.
                                var lowerDistrictList = DistrictUpperList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByDistrictInfoViewModel>();
                                if (!lowerDistrictList.IsNullOrEmpty())
                                {
                                    // One district can appear under more than one upper item, so
                                    // entries are reduced to one per Payload.LocGovId. Example:
                                    // children with ids A, B, A, C give three entries, one per id.
                                    // Every child needs a non-null Payload for this key to be
                                    // read.
                                    var lowerDistrictDistinctList = lowerDistrictList.DistinctBy(i => i.Payload.LocGovId);
                                    // Both counts come from fresh enumerations of the lazy
                                    // queries. For the example above the log shows 4 and 3, so the
                                    // number of duplicates dropped can be read from the
                                    // difference.
                                    LogUtil.AddLog($"All Lower District Count = {lowerDistrictList.Count()} / Distinct Lower District Count = {lowerDistrictDistinctList.Count()}");

                                    // Every path through this block ends with the placeholder as
                                    // SelectedDistrictLower, so no single lower district is chosen
                                    // in the all-districts case.
                                    if (!lowerDistrictDistinctList.IsNullOrEmpty())
                                    {
                                        DistrictLowerList.AddRange(lowerDistrictDistinctList);
                                        SelectedDistrictLower = dummyItemVm;
                                    }
                                    else
                                    {
                                        SelectedDistrictLower = dummyItemVm;
                                    }
                                }
                                else
                                {
                                    SelectedDistrictLower = dummyItemVm;
                                }
                            }

                            // The upper dirty flag is cleared here, but the summary step after
                            // this block sets it again from SelectedDistrictUpperList, so the
                            // final value depends on that list and not on this line.
                            IsDirtyBySelectedDistrictUpper = false;
                        }
                        else
                        {
                            // 선택된 행정구역(상위)이 더미가 아닐 때 
                            var lowerDistrictList = _selectedDistrictUpper.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
                            // For a real upper item only its own children are offered. They are
                            // appended after the placeholder without removing duplicates, unlike
                            // the dummy branch.
                            if (!lowerDistrictList.IsNullOrEmpty())
                            {
                                DistrictLowerList.AddRange(lowerDistrictList);
                                // The count includes the placeholder at index 0, so a count of 1
                                // means no child was added.
                                if (DistrictLowerList.Count() <= 1)
                                    SelectedDistrictLower = dummyItemVm;
                                else
                                    SelectedDistrictLower = DistrictLowerList.ElementAt(0) ?? dummyItemVm;
                            }
                            else
                            {
                                SelectedDistrictLower = dummyItemVm;
                            }

                            // 더미가 아닌 항목이 선택될 때 행정구역(하위) Dirty 체크는 업데이트 함수에서 수행함.
                        }
                    }
                    else
                    {
                        // With no upper selection the lower selection becomes null. By then
                        // _selectedDistrictUpper is already null, so the lower setter skips its
                        // clearing branch and leaves the items' IsSelected flags as they are.
                        SelectedDistrictLower = null;
                    }
                }

                // This summary runs whether or not the selection changed. The name list starts
                // with the fixed upper-district header and is followed by each selected district's
                // LocGovName, the joined string comes from AggregatedPrint and the count from
                // another pass over the list. Example: two selected districts give a three-entry
                // name list and a count of 2.
                SelectedDistrictUpperListDisplayNameList.Clear();
                if (SelectedDistrictUpperList != null)
                {
                    var selectedDistrictUpperList = SelectedDistrictUpperList.Select(i => i.LocGovName);
                    SelectedDistrictUpperListDisplayNameList.Add("행정구역(상위)");
                    SelectedDistrictUpperListDisplayNameList.AddRange(selectedDistrictUpperList);
                    SelectedDistrictUpperListDisplayName = selectedDistrictUpperList.AggregatedPrint();
                    SelectedDistrictUpperListCount = SelectedDistrictUpperList.Count();

                    // The dirty flag follows only whether anything is selected: a list that is
                    // non-null but empty clears it, the same as a null list.
                    if (!SelectedDistrictUpperList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedDistrictUpper = true;
                    }
                    else
                    {
                        IsDirtyBySelectedDistrictUpper = false;
                    }
                }
                else
                {
                    SelectedDistrictUpperListDisplayName = null;
                    // With no list the count drops to 0 and the display string to null, while the
                    // name list keeps the empty state from the Clear call above.
                    SelectedDistrictUpperListCount = 0;

                    IsDirtyBySelectedDistrictUpper = false;
                }
            }
        }

        /// <summary>
        /// 사용여부(행정구역(상위))
        /// </summary>
        public bool IsDirtyBySelectedDistrictUpper
        {
            get => _isDirtyBySelectedDistrictUpper;
            set
            {
                // Only a real change of the flag updates the label and reports it, so setting the
                // same value twice reports once. The report is skipped while
                // IsDirtyUpdateImplicitly is true, which leaves the label updated but
                // UpdateFilterItemStatus uncalled.
                if (SetProperty(ref _isDirtyBySelectedDistrictUpper, value))
                {
                    var isDirty = false;
                    var filterItemDisplayName = "행정구역(상위)";
                    if (_isDirtyBySelectedDistrictUpper)
                    {
                        // The label shown is the same text passed to UpdateFilterItemStatus, so
                        // the visible label and the reported filter item name always match for
                        // this flag.
                        IsDirtyBySelectedDistrictUpperDisplayName = filterItemDisplayName;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedDistrictUpperDisplayName = null;
                        isDirty = false;
                    }

                    // Dirty 항목 업데이트
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, filterItemDisplayName, 1);
                }
            }
        }

        /// <summary>
        /// 사용여부(DisplayName)
        /// </summary>
        public string IsDirtyBySelectedDistrictUpperDisplayName
        {
            get => _isDirtyBySelectedDistrictUpperDisplayName;
            set => SetProperty(ref _isDirtyBySelectedDistrictUpperDisplayName, value);
        }

        /// <summary>
        /// 선택한 행정구역(상위) Display Name 목록
        /// </summary>
        public List<string> SelectedDistrictUpperListDisplayNameList
        {
            // The setters clear and refill this List<string> in place instead of assigning a new
            // one. A List raises no change notification for Clear or Add, so bound views see a
            // change only when the whole list is replaced. It must not be null when a selection is
            // assigned.
            get => _selectedDistrictUpperListDisplayNameList;
            set => SetProperty(ref _selectedDistrictUpperListDisplayNameList, value);
        }

        /// <summary>
        /// 선택한 행정구역(상위) Display Name (/로 구분된 내용 표시)
        /// </summary>
        public string SelectedDistrictUpperListDisplayName
        {
            get => _selectedDistrictUpperListDisplayName;
            set => SetProperty(ref _selectedDistrictUpperListDisplayName, value);
        }

        /// <summary>
        /// 선택한 행정구역(상위) 갯수
        /// </summary>
        public int SelectedDistrictUpperListCount
        {
            get => _selectedDistrictUpperListCount;
            set => SetProperty(ref _selectedDistrictUpperListCount, value);
        }

        /// <summary>
        /// 업데이트 여부(행정구역(상위))
        /// </summary>
        public bool IsDirtyUpdateBySelectedDistrictUpper
        {
            get => _isDirtyUpdateBySelectedDistrictUpper;
            set
            {
                // The rebuild runs only on a change from false to true. Setting true while already
                // true does nothing, so a caller has to set it to false first to run it again, and
                // setting false never rebuilds.
                if (SetProperty(ref _isDirtyUpdateBySelectedDistrictUpper,
                                 value) &&
                    _isDirtyUpdateBySelectedDistrictUpper)
                {
                    // Same summary as at the end of the SelectedDistrictUpper setter, but it does
                    // not touch DistrictLowerList or the lower selection, so it refreshes the
                    // labels, count and dirty flag from the current upper selection alone.
                    SelectedDistrictUpperListDisplayNameList.Clear();
                    if (SelectedDistrictUpperList != null)
                    {
                        var selectedDistrictUpperList = SelectedDistrictUpperList.Select(i => i.LocGovName);
                        SelectedDistrictUpperListDisplayNameList.Add("행정구역(상위)");
                        SelectedDistrictUpperListDisplayNameList.AddRange(selectedDistrictUpperList);
                        SelectedDistrictUpperListDisplayName = selectedDistrictUpperList.AggregatedPrint();
                        SelectedDistrictUpperListCount = SelectedDistrictUpperList.Count();

                        if (!SelectedDistrictUpperList.IsNullOrEmpty())
                        {
                            IsDirtyBySelectedDistrictUpper = true;
                        }
                        else
                        {
                            IsDirtyBySelectedDistrictUpper = false;
                        }
                    }
                    else
                    {
                        SelectedDistrictUpperListDisplayName = null;
                        SelectedDistrictUpperListCount = 0;

                        IsDirtyBySelectedDistrictUpper = false;
                    }
                }
            }
        }
        #endregion

        #region 행정구역(하위)
        /// <summary>
        /// 행정구역(하위) 리스트
        /// </summary>
        public ObservableCollection<TreeViewItemByDistrictInfoViewModel> DistrictLowerList
        {
            // The selection setters call Clear, Add, AddRange and ForEach on whatever collection
            // this holds, so it has to be non-null before any district is selected.
            get => _districtLowerList;
            set => SetProperty(ref _districtLowerList, value);
        }

        /// <summary>
        /// 선택된 행정구역(하위) 리스트
        /// </summary>
        public IEnumerable<LocGovCodeInfoDtoViewModel> SelectedDistrictLowerList => DistrictLowerList.Where(i => i.IsSelected == true).Select(i => i.Payload);

        /// <summary>
        /// 행정구역(하위)
        /// </summary>
        public TreeViewItemByDistrictInfoViewModel SelectedDistrictLower
        {
            get => _selectedDistrictLower;
            set
            {
                // On a change, a dummy item clears IsSelected on every lower item and the lower
                // dirty flag. A non-dummy item changes no flags here, because the selection itself
                // is kept in each item's IsSelected and read back through
                // SelectedDistrictLowerList.
                if (SetProperty(ref _selectedDistrictLower, value))
                {
                    if (_selectedDistrictLower != null)
                    {
                        if (_selectedDistrictLower.IsDummy)
                        {
                            // 더미 아이템 선택
                            DistrictLowerList.ForEach(i => i.IsSelected = false);

                            IsDirtyBySelectedDistrictLower = false;
                        }
                    }
                    else if (SelectedDistrictUpper != null)
                    {
                        // Reached only when the new value is null while an upper district is still
                        // chosen. With both null the lower items keep their IsSelected flags.
                        DistrictLowerList.ForEach(i => i.IsSelected = false);

                        IsDirtyBySelectedDistrictLower = false;
                    }
                }

                // SelectedDistrictLowerList is a lazy query evaluated anew on each use here, by
                // Select, Count and IsNullOrEmpty, so all three see the IsSelected values as they
                // stand at this point, after any clearing above.
                SelectedDistrictLowerListDisplayNameList.Clear();
                if (SelectedDistrictLowerList != null)
                {
                    var selectedDistrictLowerList = SelectedDistrictLowerList.Select(i => i.LocGovName);
                    SelectedDistrictLowerListDisplayNameList.Add("행정구역(하위)");
                    SelectedDistrictLowerListDisplayNameList.AddRange(selectedDistrictLowerList);
                    SelectedDistrictLowerListDisplayName = selectedDistrictLowerList.AggregatedPrint();
                    SelectedDistrictLowerListCount = SelectedDistrictLowerList.Count();

                    // Even right after the clearing above, the flag is recomputed here; with every
                    // item deselected it ends false.
                    if (!SelectedDistrictLowerList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedDistrictLower = true;
                    }
                    else
                    {
                        IsDirtyBySelectedDistrictLower = false;
                    }
                }
                else
                {
                    SelectedDistrictLowerListDisplayName = null;
                    SelectedDistrictLowerListCount = 0;

                    IsDirtyBySelectedDistrictLower = false;
                }
            }
        }

        /// <summary>
        /// 사용여부(행정구역(하위))
        /// </summary>
        public bool IsDirtyBySelectedDistrictLower
        {
            get => _isDirtyBySelectedDistrictLower;
            set
            {
                // Mirrors IsDirtyBySelectedDistrictUpper with the lower-district label, and
                // reports under that label unless IsDirtyUpdateImplicitly is true.
                if (SetProperty(ref _isDirtyBySelectedDistrictLower, value))
                {
                    var isDirty = false;
                    var filterItemDisplayName = "행정구역(하위)";
                    if (_isDirtyBySelectedDistrictLower)
                    {
                        IsDirtyBySelectedDistrictLowerDisplayName = filterItemDisplayName;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedDistrictLowerDisplayName = null;
                        isDirty = false;
                    }

                    // Dirty 항목 업데이트
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, filterItemDisplayName, 1);
                }
            }
        }

        /// <summary>
        /// 사용여부(DisplayName)
        /// </summary>
        public string IsDirtyBySelectedDistrictLowerDisplayName
        {
            get => _isDirtyBySelectedDistrictLowerDisplayName;
            set => SetProperty(ref _isDirtyBySelectedDistrictLowerDisplayName, value);
        }

        /// <summary>
        /// 선택한 행정구역(하위) Display Name 목록
        /// </summary>
        public List<string> SelectedDistrictLowerListDisplayNameList
        {
            get => _selectedDistrictLowerListDisplayNameList;
            set => SetProperty(ref _selectedDistrictLowerListDisplayNameList, value);
        }

        /// <summary>
        /// 선택한 행정구역(하위) Display Name (/로 구분된 내용 표시)
        /// </summary>
        public string SelectedDistrictLowerListDisplayName
        {
            get => _selectedDistrictLowerListDisplayName;
            set => SetProperty(ref _selectedDistrictLowerListDisplayName, value);
        }

        /// <summary>
        /// 선택한 행정구역(하위) 갯수
        /// </summary>
        public int SelectedDistrictLowerListCount
        {
            get => _selectedDistrictLowerListCount;
            set => SetProperty(ref _selectedDistrictLowerListCount, value);
        }

        /// <summary>
        /// 업데이트 여부(행정구역(하위))
        /// </summary>
        public bool IsDirtyUpdateBySelectedDistrictLower
        {
            get => _isDirtyUpdateBySelectedDistrictLower;
            set
            {
                // As for the upper district, the rebuild runs only when the flag goes from false
                // to true, so the caller has to reset it to false before it can run again.
                if (SetProperty(ref _isDirtyUpdateBySelectedDistrictLower,
                                 value) &&
                    _isDirtyUpdateBySelectedDistrictLower)
                {
                    if (!DistrictLowerList.IsNullOrEmpty())
                    {
                        // The first item with IsSelected true, in list order, is assigned to
                        // SelectedDistrictLower, whose setter runs its own summary; the block
                        // below then runs the same summary again. If nothing is selected,
                        // SelectedDistrictLower keeps its old value.
                        var item = DistrictLowerList.Where(i => i.IsSelected == true)?.FirstOrDefault();
                        if (item != null)
                        {
                            SelectedDistrictLower = item;
                        }
                    }

                    SelectedDistrictLowerListDisplayNameList.Clear();
                    if (SelectedDistrictLowerList != null)
                    {
                        var selectedDistrictLowerList = SelectedDistrictLowerList.Select(i => i.LocGovName);
                        SelectedDistrictLowerListDisplayNameList.Add("행정구역(하위)");
                        SelectedDistrictLowerListDisplayNameList.AddRange(selectedDistrictLowerList);
                        SelectedDistrictLowerListDisplayName = selectedDistrictLowerList.AggregatedPrint();
                        SelectedDistrictLowerListCount = SelectedDistrictLowerList.Count();

                        if (!SelectedDistrictLowerList.IsNullOrEmpty())
                        {
                            IsDirtyBySelectedDistrictLower = true;
                        }
                        else
                        {
                            IsDirtyBySelectedDistrictLower = false;
                        }
                    }
                    else
                    {
                        SelectedDistrictLowerListDisplayName = null;
                        SelectedDistrictLowerListCount = 0;

                        IsDirtyBySelectedDistrictLower = false;
                    }
                }
            }
        }
        #endregion


        #region 블럭
        /// <summary>
        /// 블럭 타이틀
        /// </summary>
        public string BlockTitle
        {
            // BlockTitle is the header of the block name list, the block dirty label and the name
            // passed to UpdateFilterItemStatus. Each is read when used, so if the title changes
            // after the flag is set, a later clear reports under the new title.
            get => _blockTitle;
            set => SetProperty(ref _blockTitle, value);
        }

        /// <summary>
        /// 블럭 소스
        /// </summary>
        public IEnumerable<TreeViewItemByBlockInfoViewModel> BlockListSource { get; set; }

        /// <summary>
        /// 블럭 리스트
        /// </summary>
        public ObservableCollection<TreeViewItemByBlockInfoViewModel> BlockList
        {
            get => _blockList;
            set => SetProperty(ref _blockList, value);
        }

        /// <summary>
        /// 선택된 블럭 리스트
        /// </summary>
        public IEnumerable<BlockInfoDtoViewModel> SelectedBlockList => BlockList.Where(i => i.IsSelected == true).Select(i => i.Payload);

        /// <summary>
        /// 선택된 블럭
        /// </summary>
        public TreeViewItemByBlockInfoViewModel SelectedBlock
        {
            get => _selectedBlock;
            set
            {
                // On a change, SmallBlockList is rebuilt for the new block. The summary after this
                // block runs on every assignment, as for districts.
                if (SetProperty(ref _selectedBlock, value))
                {
                    // 소블럭 예외처리 (대블럭에 해당하는 소블럭 설정)
                    // 더미뷰모델
                    var dummyItemVm = new TreeViewItemByBlockInfoViewModel(null, null, "-----", isExpanded: false, isDummy: false, parentViewModel: null) { IsSelected = true };

                    // SmallBlockList is reset to just the placeholder before the branch below, so
                    // children of a previous block never remain. This placeholder starts with
                    // IsSelected true, unlike the district one, so it is counted in
                    // SelectedSmallBlockList.
                    SmallBlockList.Clear();
                    SmallBlockList.Add(dummyItemVm);
                    // Assigning null runs the small-block setter, which recomputes its display
                    // name from a list that now holds only the placeholder.
                    SelectedSmallBlock = null;

                    // A null or dummy block deselects every block and clears the block dirty flag.
                    // The summary below then reads IsSelected, now false everywhere, so the flag
                    // stays false.
                    if (_selectedBlock == null || _selectedBlock.IsDummy)
                    {
                        // 대블럭 초기화
                        BlockList.ForEach(i => i.IsSelected = false);
                        IsDirtyBySelectedBlock = false;
                    }
                    else
                    {
                        // Only direct children of the chosen block become small blocks. If it has
                        // none, SelectedSmallBlock stays null and only the placeholder is listed.
                        var smallBlockList = _selectedBlock.ChildrenNodeItems.Cast<TreeViewItemByBlockInfoViewModel>();
                        if (!smallBlockList.IsNullOrEmpty())
                        {
                            SmallBlockList.AddRange(smallBlockList);
                            SelectedSmallBlock = dummyItemVm;
                        }
                    }
                }

                // Same summary as for districts, but the header is BlockTitle and names come from
                // BlockDisplayName. Example: two selected blocks give BlockTitle plus two names
                // and a count of 2.
                SelectedBlockListDisplayNameList.Clear();
                if (SelectedBlockList != null)
                {
                    var selectedBlockList = SelectedBlockList.Select(i => i.BlockDisplayName);
                    SelectedBlockListDisplayNameList.Add(BlockTitle);
                    SelectedBlockListDisplayNameList.AddRange(selectedBlockList);
                    SelectedBlockListDisplayName = selectedBlockList.AggregatedPrint();
                    SelectedBlockListCount = SelectedBlockList.Count();

                    if (!SelectedBlockList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedBlock = true;
                    }
                    else
                    {
                        IsDirtyBySelectedBlock = false;
                    }
                }
                else
                {
                    SelectedBlockListDisplayName = null;
                    SelectedBlockListCount = 0;

                    IsDirtyBySelectedBlock = false;
                }
            }
        }

        /// <summary>
        /// 사용여부(블럭)
        /// </summary>
        public bool IsDirtyBySelectedBlock
        {
            get => _isDirtyBySelectedBlock;
            set
            {
                // Mirrors the district flags, but the label and the reported name are BlockTitle
                // as it reads at the moment of the change.
                if (SetProperty(ref _isDirtyBySelectedBlock, value))
                {
                    var isDirty = false;
                    if (_isDirtyBySelectedBlock)
                    {
                        IsDirtyBySelectedBlockDisplayName = BlockTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedBlockDisplayName = null;
                        isDirty = false;
                    }

                    // Dirty 항목 업데이트
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, BlockTitle, 1);
                }
            }
        }

        /// <summary>
        /// 사용여부(DisplayName)
        /// </summary>
        public string IsDirtyBySelectedBlockDisplayName
        {
            get => _isDirtyBySelectedBlockDisplayName;
            set => SetProperty(ref _isDirtyBySelectedBlockDisplayName, value);
        }

        /// <summary>
        /// 선택한 블럭 Display Name 목록
        /// </summary>
        public List<string> SelectedBlockListDisplayNameList
        {
            // As with the district name lists, this list is refilled in place, so it must be
            // non-null before a block is selected.
            get => _selectedBlockListDisplayNameList;
            set => SetProperty(ref _selectedBlockListDisplayNameList, value);
        }

        /// <summary>
        /// 선택한 블럭 Display Name (/로 구분된 내용 표시)
        /// </summary>
        public string SelectedBlockListDisplayName
        {
            get => _selectedBlockListDisplayName;
            set => SetProperty(ref _selectedBlockListDisplayName, value);
        }

        /// <summary>
        /// 선택한 블럭 갯수
        /// </summary>
        public int SelectedBlockListCount
        {
            get => _selectedBlockListCount;
            set => SetProperty(ref _selectedBlockListCount, value);
        }

        /// <summary>
        /// 업데이트 여부(블럭)
        /// </summary>
        public bool IsDirtyUpdateBySelectedBlock
        {
            get => _isDirtyUpdateBySelectedBlock;
            set
            {
                // On a change from false to true, the first selected block is assigned to
                // SelectedBlock. If it differs from the current value, that setter rebuilds
                // SmallBlockList and resets SelectedSmallBlock, so an earlier small-block choice
                // is lost.
                if (SetProperty(ref _isDirtyUpdateBySelectedBlock,
                                 value) &&
                    _isDirtyUpdateBySelectedBlock)
                {
                    if (!BlockList.IsNullOrEmpty())
                    {
                        var item = BlockList.Where(i => i.IsSelected == true)?.FirstOrDefault();
                        if (item != null)
                        {
                            SelectedBlock = item;
                        }
                    }

                    SelectedBlockListDisplayNameList.Clear();
                    if (SelectedBlockList != null)
                    {
                        var selectedBlockList = SelectedBlockList.Select(i => i.BlockDisplayName);
                        SelectedBlockListDisplayNameList.Add(BlockTitle);
                        SelectedBlockListDisplayNameList.AddRange(selectedBlockList);
                        SelectedBlockListDisplayName = selectedBlockList.AggregatedPrint();
                        SelectedBlockListCount = SelectedBlockList.Count();

                        if (!SelectedBlockList.IsNullOrEmpty())
                        {
                            IsDirtyBySelectedBlock = true;
                        }
                        else
                        {
                            IsDirtyBySelectedBlock = false;
                        }
                    }
                    else
                    {
                        SelectedBlockListDisplayName = null;
                        SelectedBlockListCount = 0;

                        IsDirtyBySelectedBlock = false;
                    }
                }
            }
        }
        #endregion

        #region 소블럭
        /// <summary>
        /// 소블럭 타이틀
        /// </summary>
        public string SmallBlockTitle
        {
            get => _smallBlockTitle;
            set => SetProperty(ref _smallBlockTitle, value);
        }

        /// <summary>
        /// 소블럭 표시여부
        /// </summary>
        public bool IsSmallBlockVisible
        {
            get => _isSmallBlockVisible;
            set => SetProperty(ref _isSmallBlockVisible, value);
        }

        /// <summary>
        /// 소블럭 리스트
        /// </summary>
        public ObservableCollection<TreeViewItemByBlockInfoViewModel> SmallBlockList
        {
            get => _smallBlockList;
            set => SetProperty(ref _smallBlockList, value);
        }

        /// <summary>
        /// 선택된 소블럭 리스트
        /// </summary>
        public IEnumerable<BlockInfoDtoViewModel> SelectedSmallBlockList => SmallBlockList.Where(i => i.IsSelected == true).Select(i => i.Payload);

        /// <summary>
        /// 선택된 소블럭
        /// </summary>
        public TreeViewItemByBlockInfoViewModel SelectedSmallBlock
        {
            get => _selectedSmallBlock;
            set
            {
                // The display name is recomputed even when SetProperty reports no change. It
                // reflects every small block with IsSelected true, including the placeholder when
                // it is selected, not only the assigned item. Small blocks have no dirty flag and
                // make no UpdateFilterItemStatus call.
                SetProperty(ref _selectedSmallBlock, value);
                var selectedSmallBlockList = SelectedSmallBlockList.Select(i => i.BlockDisplayName);
                SelectedSmallBlockListDisplayName = selectedSmallBlockList.AggregatedPrint();
            }
        }

        /// <summary>
        /// 선택된 소블럭 Display Name (/로 구분된 내용 표시)
        /// </summary>
        public string SelectedSmallBlockListDisplayName
        {
            get => _selectedSmallBlockListDisplayName;
            set => SetProperty(ref _selectedSmallBlockListDisplayName, value);
        }
        #endregion

        #region 청구기준일
        /// <summary>
        /// 청구기준일 사용여부
        /// </summary>
        public bool UseChargeBaseDay
        {
            get => _useCharge;
            set
            {
                // Backed by _useCharge. Each real change copies the value into
                // IsDirtyByUseChargeBaseDay, so the two are equal after a set through this
                // property, though the dirty flag can also be set on its own.
                if (SetProperty(ref _useCharge, value))
                {
                    if (_useCharge)
                    {
                        IsDirtyByUseChargeBaseDay = true;
                    }
                    else
                    {
                        IsDirtyByUseChargeBaseDay = false;
                    }
                }
            }
        }

        /// <summary>
        /// 사용여부(청구기준일)
        /// </summary>
        public bool IsDirtyByUseChargeBaseDay
        {
            get => _isDirtyByUseChargeBaseDay;
            set
            {
                // Unlike the other flags, no display-name property is set here. The reported name
                // is ChargeBaseDayTitle, and the report is skipped while IsDirtyUpdateImplicitly
                // is true.
                if (SetProperty(ref _isDirtyByUseChargeBaseDay, value))
                {
                    var isDirty = false;
                    if (_isDirtyByUseChargeBaseDay)
                    {
                        isDirty = true;
                    }
                    else
                    {
                        isDirty = false;
                    }

                    // Dirty 항목 업데이트
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, ChargeBaseDayTitle, 1);
                }
            }
        }
        #endregion
    }
}
