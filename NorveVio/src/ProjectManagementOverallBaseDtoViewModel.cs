/*
 * Flat bindable record for one project-overview row. It holds the raw response object, a row
 * number, ten integer counts (nine with a matching ratio value), a budget, a communication plan,
 * company names, managers, a register date, status lists and per-communication-type label lists.
 * Every property stores its value and raises change notification through SetProperty. The only
 * derived state is RemoteUnitCompanyListDisplay, which the company-list setter rebuilds. Counts,
 * ratios, the raw response and the label lists are never computed from one another, so whoever
 * fills a row must set each of them.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 사업관리종합정보 DTO 공용정보  VM
/// </summary>
public class ProjectManagementOverallBaseDtoViewModel : ServiceBaseViewModel
{
    #region Constructor..
    public ProjectManagementOverallBaseDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업관리종합정보 DTO 공용정보  VM";
    }
    #endregion Constructor..

    #region Property..
    /// <summary>
    /// Kept alongside the flattened values; assigning it does not update any other property here,
    /// so the copied counts and lists stay whatever was last set.
    /// </summary>
    public ProjectStatusOverviewListResponseDTO? OverallQueryResponse
    {
        get => _overallQueryResponse;
        set => SetProperty(ref _overallQueryResponse, value);
    }
    private ProjectStatusOverviewListResponseDTO? _overallQueryResponse = default;

    /// <summary>
    /// 순서
    /// </summary>
    public int RowNumber
    {
        // Display order only; nothing here checks that row numbers are unique or start at a
        // particular value.
        get => _rowNumber;
        set => SetProperty(ref _rowNumber, value);
    }
    private int _rowNumber = default;

    /// <summary>
    /// 원격검침 자산 수
    /// </summary>
    public int RemoteUnitAssetCount
    {
        // The one count with no matching ratio property in this class.
        get => _remoteUnitAssetCount;
        set => SetProperty(ref _remoteUnitAssetCount, value);
    }
    private int _remoteUnitAssetCount = default;

    /// <summary>
    /// 계약 수량
    /// </summary>
    public int ContractCount
    {
        // Counts default to 0, so a row whose count was never assigned looks the same as one that
        // really reported zero.
        get => _contractCount;
        set => SetProperty(ref _contractCount, value);
    }
    private int _contractCount = default;

    /// <summary>
    /// 등록 수량
    /// </summary>
    public int RegisterCount
    {
        get => _registerCount;
        set => SetProperty(ref _registerCount, value);
    }
    private int _registerCount = default;

    /// <summary>
    /// 예약 수량
    /// </summary>
    public int ReserveCount
    {
        get => _reserveCount;
        set => SetProperty(ref _reserveCount, value);
    }
    private int _reserveCount = default;

    /// <summary>
    /// 설치완료 수량
    /// </summary>
    public int OperationCount
    {
        // No relation between this, InstallCount, CancelCount and the other counts is enforced;
        // nothing checks that they add up to ContractCount or any other total.
        get => _operationCount;
        set => SetProperty(ref _operationCount, value);
    }
    private int _operationCount = default;

    /// <summary>
    /// 폐기 수량
    /// </summary>
    public int DumpedCount
    {
        get => _dumpedCount;
        set => SetProperty(ref _dumpedCount, value);
    }
    private int _dumpedCount = default;

    /// <summary>
    /// 철거 수량
    /// </summary>
    public int UnsubscribeCount
    {
        get => _unsubscribeCount;
        set => SetProperty(ref _unsubscribeCount, value);
    }
    private int _unsubscribeCount = default;

    /// <summary>
    /// 설치취소 수량
    /// </summary>
    public int CancelCount
    {
        get => _cancelCount;
        set => SetProperty(ref _cancelCount, value);
    }
    private int _cancelCount = default;

    /// <summary>
    /// 설치 수량
    /// </summary>
    public int InstallCount
    {
        // Kept apart from OperationCount; this class does not derive either one from the other.
        get => _installCount;
        set => SetProperty(ref _installCount, value);
    }
    private int _installCount = default;

    /// <summary>
    /// 수리 수량
    /// </summary>
    public int RepairCount
    {
        get => _repairCount;
        set => SetProperty(ref _repairCount, value);
    }
    private int _repairCount = default;

    /// <summary>
    /// 계약 비율
    /// </summary>
    public double ContractRatio
    {
        // Ratios are stored exactly as assigned. This class fixes neither their scale (fraction or
        // percentage) nor their link to ContractCount, so a caller that changes a count must set
        // the matching ratio as well.
        get => _contractRatio;
        set => SetProperty(ref _contractRatio, value);
    }
    private double _contractRatio = default;

    /// <summary>
    /// 등록 비율
    /// </summary>
    public double RegisterRatio
    {
        get => _registerRatio;
        set => SetProperty(ref _registerRatio, value);
    }
    private double _registerRatio = default;

    /// <summary>
    /// 예약 비율
    /// </summary>
    public double ReserveRatio
    {
        get => _reserveRatio;
        set => SetProperty(ref _reserveRatio, value);
    }
    private double _reserveRatio = default;

    /// <summary>
    /// 설치완료 비율
    /// </summary>
    public double OperationRatio
    {
        get => _operationRatio;
        set => SetProperty(ref _operationRatio, value);
    }
    private double _operationRatio = default;

    /// <summary>
    /// 폐기 비율
    /// </summary>
    public double DumpedRatio
    {
        get => _dumpedRatio;
        set => SetProperty(ref _dumpedRatio, value);
    }
    private double _dumpedRatio = default;

    /// <summary>
    /// 철거 비율
    /// </summary>
    public double UnsubscribeRatio
    {
        get => _unsubscribeRatio;
        set => SetProperty(ref _unsubscribeRatio, value);
    }
    private double _unsubscribeRatio = default;

    /// <summary>
    /// 설치취소 비율
    /// </summary>
    public double CancelRatio
    {
        get => _cancelRatio;
        set => SetProperty(ref _cancelRatio, value);
    }
    private double _cancelRatio = default;

    /// <summary>
    /// 설치 비율
    /// </summary>
    public double InstallRatio
    {
        get => _installRatio;
        set => SetProperty(ref _installRatio, value);
    }
    private double _installRatio = default;

    /// <summary>
    /// 수리 비율
    /// </summary>
    public double RepairRatio
    {
        get => _repairRatio;
        set => SetProperty(ref _repairRatio, value);
    }
    private double _repairRatio = default;

    /// <summary>
    /// 계약 사업비
    /// </summary>
    public BudgetItemInfo? ContractBudget
    {
        // Null until a budget is assigned; views bound to its members need to cope with that.
        get => _contractBudget;
        set => SetProperty(ref _contractBudget, value);
    }
    private BudgetItemInfo? _contractBudget = default;

    /// <summary>
    /// 계약 통신방식
    /// </summary>
    public string? CommunicationPlan
    {
        // Plain text, kept separate from the per-type status and label lists below; nothing here
        // keeps it consistent with them.
        get => _communicationPlan;
        set => SetProperty(ref _communicationPlan, value);
    }
    private string? _communicationPlan = default;

    /// <summary>
    /// 원격검침부 업체정보
    /// </summary>
    public IEnumerable<string>? RemoteUnitCompanyList
    {
        get => _remoteUnitCompanyList;
        set
        {
            // The display text is rebuilt only when SetProperty reports a change.
            if (SetProperty(ref _remoteUnitCompanyList, value))
            {
                // For a null or empty list the display string is left as it was, so it keeps
                // whatever text was last assigned.
                if (!_remoteUnitCompanyList.IsNullOrEmpty())
                {
                    // The text is built once, at assignment, with these options: printAll off, a
                    // comma separator, two items shown and the given unit. Later changes inside
                    // the same collection do not rebuild it, since only this setter calls
                    // AggregatedPrint.
                    RemoteUnitCompanyListDisplay = _remoteUnitCompanyList.AggregatedPrint(printAll: false, separator: ",", displayItemCount: 2, unit: "항목");
                }
            }
        }
    }
    private IEnumerable<string>? _remoteUnitCompanyList = default;

    /// <summary>
    /// 원격검침부 업체정보
    /// </summary>
    public string? RemoteUnitCompanyListDisplay
    {
        // Also publicly settable, so a direct assignment replaces the generated text until the
        // company list is next set to a different non-empty value.
        get => _remoteUnitCompanyInfoDisplay;
        set => SetProperty(ref _remoteUnitCompanyInfoDisplay, value);
    }
    private string? _remoteUnitCompanyInfoDisplay = default;

    /// <summary>
    /// 원격검침부 업체정보
    /// </summary>
    public string? RemoteUnitCompanyInfo
    {
        // Independent of RemoteUnitCompanyList and its display text; setting one does not touch
        // the others.
        get => _remoteUnitCompanyInfo;
        set => SetProperty(ref _remoteUnitCompanyInfo, value);
    }
    private string? _remoteUnitCompanyInfo = default;

    /// <summary>
    /// 계약 등록일
    /// </summary>
    public DateTime RegisterDate
    {
        // Holds default(DateTime) until assigned, which a view cannot tell apart from a real date
        // without its own check.
        get => _registerDate;
        set => SetProperty(ref _registerDate, value);
    }
    private DateTime _registerDate = default;

    /// <summary>
    /// 통신방식 상황목록
    /// </summary>
    public IEnumerable<ItemStatusInfo>? CommunicationStatusList
    {
        // Only replacing the enumerable raises a property change from this class.
        get => _communicationStatusList;
        set => SetProperty(ref _communicationStatusList, value);
    }
    private IEnumerable<ItemStatusInfo>? _communicationStatusList;

    /// <summary>
    /// 사업 상황목록
    /// </summary>
    public IEnumerable<ItemStatusInfo>? ProjectStatusList
    {
        get => _projectStatusList;
        set => SetProperty(ref _projectStatusList, value);
    }
    private IEnumerable<ItemStatusInfo>? _projectStatusList;

    /// <summary>
    /// 원격검침부 업체 상황목록
    /// </summary>
    public IEnumerable<ItemStatusInfo>? RemoteUnitCompanyStatusList
    {
        get => _remoteUnitCompanyStatusList;
        set => SetProperty(ref _remoteUnitCompanyStatusList, value);
    }
    private IEnumerable<ItemStatusInfo>? _remoteUnitCompanyStatusList;

    /// <summary>
    /// 통신방식 상황목록
    /// </summary>
    public IEnumerable<ItemStatusInfo>? CommunicationTypeStatusList
    {
        // Shares its summary text with CommunicationStatusList above, but the two are separate
        // fields and neither is filled from the other.
        get => _communicationTypeStatusList;
        set => SetProperty(ref _communicationTypeStatusList, value);
    }
    private IEnumerable<ItemStatusInfo>? _communicationTypeStatusList;

    /// <summary>
    /// 프로토콜 상황목록
    /// </summary>
    public IEnumerable<ItemStatusInfo>? ProtocolTypeStatusList
    {
        // Protocol breakdown, stored like the other status lists with no link to
        // CommunicationTypeStatusList.
        get => _protocolTypeStatusList;
        set => SetProperty(ref _protocolTypeStatusList, value);
    }
    private IEnumerable<ItemStatusInfo>? _protocolTypeStatusList;

    /// <summary>
    /// 프로젝트 담당자
    /// </summary>
    public PersonInChargeViewModel? ProjectManagerInfo
    {
        // Project and field manager entries are separate references; assigning one never changes
        // the other.
        get => _projectManagerInfo;
        set => SetProperty(ref _projectManagerInfo, value);
    }
    private PersonInChargeViewModel? _projectManagerInfo = default;

    /// <summary>
    /// 현장 담당자
    /// </summary>
    public PersonInChargeViewModel? FieldManagerInfo
    {
        get => _fieldManagerInfo;
        set => SetProperty(ref _fieldManagerInfo, value);
    }
    private PersonInChargeViewModel? _fieldManagerInfo = default;

    /// <summary>
    /// 통신방식에따른 조전기 설치된 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? FaucetInstallCountByCommTypeLabelVMListVM
    {
        // Each of these label lists is assigned whole and is not built from the count or ratio
        // properties here, so the caller must keep them in step.
        get => _faucetInstallCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _faucetInstallCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _faucetInstallCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 조전기 운영중 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? FaucetOperationCountByCommTypeLabelVMListVM
    {
        get => _faucetOperationCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _faucetOperationCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _faucetOperationCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(재물조사완료,등록완료) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitAssetCountByCommTypeLabelVMListVM
    {
        get => _remoteUnitAssetCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitAssetCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitAssetCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(예약) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitReserveCountByCommTypeLabelVMListVM
    {
        // The reserve, operation, repair, dump and unsubscribe lists follow the same pattern as
        // the asset list above: stored and announced, never derived.
        get => _remoteUnitReserveCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitReserveCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitReserveCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(운영중) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitOperationCountByCommTypeLabelVMListVM
    {
        get => _remoteUnitOperationCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitOperationCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitOperationCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(수리) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitRepairCountByCommTypeLabelVMListVM
    {
        get => _remoteUnitRepairCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitRepairCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitRepairCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(폐기) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitDumpCountByCommTypeLabelVMListVM
    {
        get => _remoteUnitDumpCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitDumpCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitDumpCountByCommTypeLabelVMListVM;

    /// <summary>
    /// 통신방식에따른 원격검침 유닛(철거) 갯수 목록 (LabelValue 포멧)
    /// </summary>
    public IEnumerable<LabelValueRatioItemViewModel>? RemoteUnitUnsubscribeCountByCommTypeLabelVMListVM
    {
        // Last of the per-type label lists; like the others it is null until assigned.
        get => _remoteUnitUnsubscribeCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _remoteUnitUnsubscribeCountByCommTypeLabelVMListVM, value);
    }
    private IEnumerable<LabelValueRatioItemViewModel>? _remoteUnitUnsubscribeCountByCommTypeLabelVMListVM;
    #endregion Property..

    #region Public Methods..
    /// <summary>
    /// Pass-through override; forwarding caller keeps the name captured at the original call site
    /// instead of this method's own name.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Returns the base task directly, so awaiting callers see its completion and any exception
    /// from it.
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion Public Methods..
}
