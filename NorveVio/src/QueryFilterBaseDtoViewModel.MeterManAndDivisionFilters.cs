/*
 * Keeps the query-filter state for three groups, meter men, divisions with the meter men and
 * blocks under them, and legal or administrative districts, in sync with the tree views and the
 * filter summary. Each group follows the same pattern. A selection or "update" flag rebuilds a
 * display-name list made of CommTypeTitle followed by the chosen names, plus a joined display
 * string and a count, and then sets a dirty flag. The dirty flags report changes through
 * UpdateFilterItemStatus unless IsDirtyUpdateImplicitly is set. Choosing a division repopulates
 * BlockList and MeterManByDivisionList from that node's children, and those setters then pick a
 * default selection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FensaTia;
using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using FenteTro;

namespace NorveVio {
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel {
        //
        //	검침원
        //
        public string IsDirtyBySelectedMeterManDisplayName {
            get { return this._isDirtyBySelectedMeterManDisplayName; }
            set { SetProperty<string>(ref this._isDirtyBySelectedMeterManDisplayName, value); }
        }

        public List<string> SelectedMeterManListDisplayNameList {
            get { return this._selectedMeterManListDisplayNameList; }
            set { SetProperty<List<string>>(ref this._selectedMeterManListDisplayNameList, value); }
        }

        public string SelectedMeterManListDisplayName {
            get { return this._selectedMeterManListDisplayName; }
            set { SetProperty<string>(ref this._selectedMeterManListDisplayName, value); }
        }

        public int SelectedMeterManListCount {
            get { return this._selectedMeterManListCount; }
            set { SetProperty<int>(ref this._selectedMeterManListCount, value); }
        }

        /// <summary>
        /// Only a change to true does any work. Setting false just stores the flag, so to refresh
        /// again a caller must set it false and then true. The refresh makes the first list entry
        /// the SelectedMeterMan and rebuilds the summary. For example, with entries A and B the
        /// name list becomes [CommTypeTitle, A, B], the count is 2 and IsDirtyBySelectedMeterMan is
        /// true. With an empty list it becomes [CommTypeTitle] with count 0 and dirty false.
        /// </summary>
        public bool IsDirtyUpdateBySelectedMeterMan {
            get { return this._isDirtyUpdateBySelectedMeterMan; }
            set {
                if (!SetProperty<bool>(ref this._isDirtyUpdateBySelectedMeterMan, value)) {
                    return;
                }

                if (this._isDirtyUpdateBySelectedMeterMan) {
                    if (!this.SelectedMeterManList.IsNullOrEmpty()) {
                        MeterManInfoDtoViewModel? first = this.SelectedMeterManList.FirstOrDefault();
                        if (first != null) {
                            this.SelectedMeterMan = first;
                        }
                    }

                    // The display list is cleared and refilled in place rather than replaced, so
                    // this setter expects SelectedMeterManListDisplayNameList to be non-null
                    // already.
                    SelectedMeterManListDisplayNameList!.Clear();
                    if (this.SelectedMeterManList != null) {
                        // displayNameFor is a deferred query, so AddRange and AggregatedPrint each
                        // read SelectedMeterManList as it stands when they enumerate it.
                        var displayNameFor = this.SelectedMeterManList.Select(i => (i.MeterManDisplayName));
                        SelectedMeterManListDisplayNameList.Add(this.CommTypeTitle);
                        SelectedMeterManListDisplayNameList.AddRange(displayNameFor);
                        this.SelectedMeterManListDisplayName = displayNameFor.AggregatedPrint<string>(true, ",", 1, "항목");
                        this.SelectedMeterManListCount = this.SelectedMeterManList.Count();

                        if (!this.SelectedMeterManList.IsNullOrEmpty()) {
                            this.IsDirtyBySelectedMeterMan = true;
                        } else {
                            this.IsDirtyBySelectedMeterMan = false;
                        }
                    } else {
                        this.SelectedMeterManListDisplayName = null;
                        this.SelectedMeterManListCount = 0;
                        this.IsDirtyBySelectedMeterMan = false;
                    }
                }
            }
        }

        public ObservableCollection<TreeViewItemByMeterManInfoViewModel>? MeterManByDivisionList {
            get { return this._meterManByDivisionList; }
            set {
                // Only a real change of collection picks a default. An empty or null collection
                // clears SelectedMeterManByDivision, and any other collection selects its first
                // node, which runs that setter's reset and summary rebuild.
                if (SetProperty<ObservableCollection<TreeViewItemByMeterManInfoViewModel>>(ref this._meterManByDivisionList, value)) {
                    if (this._meterManByDivisionList.IsNullOrEmpty()) {
                        this.SelectedMeterManByDivision = null;
                        return;
                    }

                    this.SelectedMeterManByDivision = this._meterManByDivisionList.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Despite the name, this yields the checked nodes (IsChecked), not the selected ones. It
        /// is a lazy query over MeterManByDivisionList, so each enumeration sees the current flags.
        /// </summary>
        public IEnumerable<TreeViewItemByMeterManInfoViewModel>? SelectedMeterManByDivisionList {
            get {
                return this.MeterManByDivisionList.Where(i => (i.IsChecked));
            }
        }

        /// <summary>
        /// TreeView는 양방향바인딩 설정이 안되서 꼼수를 부림.
        /// </summary>
        public TreeViewItemByMeterManInfoViewModel? SelectedMeterManByDivision {
            get { return this._selectedMeterManByDivision; }
            set {
                // On a real change, every checked node has IsSelected cleared and the dirty flag
                // is reset to false. The summary rebuild below then sets the flag true again if
                // any node is still checked. With IsDirtyUpdateImplicitly false, a dirty flag that
                // was already true therefore reports false and then true through
                // UpdateFilterItemStatus.
                if (SetProperty<TreeViewItemByMeterManInfoViewModel?>(ref this._selectedMeterManByDivision, value)) {
                    //  선택을 풀어주는 꼼수
                    this.SelectedMeterManByDivisionList?.ForEach(i => {
                        i.IsSelected = false;
                    });
                    //  변경필터UI(apply) 로직 처리함으로 커버.
                    this.IsDirtyBySelectedMeterManByDivision = false;
                }

                // The summary rebuild runs on every assignment, including one with the same value,
                // so re-assigning the current node recomputes the names and the count from the
                // latest IsChecked flags.
                SelectedMeterManByDivisionListDisplayNameList!.Clear();
                if (this.SelectedMeterManByDivisionList != null) {
                    // Names come from the checked nodes' DisplayName. For example, two checked
                    // nodes X and Y give [CommTypeTitle, X, Y], a count of 2 and a dirty flag of
                    // true.
                    var displayNameFor = this.SelectedMeterManByDivisionList.Select(i => (i.DisplayName));
                    SelectedMeterManByDivisionListDisplayNameList.Add(this.CommTypeTitle);
                    SelectedMeterManByDivisionListDisplayNameList.AddRange(displayNameFor);
                    this.SelectedMeterManByDivisionListDisplayName = displayNameFor.AggregatedPrint<string>(true, ",", 1, "항목");
                    this.SelectedMeterManByDivisionListCount = this.SelectedMeterManByDivisionList.Count();

                    if (!this.SelectedMeterManByDivisionList.IsNullOrEmpty()) {
                        this.IsDirtyBySelectedMeterManByDivision = true;
                    } else {
                        this.IsDirtyBySelectedMeterManByDivision = false;
                    }
                } else {
                    this.SelectedMeterManByDivisionListDisplayName = null;
                    this.SelectedMeterManByDivisionListCount = 0;
                    this.IsDirtyBySelectedMeterManByDivision = false;
                }
            }
        }

        public bool IsDirtyBySelectedMeterManByDivision {
            get { return this._isDirtyBySelectedMeterManByDivision; }
            set {
                // Reacts only to a real change. True shows MeterManTitle as the dirty label and
                // false clears it. The status is pushed to UpdateFilterItemStatus with the title
                // and 1 unless the change is marked implicit.
                if (SetProperty<bool>(ref this._isDirtyBySelectedMeterManByDivision, value)) {
                    bool isSelected = false;
                    if (this._isDirtyBySelectedMeterManByDivision) {
                        IsDirtyBySelectedMeterManByDivisionDisplayName = this.MeterManTitle;
                        isSelected = true;
                    } else {
                        IsDirtyBySelectedMeterManByDivisionDisplayName = null;
                        isSelected = false;
                    }

                    if (!this.IsDirtyUpdateImplicitly) {
                        UpdateFilterItemStatus(isSelected, this.MeterManTitle, 1);
                    }
                }
            }
        }

        public string IsDirtyBySelectedMeterManByDivisionDisplayName {
            get { return this._isDirtyBySelectedMeterManByDivisionDisplayName; }
            set { SetProperty<string>(ref this._isDirtyBySelectedMeterManByDivisionDisplayName, value); }
        }

        public List<string> SelectedMeterManByDivisionListDisplayNameList {
            get { return this._selectedMeterManByDivisionListDisplayNameList; }
            set { SetProperty<List<string>>(ref this._selectedMeterManByDivisionListDisplayNameList, value); }
        }

        public string SelectedMeterManByDivisionListDisplayName {
            get { return this._selectedMeterManByDivisionListDisplayName; }
            set { SetProperty<string>(ref this._selectedMeterManByDivisionListDisplayName, value); }
        }

        public int SelectedMeterManByDivisionListCount {
            get { return this._selectedMeterManByDivisionListCount; }
            set { SetProperty<int>(ref this._selectedMeterManByDivisionListCount, value); }
        }

        public bool IsDirtyUpdateBySelectedMeterManByDivision {
            get { return this._isDirtyUpdateBySelectedMeterManByDivision; }
            set {
                // As with the other update flags, only a transition to true triggers the refresh,
                // so a caller must set it false first to refresh again.
                if (!SetProperty<bool>(ref this._isDirtyUpdateBySelectedMeterManByDivision, value)) {
                    return;
                }

                if (this._isDirtyUpdateBySelectedMeterManByDivision) {
                    //  꼼수
                    if (!this.MeterManByDivisionList.IsNullOrEmpty()) {
                        // The first checked node is preferred and the first IsSelected node is the
                        // fallback. Assigning it runs the SelectedMeterManByDivision setter, which
                        // clears IsSelected on the checked nodes before the summary below is
                        // rebuilt. If neither kind of node exists, the current selection is kept.
                        TreeViewItemByMeterManInfoViewModel? first = this.MeterManByDivisionList.Where(i => (i.IsChecked)).FirstOrDefault();
                        if (first != null) {
                            SelectedMeterManByDivision = first;	// 벡엔드 지명서버와 첫 동질화
                        }else {
                            first = this.MeterManByDivisionList.Where(i => (i.IsSelected)).FirstOrDefault();
                            if (first != null) {
                                SelectedMeterManByDivision = first;	// 벡엔드 지명서버와 첫 동질화
                            }
                        }
                    }

                    // This rebuild repeats the one done inside the SelectedMeterManByDivision
                    // setter. It also covers the case where no node was found and that setter did
                    // not run.
                    SelectedMeterManByDivisionListDisplayNameList!.Clear();
                    if (this.SelectedMeterManByDivisionList != null) {
                        var displayNameFor = this.SelectedMeterManByDivisionList.Select(i => (i.DisplayName));
                        SelectedMeterManByDivisionListDisplayNameList.Add(this.CommTypeTitle);
                        SelectedMeterManByDivisionListDisplayNameList.AddRange(displayNameFor);
                        this.SelectedMeterManByDivisionListDisplayName = displayNameFor.AggregatedPrint<string>(true, ",", 1, "항목");
                        this.SelectedMeterManByDivisionListCount = this.SelectedMeterManByDivisionList.Count();

                        if (!this.SelectedMeterManByDivisionList.IsNullOrEmpty()) {
                            this.IsDirtyBySelectedMeterManByDivision = true;
                        } else {
                            this.IsDirtyBySelectedMeterManByDivision = false;
                        }
                    } else {
                        this.SelectedMeterManByDivisionListDisplayName = null;
                        this.SelectedMeterManByDivisionListCount = 0;
                        this.IsDirtyBySelectedMeterManByDivision = false;
                    }
                }
            }
        }

        //
        //	읍면동
        //
        public bool IsDivisionVisible {
            get { return this._isDivisionVisible; }
            set { SetProperty(ref this._isDivisionVisible, value); }
        }

        public string? DivisionTitle {
            get { return this._divisionTitle; }
            set { SetProperty(ref this._divisionTitle, value); }
        }

        public ObservableCollection<TreeViewItemByDivisionInfoViewModel>? DivisionList {
            get { return this._divisionList; }
            set { SetProperty(ref this._divisionList, value); }
        }

        /// <summary>
        /// Projects the Payload of each DivisionList node whose IsSelected is true. It is lazy, so
        /// the result tracks the tree's flags at the moment of enumeration.
        /// </summary>
        public IEnumerable<DivisionInfoDtoViewModel>? SelectedDivisionList {
            get {
                return this.DivisionList
                    .Where(i => (i.IsSelected))
                    .Select(i => (i.Payload));
            }
        }

        /// <summary>
        /// TreeView는 양방향바인딩 설정이 안되서 꼼수를 부림.
        /// </summary>
        public TreeViewItemByDivisionInfoViewModel? SelectedDidivison {
            get { return this._selectedDidivison; }
            set {
                // Everything below runs only when a different node is assigned. The block
                // selection is dropped first, so a block chosen under the previous division cannot
                // survive the switch.
                if (SetProperty<TreeViewItemByDivisionInfoViewModel?>(ref this._selectedDidivison, value)) {
                    // 블록관련 영역
                    {
                        this.SelectedBlock = null;

                        // "-----" is the placeholder text that the condition below treats as "no
                        // real division". This node is added so BlockList is never left empty.
                        TreeViewItemByBlockInfoViewModel existOnlyOne = new TreeViewItemByBlockInfoViewModel(null, null, "-----", false, false, false, false, null);

                        // The current meter-man collection is emptied in place first. If the new
                        // division has no meter-man children, this emptied collection remains as
                        // the list.
                        this.MeterManByDivisionList.Clear();
                        // A real division is a non-null, non-dummy node whose DisplayName is not
                        // the placeholder text. Its children are split by type into blocks and
                        // meter men.
                        if (this._selectedDidivison != null && !this._selectedDidivison.IsDummy && this._selectedDidivison.DisplayName != "-----") {
                            IEnumerable<TreeViewItemByBlockInfoViewModel> blockItems = this._selectedDidivison.ChildrenNodeItems.OfType<TreeViewItemByBlockInfoViewModel>();
                            this.BlockList.Clear();
                            // When the division has no block children, BlockList holds only the
                            // placeholder.
                            if (!blockItems.IsNullOrEmpty()) {
                                this.BlockList.AddRange(blockItems);
                            }else {
                                this.BlockList.Add(existOnlyOne);
                            }
                            IEnumerable<TreeViewItemByMeterManInfoViewModel> meterMans = this._selectedDidivison.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                            if (!meterMans.IsNullOrEmpty()) {
                                // A new collection instance is assigned so that the
                                // MeterManByDivisionList setter fires and selects the first meter
                                // man under this division.
                                this.MeterManByDivisionList = new ObservableCollection<TreeViewItemByMeterManInfoViewModel>(meterMans);
                            } else {
                                this.SelectedMeterManByDivision = null;
                            }
                        } else {
                            // For a dummy node, all block and division selections are cleared and
                            // the division dirty flag is reset. Together they restore the
                            // unfiltered state.
                            if (this._selectedDidivison != null && this._selectedDidivison.IsDummy) {
                                this.BlockList.ForEach(i => i.IsSelected = false);
                                this.DivisionList.ForEach(i => i.IsSelected = false);
                                this.IsDirtyBySelectedDivision = false;
                            }
                            // For null, dummy or placeholder nodes, the block list becomes the
                            // placeholder followed by the full BlockListSource.
                            this.BlockList.Clear();
                            this.BlockList.Add(existOnlyOne);
                            if (!this.BlockListSource.IsNullOrEmpty()) {
                                this.BlockList.AddRange(this.BlockListSource);
                            }
                            this.SelectedMeterManByDivision = null;
                        }
                    }

                    // The division summary is rebuilt after the tree is repopulated. After a dummy
                    // reset no division is selected, so this yields [CommTypeTitle], a count of 0
                    // and a dirty flag of false.
                    SelectedDivisionListDisplayNameList!.Clear();
                    if (this.SelectedDivisionList != null) {
                        var displayNameFor = this.SelectedDivisionList.Select(i => (i.DivisionName));
                        SelectedDivisionListDisplayNameList.Add(this.CommTypeTitle);
                        SelectedDivisionListDisplayNameList.AddRange(displayNameFor);
                        this.SelectedDivisionListDisplayName = displayNameFor.AggregatedPrint<string>(true, ",", 1, "항목");
                        this.SelectedDivisionListCount = this.SelectedDivisionList.Count();

                        if (!this.SelectedDivisionList.IsNullOrEmpty()) {
                            this.IsDirtyBySelectedDivision = true;
                        } else {
                            this.IsDirtyBySelectedDivision = false;
                        }
                    } else {
                        this.SelectedDivisionListDisplayName = null;
                        this.SelectedDivisionListCount = 0;
                        this.IsDirtyBySelectedDivision = false;
                    }
                }
            }
        }

        public bool IsDirtyBySelectedDivision {
            get { return this._isDirtyBySelectedDivision; }
            set {
                // Mirrors the meter-man dirty flag. DivisionTitle is used both as the dirty label
                // and as the item name passed to UpdateFilterItemStatus.
                if (SetProperty<bool>(ref this._isDirtyBySelectedDivision, value)) {
                    bool isSelected = false;
                    if (this._isDirtyBySelectedDivision) {
                        IsDirtyBySelectedDivisionDisplayName = this.DivisionTitle;
                        isSelected = true;
                    } else {
                        IsDirtyBySelectedDivisionDisplayName = null;
                        isSelected = false;
                    }
                    if (!this.IsDirtyUpdateImplicitly) {
                        UpdateFilterItemStatus(isSelected, this.DivisionTitle, 1);
                    }
                }
            }
        }

        public string IsDirtyBySelectedDivisionDisplayName {
            get { return this._isDirtyBySelectedDivisionDisplayName; }
            set { SetProperty<string>(ref this._isDirtyBySelectedDivisionDisplayName, value); }
        }

        public List<string> SelectedDivisionListDisplayNameList {
            get { return this._selectedDivisionListDisplayNameList; }
            set { SetProperty<List<string>>(ref this._selectedDivisionListDisplayNameList, value); }
        }

        public string SelectedDivisionListDisplayName {
            get { return this._selectedDivisionListDisplayName; }
            set { SetProperty<string>(ref this._selectedDivisionListDisplayName, value); }
        }

        public int SelectedDivisionListCount {
            get { return this._selectedDivisionListCount; }
            set { SetProperty<int>(ref this._selectedDivisionListCount, value); }
        }

        public bool IsDirtyUpdateBySelectedDivision {
            get { return this._isDirtyUpdateBySelectedDivision; }
            set {
                // A transition to true rebuilds the division summary from the current IsSelected
                // flags without touching the block or meter-man lists. Setting false only stores
                // the flag.
                if (!SetProperty<bool>(ref this._isDirtyUpdateBySelectedDivision, value)) {
                    return;
                }

                if (this._isDirtyUpdateBySelectedDivision) {
                    SelectedDivisionListDisplayNameList!.Clear();
                    if (this.SelectedDivisionList != null) {
                        // DivisionName is read from each selected node's Payload. For example,
                        // selected payloads P and Q give [CommTypeTitle, P, Q], a count of 2 and a
                        // dirty flag of true.
                        var displayNameFor = this.SelectedDivisionList.Select(i => (i.DivisionName));
                        SelectedDivisionListDisplayNameList.Add(this.CommTypeTitle);
                        SelectedDivisionListDisplayNameList.AddRange(displayNameFor);
                        this.SelectedDivisionListDisplayName = displayNameFor.AggregatedPrint<string>(true, ",", 1, "항목");
                        this.SelectedDivisionListCount = this.SelectedDivisionList.Count();

                        if (!this.SelectedDivisionList.IsNullOrEmpty()) {
                            this.IsDirtyBySelectedDivision = true;
                        } else {
                            this.IsDirtyBySelectedDivision = false;
                        }
                    } else {
                        this.SelectedDivisionListDisplayName = null;
                        this.SelectedDivisionListCount = 0;
                        this.IsDirtyBySelectedDivision = false;
                    }
                }
            }
        }


        //
        //	행정동/법정동
        //
        public string DistrictTitle {
            get { return this._districtTitle; }
            set {
                SetProperty<string>(ref this._districtTitle, value);
            }
        }

        public bool IsLegalDistrict {
            get { return this._isLegalDistrict; }
            set {
                // A real toggle rebuilds both district lists from the legal or the administrative
                // sources. Each list starts with the same placeholder instance, followed by the
                // source entries.
                if (SetProperty<bool>(ref this._isLegalDistrict, value)) {
                    this.DistrictUpperList.Clear();
                    this.DistrictLowerList.Clear();
                    var existOnlyOne = new TreeViewItemByDistrictInfoViewModel(null, null, "-----", false, false, true, false, null);
                    if (this._isLegalDistrict) {
                        this.DistrictUpperList.Add(existOnlyOne);
                        this.DistrictUpperList.AddRange(this.DistrictUpperListByLegalSource);

                        this.DistrictLowerList.Add(existOnlyOne);
                        this.DistrictLowerList.AddRange(this.DistrictLowerListByLegalSource);
                    } else {
                        this.DistrictUpperList.Add(existOnlyOne);
                        this.DistrictUpperList.AddRange(this.DistrictUpperListByAdminSource);

                        this.DistrictLowerList.Add(existOnlyOne);
                        this.DistrictLowerList.AddRange(this.DistrictLowerListByAdminSource);
                    }

                    // The first upper entry is always the placeholder added above, so switching
                    // modes resets the upper-district selection to "-----".
                    this.SelectedDistrictUpper = this.DistrictUpperList.FirstOrDefault();
                }
            }
        }

        public bool IsLegalDistrictEnabled {
            get { return this._isLegalDistrictEnabled; }
            set { SetProperty<bool>(ref this._isLegalDistrictEnabled, value); }
        }

        public ObservableCollection<TreeViewItemByDistrictInfoViewModel>? DistrictUpperList {
            get { return this._districtUpperList; }
            set { SetProperty(ref this._districtUpperList, value); }
        }

        /// <summary>
        /// Yields the Payload of each upper-district node whose IsSelected is true, evaluated
        /// lazily against the current DistrictUpperList.
        /// </summary>
        public IEnumerable<LocGovCodeInfoDtoViewModel>? SelectedDistrictUpperList {
            get {
                return this.DistrictUpperList
                    .Where(i => (i.IsSelected))
                    .Select(i => (i.Payload));
            }
        }
    }
}
