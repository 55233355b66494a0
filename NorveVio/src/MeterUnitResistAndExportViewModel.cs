/*
 * Backs one entry form that either registers meters into stock (반입) or requests their export (반출).
 * The constructor reads the model, caliber and type-code lists from the shared ViewModelMain
 * instance, preselects the first entry of each, and sizes and labels a memo input according to the
 * asset type. In the 반출 case, changing the model, caliber or type-code selection, or setting a
 * non-null half-year type, hands this instance to the parent
 * MeterUnitResistInOutManagementViewModel through OnTotalExportPossibleReqeust. PeriodRequest
 * makes the same call for any asset type. CovertHarfYear turns RegistDate into a number made of
 * the year followed by the half-year.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using PellaRen;
using System.Runtime.CompilerServices;
using System.Windows;


namespace NorveVio;
// 등록 또는 반출 요청
public class MeterUnitResistAndExportViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]

    private IEnumerable<MeterUnitModelInfoDtoViewModel> _meterUnitModelInfoList = Enumerable.Empty<MeterUnitModelInfoDtoViewModel>();

    /// <summary>
    /// The current model choice. The main constructor sets it to the first model, or to null when
    /// the shared list is empty or null.
    /// </summary>
    private MeterUnitModelInfoDtoViewModel _selectedMeterUnitModelInfo;

    private IEnumerable<MeterCaliberInfoDtoViewModel> _meterCaliberInfoList = Enumerable.Empty<MeterCaliberInfoDtoViewModel>();

    private MeterCaliberInfoDtoViewModel _selectedMeterCaliberInfo;

    /// <summary>
    /// Unlike the two lists above, this list has no empty default, so it stays null when the object
    /// is built with the parameterless constructor.
    /// </summary>
    private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByMeterUnitTypeCodeList;

    private CommonCodeInfoDtoViewModel _selectedCommonCodeByMeterUnitType;

    private int _cnt;
    private TextContentsInputViewModel _contentsVM;

    /// <summary>
    /// Nullable, so "no value yet" can be told apart from a count of zero.
    /// </summary>
    private int? _isUseExportCnt;

    private int _totalRegistCnt;

    private int _totalExportCnt;

    private int _exportPossibleCnt;

    #endregion _Fields

    #region [ Properties ]

    /// <summary>
    /// Leaves MainVM, ContentsVM and the asset type unset. The lists keep their field defaults and
    /// nothing is preselected.
    /// </summary>
    public MeterUnitResistAndExportViewModel()
        : base(null)
    {
    }

    // Ctor...
    public MeterUnitResistAndExportViewModel(MeterUnitAssetType assetType, ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "계량기 자산관리 반입/반출 VM";
        // If ViewModelMain.Instance is null, the list reads that follow throw.
        MainVM = ViewModelMain.Instance;
        MeterUnitModelInfoList = MainVM.MeterUnitModelInfoList;
        // FirstOrDefault makes the first entry the default, and ?. leaves the selection null when
        // the list is null. These selections are assigned before MeterUnitAssetType, so the 반출
        // check in their setters compares against the field's default value, not against the
        // assetType argument.
        SelectedMeterUnitModelInfo = MeterUnitModelInfoList?.FirstOrDefault();
        MeterCaliberInfoList = MainVM.MeterCaliberInfoList;
        SelectedMeterCaliberInfo = MeterCaliberInfoList?.FirstOrDefault();
        CommonCodeByMeterUnitTypeCodeList = MainVM.CommonCodeByMeterUnitTypeCodeList;
        SelectedCommonCodeByMeterUnitType = CommonCodeByMeterUnitTypeCodeList?.FirstOrDefault();
        // The memo input is sized here for every asset type. The branch below only adds the label
        // and the length limits, and for 반출 a lower height.
        ContentsVM = new TextContentsInputViewModel(null);
        ContentsVM.ContentsMaxWidth = 250;
        ContentsVM.ContentsMinWidth = 240;
        ContentsVM.ContentsMaxHeight = 80;
        ContentsVM.ContentsWidth = 240;
        MeterUnitAssetType = assetType;
        // 반입 and 반출 both allow 3 to 100 characters, and 반출 also lowers the maximum height from 80
        // to 60. Any other asset type leaves the label and the length limits unset.
        if(MeterUnitAssetType == MeterUnitAssetType.반입)
        {
            ContentsVM.ContentsLabel = "반입메모";
            ContentsVM.ContentsMaxLength = 100;
            ContentsVM.ContentsMinLength = 3;
        }
        else if(MeterUnitAssetType == MeterUnitAssetType.반출)
        {
            ContentsVM.ContentsLabel = "반출메모";
            ContentsVM.ContentsMaxHeight = 60;
            ContentsVM.ContentsMaxLength = 100;
            ContentsVM.ContentsMinLength = 3;
        }
    }

    public IEnumerable<MeterUnitModelInfoDtoViewModel> MeterUnitModelInfoList
    {
        get => _meterUnitModelInfoList;
        set => SetProperty(ref _meterUnitModelInfoList, value);
    }
    public MeterUnitModelInfoDtoViewModel SelectedMeterUnitModelInfo
    {
        get => _selectedMeterUnitModelInfo;
        set
        {
            // In the 반출 case the parent is notified on every assignment, even when SetProperty
            // finds the value unchanged, because its result is ignored. The as-cast turns the call
            // into a no-op when there is no parent or the parent is of another type.
            SetProperty(ref _selectedMeterUnitModelInfo, value);
            if (MeterUnitAssetType == MeterUnitAssetType.반출)
            {
                (this.ParentViewModel as MeterUnitResistInOutManagementViewModel)
                    ?.OnTotalExportPossibleReqeust(this);
            }
        }
    }
    public IEnumerable<MeterCaliberInfoDtoViewModel> MeterCaliberInfoList
    {
        get => _meterCaliberInfoList;
        set => SetProperty(ref _meterCaliberInfoList, value);
    }
    public MeterCaliberInfoDtoViewModel SelectedMeterCaliberInfo
    {
        get => _selectedMeterCaliberInfo;
        set
        {
            // Follows the same notification rule as the model selection, including for a null
            // value.
            SetProperty(ref _selectedMeterCaliberInfo, value);
            if (MeterUnitAssetType == MeterUnitAssetType.반출)
            {
                (this.ParentViewModel as MeterUnitResistInOutManagementViewModel)
                    ?.OnTotalExportPossibleReqeust(this);
            }
        }
    }
    public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterUnitTypeCodeList
    {
        get => _commonCodeByMeterUnitTypeCodeList;
        set => SetProperty(ref _commonCodeByMeterUnitTypeCodeList, value);
    }
    public CommonCodeInfoDtoViewModel SelectedCommonCodeByMeterUnitType
    {
        get => _selectedCommonCodeByMeterUnitType;
        set
        {
            // Follows the same notification rule as the model selection, including for a null
            // value.
            SetProperty(ref _selectedCommonCodeByMeterUnitType, value);
            if (MeterUnitAssetType == MeterUnitAssetType.반출)
            {
                (this.ParentViewModel as MeterUnitResistInOutManagementViewModel)
                    ?.OnTotalExportPossibleReqeust(this);
            }
        }
    }

    public int Cnt
    {
        get => _cnt;
        set => SetProperty(ref _cnt, value);
    }

    public TextContentsInputViewModel ContentsVM
    {
        get => _contentsVM;
        set => SetProperty(ref _contentsVM, value);
    }
    /// <summary>
    /// The property is init-only, so it can only be set during construction. The parameterless
    /// constructor leaves it null.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    public MeterUnitAssetType MeterUnitAssetType
    {
        get => _meterUnitAssetType;
        set => SetProperty(ref _meterUnitAssetType, value);
    }

    /// <summary>
    /// Backing field for MeterUnitAssetType. It holds the enum's default member until the
    /// constructor assigns it.
    /// </summary>
    private MeterUnitAssetType _meterUnitAssetType;

    /// <summary>
    /// Defaults to today's date with no time part. CovertHarfYear is derived from this field.
    /// </summary>
    private DateTime _registDate = System.DateTime.Today;
    public DateTime RegistDate
    {
        get => _registDate;
        set => SetProperty(ref _registDate, value);
    }
    public int CovertHarfYear
    {
        // Joins the year with the integer value of the chosen half-year member, then parses the
        // text back to an int. Months 1 to 6 pick 상반기 and months 7 to 12 pick 하반기, so March 2024
        // gives 2024 followed by 상반기's number. The value is recomputed on every read, and nothing
        // in this class raises a change notice for it when RegistDate changes.
        get => int.Parse($"{_registDate.Year}{(int)(_registDate.Month < 7 ? HalfYearType.상반기 : HalfYearType.하반기)}");
    }
    public int? IsUseExportCnt
    {
        get { return _isUseExportCnt; }
        set { SetProperty(ref _isUseExportCnt, value); } // 값 설정 시 속성 변경 알림
    }

    public int TotalRegistCnt
    {
        get { return _totalRegistCnt; }
        set { SetProperty(ref _totalRegistCnt, value); } // 값 설정 시 속성 변경 알림
    }

    public int TotalExportCnt
    {
        get { return _totalExportCnt; }
        set { SetProperty(ref _totalExportCnt, value); } // 값 설정 시 속성 변경 알림
    }

    public int ExportPossibleCnt
    {
        get { return _exportPossibleCnt; }
        set { SetProperty(ref _exportPossibleCnt, value); } // 값 설정 시 속성 변경 알림
    }

    private IEnumerable<MeterUnitExportHalfYearType> _meterUnitExportHalfYearTypeList;

    private MeterUnitExportHalfYearType _selectedMeterUnitExportHalfYearType;

    public IEnumerable<MeterUnitExportHalfYearType> MeterUnitExportHalfYearTypeList
    {
        get => _meterUnitExportHalfYearTypeList;
        set => SetProperty(ref _meterUnitExportHalfYearTypeList, value);
    }
    public MeterUnitExportHalfYearType SelectedMeterUnitExportHalfYearType
    {
        get => _selectedMeterUnitExportHalfYearType;
        set
        {
            SetProperty(ref _selectedMeterUnitExportHalfYearType, value);
            // Unlike the other selections, a null half-year does not notify the parent.
            if (MeterUnitAssetType == MeterUnitAssetType.반출 && _selectedMeterUnitExportHalfYearType != null)
            {
                (this.ParentViewModel as MeterUnitResistInOutManagementViewModel)
                    ?.OnTotalExportPossibleReqeust(this);
            }
        }
    }


    #endregion _Properties
    //========================================

    //========================================    
    #region [ Methods... ]

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    /// <summary>
    /// Only awaits the base load, with the same parameter.
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }


    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // The loadParam argument is not passed on. The LoadParam property is used instead, so a
        // reload repeats that value.
        await base.ReLoadAsync(this.LoadParam, caller);
    }

    /// <summary>
    /// Asks the parent for the export-possible totals whatever the asset type is. The selection
    /// setters do this only for 반출. It does nothing when the parent is not a
    /// MeterUnitResistInOutManagementViewModel.
    /// </summary>
    public void PeriodRequest()
    {
        (this.ParentViewModel as MeterUnitResistInOutManagementViewModel)
          ?.OnTotalExportPossibleReqeust(this);
    }


    #endregion _Methods
    //========================================
}
