/*
 * Holds the filter state for meter unit types, meter categories, caliber types and valve states on
 * the shared view model. Each group has a backing list whose items carry IsSelected, a live query
 * of the selected items, and a summary built from that query: a display-name list headed by the
 * group title, a joined display string, a count and a dirty flag. Picking an entry, firing a
 * one-shot update trigger or flipping a select-only toggle rebuilds that summary in place and sets
 * the dirty flag to whether anything is selected. On a real change, each dirty flag fills its
 * display name with the group title and reports the new state through UpdateFilterItemStatus
 * unless IsDirtyUpdateImplicitly is set.
 */
using LanvoRix;
using FenteTro;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Dirty flag for the unit-type filter. The body runs only when SetProperty reports a new
        /// value, so setting true twice reports once. On a change it copies MeterUnitTypeTitle into
        /// the display-name property, or null when clearing, and passes the same state on.
        /// </summary>
        public bool IsDirtyBySelectedMeterUnitType
        {
            get => _isDirtyBySelectedMeterUnitType;
            set
            {
                if( SetProperty( ref _isDirtyBySelectedMeterUnitType, value ) )
                {
                    bool isDirty = false;
                    if( _isDirtyBySelectedMeterUnitType )
                    {
                        IsDirtyBySelectedMeterUnitTypeDisplayName = MeterUnitTypeTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedMeterUnitTypeDisplayName = null;
                        isDirty = false;
                    }

                    // Explicitly 
                    if( !IsDirtyUpdateImplicitly )
                    {
                        // While IsDirtyUpdateImplicitly is true, the flag and its display name
                        // still change but UpdateFilterItemStatus is not called. Otherwise the
                        // group title is passed along with the new state.
                        UpdateFilterItemStatus( isDirty, MeterUnitTypeTitle );
                    }
                }
            }
        }
        /// <summary>
        /// Holds MeterUnitTypeTitle while the unit-type filter is dirty and null otherwise; in this
        /// file only the dirty flag's setter writes it.
        /// </summary>
        public string IsDirtyBySelectedMeterUnitTypeDisplayName
        {
            get => _isDirtyBySelectedMeterUnitTypeDisplayName;
            set => SetProperty( ref _isDirtyBySelectedMeterUnitTypeDisplayName, value );
        }

        /// <summary>
        /// The selection handlers rebuild this list in place with Clear, Add and AddRange instead
        /// of reassigning it, so this setter does not run during those rebuilds. The list must
        /// already exist before any rebuild. Element 0 is the group title and the rest are the
        /// selected display names in list order.
        /// </summary>
        public List<string> SelectedMeterUnitTypeListDisplayNameList
        {
            get => _selectedMeterUnitTypeListDisplayNameList;
            set => SetProperty( ref _selectedMeterUnitTypeListDisplayNameList, value );
        }

        /// <summary>
        /// Joined form of the selected unit-type display names as produced by AggregatedPrint; it
        /// is set to null on the branch where the selection query is null.
        /// </summary>
        public string SelectedMeterUnitTypeListDisplayName
        {
            get => _selectedMeterUnitTypeListDisplayName;
            set => SetProperty( ref _selectedMeterUnitTypeListDisplayName, value );
        }
        /// <summary>
        /// Number of selected unit types at the last rebuild, for example 3 when three items have
        /// IsSelected true. It is a stored snapshot and is not recomputed on read.
        /// </summary>
        public int SelectedMeterUnitTypeListCount
        {
            get => _selectedMeterUnitTypeListCount;
            set => SetProperty( ref _selectedMeterUnitTypeListCount, value );
        }

        /// <summary>
        /// 미터기 단위 타입 업데이트 여부
        /// </summary>
        public bool IsDirtyUpdateBySelectedMeterUnitType
        {
            get => _isDirtyUpdateBySelectedMeterUnitType;
            set
            {
                // Acts only on a change to true. Setting true while it is already true does
                // nothing, so a caller must set it back to false before it can fire again. Setting
                // it to false just stores the value.
                if( SetProperty( ref _isDirtyUpdateBySelectedMeterUnitType, value ) && _isDirtyUpdateBySelectedMeterUnitType )
                {
                    if( !SelectedMeterUnitTypeList.IsNullOrEmpty() )
                    {
                        // The first selected item in list order becomes SelectedMeterUnitType.
                        // When nothing is selected, the current SelectedMeterUnitType is left
                        // unchanged.
                        var item = SelectedMeterUnitTypeList.FirstOrDefault();
                        if( item != null ) SelectedMeterUnitType = item;
                    }


                    SelectedMeterUnitTypeListDisplayNameList.Clear( );
                    if( SelectedMeterUnitTypeList != null )
                    {
                        // The query is deferred, so MstDisplayName is read when AddRange and
                        // AggregatedPrint enumerate it, and each of those re-evaluates
                        // SelectedMeterUnitTypeList. Example: with items A and C selected, the
                        // name list becomes [MeterUnitTypeTitle, A, C] and the count becomes 2.
                        var MeterUnitTypeDisplayList = SelectedMeterUnitTypeList.Select( i => i.MstDisplayName );

                        SelectedMeterUnitTypeListDisplayNameList.Add( MeterUnitTypeTitle );
                        SelectedMeterUnitTypeListDisplayNameList.AddRange( MeterUnitTypeDisplayList );

                        SelectedMeterUnitTypeListDisplayName = MeterUnitTypeDisplayList.AggregatedPrint();
                        SelectedMeterUnitTypeListCount       = SelectedMeterUnitTypeList.Count();

                        // The dirty flag follows whether anything is selected, so an empty
                        // selection clears both the flag and its display name.
                        if( !SelectedMeterUnitTypeList.IsNullOrEmpty() )  IsDirtyBySelectedMeterUnitType = true;
                        else                                              IsDirtyBySelectedMeterUnitType = false;
                    }
                    else
                    {
                        SelectedMeterUnitTypeListDisplayName = null;
                        SelectedMeterUnitTypeListCount       = 0;

                        IsDirtyBySelectedMeterUnitType       = false;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the non-smart unit types the selection. True selects every item whose
        /// IsSmartMeterUnitType is false and deselects the smart ones. False deselects the
        /// non-smart ones and leaves smart items as they were.
        /// </summary>
        public bool IsNotSmartMeterUnitTypeOnly
        {
            get => _isNotSmartMeterUnitTypeOnly;
            set
            {
                if( SetProperty( ref _isNotSmartMeterUnitTypeOnly, value ) )
                {
                    var eMeterUnitType = CommonCodeInnerType.Meter;

                    UtilExtensions.GetDisplayAttributeInfo( eMeterUnitType, DisplayAttrType.NAME );

                    // This loop only changes IsSelected and the summary. Unlike
                    // IsSmartMeterUnitTypeOnly, this toggle never assigns SelectedMeterUnitType.
                    foreach( var i in MeterUnitTypeList )
                    {
                        if( i.IsSmartMeterUnitType == false )
                            i.IsSelected = _isNotSmartMeterUnitTypeOnly;
                        else
                        {
                            if( _isNotSmartMeterUnitTypeOnly )
                                i.IsSelected = false;
                        }

                        // The rebuild sits inside the loop, so it runs once per item. Each pass
                        // reads the selection as it stands after that item changed, and the last
                        // pass leaves the summary matching the whole list. An empty
                        // MeterUnitTypeList skips the rebuild entirely.
                        SelectedMeterUnitTypeListDisplayNameList.Clear( );
                        if( SelectedMeterUnitTypeList != null )
                        {
                            var MeterUnitTypeDisplayList = SelectedMeterUnitTypeList.Select( i => i.MstDisplayName );

                            SelectedMeterUnitTypeListDisplayNameList.Add( MeterUnitTypeTitle );
                            SelectedMeterUnitTypeListDisplayNameList.AddRange( MeterUnitTypeDisplayList );

                            SelectedMeterUnitTypeListDisplayName = MeterUnitTypeDisplayList.AggregatedPrint( );
                            SelectedMeterUnitTypeListCount       = SelectedMeterUnitTypeList.Count( );

                            // Each pass may flip the dirty flag, so UpdateFilterItemStatus can be
                            // reported more than once during a single toggle if the selection goes
                            // from empty to non-empty partway through.
                            if( !SelectedMeterUnitTypeList.IsNullOrEmpty( ) ) IsDirtyBySelectedMeterUnitType = true;
                            else                                              IsDirtyBySelectedMeterUnitType = false;
                        }
                        else
                        {
                            SelectedMeterUnitTypeListDisplayName = null;
                            SelectedMeterUnitTypeListCount       = 0;

                            IsDirtyBySelectedMeterUnitType       = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 스마트 미터 단위 타입만 표시
        /// </summary>
        public bool IsSmartMeterUnitTypeOnly
        {
            get => _isSmartMeterUnitTypeOnly;
            set
            {
                // Counterpart of IsNotSmartMeterUnitTypeOnly for smart items. True selects exactly
                // the smart types and deselects the rest. False deselects the smart types and
                // keeps the others as they were.
                if( SetProperty( ref _isSmartMeterUnitTypeOnly, value ) )
                {
                    foreach( var i in MeterUnitTypeList )
                    {
                        if( i.IsSmartMeterUnitType == true )
                            i.IsSelected = _isSmartMeterUnitTypeOnly;
                        else
                        {
                            if( _isSmartMeterUnitTypeOnly )
                                i.IsSelected = false;
                        }

                        // Rebuilt after each item, as in the non-smart toggle. With an empty
                        // MeterUnitTypeList nothing below runs, and SelectedMeterUnitType keeps
                        // its value.
                        SelectedMeterUnitTypeListDisplayNameList.Clear( );
                        if( SelectedMeterUnitTypeList != null )
                        {
                            var MeterUnitTypeDisplayList = SelectedMeterUnitTypeList.Select( i => i.MstDisplayName );

                            SelectedMeterUnitTypeListDisplayNameList.Add( MeterUnitTypeTitle );
                            SelectedMeterUnitTypeListDisplayNameList.AddRange( MeterUnitTypeDisplayList );

                            SelectedMeterUnitTypeListDisplayName = MeterUnitTypeDisplayList.AggregatedPrint( );
                            SelectedMeterUnitTypeListCount       = SelectedMeterUnitTypeList.Count( );

                            if( !SelectedMeterUnitTypeList.IsNullOrEmpty( ) )
                            {
                                IsDirtyBySelectedMeterUnitType = true;

                                // Picks the first selected item in list order. Right after the
                                // toggle is turned on, that is the first smart type whose flag has
                                // been set by this pass.
                                SelectedMeterUnitType = MeterUnitTypeList.Where( c => c.IsSelected == true ).FirstOrDefault( );
                            }
                            else
                            {
                                IsDirtyBySelectedMeterUnitType = false;

                                // With nothing selected, the single selection is cleared so it
                                // does not keep pointing at an item that is no longer selected.
                                SelectedMeterUnitType          = null;
                            }
                        }
                        else
                        {
                            SelectedMeterUnitTypeListDisplayName = null;
                            SelectedMeterUnitTypeListCount       = 0;

                            IsDirtyBySelectedMeterUnitType       = false;
                        }
                    }
                }
            }
        }

        // 미터기 분류
        public string MeterCategoryTitle
        {
            // Group title. It heads the display-name list, fills the dirty display name and is
            // passed to UpdateFilterItemStatus, so it should be set before selections change.
            get => _meterCategoryTitle;
            set => SetProperty( ref _meterCategoryTitle, value );
        }
        /// <summary>
        /// Backing list of category items. SelectedMeterCategoryList filters it, and the -----
        /// entry handled in SelectedMeterCategory is one of its items.
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterCategoryList
        {
            get => _meterCategoryTypeList;
            set => SetProperty( ref _meterCategoryTypeList, value );
        }
        public IEnumerable<CommonCodeInfoDtoViewModel> SelectedMeterCategoryList
        {
            // Live query over MeterCategoryList. Each read re-runs the Where, so it reflects the
            // current IsSelected flags with no caching. MeterCategoryList must be non-null when
            // this is read, or Where throws.
            get => MeterCategoryList.Where( i => i.IsSelected == true );
        }
        public CommonCodeInfoDtoViewModel SelectedMeterCategory
        {
            get => _selectedMeterCategory;
            set
            {
                // The ----- check runs only when the value actually changes and is non-null. The
                // rebuild below runs on every set, including reassigning the same item or null, so
                // any assignment refreshes the summary.
                if( SetProperty( ref _selectedMeterCategory, value ) && _selectedMeterCategory != null )
                {
                    // A "-----" entry that also has CommonIndex.NONE acts as a "clear all" choice.
                    // Picking it deselects every category, so the rebuild that follows yields
                    // count 0 and clears the dirty flag.
                    if( _selectedMeterCategory.MstIndex == CommonIndex.NONE && _selectedMeterCategory.MstName == "-----" )
                        MeterCategoryList.ForEach( i => i.IsSelected = false );
                }

                // Example: categories X and Y selected gives [MeterCategoryTitle, X, Y], count 2
                // and dirty true. After the ----- entry is chosen, the list holds only the title
                // and the count is 0.
                SelectedMeterCategoryListDisplayNameList.Clear( );
                if( SelectedMeterCategoryList != null )
                {
                    var MeterCategoryTypeDisplayList = SelectedMeterCategoryList.Select( i => i.MstDisplayName );

                    SelectedMeterCategoryListDisplayNameList.Add( MeterCategoryTitle );
                    SelectedMeterCategoryListDisplayNameList.AddRange( MeterCategoryTypeDisplayList );

                    SelectedMeterCategoryListDisplayName = MeterCategoryTypeDisplayList.AggregatedPrint( );
                    SelectedMeterCategoryListCount       = SelectedMeterCategoryList.Count( );

                    if( !SelectedMeterCategoryList.IsNullOrEmpty( ) ) IsDirtyBySelectedMeterCategory = true;
                    else                                              IsDirtyBySelectedMeterCategory = false;
                }
                else
                {
                    SelectedMeterCategoryListDisplayName = null;
                    SelectedMeterCategoryListCount       = 0;

                    IsDirtyBySelectedMeterCategory       = false;
                }
            }
        }


        /// <summary>
        /// Same pattern as the unit-type dirty flag, using MeterCategoryTitle both as the display
        /// name and as the title passed to UpdateFilterItemStatus.
        /// </summary>
        public bool IsDirtyBySelectedMeterCategory
        {
            get => _isDirtyBySelectedMeterCategory;
            set
            {
                if( SetProperty( ref _isDirtyBySelectedMeterCategory, value ) )
                {
                    bool isDirty = false;
                    if( _isDirtyBySelectedMeterCategory )
                    {
                        IsDirtyBySelectedMeterCategoryDisplayName = MeterCategoryTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedMeterCategoryDisplayName = null;
                        isDirty = false;
                    }

                    // Explicitly 
                    if( !IsDirtyUpdateImplicitly )
                    {
                        UpdateFilterItemStatus( isDirty, MeterCategoryTitle );
                    }
                }
            }
        }
        /// <summary>
        /// MeterCategoryTitle while the category filter is dirty, otherwise null.
        /// </summary>
        public string IsDirtyBySelectedMeterCategoryDisplayName
        {
            get => _isDirtyBySelectedMeterCategoryDisplayName;
            set => SetProperty( ref _isDirtyBySelectedMeterCategoryDisplayName, value );
        }

        /// <summary>
        /// Title first, then the selected category display names. SelectedMeterCategory and
        /// IsDirtyUpdateBySelectedMeterCategory clear and refill it in place, so it must be created
        /// before either runs.
        /// </summary>
        public List<string> SelectedMeterCategoryListDisplayNameList
        {
            get => _selectedMeterCategoryListDisplayNameList;
            set => SetProperty( ref _selectedMeterCategoryListDisplayNameList, value );
        }
        public string SelectedMeterCategoryListDisplayName
        {
            get => _selectedMeterCategoryListDisplayName;
            set => SetProperty( ref _selectedMeterCategoryListDisplayName, value );
        }
        /// <summary>
        /// Snapshot count of selected categories from the last rebuild.
        /// </summary>
        public int SelectedMeterCategoryListCount
        {
            get => _selectedMeterCategoryListCount;
            set => SetProperty( ref _selectedMeterCategoryListCount, value );
        }

        public bool IsDirtyUpdateBySelectedMeterCategory
        {
            get => _isDirtyUpdateBySelectedMeterCategory;
            set
            {
                // One-shot trigger: only a change to true does any work, so it must be reset to
                // false before it can fire again.
                if( SetProperty( ref _isDirtyUpdateBySelectedMeterCategory, value ) && _isDirtyUpdateBySelectedMeterCategory )
                {
                    if( !SelectedMeterCategoryList.IsNullOrEmpty( ) )
                    {
                        var item = SelectedMeterCategoryList.FirstOrDefault( );
                        // Goes through the SelectedMeterCategory setter, which already rebuilds
                        // the summary. The rebuild below repeats it with the same result, and it
                        // also covers an empty selection, where that setter is never called.
                        if( item != null ) SelectedMeterCategory = item;
                    }


                    SelectedMeterCategoryListDisplayNameList.Clear( );
                    if( SelectedMeterCategoryList != null )
                    {
                        var MeterCategoryTypeDisplayList = SelectedMeterCategoryList.Select( i => i.MstDisplayName );

                        SelectedMeterCategoryListDisplayNameList.Add( MeterCategoryTitle );
                        SelectedMeterCategoryListDisplayNameList.AddRange( MeterCategoryTypeDisplayList );

                        SelectedMeterCategoryListDisplayName = MeterCategoryTypeDisplayList.AggregatedPrint( );
                        SelectedMeterCategoryListCount       = SelectedMeterCategoryList.Count( );

                        if( !SelectedMeterCategoryList.IsNullOrEmpty( ) ) IsDirtyBySelectedMeterCategory = true;
                        else                                              IsDirtyBySelectedMeterCategory = false;
                    }
                    else
                    {
                        SelectedMeterCategoryListDisplayName = null;
                        SelectedMeterCategoryListCount       = 0;

                        IsDirtyBySelectedMeterCategory       = false;
                    }
                }
            }
        }

        // 미터기 구경 타입
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty( ref _caliberTypeTitle, value );
        }
        /// <summary>
        /// Caliber items carry MeterCaliberName and MeterCaliberType instead of the common-code
        /// fields, so display names and the ----- check use MeterCaliberName.
        /// </summary>
        public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList
        {
            get => _caliberTypeList;
            set => SetProperty( ref _caliberTypeList, value );
        }
        public IEnumerable<MeterCaliberInfoDtoViewModel> SelectedCaliberTypeList
        {
            // Live query over CaliberTypeList, re-evaluated on every read. CaliberTypeList must be
            // non-null when this is read.
            get => CaliberTypeList.Where( i => i.IsSelected == true );
        }
        public MeterCaliberInfoDtoViewModel SelectedCaliberType
        {
            get => _selectedCaliberType;
            set
            {
                if( SetProperty( ref _selectedCaliberType, value ) && _selectedCaliberType != null )
                {
                    // Unlike the category and valve handlers, the ----- entry is recognised by
                    // MeterCaliberName alone, with no index check.
                    if( _selectedCaliberType.MeterCaliberName == "-----" )
                    {
                        CaliberTypeList.ForEach(i=> i.IsSelected = false);
                        // If IsMeterCaliberBigTypeOnly was true and CaliberTypeList has items,
                        // turning it off runs that setter's loop. With nothing selected, that loop
                        // assigns null to SelectedCaliberType and re-enters this setter. In that
                        // case the property ends up null instead of holding the ----- item, and
                        // the outer call then continues with its own rebuild.
                        IsMeterCaliberBigTypeOnly = false;

                        // Cleared before the rebuild. The rebuild then finds nothing selected and
                        // sets it false again, which is no change, so no second report follows.
                        IsDirtyBySelectedCaliberType = false;
                    }
                }

                // Like the category handler, this rebuild runs on every set. Example: with
                // calibers P and Q selected, the list becomes [CaliberTypeTitle, P, Q], the count
                // 2 and the dirty flag true.
                SelectedCaliberTypeListDisplayNameList.Clear( );
                if( SelectedCaliberTypeList != null )
                {
                    var CaliberTypeDisplayList = SelectedCaliberTypeList.Select( i => i.MeterCaliberName );

                    SelectedCaliberTypeListDisplayNameList.Add( CaliberTypeTitle );
                    SelectedCaliberTypeListDisplayNameList.AddRange( CaliberTypeDisplayList );

                    SelectedCaliberTypeListDisplayName = CaliberTypeDisplayList.AggregatedPrint( );
                    SelectedCaliberTypeListCount       = SelectedCaliberTypeList.Count( );

                    if( !SelectedCaliberTypeList.IsNullOrEmpty( ) ) IsDirtyBySelectedCaliberType = true;
                    else                                            IsDirtyBySelectedCaliberType = false;
                }
                else
                {
                    SelectedCaliberTypeListDisplayName = null;
                    SelectedCaliberTypeListCount       = 0;

                    IsDirtyBySelectedCaliberType       = false;
                }
            }
        }


        /// <summary>
        /// Same dirty-flag pattern as the other groups, using CaliberTypeTitle.
        /// </summary>
        public bool IsDirtyBySelectedCaliberType
        {
            get => _isDirtyBySelectedCaliberType;
            set
            {
                if( SetProperty( ref _isDirtyBySelectedCaliberType, value ) )
                {
                    bool isDirty = false;
                    if( _isDirtyBySelectedCaliberType )
                    {
                        IsDirtyBySelectedCaliberTypeDisplayName = CaliberTypeTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedCaliberTypeDisplayName = null;
                        isDirty = false;
                    }

                    // Explicitly 
                    if( !IsDirtyUpdateImplicitly )
                    {
                        UpdateFilterItemStatus( isDirty, CaliberTypeTitle );
                    }
                }
            }
        }
        public string IsDirtyBySelectedCaliberTypeDisplayName
        {
            get => _isDirtyBySelectedCaliberTypeDisplayName;
            set => SetProperty( ref _isDirtyBySelectedCaliberTypeDisplayName, value );
        }

        /// <summary>
        /// Title first, then the selected caliber names. It is refilled in place by
        /// SelectedCaliberType, IsDirtyUpdateBySelectedCaliberType and IsMeterCaliberBigTypeOnly,
        /// so it must exist before any of them runs.
        /// </summary>
        public List<string> SelectedCaliberTypeListDisplayNameList
        {
            get => _selectedCaliberTypeListDisplayNameList;
            set => SetProperty( ref _selectedCaliberTypeListDisplayNameList, value );
        }
        public string SelectedCaliberTypeListDisplayName
        {
            get => _selectedCaliberTypeListDisplayName;
            set => SetProperty( ref _selectedCaliberTypeListDisplayName, value );
        }
        public int SelectedCaliberTypeListCount
        {
            get => _selectedCaliberTypeListCount;
            set => SetProperty( ref _selectedCaliberTypeListCount, value );
        }

        /// <summary>
        /// 구경 타입 업데이트 여부
        /// </summary>
        public bool IsDirtyUpdateBySelectedCaliberType
        {
            get => _isDirtyUpdateBySelectedCaliberType;
            set
            {
                // Fires only on a change to true; setting it to false just re-arms it.
                if( SetProperty( ref _isDirtyUpdateBySelectedCaliberType, value ) && _isDirtyUpdateBySelectedCaliberType )
                {
                    if( !SelectedCaliberTypeList.IsNullOrEmpty() )
                    {
                        var item = SelectedCaliberTypeList.FirstOrDefault();
                        // Goes through the SelectedCaliberType setter when the item differs from
                        // the current one. If the first selected item is named -----, every
                        // caliber is therefore deselected before the rebuild below, and the count
                        // comes out as 0.
                        if( item != null ) SelectedCaliberType = item;
                    }


                    SelectedCaliberTypeListDisplayNameList.Clear( );
                    if( SelectedCaliberTypeList != null )
                    {
                        var CaliberTypeDisplayList = SelectedCaliberTypeList.Select( i => i.MeterCaliberName );

                        SelectedCaliberTypeListDisplayNameList.Add( CaliberTypeTitle );
                        SelectedCaliberTypeListDisplayNameList.AddRange( CaliberTypeDisplayList );

                        SelectedCaliberTypeListDisplayName = CaliberTypeDisplayList.AggregatedPrint( );
                        SelectedCaliberTypeListCount       = SelectedCaliberTypeList.Count( );

                        if( !SelectedCaliberTypeList.IsNullOrEmpty( ) )   IsDirtyBySelectedCaliberType = true;
                        else                                              IsDirtyBySelectedCaliberType = false;
                    }
                    else
                    {
                        SelectedCaliberTypeListDisplayName = null;
                        SelectedCaliberTypeListCount       = 0;

                        IsDirtyBySelectedCaliberType       = false;
                    }
                }
            }
        }

        /// <summary>
        /// Setting this to true selects only calibers of type MeterGuBigType.대구경 and
        /// deselects all the others. Setting it to false deselects those large calibers and leaves
        /// the others as they are.
        /// </summary>
        public bool IsMeterCaliberBigTypeOnly
        {
            get => _isMeterCaliberBigTypeOnly;
            set
            {
                // Only a change runs the loop, so setting the same value twice has no effect the
                // second time.
                if( SetProperty( ref _isMeterCaliberBigTypeOnly, value ) )
                {
                    // With an empty CaliberTypeList the loop body never runs, so neither the
                    // summary nor SelectedCaliberType is touched.
                    foreach( var i in CaliberTypeList)
                    {
                       if( i.MeterCaliberType == MeterGuBigType.대구경 )
                            i.IsSelected = _isMeterCaliberBigTypeOnly;
                        else
                        {
                            if( _isMeterCaliberBigTypeOnly )
                                i.IsSelected = false;
                        }

                        // Rebuilt after each item, as in the unit-type toggles. The last pass
                        // leaves the summary matching the full list.
                        SelectedCaliberTypeListDisplayNameList.Clear( );
                        if( SelectedCaliberTypeList != null )
                        {
                            var MeterUnitTypeDisplayList = SelectedCaliberTypeList.Select( i => i.MeterCaliberName );

                            SelectedCaliberTypeListDisplayNameList.Add( CaliberTypeTitle );
                            SelectedCaliberTypeListDisplayNameList.AddRange( MeterUnitTypeDisplayList );

                            SelectedCaliberTypeListDisplayName = MeterUnitTypeDisplayList.AggregatedPrint( );
                            SelectedCaliberTypeListCount       = SelectedCaliberTypeList.Count( );

                            if( !SelectedCaliberTypeList.IsNullOrEmpty( ) )
                            {
                                IsDirtyBySelectedCaliberType = true;

                                // Points the single selection at the first selected caliber in
                                // list order. This goes through the SelectedCaliberType setter,
                                // which rebuilds the summary again and runs its ----- path if that
                                // item carries that name.
                                SelectedCaliberType = CaliberTypeList.Where( c => c.IsSelected == true ).FirstOrDefault( );
                            }
                            else
                            {
                                IsDirtyBySelectedCaliberType = false;

                                // With no caliber left selected, the single selection is cleared
                                // as well. This is the assignment that resets SelectedCaliberType
                                // when the ----- entry turns this toggle off.
                                SelectedCaliberType          = null;
                            }
                        }
                        else
                        {
                            SelectedCaliberTypeListDisplayName = null;
                            SelectedCaliberTypeListCount       = 0;

                            IsDirtyBySelectedCaliberType       = false;
                        }
                    }
                }
            }
        }


        // 밸브 상태
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty( ref _faucetStatusTitle, value );
        }
        /// <summary>
        /// Backing list of valve-state items. SelectedFaucetStatusList filters it on IsSelected.
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel> FaucetStatusList
        {
            get => _faucetStatusList;
            set => SetProperty( ref _faucetStatusList, value );
        }
        public IEnumerable<CommonCodeInfoDtoViewModel> SelectedFaucetStatusList
        {
            // Live query re-run on each read. FaucetStatusList must be non-null whenever the
            // selection or the summary is read.
            get => FaucetStatusList.Where( i => i.IsSelected == true );
        }


        public CommonCodeInfoDtoViewModel SelectedFaucetStatus
        {
            get => _selectedFaucetStatus;
            set
            {
                // As in SelectedMeterCategory, the ----- check needs a real change to a non-null
                // value, but the rebuild below runs on every set.
                if( SetProperty( ref _selectedFaucetStatus, value ) && _selectedFaucetStatus != null ) 
                {
                    // The "-----" entry with CommonIndex.NONE clears every valve state and also
                    // turns off IsExcludeDisposedFaucet, so no valve filter remains active.
                    if( _selectedFaucetStatus.MstIndex == CommonIndex.NONE && _selectedFaucetStatus.MstName == "-----" )
                    {
                        FaucetStatusList.ForEach( i => i.IsSelected = false );
                        IsExcludeDisposedFaucet = false;

                        // Cleared explicitly before the rebuild. The rebuild then finds nothing
                        // selected and sets it false again, which causes no second report.
                        IsDirtyBySelectedFaucetStatus = false;
                    }
                }

                // Example: with valve states S and T selected, the list becomes
                // [FaucetStatusTitle, S, T], the count 2 and the dirty flag true. After the -----
                // entry is picked, only the title remains.
                SelectedFaucetStatusListDisplayNameList.Clear( );
                if( SelectedFaucetStatusList != null )
                {
                    var FaucetStatusDisplayList = SelectedFaucetStatusList.Select( i => i.MstDisplayName );

                    SelectedFaucetStatusListDisplayNameList.Add( FaucetStatusTitle );
                    SelectedFaucetStatusListDisplayNameList.AddRange( FaucetStatusDisplayList );

                    SelectedFaucetStatusListDisplayName = FaucetStatusDisplayList.AggregatedPrint( );
                    SelectedFaucetStatusListCount       = SelectedFaucetStatusList.Count( );

                    if( !SelectedFaucetStatusList.IsNullOrEmpty( ) ) IsDirtyBySelectedFaucetStatus = true;
                    else                                             IsDirtyBySelectedFaucetStatus = false;
                }
                else
                {
                    SelectedFaucetStatusListDisplayName = null;
                    SelectedFaucetStatusListCount       = 0;

                    IsDirtyBySelectedFaucetStatus = false;
                }
            }
        }

        /// <summary>
        /// Same dirty-flag pattern as the other groups, using FaucetStatusTitle for the display
        /// name and for UpdateFilterItemStatus.
        /// </summary>
        public bool IsDirtyBySelectedFaucetStatus
        {
            get => _isDirtyBySelectedFaucetStatus;
            set
            {
                if( SetProperty( ref _isDirtyBySelectedFaucetStatus, value ) )
                {
                    bool isDirty = false;
                    if( _isDirtyBySelectedFaucetStatus )
                    {
                        IsDirtyBySelectedFaucetStatusDisplayName = FaucetStatusTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedFaucetStatusDisplayName = null;
                        isDirty = false;
                    }

                    // Explicitly 
                    if( !IsDirtyUpdateImplicitly )
                    {
                        UpdateFilterItemStatus( isDirty, FaucetStatusTitle );
                    }
                }
            }
        }
        /// <summary>
        /// FaucetStatusTitle while the valve filter is dirty, otherwise null.
        /// </summary>
        public string IsDirtyBySelectedFaucetStatusDisplayName
        {
            get => _isDirtyBySelectedFaucetStatusDisplayName;
            set => SetProperty( ref _isDirtyBySelectedFaucetStatusDisplayName, value );
        }

        /// <summary>
        /// Title first, then the selected valve-state display names. SelectedFaucetStatus refills
        /// it in place, so it must exist before a valve state is picked.
        /// </summary>
        public List<string> SelectedFaucetStatusListDisplayNameList
        {
            get => _selectedFaucetStatusListDisplayNameList;
            set => SetProperty( ref _selectedFaucetStatusListDisplayNameList, value );
        }
    }
}
