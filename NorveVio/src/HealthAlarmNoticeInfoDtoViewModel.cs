using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 헬스체크 정보 DTO ViewModel 클래스 입니다.
/// 클래스명 : HealthAlarmNoticeInfoDtoViewModel
/// </summary>
public class HealthAlarmNoticeInfoDtoViewModel : ServiceBaseViewModel
{
	//***************************************************************
	// member variables
	//***************************************************************

	#region 1. Member Variables 

	private DateTime            _baseDateTime;
	/// <summary>
	/// Defaults to the metering product until a notice sets its own product.
	/// </summary>
	private ProductCode         _productCode = ProductCode.스마트_미터링_시스템;
	private string              _wTutCode;
	/// <summary>
	/// Target and type default to NONE, so a notice that does not set them still holds a
	/// defined value.
	/// </summary>
	private SystemAlarmTarget   _systemAlarmTarget = SystemAlarmTarget.NONE;
	private SystemAlarmType     _systemAlarmType = SystemAlarmType.NONE;
	private string              _itemName;
	/// <summary>
	/// A new notice reports Normal until a status is assigned.
	/// </summary>
	private HealthItemStatus    _itemStatus = HealthItemStatus.정상;
	/// <summary>
	/// The three item values are nullable, so a missing reading stays null instead of being shown
	/// as zero.
	/// </summary>
	private double?             _itemValue1;
	private double?             _itemValue2;
	private double?             _itemValue3;
	private string              _note;
	#endregion

	//***************************************************************
	// Property
	//***************************************************************

	#region 2. Properties 

	/// <summary>
	/// 기준일시를 가져오거나 설정
	/// </summary>
	public DateTime BaseDateTime
	{
		get => _baseDateTime;
		// Raises a change notice only when the value differs, like every setter in this class.
		set => SetProperty(ref _baseDateTime, value);
	}

	/// <summary>
	/// 제품종류를 가져오거나 설정
	/// </summary>
	public ProductCode ProductCode
	{
		get => _productCode;
		set => SetProperty(ref _productCode, value);
	}

	/// <summary>
	/// 장치코드(또는 형식코드)를 가져오거나 설정
	/// </summary>
	public string WTutCode
	{
		get => _wTutCode;
		set => SetProperty(ref _wTutCode, value);
	}

	/// <summary>
	/// 시스템경고대상을 가져오거나 설정
	/// </summary>
	public SystemAlarmTarget SystemAlarmTarget
	{
		get => _systemAlarmTarget;
		set => SetProperty(ref _systemAlarmTarget, value);
	}

	/// <summary>
	/// 시스템경고형식을 가져오거나 설정
	/// </summary>
	public SystemAlarmType SystemAlarmType
	{
		get => _systemAlarmType;
		set => SetProperty(ref _systemAlarmType, value);
	}

	/// <summary>
	/// 항목명 이름을 가져오거나 설정
	/// </summary>
	public string ItemName
	{
		get => _itemName;
		set => SetProperty(ref _itemName, value);
	}

	/// <summary>
	/// 항목상태 이름을 가져오거나 설정
	/// </summary>
	public HealthItemStatus ItemStatus
	{
		get => _itemStatus;
		set => SetProperty(ref _itemStatus, value);
	}

	/// <summary>
	/// 항목값1을 가져오거나 설정
	/// </summary>
	public double? ItemValue1
	{
		get => _itemValue1;
		set => SetProperty(ref _itemValue1, value);
	}

	/// <summary>
	/// 항목값2을 가져오거나 설정
	/// </summary>
	public double? ItemValue2
	{
		get => _itemValue2;
		set => SetProperty(ref _itemValue2, value);
	}

	/// <summary>
	/// 항목값3을 가져오거나 설정
	/// </summary>
	public double? ItemValue3
	{
		get => _itemValue3;
		set => SetProperty(ref _itemValue3, value);
	}

	/// <summary>
	/// 비고를 가져오거나 설정
	/// </summary>
	public string Note
	{
		get => _note;
		set => SetProperty(ref _note, value);
	}
	#endregion

	//***************************************************************
	// constructor/destructor
	//***************************************************************

	#region 3. Constructors and Destructor

	public HealthAlarmNoticeInfoDtoViewModel(ViewModelBase parentViewModel = null): base(parentViewModel)
	{
		//debug...
		this.WhoAmI = "헬스체크 정보 DTO VM";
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
	/// Adds nothing to the base load.
	/// </summary>
	public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
	#endregion
}
