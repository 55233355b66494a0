/*
 * Extends the overall meter history query parameters for a real-time metering screen. Instead of a
 * date range, it adds a filter item for communication test result, status alarm, abnormal usage
 * and communication status, and makes that item current. It then adds the suyongga and meter-unit
 * filters from MainVM.
 */
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class MeterHistoryByRealTimeQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
{
    public MeterHistoryByRealTimeQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "검침관리  종합정보 실시간 검침 조회  파라미터 필터  DTO VM";


        // The base constructor has already created QueryFilterVM and MainVM, so both are ready for
        // use here.
        var queryByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatus =
            new QueryFilterByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel(
                this);
        QueryFilterVM.QueryFilterItems.Add(queryByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatus);
        // NormalHeight is set to the same value as Height.
        QueryFilterVM.Height = 105;
        QueryFilterVM.NormalHeight = 105;
        QueryFilterVM.CurrentQueryFilterItem = queryByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatus;

        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
    }

    /// <summary>
    /// This property hides the base SelectedSuyongga. The base Dispose clears the base property,
    /// not this one.
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    private ICommand _excelExportCommand;
    /// <summary>
    /// This property hides the base ExcelExportCommand, so a base-typed reference sets the base
    /// field. Both versions forward to the same QueryFilterVM.
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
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

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
