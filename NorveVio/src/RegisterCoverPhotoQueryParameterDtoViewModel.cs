/*
 * Holds the query parameters for the cover-photo registration screen for terminals and meters. It
 * takes MainVM from ViewModelMain.Instance and creates an empty QueryFilterVM, adding no filter
 * items itself. It also keeps a single customer record, a customer list, the device type to search
 * and the selected menu, all set through SetProperty. Query and Excel export commands are
 * forwarded to QueryFilterVM, and Destroyed disposes the instance, which disposes and clears
 * QueryFilterVM.
 */
using LanvoRix;

using FensaTia;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 대표사진등록(단말기/계량기) 기본 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class RegisterCoverPhotoQueryParameterDtoViewModel
    : ServiceBaseViewModel
{
    #region Field
    private QueryFilterViewModel _queryFilterVM;

    private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;

    /// <summary>
    /// Null until a caller assigns it; nothing in this class fills it.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;

    /// <summary>
    /// Never initialized, so it holds the enum's default value until MngType is set.
    /// </summary>
    private MngType _mngType;

    private ICommand _excelExportCommand;
    private ICommand _queryCommand;

    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Starts at ALL until a caller changes it.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.ALL;
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// Starts as an empty sequence rather than null, so it can be enumerated before anything is
    /// assigned.
    /// </summary>
    private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }

    /// <summary>
    /// Initial menu selection, exposed through SelectedMenuType.
    /// </summary>
    private MenuType _selectedMenuType = MenuType.대표사진등록;
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public RegisterCoverPhotoQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "대표사진등록(단말기/계량기) 기본 조회 파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;


        // Created with no filter items; any items must be added by the code that uses this view
        // model.
        QueryFilterVM = new(this)
        {
        };
    }
    #endregion


    /// <summary>
    /// 쿼리 필터 뷰모델
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 데이터셋(대표사진등록) 데이터 선택
    /// </summary>
    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set => SetProperty(ref _selectedMenuType, value);
    }

    /// <summary>
    /// 수용가 종합정보
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
    {
        get => _suyonggaTotalInfo;
        set => SetProperty(ref _suyonggaTotalInfo, value);
    }

    /// <summary>
    /// 수용가 종합정보 목록
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
    {
        get => _suyonggaTotalInfoList;
        set => SetProperty(ref _suyonggaTotalInfoList, value);
    }

    /// <summary>
    /// 검색할 계량기/단말기 타입
    /// </summary>
    public MngType MngType
    {
        get => _mngType;
        set => SetProperty(ref _mngType, value);
    }

    /// <summary>
    /// 엑셀 서식 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The command reaches QueryFilterVM only when SetProperty reports a change and
            // QueryFilterVM is not null. Setting the same command again does not re-forward it.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }

    /// <summary>
    /// 조회 명령
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Same forwarding rule as the export command.
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }

    /// <inheritdoc/>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    /// <inheritdoc/>
    public override void Destroyed()
    {
        // Dispose runs before base.Destroyed, so QueryFilterVM is released before the base
        // teardown.
        Dispose();
        base.Destroyed();
    }

    #region IDisposable member

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        // The disposedValue check keeps QueryFilterVM from being disposed twice; base.Dispose
        // below still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                // Cleared through the property setter, so the change goes through SetProperty and
                // later command assignments skip forwarding.
                QueryFilterVM = null;
            }
        }
        base.Dispose(disposing);
    }
    #endregion
}
#pragma warning restore CS1591 // pragma warning disable CS1591
