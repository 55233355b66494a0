using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 사업관리 사업내용 정보  DTO VM
/// </summary>
public class ProjectContentDtoViewModel : ServiceBaseViewModel
{

    #region Constructor..
    public ProjectContentDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업관리 사업내용 정보  DTO VM";
    }
    #endregion Constructor..

    #region Property..
    /// <summary>
    /// 전체 사투업 정보
    /// </summary>
    public ProjectInfoDtoViewModel? ProjectInfo
    {
        get => _projectInfo;
        set => SetProperty(ref _projectInfo, value);
    }
    private ProjectInfoDtoViewModel? _projectInfo = default;

    /// <summary>
    /// 전체 등록수
    /// </summary>
    public int RegisteredCount
    {
        get => _registeredCount;
        set => SetProperty(ref _registeredCount, value);
    }
    private int _registeredCount = default;

    /// <summary>
    /// 전체 계약수
    /// </summary>
    public int ContractCount
    {
        get => _contractCount;
        set => SetProperty(ref _contractCount, value);
    }
    private int _contractCount = default;

    /// <summary>
    /// 전체 계약수 레이블
    /// </summary>
    public LabelValueItemViewModel? ContractCountLabel
    {
        // A new label object is built on every read. Bindings show a changed count only when they
        // read this property again.
        get => new(Res.common_ContractCount, $"{ContractCount}", ContractCount, unit: "전") { DataColorType = DataColorType.Default, LabelWidth = 64 };
    }

    /// <summary>
    /// 전체 설치수
    /// </summary>
    public int InstalledCount
    {
        get => _installedCount;
        set => SetProperty(ref _installedCount, value);
    }
    private int _installedCount = default;

    /// <summary>
    /// 전체 설치수 레이블
    /// </summary>
    public LabelValueItemViewModel? InstalledCountLabel
    {
        get => new(Res.common_InstallCount, $"{InstalledCount}", InstalledCount, unit: "전") { DataColorType = DataColorType.Default, LabelWidth = 64 };
    }


    /// <summary>
    /// 전체 계약수와 설치수의 오차  
    /// </summary>
    public int CountDiff
    {
        // The value is recomputed on each read, and the backing field only caches it. For example,
        // 120 installed and 100 contracted gives 20. 90 installed and 100 contracted gives -10.
        get => _countDiff = InstalledCount - ContractCount;
    }
    private int _countDiff = default;

    /// <summary>
    /// 전체 계약수와 설치수의 오차  레이블
    /// </summary>
    public LabelValueItemViewModel? CountDiffLabel
    {
        // isIncreased is null when the difference is zero, true when more units are installed
        // than contracted, and false when fewer are installed.
        get => new(Res.common_ErrorDiff, $"{CountDiff}", CountDiff, isIncreased: CountDiff != 0 ? CountDiff > 0 : null, unit: "전") { DataColorType = DataColorType.Default, LabelWidth = 64, IsValueNumericInteger = true };
    }

    /// <summary>
    /// 건축물정보
    /// </summary>
    public BuildStatusInfoDtoViewModel? BuildStatusInfo
    {
        get => _buildStatusInfo;

        set
        {
            // InstalledCount follows the build status. Setting null resets it to 0, and otherwise
            // it takes the number of entries in Installed.
            if (SetProperty(ref _buildStatusInfo, value))
            {
                if (_buildStatusInfo == null)
                {
                    InstalledCount = 0;
                    return;
                }

                InstalledCount = _buildStatusInfo.Installed.Count;
            }
        }
    }
    private BuildStatusInfoDtoViewModel? _buildStatusInfo = default;

    /// <summary>
    /// 사업관리 회사  목록..
    /// </summary>
    public IEnumerable<ProjectCompanyInfoDtoViewModel>? ProjectCompayInfoList
    {
        get => _projectCompanyInfoList;
        set => SetProperty(ref _projectCompanyInfoList, value);
    }
    private IEnumerable<ProjectCompanyInfoDtoViewModel>? _projectCompanyInfoList;

    /// <summary>
    /// 사업관리 회사 목록에서 선별된 상세 항목
    /// </summary>
    public ProjectCompanyInfoDtoViewModel? ProjectCompayFromList
    {
        // Only the first company in the list is used. A null or empty list gives null.
        get => ProjectCompayInfoList?.FirstOrDefault() ?? null;
    }

    /// <summary>
    /// 설치수와 계약수가 같은지 여부
    /// - true  설치수 == 계약수
    /// - false 설치수 != 계약수
    /// - null  설치된 슈가 없음
    /// </summary>
    public bool? IsSuccessByInstallCount
    {
        get => _isSuccessByInstallCount;
        set
        {
            if (SetProperty(ref _isSuccessByInstallCount, value))
            {
                // Both false and null map to ERROR. Only true gives INFO.
                UiMsgType = _isSuccessByInstallCount is true ? UiMsgType.INFO : UiMsgType.ERROR;
            }
        }
    }
    private bool? _isSuccessByInstallCount = default;

    /// <summary>
    /// 계약수 & 설치수 비교
    /// </summary>
    public EqualType SuccessByInstallCount
    {
        get
        {
            // The getter always recomputes and overwrites the backing field, so a value assigned
            // through the setter is replaced on the next read.
            int? contractCount = ProjectCompayFromList?.DetailByCompany?.ContractCount;
            int? installCount = ProjectCompayFromList?.DetailByCompany?.InstallCount;

            // If the company, its detail or either count is missing, the result is Unknown.
            if (!contractCount.HasValue ||
                !installCount.HasValue)
            {
                return _successByInstallCount = EqualType.LESS;
            }
            else if (contractCount == installCount)
            {
                return _successByInstallCount = EqualType.EQUAL;
            }
            else if (contractCount > installCount)
            {
                return _successByInstallCount = EqualType.LESS;
            }
            else if (contractCount < installCount)
            {
                return _successByInstallCount = EqualType.GREATER;
            }
            else
            {
                return _successByInstallCount = EqualType.LESS;
            }
        }
        set => SetProperty(ref _successByInstallCount, value);
    }
    private EqualType _successByInstallCount = default;

    /// <summary>
    /// 준공확인 사유
    /// </summary>
    public string? CompletionConfirmReason
    {
        get => _completionConfirmReason;
        set => SetProperty(ref _completionConfirmReason, value);
    }
    private string? _completionConfirmReason = default;
    #endregion Property..

    #region Public Methods..
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion Public Methods..
}
