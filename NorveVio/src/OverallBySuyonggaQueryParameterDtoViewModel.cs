/*
 * Holds the query parameters and selection state for the per-customer overview screen. It takes
 * MainVM from ViewModelMain.Instance and creates an empty QueryFilterVM, but adds no filter items
 * itself. It also keeps the selected menu tab, the customer list with its selected entry, and the
 * attached-file collection with its selected item, all set through SetProperty. Assigned query and
 * Excel export commands are forwarded to QueryFilterVM. Destroyed disposes the instance, which
 * disposes and clears QueryFilterVM.
 */
using LanvoRix;

using FensaTia;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DorleZo;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 수용가별 종합정보 기본 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class OverallBySuyonggaQueryParameterDtoViewModel
    : ServiceBaseViewModel
{
    #region Field
    private QueryFilterViewModel _queryFilterVM;

    private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;

    /// <summary>
    /// Null until a caller assigns it; nothing in this class fills it.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;

    /// <summary>
    /// Null until assigned; Dispose releases only QueryFilterVM, not this collection.
    /// </summary>
    private DorleZo.FileItemsViewModel _attatchedFilesVM;
    private FileInfoViewModel _selectedFileItem;

    private ICommand _excelExportCommand;
    private ICommand _queryCommand;

    /// <summary>
    /// Init-only and set once in the constructor.
    /// </summary>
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
    /// Defaults to the overview's first tab, the customer information.
    /// </summary>
    private MenuType _selectedMenuType = MenuType.수용가별종합정보_수용가정보;
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public OverallBySuyonggaQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "유지관리 수용가별 종합정보 기본 조회 파라미터 필터  DTO VM";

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
    /// 테이터셋(유지관리) 데이터 선택
    /// </summary>
    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set => SetProperty(ref _selectedMenuType, value);
    }

    /// <summary>
    /// 선택된 수용가 종합정보 단일항목
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
    {
        get => _selectedSuyonggaInfo;
        set => SetProperty(ref _selectedSuyonggaInfo, value);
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
    /// 수용가 첨부 사진
    /// </summary>
    public FileItemsViewModel AttatchedFilesVM
    {
        get => _attatchedFilesVM;
        set => SetProperty(ref _attatchedFilesVM, value);
    }

    /// <summary>
    /// 선택된 첨부 파일 항목
    /// </summary>
    public FileInfoViewModel SelectedFileItem
    {
        get => _selectedFileItem;
        set => SetProperty(ref _selectedFileItem, value);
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
            // QueryFilterVM is not null. After disposal the command is stored here but no longer
            // forwarded.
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
        // still runs on every call.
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
