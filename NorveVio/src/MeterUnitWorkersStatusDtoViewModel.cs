/*
 * Bindable container that pairs a list of selectable row wrappers with an items-control view model
 * typed on the export-history filter parameters and the same row type. It holds no logic: both
 * properties just store a reference and raise change notification.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
///     통신해지목록 출력이력 DTo VM
/// </summary>
public class MeterUnitWorkersStatusDtoViewModel : ServiceBaseViewModel
{
    #region Constructor..
    public MeterUnitWorkersStatusDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신해지목록출력이력 dto VM";
    }
    #endregion Constructor..

    #region Property..
    /// <summary>
    /// Only replacing the whole list raises a notification; adding to or removing from the existing
    /// List does not, since List&lt;T&gt; has no change events.
    /// </summary>
    public List<SelectableItemViewModel<RmUnitCancelRowDtoViewModel>>? DataList
    {
        get => _dataList;
        set => SetProperty(ref _dataList, value);
    }
    private List<SelectableItemViewModel<RmUnitCancelRowDtoViewModel>>? _dataList;

    /// <summary>
    /// 통신해지목록
    /// </summary>
    public ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, RmUnitCancelRowDtoViewModel>? HistoryVM
    {
        get => _historyVM;
        set => SetProperty(ref _historyVM, value);
    }
    private ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, RmUnitCancelRowDtoViewModel>? _historyVM;

    #endregion Property..
}
