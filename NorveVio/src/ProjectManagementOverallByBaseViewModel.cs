using BelraRia;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 사업관리종합정보 > 사업관리종합정보 공용파트 ViewModel
/// </summary>
public class ProjectManagementOverallByBaseViewModel : DialogViewModel
{
    public ProjectManagementOverallByBaseViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업관리종합정보 공용정보  VM";
        // MainVM is taken from the parent only when the parent is a
        // ProjectManagementOverallViewModel. With any other parent, or none, it stays null unless
        // the caller sets it in an object initializer.
        if (parentViewModel is ProjectManagementOverallViewModel pmVM)
        {
            // An object initializer runs after this constructor, so a MainVM given there overrides
            // the value copied here.
            MainVM = pmVM.MainVM;
        }
    }
    /// <summary>
    /// 메인VM [prarentVm 값 지정시 생성자 이용하여 값 지정]
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    #region 필드 - 변경시 자동 통지
    /// <summary>
    /// Items Selection 변경 여부
    /// </summary>
    bool _isSelectedItemsChanged = false;
    /// <summary>
    /// MapVM
    /// </summary>
    QuarelixMapViewModel _mapVM = null;
    /// <summary>
    /// 차트 목록
    /// </summary>
    List<ChartItemPanelViewModel> _chartItemList = null;
    /// <summary>
    /// 사업예산 소계
    /// </summary>
    LabelValueItemViewModel _projectBudgetSubtotalItem = new LabelValueItemViewModel(Res.common_ProjectBudget, "0", 0, null, "백만", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
    };
    /// <summary>
    /// 계약건수 소계
    /// </summary>
    LabelValueItemViewModel _contractCountSubtotalItem = new LabelValueItemViewModel(Res.common_ContractCount, "0", 0, null, "전", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
    };
    /// <summary>
    /// 설치건수 소계
    /// </summary>
    LabelValueItemViewModel _installCountSubtotalItem = new LabelValueItemViewModel(Res.common_InstallCount, "0", 0, null, "전", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
    };
    /// <summary>
    /// 운영건수 소계
    /// </summary>
    LabelValueItemViewModel _operationCountSubtotalItem = new LabelValueItemViewModel(Res.common_OperationCount, "0", 0, null, "전", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// 전체 원격검침단위 소계
    /// </summary>
    LabelValueItemViewModel _totalRemoteUnitCountSubtotalItem = new LabelValueItemViewModel(Res.common_RemoteUnitAsset, "0", 0, null, "EA", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// 예비 원격검침단위 소계
    /// </summary>
    LabelValueRatioItemViewModel _reserveRemoteUnitCountSubtotalItem = new LabelValueRatioItemViewModel(Res.common_DeviceReserved, "0", 0, 0, null, "EA", "%", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// 운영 원격검침단위 소계
    /// </summary>
    LabelValueRatioItemViewModel _operationRemoteUnitCountSubtotalItem = new LabelValueRatioItemViewModel(Res.common_DeviceOnRunning, "0", 0, 0, null, "EA", "%", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// 통신료 검침대상 건수 소계
    /// </summary>
    LabelValueItemViewModel _communicationCostTargetCountSubtotalItem = new LabelValueItemViewModel(Res.common_TargetCountOnCommunicationCost, "0", 0, null, "EA", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// 당월 통신료 예상금액 소계
    /// </summary>
    LabelValueItemViewModel _communicationCostExpectedForThisMonthSubtotalItem = new LabelValueItemViewModel(Res.common_CommunicationCostExpectedForThisMonthByThousandWon, "0", 0, null, "천원", true, false, false, true)
    {
        BulletType = HeadingBulletType.CIRCLE,
        IsValueNumericInteger = true
    };
    /// <summary>
    /// These commands are plain settable properties with no change notification. Assign them before
    /// the view binds, or the binding keeps the old value.
    /// </summary>
    public ICommand ExcelExportCommand { get; set; }
    /// <summary>
    /// 신규 사업정보 등록 Link Command
    /// </summary>
    public ICommand RegisterNewProjectInfoLinkCommand { get; set; }
    /// <summary>
    /// 사업 실적관리 Link Command
    /// </summary>
    public ICommand ProjectCompletionManagementLinkCommand { get; set; }
    /// <summary>
    /// 사업별 상세정보 Link Command
    /// </summary>
    public ICommand ProjectInfoDetailLinkCommand { get; set; }
    /// <summary>
    /// 설치현황 Link Command
    /// </summary>
    public ICommand InstallStatusLinkCommand { get; set; }
    /// <summary>
    /// 작업현황 Link Command
    /// </summary>
    public ICommand WorkBoardLinkCommand { get; set; }
    /// <summary>
    /// 업체 작업현황 Link Command
    /// </summary>
    public ICommand CompanyStatusLinkCommand { get; set; }
    /// <summary>
    /// 자원관리 Link Command
    /// </summary>
    public ICommand AssetManagementLinkCommand { get; set; }
    /// <summary>
    /// 단가관리 Link Command
    /// </summary>
    public ICommand UnitCostManagementLinkCommand { get; set; }
    /// <summary>
    /// 해지관리 Link Command
    /// </summary>
    public ICommand UnsubscribeManagementLinkCommand { get; set; }
    /// <summary>
    /// 파싱유틸 Link Command
    /// </summary>
    public ICommand ParsingUtilLinkCommand { get; set; }
    #endregion

    #region 프로퍼티
    public bool IsSelectedItemsChanged
    {
        get => _isSelectedItemsChanged;
        // SetProperty raises PropertyChanged only when the new value differs. Setting true twice
        // in a row notifies only once, so reset to false before signalling again.
        set => SetProperty(ref _isSelectedItemsChanged, value);
    }
    public QuarelixMapViewModel MapVM
    {
        get => _mapVM;
        // Replacing MapVM notifies bindings only when a different instance is assigned.
        set => SetProperty(ref _mapVM, value);
    }
    /// <summary>
    /// List&lt;T&gt; raises no change notifications. Adding or removing items in place does not
    /// refresh the view, so assign a new list instead.
    /// </summary>
    public List<ChartItemPanelViewModel> ChartItemList
    {
        get => _chartItemList;
        // SetProperty compares references for a list. Reassigning the same list instance raises no
        // PropertyChanged, even if its contents changed.
        set => SetProperty(ref _chartItemList, value);
    }
    /// <summary>
    /// 사업예산 소계
    /// </summary>
    public LabelValueItemViewModel ProjectBudgetSubtotalItem
    {
        get => _projectBudgetSubtotalItem;
        // Each subtotal setter swaps the whole tile instance. The view is notified only when a
        // different instance is assigned. The tiles start with display value "0" and numeric 0, so
        // an unloaded screen shows zeros rather than blanks.
        set => SetProperty(ref _projectBudgetSubtotalItem, value);
    }
    /// <summary>
    /// 계약건수 소계
    /// </summary>
    public LabelValueItemViewModel ContractCountSubtotalItem
    {
        get => _contractCountSubtotalItem;
        set => SetProperty(ref _contractCountSubtotalItem, value);
    }
    /// <summary>
    /// 설치건수 소계
    /// </summary>
    public LabelValueItemViewModel InstallCountSubtotalItem
    {
        get => _installCountSubtotalItem;
        set => SetProperty(ref _installCountSubtotalItem, value);
    }
    /// <summary>
    /// 운영건수 소계
    /// </summary>
    public LabelValueItemViewModel OperationCountSubtotalItem
    {
        get => _operationCountSubtotalItem;
        set => SetProperty(ref _operationCountSubtotalItem, value);
    }
    /// <summary>
    /// 전체 원격검침단위 소계
    /// </summary>
    public LabelValueItemViewModel TotalRemoteUnitCountSubtotalItem
    {
        get => _totalRemoteUnitCountSubtotalItem;
        set => SetProperty(ref _totalRemoteUnitCountSubtotalItem, value);
    }
    /// <summary>
    /// 예비 원격검침단위 소계
    /// </summary>
    public LabelValueRatioItemViewModel ReserveRemoteUnitCountSubtotalItem
    {
        get => _reserveRemoteUnitCountSubtotalItem;
        set => SetProperty(ref _reserveRemoteUnitCountSubtotalItem, value);
    }
    /// <summary>
    /// 운영 원격검침단위 소계
    /// </summary>
    public LabelValueRatioItemViewModel OperationRemoteUnitCountSubtotalItem
    {
        get => _operationRemoteUnitCountSubtotalItem;
        set => SetProperty(ref _operationRemoteUnitCountSubtotalItem, value);
    }
    /// <summary>
    /// 통신료 검침대상 건수 소계
    /// </summary>
    public LabelValueItemViewModel CommunicationCostTargetCountSubtotalItem
    {
        get => _communicationCostTargetCountSubtotalItem;
        set => SetProperty(ref _communicationCostTargetCountSubtotalItem, value);
    }
    /// <summary>
    /// 당월 통신료 예상금액 소계
    /// </summary>
    public LabelValueItemViewModel CommunicationCostExpectedForThisMonthSubtotalItem
    {
        get => _communicationCostExpectedForThisMonthSubtotalItem;
        set => SetProperty(ref _communicationCostExpectedForThisMonthSubtotalItem, value);
    }
    #endregion

    #region 함수
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // The caller value is passed on explicitly. Without it, CallerMemberName would fill in
        // this override's own name, and the base would lose the real originator.
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // This returns the base task unchanged, so exceptions and completion come straight from
        // the base load. The caller is forwarded for the same reason as in InitiaizeVM.
        return base.LoadAsync(loadParam, caller);
    }
    #endregion
}
