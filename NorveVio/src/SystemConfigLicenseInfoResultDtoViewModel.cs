/*
 * Holds one result of the license settings query: holding status, device status, a list of account
 * statuses and whether an upload is allowed. Each value is a plain property whose setter goes
 * through SetProperty. No member computes or checks anything, and initialization and loading only
 * pass to the base class.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 환경설정 라이선스 결과 항목 DTO ViewModel 클래스 입니다.
/// 클래스명 : SystemConfigLicenseInfoResultDtoViewModel
/// </summary>
public class SystemConfigLicenseInfoResultDtoViewModel : ServiceBaseViewModel
{
    //***************************************************************
    // member variables
    //***************************************************************

    #region 1. Member Variables 

    private IEnumerable<LicenseAccountStatusDtoViewModel>    _accountStatusList = [];          // 계정상태 목록
    /// <summary>
    /// Holding and device status stay null until a result is assigned, while the account list
    /// starts as an empty array, so only the list can be enumerated on a new instance without a
    /// null check.
    /// </summary>
    private LicenseHoldingStatusDtoViewModel        _holdingStatus;           // 보유상태
    private LicenseDeviceStatusDtoViewModel         _deviceStatus;            // 장치상태
    private bool                                    _isUploadable;            // 업로드 가능 여부
    #endregion

    //***************************************************************
    // Property
    //***************************************************************

    #region 2. Properties 

    /// <summary>
    /// 보유상태를 가져오거나 설정
    /// </summary>
    public LicenseHoldingStatusDtoViewModel HoldingStatus
    {
        get => _holdingStatus;
        set => SetProperty(ref _holdingStatus, value);
    }

    /// <summary>
    /// 장치상태를 가져오거나 설정
    /// </summary>
    public LicenseDeviceStatusDtoViewModel DeviceStatus
    {
        get => _deviceStatus;
        set => SetProperty(ref _deviceStatus, value);
    }

    /// <summary>
    /// 계정상태 목록을 가져오거나 설정
    /// </summary>
    public IEnumerable<LicenseAccountStatusDtoViewModel> AccountStatusList
    {
        // The setter reacts only when a new sequence is assigned; edits inside the existing
        // sequence do not pass through it.
        get => _accountStatusList;
        set => SetProperty(ref _accountStatusList, value);
    }

    /// <summary>
    /// 업로드 가능 여부를 가져오거나 설정
    /// </summary>
    public bool IsUploadable
    {
        // False on a new instance, so nothing reads as uploadable until a result sets it.
        get => _isUploadable;
        set => SetProperty(ref _isUploadable, value);
    }
    #endregion

    //***************************************************************
    // constructor/destructor
    //***************************************************************

    #region 3. Constructors and Destructor

    public SystemConfigLicenseInfoResultDtoViewModel(ViewModelBase parentViewModel = null): base(parentViewModel)
    {
        //debug...
        this.WhoAmI = "환경설정 라이선스 결과 항목 DTO VM";

    }

    //***************************************************************
    // functions
    //***************************************************************

    /// <inheritdoc />
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

	/// <summary>
	/// Only forwards to the base load; there is no license-specific loading here.
	/// </summary>
	public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
        return base.LoadAsync(loadParam, caller);
	}
	#endregion
}
