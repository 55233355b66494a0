/*
 * Holds the parameters for adding or editing a communication unit-cost entry. The constructor
 * lists every IspCommType value and preselects the first. UpdateData then copies an existing row's
 * fields from a selected list item into these editable properties. SetType and DataList are set
 * only from outside.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;

namespace NorveVio;

public class CommunicationUnitCostManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public CommunicationUnitCostManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(
        parentViewModel)
    {
        WhoAmI = "통신비단가관리 추가/수정 파라미터 VM";
        
        // Enum.GetValues orders values by their underlying number, so the default selection is the
        // lowest-valued member. First would throw if the enum had no members.
        IspCommTypes = Enum.GetValues<IspCommType>();
        SelectedIspCommTypes = IspCommTypes.First();
        
    }
    
    private int _commChargeId;

    public int CommChargeId
    {
        get => _commChargeId;
        set => SetProperty(ref _commChargeId, value);
    }

    private IEnumerable<IspCommType> _ispCommTypes = Enumerable.Empty<IspCommType>();

    public IEnumerable<IspCommType> IspCommTypes
    {
        get => _ispCommTypes;
        set => SetProperty(ref _ispCommTypes, value);
    }

    private IspCommType _selectedIspCommTypes;

    public IspCommType SelectedIspCommTypes
    {
        get => _selectedIspCommTypes;
        set => SetProperty(ref _selectedIspCommTypes, value);
    }

    private string _communicationUnitCostItemName;

    [MaxLength(32)]
    public string CommunicationUnitCostItemName
    {
        get => _communicationUnitCostItemName;
        set => SetProperty(ref _communicationUnitCostItemName, value);
    }

    private int _unitCost;
    
    public int UnitCost
    {
        get => _unitCost;
        set => SetProperty(ref _unitCost, value);
    }

    private string? _referenceSource;

    [MaxLength(32)]
    public string? ReferenceSource
    {
        get => _referenceSource;
        set => SetProperty(ref _referenceSource, value);
    }
    
    private string? _mngName;

    [MaxLength(32)]
    public string? MngName
    {
        get => _mngName;
        set => SetProperty(ref _mngName, value);
    }

    private SetType _setType;

    public SetType SetType
    {
        get => _setType;
        set => SetProperty(ref _setType, value);
    }

    private IEnumerable<int> _dataList = new List<int>();

    public IEnumerable<int> DataList
    {
        get => _dataList;
        set => SetProperty(ref _dataList, value);
    }

    /// <summary>
    /// Anything other than a selectable item wrapping CommChargeInfoDtoViewModel, null included, is
    /// ignored and leaves every property unchanged. On a match, Payload and its ManagerInfo must be
    /// non-null, since both are dereferenced without checks. SetType, DataList and IspCommTypes are
    /// not touched, so they keep their earlier values.
    /// </summary>
    public void UpdateData(object obj)
    {
        if (obj is SelectableItemViewModel<CommChargeInfoDtoViewModel> spDto)
        {
            // CommChargeId is copied first, together with the other fields, so after this call the
            // parameters describe the selected row rather than a fresh entry.
            CommChargeId = spDto.Payload!.CommChargeId;
            CommunicationUnitCostItemName = spDto.Payload.ContractName;
            SelectedIspCommTypes = spDto.Payload.IspCommType;
            MngName = spDto.Payload.ManagerInfo.Name;
            UnitCost = spDto.Payload.CommCharge;
            ReferenceSource = spDto.Payload.Source;
        }
    }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
