/*
 * Holds one result of the user management settings query: the user item, that user's alarm-receive
 * settings and the list of alarm-receive items. All three are plain properties set through
 * SetProperty, with no checks or derived values. Initialization and loading only pass to the base
 * class.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 환경설정 사용자관리 결과 항목 DTO ViewModel 클래스 입니다.
/// 클래스명 : SystemConfigUserInfoResultDtoViewModel
/// </summary>
public class SystemConfigUserInfoResultDtoViewModel : ServiceBaseViewModel
{
    //***************************************************************
    // member variables
    //***************************************************************

    #region 1. Member Variables 

    private UserItemInfo                            _userItem;
    /// <summary>
    /// Unlike the license result, none of these fields has a default, so all three are null on a
    /// new instance until a result is assigned.
    /// </summary>
    private UserAlarmReceiveInfoDtoViewModel        _userAlarmReceiveInfo;
    private IEnumerable<UserAlarmReceiveItemInfoDtoViewModel>   _userAlarmReceiveInfoItemList;
    #endregion

    //***************************************************************
    // Property
    //***************************************************************

    #region 2. Properties 

    /// <summary>
    /// 사용자 항목을 가져오거나 설정
    /// </summary>
    public UserItemInfo UserItem
    {
        // Assigning a different UserItem does not change the alarm-receive values; each property
        // is set on its own.
        get => _userItem;
        set => SetProperty(ref _userItem, value);
    }

    /// <summary>
    /// 사용자경보수신 항목을 가져오거나 설정
    /// </summary>
    public UserAlarmReceiveInfoDtoViewModel UserAlarmReceiveInfo
    {
        get => _userAlarmReceiveInfo;
        set => SetProperty(ref _userAlarmReceiveInfo, value);
    }

    /// <summary>
    /// 사용자경보수신 목록을 가져오거나 설정
    /// </summary>
    public IEnumerable<UserAlarmReceiveItemInfoDtoViewModel> UserAlarmReceiveInfoItemList
    {
        // May be null rather than empty, so callers enumerating it must check for null first.
        get => _userAlarmReceiveInfoItemList;
        set => SetProperty(ref _userAlarmReceiveInfoItemList, value);
    }
    #endregion

    //***************************************************************
    // constructor/destructor
    //***************************************************************

    #region 3. Constructors and Destructor

    public SystemConfigUserInfoResultDtoViewModel(ViewModelBase parentViewModel = null): base(parentViewModel)
    {
        //debug...
        this.WhoAmI = "환경설정 사용자관리 결과 항목 DTO VM";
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
	/// Only forwards to the base load; loadParam is not read here.
	/// </summary>
	public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
        return base.LoadAsync(loadParam, caller);
	}
	#endregion
}
