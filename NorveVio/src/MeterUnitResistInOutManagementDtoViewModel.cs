/*
 * Holds the summary and filter state for the meter asset in/out (반입/반출) screen: counts of selected
 * registrations and exports, a total meter count, and four lists of selectable FilterStatusInfo
 * entries (ModelList, MeterTypeList, MeterGuList, HalfYearList). It takes the shared ViewModelMain
 * instance at construction and does no loading of its own. Every value arrives through the
 * setters, and each setter raises a change notice through SetProperty.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using PellaRen;
using EldaVio;

namespace NorveVio;
public class MeterUnitResistInOutManagementDtoViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]
    private int _selectedRegistCount;

    /// <summary>
    /// The counters start at zero. No setter checks them against TotalMeterUnitCount.
    /// </summary>
    private int _selectedExportCount;

    private int _totalMeterUnitCount;

    /// <summary>
    /// The filter lists start as empty sequences rather than null, so bound views can enumerate
    /// them before any data is assigned.
    /// </summary>
    private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _modelList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

    private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

    private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterGuList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

    private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _halfYearList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

    #endregion _Fields

    //========================================

    //========================================    
    #region [ Properties... ]

    // Ctor...
    public MeterUnitResistInOutManagementDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "계량기 자산관리 반입/반출 DTO VM";
        // MainVM is init-only, so the singleton captured here stays fixed for the life of this
        // object.
        MainVM = ViewModelMain.Instance;
    }

    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// Not set anywhere in this class. It stays null until a caller assigns it.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ModelList
    {
        get => _modelList;
        // Notifies only when a whole new list is assigned. Toggling a SelectableItemViewModel
        // inside the list does not pass through this setter.
        set => SetProperty(ref _modelList, value);
    }

    public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterTypeList
    {
        get => _meterTypeList;
        set => SetProperty(ref _meterTypeList, value);
    }

    public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterGuList
    {
        get => _meterGuList;
        set => SetProperty(ref _meterGuList, value);
    }

    public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> HalfYearList
    {
        get => _halfYearList;
        set => SetProperty(ref _halfYearList, value);
    }
    public int SelectedRegistCount
    {
        get { return _selectedRegistCount; }
        set { SetProperty(ref _selectedRegistCount, value); } // 값 설정 시 속성 변경 알림
    }

    public int SelectedExportCount
    {
        get { return _selectedExportCount; }
        set { SetProperty(ref _selectedExportCount, value); } // 값 설정 시 속성 변경 알림
    }

    public int TotalMeterUnitCount
    {
        get { return _totalMeterUnitCount; }
        set { SetProperty(ref _totalMeterUnitCount, value); } // 값 설정 시 속성 변경 알림
    }

    #endregion _Properties
    //========================================
}
