/*
 * Holds the query-filter state for the export history of communication-close lists in remote unit
 * asset management. The constructor takes the main view model from its shared instance and uses
 * the same filter group value as the asset management filter. It caps the date range at 186 days
 * without setting any default dates, then fills the ISP communication type choices.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 단말기자산관리-통신해지목록출력이력 조회필터 DTO viewmodel
/// </summary>
public class QueryFilterByCommunicationCloseListExportHistoryDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [   생성자 ]

    public QueryFilterByCommunicationCloseListExportHistoryDtoViewModel(

        ViewModelBase?
            parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"단말기자산관리 통신해지 목록 출력이력 조회필터 DTO  VM";
        MainVM = ViewModelMain.Instance;

        this.QueryFilterGroup = QueryFilterGroupType.원격단말기자산현황;
        this.DayRangeMax = 186;


        IspCommTypes = Enum.GetValues<IspCommType>();
        // Preselects the first declared enum value. First throws if the enum has no members.
        SelectedIspCommTypes = IspCommTypes.First();
    }

    #endregion [   생성자 ]

    #region // [ Property ]

    /// <summary>
    /// viewmodelmain
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    public IEnumerable<IspCommType> IspCommTypes
    {
        get { return _ispCommTypes; }
        set { SetProperty(ref _ispCommTypes, value); }
    }
    private IEnumerable<IspCommType> _ispCommTypes = Enumerable.Empty<IspCommType>();

    public IspCommType SelectedIspCommTypes
    {
        get { return _selectedIspCommTypes; }
        set { SetProperty(ref _selectedIspCommTypes, value); }
    }
    private IspCommType _selectedIspCommTypes;

    #endregion [ Property ]


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Only forwards to the base, handing the caller name through unchanged.
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
