/*
 * Serves as the base for the meter history query parameter view models. The constructor stores
 * MainVM and creates an empty QueryFilterViewModel, and the derived constructors in this document
 * fill its items. It holds the target filter, the target id list and the selected suyongga. Query
 * and Excel export commands are passed on to QueryFilterVM when assigned. Dispose clears the
 * selection and disposes the filter view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class MeterHistoryByOverallQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public MeterHistoryByOverallQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "검침관리  종합정보 기본 조회 파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new QueryFilterViewModel(this);


    }

    public ViewModelMain MainVM { get; init; }

    #region Properties

    /// <summary>
    /// TargetFilter starts at 미지정 until a caller chooses a target.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.미지정;
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// TargetIdList starts as an empty sequence, so it can be enumerated without a null check until
    /// someone assigns null.
    /// </summary>
    private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();

    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }

    private QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    private ICommand _excelExportCommand;

    /// <summary>
    /// Excel 파일로 내보내는 명령어
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwarding happens only when the value changes and QueryFilterVM is not null. A
            // filter view model assigned later does not receive an earlier command.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    private ICommand _queryCommand;

    /// <summary>
    /// 실제 조회를 실행하는 명령어
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }

    #endregion Properties



    /// <summary>
    /// Passing caller on preserves the name of the original calling member for the base.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }


    /// <summary>
    /// Disposal order: the selection is cleared, then the filter view model is disposed and
    /// released, and then the base cleanup runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                SelectedSuyongga = null;
                QueryFilterVM?.Dispose();
                QueryFilterVM = null;
            }
        }

        base.Dispose(disposing);
    }
}
