/*
 * Carries one communication unit-cost entry for display and editing: an item name and a reference
 * source marked MaxLength 32, ISP type, communication type, combined ISP/communication type, unit
 * cost, remote unit count, an optional ISP manager and the saving user's name. Each property
 * stores its own field through SetProperty. None is derived from another, so IspCommType is not
 * recomputed when IspType or CommType changes.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;

namespace NorveVio;

public class CommunicationUnitCostManagementDtoViewModel : ServiceBaseViewModel
{
    public CommunicationUnitCostManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신비단가관리 DTO 공용정보  VM";
    }

    private string _communicationUnitCostItemName;

    /// <summary>
    /// MaxLength is only an annotation here; this class never checks it, so longer text is stored
    /// as given.
    /// </summary>
    [MaxLength(32)]
    public string CommunicationUnitCostItemName
    {
        get => _communicationUnitCostItemName;
        set => SetProperty(ref _communicationUnitCostItemName, value);
    }

    private IspType _ispType;

    public IspType IspType
    {
        get => _ispType;
        set => SetProperty(ref _ispType, value);
    }

    private CommType _commType;

    public CommType CommType
    {
        get => _commType;
        set => SetProperty(ref _commType, value);
    }

    private IspCommType _ispCommType;

    public IspCommType IspCommType
    {
        get => _ispCommType;
        set => SetProperty(ref _ispCommType, value);
    }

    private int _unitCost;

    public int UnitCost
    {
        get => _unitCost;
        set => SetProperty(ref _unitCost, value);
    }

    private int _remoteUnitCount;

    public int RemoteUnitCount
    {
        get => _remoteUnitCount;
        set => SetProperty(ref _remoteUnitCount, value);
    }

    private PersonInChargeViewModel? _ispManagerInfo;

    public PersonInChargeViewModel? IspManagerInfo
    {
        get => _ispManagerInfo;
        set => SetProperty(ref _ispManagerInfo, value);
    }

    private string _referenceSource;
    [MaxLength(32)]
    public string ReferenceSource
    {
        get => _referenceSource;
        set => SetProperty(ref _referenceSource, value);
    }
    
    private string? _saveUserName;

    public string? SaveUserName
    {
        get => _saveUserName;
        set => SetProperty(ref _saveUserName, value);
    }
    /// <summary>
    /// Both overrides pass straight to the base, forwarding caller explicitly so the base receives
    /// the original caller's name rather than this override's.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
