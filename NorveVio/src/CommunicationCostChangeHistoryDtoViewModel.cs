/*
 * Holds the list of communication charge rows for a change-history view. DataList starts as an
 * empty sequence rather than null and is replaced as a whole through SetProperty.
 */
using System.Runtime.CompilerServices;
using FensaTia;

namespace NorveVio;

public class CommunicationCostChangeHistoryDtoViewModel : ServiceBaseViewModel
{
    public CommunicationCostChangeHistoryDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "원격단말기 통신비 트랜드분석 dto  VM";
    }
    
    private IEnumerable<CommChargeInfoDtoViewModel> _dataList = Enumerable.Empty<CommChargeInfoDtoViewModel>();

    public IEnumerable<CommChargeInfoDtoViewModel> DataList
    {
        get => _dataList;
        set => SetProperty(ref _dataList, value);
    }
}
