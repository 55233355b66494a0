/*
 * Bindable result record for a district check: a yes/no flag, an address string and a district
 * string. Each value lives in a private field and changes only through SetProperty, so bound views
 * are told of the change. Nothing links the three values, and the constructor only sets the WhoAmI
 * label.
 */
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorveVio;

public class AdministrativeDistrictCheckResponseDtoViewModel : ServiceBaseViewModel
{
    public AdministrativeDistrictCheckResponseDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "행정구역 체크 응답 DTO VM";
    }

    /// <summary>
    /// 해당구역 여부
    /// </summary>
    public bool IsAdministrativeDistrict
    {
        get => _isAdministrativeDistrict;
        set => SetProperty(ref _isAdministrativeDistrict, value);
    }
    private bool _isAdministrativeDistrict = default;

    /// <summary>
    /// 좌표주소
    /// </summary>
    public string? CoordinateAddress
    {
        get => _coordinateAddress;
        set => SetProperty(ref _coordinateAddress, value);
    }
    private string? _coordinateAddress = default;

    /// <summary>
    /// 행정구역
    /// </summary>
    public string? AdministrativeDistrict
    {
        get => _administrativeDistrict;
        set => SetProperty(ref _administrativeDistrict, value);
    }
    private string? _administrativeDistrict = default;

    /// <summary>
    /// Forwards caller unchanged, so the base sees the name filled in at the original call site
    /// rather than this override's own name.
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
