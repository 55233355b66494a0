using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 환경설정 권한관리 결과 항목 DTO ViewModel 클래스 입니다.
/// 클래스명 : SystemConfigAuthorityInfoResultDtoViewModel
/// </summary>
public class SystemConfigAuthorityInfoResultDtoViewModel : ServiceBaseViewModel
{
	//***************************************************************
	// member variables
	//***************************************************************

	#region 1. Member Variables 

	private AuthorityItemInfo               _authorityItem;               // 권한 항목
	/// <summary>
	/// The desktop and mobile menu template lists are separate and start as null, not empty;
	/// readers must handle null before a result is assigned.
	/// </summary>
	private IEnumerable<MenuTemplateItemInfo>  _menuTemplateInfoList;        // 메뉴 템플릿 정보 목록
	private IEnumerable<MenuTemplateItemInfo>  _menuTemplateInfoByMobileList;// 메뉴 템플릿 정보[모바일] 목록
	#endregion

	//***************************************************************
	// Property
	//***************************************************************

	#region 2. Properties 

	/// <summary>
	/// 권한 항목을 가져오거나 설정
	/// </summary>
	public AuthorityItemInfo AuthorityItem
	{
		get => _authorityItem;
		// Replacing the authority item notifies the view; changes made inside the same item object
		// do not.
		set => SetProperty(ref _authorityItem, value);
	}

	/// <summary>
	/// 메뉴 템플릿 정보 목록을 가져오거나 설정
	/// </summary>
	public IEnumerable<MenuTemplateItemInfo> MenuTemplateInfoList
	{
		get => _menuTemplateInfoList;
		// Notifies only when a different list instance is assigned; adding to or editing the same
		// list raises nothing here.
		set => SetProperty(ref _menuTemplateInfoList, value);
	}

	/// <summary>
	/// 메뉴 템플릿 정보[모바일] 목록을 가져오거나 설정
	/// </summary>
	public IEnumerable<MenuTemplateItemInfo> MenuTemplateInfoByMobileList
	{
		get => _menuTemplateInfoByMobileList;
		set => SetProperty(ref _menuTemplateInfoByMobileList, value);
	}
	#endregion

	//***************************************************************
	// constructor/destructor
	//***************************************************************

	#region 3. Constructors and Destructor

	public SystemConfigAuthorityInfoResultDtoViewModel(ViewModelBase parentViewModel = null): base(parentViewModel)
	{
		//debug...
		this.WhoAmI = "환경설정 권한관리 결과 항목 DTO VM";

	}

	//***************************************************************
	// functions
	//***************************************************************

	/// <inheritdoc />
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		// Loading is left entirely to the base class.
		return base.LoadAsync(loadParam, caller);
	}
	#endregion
}
