/*
 * Backs the dialog that registers, edits or views a meter facility work entry, with two photo
 * sections of two slots each, one for an angle valve and one for a meter box. LoadAsync rebuilds
 * both sections and copies the target customer data, facility type and edit mode from its
 * parameter. Outside NEW mode it also pulls saved photos through QueryPhotoAsync. FacilityType and
 * EditMode decide which section is visible and editable, and the number and selection setters
 * write user input into RegisterMeterUnitWorkResultItemForSave. Ok checks the photo counts, asks
 * for confirmation, sends copied file lists to the register query and posts a reload message for
 * the history menu. The CustomerSite setter picks the site's captions and number formats, and the
 * duplicate check measures input against those formats.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

/// <summary>
/// Both photo sections must exist before EditMode, FacilityType or the enable flags change, because
/// those setters write to the sections; the constructor and LoadAsync build them before any of
/// these is set.
/// </summary>
public class RegisterMeterUnitFacilityWorkViewModel : DialogViewModel
{
	/// <summary>
	/// Detail record from the last successful QueryAsync; SpreadQueryResultData turns it into the
	/// loaded item and its save copy below.
	/// </summary>
	private MeterUnitWorkResultHistoryDetailDtoViewModel? _meterUnitWorkResultHistoryDetailInfo;

	/// <summary>
	/// Item as loaded. Turning IsEditModeOnMeterUnitPhoto off restores the valve photo slots from
	/// its images.
	/// </summary>
	private RegisterMeterUnitWorkResultItemDtoViewModel? _registerMeterUnitWorkResultItem;

	/// <summary>
	/// Working copy that the number and selection setters write into. It is a deep copy of the
	/// loaded item, so edits do not reach RegisterMeterUnitWorkResultItem; while it is null those
	/// setters change nothing beyond their own field.
	/// </summary>
	private RegisterMeterUnitWorkResultItemDtoViewModel? _registerMeterUnitWorkResultItemForSave;

	/// <summary>
	/// Each caption list here sits beside a flag list of the same length: five entries for the two
	/// unit lists and two for the work list.
	/// </summary>
	private List<string> placeHoldersByRmUnit = new List<string> { "계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수" };

	private List<bool> placeHoldersMarkedByRmUnit = new List<bool> { true, true, true, true, true };

	private List<string> placeHoldersByMeterUnit = new List<string> { "신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수" };

	private List<bool> placeHoldersMarkedByMeterUnit = new List<bool> { true, true, true, true, true };

	/// <summary>
	/// This pair is what InitAttatchedFileSectionVM hands to every photo section: two captions,
	/// both flagged true.
	/// </summary>
	private List<string> placeHoldersByWork = new List<string> { "작업 전", "작업 후" };

	private List<bool> placeHoldersMarkedByWork = new List<bool> { true, true };

	/// <summary>
	/// Changing the site through the CustomerSite setter rewrites the captions and number formats
	/// below.
	/// </summary>
	private ServerCode _customerSite;

	private string? _customerSiteName;

	private bool _asCompanyRole;

	private QueryFilterGroupType _queryFilterGroup;

	private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

	private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";

	/// <summary>
	/// Exact length that OnSuyonggaNumDupCheck demands of the digit-only management number before
	/// it queries.
	/// </summary>
	private int _suyonggaManagementNumberValidCount = 20;

	private string? _suyonggaManagementNumber;

	/// <summary>
	/// Digit-only form of the management number; the duplicate check sends this value, not the
	/// display text.
	/// </summary>
	private string? _suyonggaManagementNumberInternal;

	private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;

	private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";

	private string? _suyonggaCustomerNumber;

	/// <summary>
	/// Digit-only customer number, which its setter writes to TempSuyonggaInfo.SuyPk2.
	/// </summary>
	private string? _suyonggaCustomerNumberInternal;

	private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

	private string? _meterUnitNumber;

	/// <summary>
	/// Copy of MeterUnitNumber kept by that setter, with blank input stored as an empty string.
	/// </summary>
	private string? _meterUnitNumberAsRawNumber;

	private string _meterUnitTypeTitle = Res.common_MeterUnitType;

	private string _meterCategoryTitle = Res.common_MeterUnitCategory;

	private string _faucetStatusTitle = Res.common_ControlCode;

	/// <summary>
	/// Starts at the enum's zero value; the setter's switch runs only on a change, so assigning
	/// that same value first does nothing.
	/// </summary>
	private EditModeType _editMode;

	private bool _isEditModeOnMeterUnitPhoto;

	/// <summary>
	/// Set from LoadAsync's parameter. Ok and OnPhotoShowByBox read its SuyPkMain and maintenance
	/// history key.
	/// </summary>
	private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaTotalInfo;

	private string? _targetSuyPkMain;

	private int _targetMeterUnitId;

	private string? _targetMeterUnitKey;

	private SuyonggaInfoDtoViewModel? _targetSuyonggaInfo;

	private MeterUnitInfoDtoViewModel? _targetMeterUnitInfo;

	/// <summary>
	/// Valve photo section, disposed and rebuilt in LoadAsync and disposed again in Dispose.
	/// </summary>
	private FileItemsViewModel? _attatchedInputSectionVM;

	/// <summary>
	/// Box photo section, built the same way with the box caption and the box show command.
	/// </summary>
	private FileItemsViewModel? _attatchedInputSectionByBoxVM;

	/// <summary>
	/// Starts true. Together with the visibility flag it decides whether Ok demands valve photos,
	/// and on its own it decides whether they are sent.
	/// </summary>
	private bool _isEnabledMeterUnitAngleValve = true;

	private bool _isVisibleMeterUnitAngleValve;

	private bool _isEnabledMeterUnitBox = true;

	private bool _isVisibleMeterUnitBox;

	/// <summary>
	/// Starts at MngType.NONE rather than null, so a null from LoadAsync or from NEW mode counts as
	/// a change and runs the setter's show-all branch on the first load.
	/// </summary>
	private MngType? _facilityType = MngType.NONE;

	/// <summary>
	/// When true, OnEditInfo refuses to switch from VIEW to MODIFY.
	/// </summary>
	private bool _isDataOut;

	private string? _memo;

	/// <summary>
	/// Years added to NewMeterExpireDate to get DefectExpirationDate. It defaults to 0, which makes
	/// the two dates equal.
	/// </summary>
	private int _defectExpirationYear;

	/// <summary>
	/// SpreadQueryResultData picks selections from these option lists by code, so the lists must be
	/// filled before it runs.
	/// </summary>
	private ObservableCollection<CommonCodeInfoDtoViewModel> _buildingUseList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

	private CommonCodeInfoDtoViewModel? _buildingUseSelected;

	private ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

	private CommonCodeInfoDtoViewModel? _businessSectorSelected;

	private ObservableCollection<MeterManInfoDtoViewModel> _meterManList = new ObservableCollection<MeterManInfoDtoViewModel>();

	private MeterManInfoDtoViewModel? _meterManSelected;

	private ObservableCollection<MeterUnitModelInfoDtoViewModel> _productionCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>();

	private MeterUnitModelInfoDtoViewModel? _productionCompanySelected;

	private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

	private CommonCodeInfoDtoViewModel? _meterUnitTypeSelected;

	private ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>();

	private MeterCaliberInfoDtoViewModel? _selectedCaliberType;

	private ObservableCollection<MngRst> _meterUnitWorkResultList = new ObservableCollection<MngRst>();

	/// <summary>
	/// NONE is the start value; the setter copies any change into MngRst of the save item's install
	/// info.
	/// </summary>
	private MngRst _meterUnitWorkResultSelected = MngRst.NONE;

	private ObservableCollection<UserItemInfo> _meterUnitWorkerList = new ObservableCollection<UserItemInfo>();

	private UserItemInfo? _meterUnitWorkerSelected;

	private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany = new Dictionary<int, IEnumerable<UserItemInfo>>();

	private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitRemarkList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

	private CommonCodeInfoDtoViewModel? _meterUnitRemarkSelected;

	/// <summary>
	/// Null means no date, and the setter then sets DefectExpirationDate to DateTime.UnixEpoch.
	/// </summary>
	private DateTime? _newMeterExpireDate;

	private DateTime _defectExpirationDate;

	/// <summary>
	/// Singleton main view model, captured in the constructor. Every server query in this class
	/// goes through it.
	/// </summary>
	public ViewModelMain MainVM { get; init; }

	/// <summary>
	/// User from the app configuration. Its ID and sequence id stamp every photo item, so it must
	/// be set before a photo section is built.
	/// </summary>
	public UserItemInfo UserInfo { get; set; }

	public MeterUnitWorkResultHistoryDetailDtoViewModel? MeterUnitWorkResultHistoryDetailInfo
	{
		get
		{
			return _meterUnitWorkResultHistoryDetailInfo;
		}
		set
		{
			SetProperty(ref _meterUnitWorkResultHistoryDetailInfo, value, "MeterUnitWorkResultHistoryDetailInfo");
		}
	}

	public RegisterMeterUnitWorkResultItemDtoViewModel? RegisterMeterUnitWorkResultItem
	{
		get
		{
			return _registerMeterUnitWorkResultItem;
		}
		set
		{
			SetProperty(ref _registerMeterUnitWorkResultItem, value, "RegisterMeterUnitWorkResultItem");
		}
	}

	public RegisterMeterUnitWorkResultItemDtoViewModel? RegisterMeterUnitWorkResultItemForSave
	{
		get
		{
			return _registerMeterUnitWorkResultItemForSave;
		}
		set
		{
			SetProperty(ref _registerMeterUnitWorkResultItemForSave, value, "RegisterMeterUnitWorkResultItemForSave");
		}
	}

	/// <summary>
	/// Each branch sets the management caption and format, and the format setter then recomputes
	/// the valid digit count; 구리, 안성 and 충주 all end at 13 digits and 담양 at 15.
	/// </summary>
	public ServerCode CustomerSite
	{
		get
		{
			return _customerSite;
		}
		set
		{
			// An unchanged site returns here, so on construction a MainVM.CustomerSite equal to
			// the field's default keeps the field initializers.
			if (!SetProperty(ref _customerSite, value, "CustomerSite"))
			{
				return;
			}
			// Branches that skip a title or format keep the value left by the previous site. Only
			// the 인천 branch and default set the customer-number title and format, and 고양, 구리, 충주,
			// 담양, 안성 and the server branches leave MeterCategoryTitle unchanged.
			switch (_customerSite)
			{
			case ServerCode.인천:
			case ServerCode.인천_외부:
				SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
				SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type2;
				MeterCategoryTitle = Res.common_MeterUnitCategory;
				// The FaucetStatus caption is used for 인천 and the default branch; every other
				// branch uses the ControlCode caption.
				FaucetStatusTitle = Res.common_FaucetStatus;
				break;
			case ServerCode.부천:
			case ServerCode.부천_외부:
			case ServerCode.부천_운영:
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				// Differs from the 인천 format only in the second group, four positions instead of
				// five.
				SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type2;
				MeterCategoryTitle = Res.common_MeterUnitCategory;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.시흥:
			case ServerCode.시흥_외부:
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type2;
				MeterCategoryTitle = Res.common_MeterUnitCategory;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.고양:
			case ServerCode.고양_외부:
			case ServerCode.고양_DMZ:
				SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
				MeterUnitNumberTitle = Res.common_UniqueNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.구리:
			case ServerCode.구리_외부:
			case ServerCode.구리_DMZ:
				SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
				MeterUnitNumberTitle = Res.common_UniqueNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.충주_외부:
			case ServerCode.충주:
				SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				// Thirteen positions, the same count as 구리 and 안성, grouped 2-1-5-5.
				SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";
				MeterUnitNumberTitle = Res.common_UniqueNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.담양:
			case ServerCode.담양_외부:
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.안성:
			case ServerCode.안성_외부:
				SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
				MeterUnitNumberTitle = Res.common_UniqueNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.시연:
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				// Same mask as 부천.
				SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type2;
				MeterCategoryTitle = Res.common_MeterUnitCategory;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			case ServerCode.개발서버:
			case ServerCode.포팅서버:
				SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
				MeterUnitNumberTitle = Res.common_UniqueNumber;
				MeterUnitTypeTitle = Res.common_Type;
				FaucetStatusTitle = Res.common_ControlCode;
				break;
			default:
				SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
				SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
				SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
				MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				MeterUnitTypeTitle = Res.common_Type2;
				MeterCategoryTitle = Res.common_MeterUnitCategory;
				FaucetStatusTitle = Res.common_FaucetStatus;
				break;
			}
		}
	}

	public string? CustomerSiteName
	{
		get
		{
			return _customerSiteName;
		}
		set
		{
			SetProperty(ref _customerSiteName, value, "CustomerSiteName");
		}
	}

	public bool AsCompanyRole
	{
		get
		{
			return _asCompanyRole;
		}
		set
		{
			SetProperty(ref _asCompanyRole, value, "AsCompanyRole");
		}
	}

	public QueryFilterGroupType QueryFilterGroup
	{
		get
		{
			return _queryFilterGroup;
		}
		set
		{
			SetProperty(ref _queryFilterGroup, value, "QueryFilterGroup");
		}
	}

	public string SuyonggaManagementNumberTitle
	{
		get
		{
			return _suyonggaManagementNumberTitle;
		}
		set
		{
			SetProperty(ref _suyonggaManagementNumberTitle, value, "SuyonggaManagementNumberTitle");
		}
	}

	public string SuyonggaManagementNumberFormat
	{
		get
		{
			return _suyonggaManagementNumberFormat;
		}
		set
		{
			if (SetProperty(ref _suyonggaManagementNumberFormat, value, "SuyonggaManagementNumberFormat"))
			{
				// The valid count is the number of mask positions, i.e. the format length without
				// dashes. "AA-AAAAA-AAA-AAA-AAAA-AA-A" gives 20, "AA-AAAA-AAA-AAA-AAAA-AA-A" gives
				// 19, "AAA-AAA-AAAA-AAAA-A" gives 15, "AA-AA-AAA-AAAAAA" gives 13, and
				// "AAA-AAA-AAAA-AA" gives 12. The field starts at the count of the initial format, and
				// after that it is derived only here, so a format assigned straight to the field
				// leaves the count at its current value.
				SuyonggaManagementNumberValidCount = _suyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;
			}
		}
	}

	public int SuyonggaManagementNumberValidCount
	{
		get
		{
			return _suyonggaManagementNumberValidCount;
		}
		set
		{
			SetProperty(ref _suyonggaManagementNumberValidCount, value, "SuyonggaManagementNumberValidCount");
		}
	}

	public string? SuyonggaManagementNumber
	{
		get
		{
			return _suyonggaManagementNumber;
		}
		set
		{
			if (!SetProperty(ref _suyonggaManagementNumber, value, "SuyonggaManagementNumber"))
			{
				return;
			}
			// The internal value comes from ExtractDigitsOnly on the display text, and its own
			// setter writes SuyPkFull, so one assignment here fills both SuyonggaNumber and
			// SuyPkFull.
			SuyonggaManagementNumberInternal = _suyonggaManagementNumber.ExtractDigitsOnly();
			// TempSuyonggaInfo is created on demand. Without a save item, only the two properties
			// change.
			if (RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyonggaNumber = _suyonggaManagementNumber;
			}
		}
	}

	public string? SuyonggaManagementNumberInternal
	{
		get
		{
			return _suyonggaManagementNumberInternal;
		}
		set
		{
			if (!SetProperty(ref _suyonggaManagementNumberInternal, value, "SuyonggaManagementNumberInternal"))
			{
				return;
			}
			// Cleanup runs after SetProperty has already stored and announced the raw value, so
			// the cleaned text replaces the field without another notification.
			if (_suyonggaManagementNumberInternal != null)
			{
				_suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();
			}
			// For example " 12-345_67 " becomes "1234567": the text is trimmed first, then
			// underscores and dashes are removed. Whitespace-only input trims to an empty string
			// and skips the replace.
			if (!string.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
			{
				string text = "-";
				string text2 = "_";
				_suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(text2, "").Replace(text, "");
			}
			if (RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				// A null value is written through as null, and blank input is written as an empty
				// string.
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPkFull = _suyonggaManagementNumberInternal;
			}
		}
	}

	public string SuyonggaCustomerNumberTitle
	{
		get
		{
			return _suyonggaCustomerNumberTitle;
		}
		set
		{
			SetProperty(ref _suyonggaCustomerNumberTitle, value, "SuyonggaCustomerNumberTitle");
		}
	}

	public string SuyonggaCustomerNumberFormat
	{
		get
		{
			return _suyonggaCustomerNumberFormat;
		}
		set
		{
			SetProperty(ref _suyonggaCustomerNumberFormat, value, "SuyonggaCustomerNumberFormat");
		}
	}

	public string? SuyonggaCustomerNumber
	{
		get
		{
			return _suyonggaCustomerNumber;
		}
		set
		{
			if (!SetProperty(ref _suyonggaCustomerNumber, value, "SuyonggaCustomerNumber"))
			{
				return;
			}
			// Same pattern as the management number: digits reach SuyPk2 through the internal
			// setter, and the display text goes to CustomerNumber.
			SuyonggaCustomerNumberInternal = _suyonggaCustomerNumber.ExtractDigitsOnly();
			if (RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.CustomerNumber = _suyonggaCustomerNumber;
			}
		}
	}

	public string? SuyonggaCustomerNumberInternal
	{
		get
		{
			return _suyonggaCustomerNumberInternal;
		}
		set
		{
			if (!SetProperty(ref _suyonggaCustomerNumberInternal, value, "SuyonggaCustomerNumberInternal"))
			{
				return;
			}
			if (_suyonggaCustomerNumberInternal != null)
			{
				_suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal?.Trim();
			}
			if (!string.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal))
			{
				string text = "-";
				string text2 = "_";
				// Same trim-and-strip rule as the management number, applied after the
				// notification.
				_suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal.Replace(text2, "").Replace(text, "");
			}
			if (RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPk2 = _suyonggaCustomerNumberInternal;
			}
		}
	}

	public string MeterUnitNumberTitle
	{
		get
		{
			return _meterUnitNumberTitle;
		}
		set
		{
			SetProperty(ref _meterUnitNumberTitle, value, "MeterUnitNumberTitle");
		}
	}

	public string? MeterUnitNumber
	{
		get
		{
			return _meterUnitNumber;
		}
		set
		{
			// SetProperty's result is not checked, so the mirror below is refreshed on every
			// assignment, even an unchanged one.
			SetProperty(ref _meterUnitNumber, value, "MeterUnitNumber");
			if (!string.IsNullOrWhiteSpace(_meterUnitNumber))
			{
				// The raw copy is the text as entered; no digits are extracted here.
				MeterUnitNumberAsRawNumber = _meterUnitNumber;
			}
			else
			{
				MeterUnitNumberAsRawNumber = "";
			}
		}
	}

	public string? MeterUnitNumberAsRawNumber
	{
		get
		{
			return _meterUnitNumberAsRawNumber;
		}
		set
		{
			SetProperty(ref _meterUnitNumberAsRawNumber, value, "MeterUnitNumberAsRawNumber");
		}
	}

	public string MeterUnitTypeTitle
	{
		get
		{
			return _meterUnitTypeTitle;
		}
		set
		{
			SetProperty(ref _meterUnitTypeTitle, value, "MeterUnitTypeTitle");
		}
	}

	public string MeterCategoryTitle
	{
		get
		{
			return _meterCategoryTitle;
		}
		set
		{
			SetProperty(ref _meterCategoryTitle, value, "MeterCategoryTitle");
		}
	}

	public string FaucetStatusTitle
	{
		get
		{
			return _faucetStatusTitle;
		}
		set
		{
			SetProperty(ref _faucetStatusTitle, value, "FaucetStatusTitle");
		}
	}

	public EditModeType EditMode
	{
		get
		{
			return _editMode;
		}
		set
		{
			// Each mode sets the title, the OK caption and OK visibility. VIEW locks both photo
			// sections, and MODIFY unlocks both whatever FacilityType holds.
			if (!SetProperty(ref _editMode, value, "EditMode"))
			{
				return;
			}
			switch (_editMode)
			{
			case EditModeType.VIEW:
				base.TitleText = "계량기 설비작업 - 상세보기";
				base.OkContents = "상세보기(전시안됨)";
				base.IsOkButtonVisible = false;
				EnableUnitAngleValve(isEnabled: false);
				EnableUnitBox(isEnabled: false);
				break;
			case EditModeType.NEW:
				base.TitleText = "계량기 설비작업 - 등록";
				base.OkContents = "등록";
				base.IsOkButtonVisible = true;
				// Clearing FacilityType runs its show-all branch when it held a value. The
				// explicit visibility assignments after it cover the case where it was already
				// null.
				FacilityType = null;
				IsVisibledMeterUnitAngleValve = true;
				IsVisibleMeterUnitBox = true;
				EnableUnitAngleValve(isEnabled: true);
				EnableUnitBox(isEnabled: true);
				break;
			case EditModeType.MODIFY:
				base.TitleText = "계량기 설비작업 - 수정";
				base.OkContents = "저장";
				base.IsOkButtonVisible = true;
				EnableUnitAngleValve(isEnabled: true);
				EnableUnitBox(isEnabled: true);
				break;
			}
		}
	}

	public bool IsEditModeOnMeterUnitPhoto
	{
		get
		{
			return _isEditModeOnMeterUnitPhoto;
		}
		set
		{
			if (!SetProperty(ref _isEditModeOnMeterUnitPhoto, value, "IsEditModeOnMeterUnitPhoto"))
			{
				return;
			}
			// Turning editing on loads the save copy's images and turning it off restores the
			// loaded item's images; both cases change only the valve section.
			if (_isEditModeOnMeterUnitPhoto)
			{
				if (AttatchedInputSectionVM != null)
				{
					AttatchedInputSectionVM.IsReadOnly = false;
					AttatchedInputSectionVM.IsFileDeleteEnabled = true;
					AttatchedInputSectionVM.IsFileAddEnabled = true;
					AttatchedInputSectionVM.IsSubActionEnabled = false;
					AttatchedInputSectionVM.IsFileShowEnabled = false;
					// Slot i takes image i, so the section needs at least as many slots as ImgList
					// has images; otherwise ElementAt throws ArgumentOutOfRangeException.
					if (RegisterMeterUnitWorkResultItemForSave != null && !RegisterMeterUnitWorkResultItemForSave.ImgList.IsNullOrEmpty())
					{
						int num = RegisterMeterUnitWorkResultItemForSave.ImgList.Count();
						for (int i = 0; i < num; i++)
						{
							FileInfoViewModel fileInfoViewModel = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
							FileInfoViewModel fileInfoViewModel2 = RegisterMeterUnitWorkResultItemForSave.ImgList.ElementAt(i);
							AttatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel2, fileInfoViewModel);
						}
					}
				}
			}
			else if (AttatchedInputSectionVM != null)
			{
				AttatchedInputSectionVM.IsReadOnly = true;
				AttatchedInputSectionVM.IsFileDeleteEnabled = false;
				AttatchedInputSectionVM.IsFileAddEnabled = false;
				AttatchedInputSectionVM.IsSubActionEnabled = true;
				AttatchedInputSectionVM.IsFileShowEnabled = true;
				// Mirror of the branch above, with RegisterMeterUnitWorkResultItem as the source
				// and the section set back to read-only with showing enabled.
				if (RegisterMeterUnitWorkResultItem != null && !RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty())
				{
					int num2 = RegisterMeterUnitWorkResultItem.ImgList.Count();
					for (int j = 0; j < num2; j++)
					{
						FileInfoViewModel fileInfoViewModel3 = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);
						FileInfoViewModel fileInfoViewModel4 = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(j);
						AttatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel4, fileInfoViewModel3);
					}
				}
			}
		}
	}

	public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaTotalInfo
	{
		get
		{
			return _targetSuyonggaTotalInfo;
		}
		set
		{
			SetProperty(ref _targetSuyonggaTotalInfo, value, "TargetSuyonggaTotalInfo");
		}
	}

	public string? TargetSuyPkMain
	{
		get
		{
			return _targetSuyPkMain;
		}
		set
		{
			SetProperty(ref _targetSuyPkMain, value, "TargetSuyPkMain");
		}
	}

	public int TargetMeterUnitId
	{
		get
		{
			return _targetMeterUnitId;
		}
		set
		{
			SetProperty(ref _targetMeterUnitId, value, "TargetMeterUnitId");
		}
	}

	public string? TargetMeterUnitKey
	{
		get
		{
			return _targetMeterUnitKey;
		}
		set
		{
			SetProperty(ref _targetMeterUnitKey, value, "TargetMeterUnitKey");
		}
	}

	public SuyonggaInfoDtoViewModel? TargetSuyonggaInfo
	{
		get
		{
			return _targetSuyonggaInfo;
		}
		set
		{
			SetProperty(ref _targetSuyonggaInfo, value, "TargetSuyonggaInfo");
		}
	}

	public MeterUnitInfoDtoViewModel? TargetMeterUnitInfo
	{
		get
		{
			return _targetMeterUnitInfo;
		}
		set
		{
			SetProperty(ref _targetMeterUnitInfo, value, "TargetMeterUnitInfo");
		}
	}

	public FileItemsViewModel? AttatchedInputSectionVM
	{
		get
		{
			return _attatchedInputSectionVM;
		}
		set
		{
			SetProperty(ref _attatchedInputSectionVM, value, "AttatchedInputSectionVM");
		}
	}

	public FileItemsViewModel? AttatchedInputSectionByBoxVM
	{
		get
		{
			return _attatchedInputSectionByBoxVM;
		}
		set
		{
			SetProperty(ref _attatchedInputSectionByBoxVM, value, "AttatchedInputSectionByBoxVM");
		}
	}

	public bool IsEnabledMeterUnitAngleValve
	{
		get
		{
			return _isEnabledMeterUnitAngleValve;
		}
		set
		{
			// EditMode != 0 compares against the enum's zero value. Only in other modes does a
			// flag change reach the file section, so while EditMode holds that value the flag
			// alone neither locks nor unlocks it.
			if (SetProperty(ref _isEnabledMeterUnitAngleValve, value, "IsEnabledMeterUnitAngleValve") && EditMode != 0)
			{
				EnableUnitAngleValve(_isEnabledMeterUnitAngleValve);
			}
		}
	}

	public bool IsVisibledMeterUnitAngleValve
	{
		get
		{
			return _isVisibleMeterUnitAngleValve;
		}
		set
		{
			// Hiding also disables, which takes the section out of Ok's photo check and its
			// request; showing it again leaves the enable flag as it was.
			if (SetProperty(ref _isVisibleMeterUnitAngleValve, value, "IsVisibledMeterUnitAngleValve") && !_isVisibleMeterUnitAngleValve)
			{
				IsEnabledMeterUnitAngleValve = false;
			}
		}
	}

	public bool IsEnabledMeterUnitBox
	{
		get
		{
			return _isEnabledMeterUnitBox;
		}
		set
		{
			// Same rule as the valve flag: outside the enum's zero mode, a change locks or unlocks
			// the box section.
			if (SetProperty(ref _isEnabledMeterUnitBox, value, "IsEnabledMeterUnitBox") && EditMode != 0)
			{
				EnableUnitBox(_isEnabledMeterUnitBox);
			}
		}
	}

	public bool IsVisibleMeterUnitBox
	{
		get
		{
			return _isVisibleMeterUnitBox;
		}
		set
		{
			if (SetProperty(ref _isVisibleMeterUnitBox, value, "IsVisibleMeterUnitBox") && !_isVisibleMeterUnitBox)
			{
				IsEnabledMeterUnitBox = false;
			}
		}
	}

	public MngType? FacilityType
	{
		get
		{
			return _facilityType;
		}
		set
		{
			if (!SetProperty(ref _facilityType, value, "FacilityType"))
			{
				return;
			}
			// Null shows and enables both sections.
			if (!_facilityType.HasValue)
			{
				IsVisibledMeterUnitAngleValve = true;
				IsEnabledMeterUnitAngleValve = true;
				IsVisibleMeterUnitBox = true;
				IsEnabledMeterUnitBox = true;
				return;
			}
			// Otherwise each section is shown only for its own type: 설비_밸브_교체 keeps the valve
			// section and hides the box, 설비_함_교체 does the reverse, and NONE or any other value
			// hides both, so Ok then stops with its no-work alert.
			if (_facilityType == MngType.설비_밸브_교체)
			{
				IsVisibledMeterUnitAngleValve = true;
				IsEnabledMeterUnitAngleValve = true;
			}
			else
			{
				IsVisibledMeterUnitAngleValve = false;
				IsEnabledMeterUnitAngleValve = false;
			}
			if (_facilityType == MngType.설비_함_교체)
			{
				IsVisibleMeterUnitBox = true;
				IsEnabledMeterUnitBox = true;
			}
			else
			{
				IsVisibleMeterUnitBox = false;
				IsEnabledMeterUnitBox = false;
			}
		}
	}

	public bool IsDataOut
	{
		get
		{
			return _isDataOut;
		}
		set
		{
			SetProperty(ref _isDataOut, value, "IsDataOut");
		}
	}

	public string? Memo
	{
		get
		{
			return _memo;
		}
		set
		{
			SetProperty(ref _memo, value, "Memo");
		}
	}

	public int DefectExpirationYear
	{
		get
		{
			return _defectExpirationYear;
		}
		set
		{
			SetProperty(ref _defectExpirationYear, value, "DefectExpirationYear");
		}
	}

	public ObservableCollection<CommonCodeInfoDtoViewModel> BuildingUseList
	{
		get
		{
			return _buildingUseList;
		}
		set
		{
			SetProperty(ref _buildingUseList, value, "BuildingUseList");
		}
	}

	public CommonCodeInfoDtoViewModel? BuildingUseSelected
	{
		get
		{
			return _buildingUseSelected;
		}
		set
		{
			// Writes both the code and the whole code object into the install info; a null
			// selection stores null for both.
			if (SetProperty(ref _buildingUseSelected, value, "BuildingUseSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.BuildUse = _buildingUseSelected?.MstCode;
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.BuildUseCodeInfo = _buildingUseSelected;
			}
		}
	}

	public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList
	{
		get
		{
			return _businessSectorList;
		}
		set
		{
			SetProperty(ref _businessSectorList, value, "BusinessSectorList");
		}
	}

	public CommonCodeInfoDtoViewModel? BusinessSectorSelected
	{
		get
		{
			return _businessSectorSelected;
		}
		set
		{
			// The sector code goes to TempSuyonggaInfo, not to the install info.
			if (SetProperty(ref _businessSectorSelected, value, "BusinessSectorSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.BusinessSectorCode = _businessSectorSelected?.MstCode;
			}
		}
	}

	public ObservableCollection<MeterManInfoDtoViewModel> MeterManList
	{
		get
		{
			return _meterManList;
		}
		set
		{
			SetProperty(ref _meterManList, value, "MeterManList");
		}
	}

	public MeterManInfoDtoViewModel? MeterManSelected
	{
		get
		{
			return _meterManSelected;
		}
		set
		{
			// The meter man code is stored in TempSuyonggaInfo as well.
			if (SetProperty(ref _meterManSelected, value, "MeterManSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.MeterManCode = _meterManSelected?.MeterManCode;
			}
		}
	}

	public ObservableCollection<MeterUnitModelInfoDtoViewModel> ProductionCompanyList
	{
		get
		{
			return _productionCompanyList;
		}
		set
		{
			SetProperty(ref _productionCompanyList, value, "ProductionCompanyList");
		}
	}

	public MeterUnitModelInfoDtoViewModel? ProductionCompanySelected
	{
		get
		{
			return _productionCompanySelected;
		}
		set
		{
			if (SetProperty(ref _productionCompanySelected, value, "ProductionCompanySelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				// No maker selection is saved as the default id and name.
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelId = (_productionCompanySelected != null) ? _productionCompanySelected.ModelId : default;
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelName = (_productionCompanySelected != null) ? _productionCompanySelected.ModelName : default;
			}
		}
	}

	public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
	{
		get
		{
			return _meterUnitTypeList;
		}
		set
		{
			SetProperty(ref _meterUnitTypeList, value, "MeterUnitTypeList");
		}
	}

	public CommonCodeInfoDtoViewModel? MeterUnitTypeSelected
	{
		get
		{
			return _meterUnitTypeSelected;
		}
		set
		{
			// Both the new meter type and the work meter type receive the same code.
			if (SetProperty(ref _meterUnitTypeSelected, value, "MeterUnitTypeSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterType = _meterUnitTypeSelected?.MstCode;
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkMeterType = _meterUnitTypeSelected?.MstCode;
			}
		}
	}

	public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList
	{
		get
		{
			return _caliberTypeList;
		}
		set
		{
			SetProperty(ref _caliberTypeList, value, "CaliberTypeList");
		}
	}

	public MeterCaliberInfoDtoViewModel? SelectedCaliberType
	{
		get
		{
			return _selectedCaliberType;
		}
		set
		{
			// When no caliber is selected, 0 is stored.
			if (SetProperty(ref _selectedCaliberType, value, "SelectedCaliberType") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterGuNo = _selectedCaliberType?.MeterCaliberNumber ?? 0;
			}
		}
	}

	public ObservableCollection<MngRst> MeterUnitWorkResultList
	{
		get
		{
			return _meterUnitWorkResultList;
		}
		set
		{
			SetProperty(ref _meterUnitWorkResultList, value, "MeterUnitWorkResultList");
		}
	}

	public MngRst MeterUnitWorkResultSelected
	{
		get
		{
			return _meterUnitWorkResultSelected;
		}
		set
		{
			if (SetProperty(ref _meterUnitWorkResultSelected, value, "MeterUnitWorkResultSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngRst = _meterUnitWorkResultSelected;
			}
		}
	}

	public ObservableCollection<UserItemInfo> MeterUnitWorkerList
	{
		get
		{
			return _meterUnitWorkerList;
		}
		set
		{
			SetProperty(ref _meterUnitWorkerList, value, "MeterUnitWorkerList");
		}
	}

	public UserItemInfo? MeterUnitWorkerSelected
	{
		get
		{
			return _meterUnitWorkerSelected;
		}
		set
		{
			// A null worker stores sequence id 0.
			if (SetProperty(ref _meterUnitWorkerSelected, value, "MeterUnitWorkerSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MeterUserSeqId = _meterUnitWorkerSelected?.UserSeqId ?? 0;
			}
		}
	}

	public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany
	{
		get
		{
			return _userInfoListDictByCompany;
		}
		set
		{
			SetProperty(ref _userInfoListDictByCompany, value, "UserInfoListDictByCompany");
		}
	}

	public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitRemarkList
	{
		get
		{
			return _meterUnitRemarkList;
		}
		set
		{
			SetProperty(ref _meterUnitRemarkList, value, "MeterUnitRemarkList");
		}
	}

	public CommonCodeInfoDtoViewModel? MeterUnitRemarkSelected
	{
		get
		{
			return _meterUnitRemarkSelected;
		}
		set
		{
			// The remark's code is stored as MngNoteIndex.
			if (SetProperty(ref _meterUnitRemarkSelected, value, "MeterUnitRemarkSelected") && RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNoteIndex = _meterUnitRemarkSelected?.MstCode;
			}
		}
	}

	public DateTime? NewMeterExpireDate
	{
		get
		{
			return _newMeterExpireDate;
		}
		set
		{
			if (!SetProperty(ref _newMeterExpireDate, value, "NewMeterExpireDate"))
			{
				return;
			}
			// The defect date is recomputed only here, so a later change to DefectExpirationYear
			// leaves it unchanged. With DefectExpirationYear 2, the defect date falls two years
			// after the expire date.
			if (_newMeterExpireDate.HasValue)
			{
				DefectExpirationDate = _newMeterExpireDate.Value.AddYears(DefectExpirationYear);
			}
			else
			{
				// Clearing the date sets DefectExpirationDate to DateTime.UnixEpoch rather than
				// keeping the old value.
				DefectExpirationDate = DateTime.UnixEpoch;
			}
			if (RegisterMeterUnitWorkResultItemForSave != null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel();
				}
				// The expire date is written into the install info only when a save item exists.
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterExpireDate = _newMeterExpireDate;
			}
		}
	}

	public DateTime DefectExpirationDate
	{
		get
		{
			return _defectExpirationDate;
		}
		set
		{
			SetProperty(ref _defectExpirationDate, value, "DefectExpirationDate");
		}
	}

	private ICommand? _showSuyonggaListCommand;

	/// <summary>
	/// Commands are created on first read and cached. InitAttatchedFileSectionVM reads the two
	/// photo commands, so the constructor already creates them.
	/// </summary>
	public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ?? (_showSuyonggaListCommand = new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList));

	private ICommand? _suyonggaNumDupCheckCommand;

	public ICommand SuyonggaNumDupCheckCommand => _suyonggaNumDupCheckCommand ?? (_suyonggaNumDupCheckCommand = new RelayCommand<object>(OnSuyonggaNumDupCheck, CanSuyonggaNumDupCheck));

	private ICommand? _editInfoCommand;

	public ICommand EditInfoCommand => _editInfoCommand ?? (_editInfoCommand = new RelayCommand<object>(OnEditInfo, CanEditInfo));

	private IAsyncRelayCommand<object>? _showSamplePhotoCommand;

	public IAsyncRelayCommand<object> ShowSamplePhotoCommand => _showSamplePhotoCommand ?? (_showSamplePhotoCommand = new AsyncRelayCommand<object>(OnShowSamplePhoto, CanShowSamplePhoto));

	private IAsyncRelayCommand<object>? _photoShowCommand;

	public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ?? (_photoShowCommand = new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow));

	private IAsyncRelayCommand<object>? _photoShowByBoxCommand;

	public IAsyncRelayCommand<object> PhotoShowByBoxCommand => _photoShowByBoxCommand ?? (_photoShowByBoxCommand = new AsyncRelayCommand<object>(OnPhotoShowByBox, CanPhotoShowByBox));

	public RegisterMeterUnitFacilityWorkViewModel(ViewModelBase? parentViewModel = null)
		: base(parentViewModel)
	{
		base.WhoAmI = "계량기 설비작업 - 설비작업등록/수정/상세 VM";
		MainVM = ViewModelMain.Instance;
		// UserInfo must be set before the sections are built below, because
		// InitAttatchedFileSectionVM stamps each slot with its fields.
		UserInfo = MainVM.AppConfig.UserInfo;
		base.TitleText = "계량기 설비작업 - 상세보기";
		base.IsOkButtonVisible = false;
		// Runs the site switch, which sets the captions and number formats.
		CustomerSite = MainVM.CustomerSite;
		_ = DateTime.Now.EndOfDay();
		// These sections are disposed and rebuilt by LoadAsync.
		AttatchedInputSectionVM = InitAttatchedFileSectionVM(isBox: false);
		AttatchedInputSectionByBoxVM = InitAttatchedFileSectionVM(isBox: true);
	}

	public override bool CanManualView(object? obj)
	{
		return base.CanManualView(obj);
	}

	public override void OnManualView(object? obj)
	{
		base.OnManualView(obj);
		// After the base handling, opens the page at ManualLinkUrl as a non-dialog menu.
		base.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, asDialog: false, null, MenuType.NONE, base.ManualLinkUrl);
	}

	public bool CanShowSuyonggaList(object? obj)
	{
		// Always true, as are the Can methods of the other commands declared above; each On method
		// still calls its own Can check first.
		return true;
	}

	public async void OnShowSuyonggaList(object? obj)
	{
		try
		{
			if (!CanShowSuyonggaList(obj))
			{
				return;
			}
			LogUtil.AddLog("수용가 목록 보기: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, callerInfoInNewLine: true, "OnShowSuyonggaList");
			base.LogStr = null;
			base.IsBusy = true;
			// The command parameter must be a sequence of total-info items. Anything else, null
			// included, logs and alerts that no customer is selected.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> enumerable)
			{
				// Builds a result list with the memo, AS, install and remote-unit actions switched
				// off and the OK button hidden, so the opened list offers none of those actions.
				SuyonggaSearchResultViewModel suyonggaSearchResultViewModel = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
				{
					Title = Res.common_SuyonggaList,
					OkContents = Res.common_Select,
					CancelContents = Res.common_Exit,
					OkButtonWidth = 140.0,
					CancelButtonWidth = 140.0,
					IsShowMemoEnabled = false,
					IsRegisterMemoEnabled = false,
					IsRegisterASEnabled = false,
					IsInstallDoneManagementEnabled = false,
					IsInstallChangeManagementEnabled = false,
					IsRemoteUnitDumpAsNotAvailableEnabled = false,
					IsRemoteUnitDumpAsLostEnabled = false,
					IsRemoteUnitInstallCancelRetrieveEnabled = false,
					IsOkButtonVisible = false
				};
				suyonggaSearchResultViewModel.SuyonggaTotalInfoListVM.LoadData(enumerable);
				// The menu request is not awaited, so IsBusy returns to false right after the
				// request is made.
				MainVM.RequestMenu(MenuType.수용가검색결과, suyonggaSearchResultViewModel);
			}
			else
			{
				base.LogStr = Res.common_NoSelectedSuyongga;
				LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnShowSuyonggaList");
				DialogManager.Alert(base.Overlay, base.LogStr);
			}
			base.IsBusy = false;
		}
		catch (Exception ex)
		{
			// Exceptions are logged and IsBusy is reset; no alert is shown.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnShowSuyonggaList");
			base.IsBusy = false;
		}
	}

	public bool CanSuyonggaNumDupCheck(object? obj)
	{
		return true;
	}

	public async void OnSuyonggaNumDupCheck(object? obj)
	{
		try
		{
			if (!CanSuyonggaNumDupCheck(obj))
			{
				return;
			}
			LogUtil.AddLog($"수용가번호 중복확인: obj={obj}");
			string errorLog = null;
			// Validation uses the digit-only form. With the 인천 format the input must reduce to
			// exactly 20 digits, so a 19-digit entry gets the alert that names 20.
			if (string.IsNullOrWhiteSpace(SuyonggaManagementNumberInternal))
			{
				DialogManager.Alert(base.Overlay, "수용가번호를 입력하세요");
				return;
			}
			if (SuyonggaManagementNumberInternal.Length != SuyonggaManagementNumberValidCount)
			{
				DialogManager.Alert(base.Overlay, $"수용가번호가 유효하지 않습니다({SuyonggaManagementNumberValidCount:N0}자리 숫자를 입력하세요)");
				return;
			}
			// errorLog is assigned inside the delegate and read after the await, so the alert
			// below comes after the query finishes.
			await RunActionInProgressAsync(async delegate(IProgress<string>? progress)
			{
				LogUtil.AddLog($"RunActionInProgressAsync: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
				progress?.Report(Res.common_Begin ?? "");
				// The query condition carries only the digit-only number as SuyPkFull.
				PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel> param = new PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, new SuyonggaDupCheckConditionDtoViewModel
				{
					SuyPkFull = SuyonggaManagementNumberInternal
				})
				{
					AsAsync = false
				};
				var res = await MainVM.FundamentalDataQuerySuyonggaDupCheck(param);
				RunResult queryResult = res.QueryResult;
				// A failed query with a blank ErrorLog produces a message made of the result code,
				// the error-code display and the reason on separate lines.
				if (!queryResult.IsSuccess)
				{
					errorLog = res.ErrorLog;
					if (string.IsNullOrWhiteSpace(errorLog))
					{
						errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
					else
					{
						errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
				}
				else
				{
					// Any matching row means the number is already in use, and zero rows means it
					// can be registered. Both outcomes go into errorLog, so the alert below shows
					// either one and both are logged at ERROR level.
					int num = res.ResultData.DataList.Count();
					LogUtil.AddLog($"successList={num}", LogType.DEBUG, LogSrcType.PC, callerInfoInNewLine: true, "OnSuyonggaNumDupCheck");
					errorLog = ((num <= 0) ? "등록 가능한 수용가 번호 입니다." : ("[" + SuyonggaManagementNumber + "]은(는) \r\n이미 사용중인 수용가 번호입니다."));
				}
				progress?.Report(Res.common_End ?? "");
			}, Res.common_OnQuery);
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnSuyonggaNumDupCheck");
				DialogManager.Alert(base.Overlay, errorLog);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnSuyonggaNumDupCheck");
		}
	}

	public bool CanEditInfo(object? obj)
	{
		return true;
	}

	public async void OnEditInfo(object? obj)
	{
		try
		{
			if (!CanEditInfo(obj))
			{
				return;
			}
			LogUtil.AddLog($"정보수정 (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, callerInfoInNewLine: true, "OnEditInfo");
			// Only VIEW mode reacts; in NEW or MODIFY the command does nothing.
			if (EditMode == EditModeType.VIEW)
			{
				// Printed data blocks editing first. Next, a company-role user who is not 슈퍼관리자
				// and has a UserSeqId of 0 or less is refused. Anyone else switches to MODIFY,
				// whose setter unlocks both photo sections and shows the save button.
				if (IsDataOut)
				{
					DialogManager.Alert(base.Overlay, "사진대지 출력이 완료되어 수정이 불가능합니다");
				}
				else if (UserInfo.AsCompanyRole && UserInfo.AuthorityItemInfo.AuthorityType != AuthorityType.슈퍼관리자 && UserInfo.UserSeqId <= 0)
				{
					DialogManager.Alert(base.Overlay, "수정 권한이 없습니다");
				}
				else
				{
					EditMode = EditModeType.MODIFY;
				}
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnEditInfo");
		}
	}

	public bool CanShowSamplePhoto(object? obj)
	{
		return true;
	}

	public async Task OnShowSamplePhoto(object? obj)
	{
		try
		{
			if (!CanShowSamplePhoto(obj))
			{
				return;
			}
			LogUtil.AddLog("사진 예시:", LogType.INFO, LogSrcType.PC, callerInfoInNewLine: true, "OnShowSamplePhoto");
			// The sample-photo menu receives MngTypeResult.NONE as its parameter.
			MngTypeResult photoType = MngTypeResult.NONE;
			await MainVM.RequestMenu(MenuType.유지관리_작업사진촬영예시, null, asDialog: false, null, MenuType.NONE, photoType);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnShowSamplePhoto");
		}
	}

	public bool CanPhotoShow(object? obj)
	{
		return true;
	}

	public async Task OnPhotoShow(object? obj)
	{
		try
		{
			if (!CanPhotoShow(obj))
			{
				return;
			}
			LogUtil.AddLog("사진 보기: 앵글밸브", LogType.INFO, LogSrcType.PC, callerInfoInNewLine: true, "OnPhotoShow");
			// With isBox false, the valve section is the source.
			bool isBox = false;
			// The viewer gets a new FileItemsViewModel on each call, with download on and checking
			// off.
			FileItemsViewModel attatchedInputSectionVM = InitAttatchedFileSectionVM(isBox);
			attatchedInputSectionVM.IsFileDownloadEnabled = true;
			attatchedInputSectionVM.IsFileCheckEnabled = false;
			attatchedInputSectionVM.IsFileCheckAllEnabled = false;
			FileInfoViewModel fileInfoViewModel = AttatchedInputSectionVM.SelectedFileItem;
			if (isBox)
			{
				fileInfoViewModel = AttatchedInputSectionByBoxVM.SelectedFileItem;
				for (int i = 0; i < AttatchedInputSectionByBoxVM.FileRawDataList.Count(); i++)
				{
					FileInfoViewModel fileInfoViewModel2 = attatchedInputSectionVM.FileRawDataList.ElementAt(i);
					FileInfoViewModel fileInfoViewModel3 = AttatchedInputSectionByBoxVM.FileRawDataList.ElementAt(i);
					attatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel3, fileInfoViewModel2);
				}
			}
			else
			{
				fileInfoViewModel = AttatchedInputSectionVM.SelectedFileItem;
				// Copies the valve section into the viewer's section slot by slot, pairing items
				// by position.
				for (int j = 0; j < AttatchedInputSectionVM.FileRawDataList.Count(); j++)
				{
					FileInfoViewModel fileInfoViewModel4 = attatchedInputSectionVM.FileRawDataList.ElementAt(j);
					FileInfoViewModel fileInfoViewModel5 = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);
					attatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel5, fileInfoViewModel4);
				}
			}
			string? fileKey = fileInfoViewModel.FileKey;
			string customKey = fileInfoViewModel.CustomKey;
			// The predicate reads fileInfoViewModel while FirstOrDefault runs, before the
			// assignment completes, so it matches the viewer item whose FileKey equals the
			// selected item's. If nothing matches, null is passed to the viewer request.
			fileInfoViewModel = attatchedInputSectionVM.FileRawDataList.FirstOrDefault((FileInfoViewModel i) => i.FileKey == fileInfoViewModel.FileKey);
			await base.Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedInputSectionVM, asDialog: false, null, MenuType.NONE, fileInfoViewModel);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnPhotoShow");
		}
	}

	public bool CanPhotoShowByBox(object? obj)
	{
		return true;
	}

	public async Task OnPhotoShowByBox(object? obj)
	{
		try
		{
			if (!CanPhotoShowByBox(obj))
			{
				return;
			}
			LogUtil.AddLog("사진 보기: 계량기함", LogType.INFO, LogSrcType.PC, callerInfoInNewLine: true, "OnPhotoShowByBox");
			// Box photos need a customer with a SuyPkMain and a maintenance history key;
			// OnPhotoShow makes neither check.
			if (TargetSuyonggaTotalInfo == null || TargetSuyonggaTotalInfo.SuyonggaInfo == null || string.IsNullOrWhiteSpace(TargetSuyonggaTotalInfo.SuyonggaInfo.SuyPkMain))
			{
				DialogManager.Alert(base.Overlay, "대상 수용가 정보가 없습니다!");
			}
			else if (TargetSuyonggaTotalInfo.HistoryBySuyonggaMaintenance == null || string.IsNullOrWhiteSpace(TargetSuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey))
			{
				DialogManager.Alert(base.Overlay, "수용가 이력 정보가 없습니다!");
			}
			else
			{
				bool isBox = true;
				FileItemsViewModel attatchedInputSectionVM = InitAttatchedFileSectionVM(isBox);
				attatchedInputSectionVM.IsFileDownloadEnabled = true;
				attatchedInputSectionVM.IsFileCheckEnabled = false;
				attatchedInputSectionVM.IsFileCheckAllEnabled = false;
				FileInfoViewModel fileInfoViewModel = AttatchedInputSectionVM.SelectedFileItem;
				if (isBox)
				{
					// Here the box section is the source, and its selection is the start item.
					fileInfoViewModel = AttatchedInputSectionByBoxVM.SelectedFileItem;
					for (int i = 0; i < AttatchedInputSectionByBoxVM.FileRawDataList.Count(); i++)
					{
						FileInfoViewModel fileInfoViewModel2 = attatchedInputSectionVM.FileRawDataList.ElementAt(i);
						FileInfoViewModel fileInfoViewModel3 = AttatchedInputSectionByBoxVM.FileRawDataList.ElementAt(i);
						attatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel3, fileInfoViewModel2);
					}
				}
				else
				{
					fileInfoViewModel = AttatchedInputSectionVM.SelectedFileItem;
					for (int j = 0; j < AttatchedInputSectionVM.FileRawDataList.Count(); j++)
					{
						FileInfoViewModel fileInfoViewModel4 = attatchedInputSectionVM.FileRawDataList.ElementAt(j);
						FileInfoViewModel fileInfoViewModel5 = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);
						attatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel5, fileInfoViewModel4);
					}
				}
				string? fileKey = fileInfoViewModel.FileKey;
				string customKey = fileInfoViewModel.CustomKey;
				fileInfoViewModel = attatchedInputSectionVM.FileRawDataList.FirstOrDefault((FileInfoViewModel i) => i.FileKey == fileInfoViewModel.FileKey);
				await base.Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedInputSectionVM, asDialog: false, null, MenuType.NONE, fileInfoViewModel);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "OnPhotoShowByBox");
		}
	}

	public override async void Ok(object? obj)
	{
		try
		{
			LogUtil.AddLog(" " + base.OkContents, LogType.DEBUG, LogSrcType.PC, callerInfoInNewLine: true, "Ok");
			// One timestamp and one user are shared by every file stamped below, so all items in
			// one save carry the same time.
			DateTime nowDateTime = DateTime.Now;
			UserItemInfo userInfo = UserInfo;
			string errorLog = null;
			// At least one section must be enabled. With FacilityType at NONE or any value other
			// than 설비_밸브_교체 and 설비_함_교체, its setter leaves both flags false, so this alert shows.
			if (!IsEnabledMeterUnitAngleValve && !IsEnabledMeterUnitBox)
			{
				DialogManager.Alert(base.Overlay, "등록 된 설비작업이 없습니다. \r\n설비작업의 1항목 이상을 선택하세요");
				return;
			}
			// A section that is visible and enabled needs two photos; a missing section, an empty
			// list or a FileItemCount under 2 stops the save.
			if (IsVisibledMeterUnitAngleValve && IsEnabledMeterUnitAngleValve && (AttatchedInputSectionVM == null || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || AttatchedInputSectionVM.FileItemCount < 2))
			{
				DialogManager.Alert(base.Overlay, "앵글밸브 첨부사진을 등록하세요(2장)");
				return;
			}
			if (IsVisibleMeterUnitBox && IsEnabledMeterUnitBox && (AttatchedInputSectionByBoxVM == null || AttatchedInputSectionByBoxVM.FileRawDataList.IsNullOrEmpty() || AttatchedInputSectionByBoxVM.FileItemCount < 2))
			{
				DialogManager.Alert(base.Overlay, "계량기함 첨부사진을 등록하세요(2장)");
				return;
			}
			// Stamping also covers items flagged IsDummy; only the filter that follows removes
			// them.
			if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
			{
				AttatchedInputSectionVM.FileRawDataList.ForEach(delegate(FileInfoViewModel i)
				{
					i.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, nowDateTime, userInfo);
				});
			}
			List<FileInfoViewModel> list = (from i in AttatchedInputSectionVM.FileRawDataList
				where !i.IsDummy
				select i).ToList();
			List<FileInfoViewModel> attatchedPhotoFileInfoByRequestList = new List<FileInfoViewModel>();
			if (!list.IsNullOrEmpty())
			{
				foreach (FileInfoViewModel item in list)
				{
					// The request gets deep copies, so the key changes below do not touch the
					// items shown in the section. In NEW mode each copy gets a new key from
					// Util.CreateUniqueKeyOnUUID and FileID 0.
					FileInfoViewModel fileInfoViewModel = item.DeepCopy();
					if (EditMode == EditModeType.NEW)
					{
						fileInfoViewModel.FileKey = Util.CreateUniqueKeyOnUUID();
						fileInfoViewModel.FileID = 0;
					}
					attatchedPhotoFileInfoByRequestList.Add(fileInfoViewModel);
				}
			}
			if (!AttatchedInputSectionByBoxVM.FileRawDataList.IsNullOrEmpty())
			{
				AttatchedInputSectionByBoxVM.FileRawDataList.ForEach(delegate(FileInfoViewModel i)
				{
					i.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, nowDateTime, userInfo);
				});
			}
			// The box section goes through the same stamp, filter and copy steps into its own
			// request list.
			List<FileInfoViewModel> list2 = (from i in AttatchedInputSectionByBoxVM.FileRawDataList
				where !i.IsDummy
				select i).ToList();
			List<FileInfoViewModel> attatchedPhotoFileInfoByBoxRequestList = new List<FileInfoViewModel>();
			if (!list2.IsNullOrEmpty())
			{
				foreach (FileInfoViewModel item2 in list2)
				{
					FileInfoViewModel fileInfoViewModel2 = item2.DeepCopy();
					if (EditMode == EditModeType.NEW)
					{
						fileInfoViewModel2.FileKey = Util.CreateUniqueKeyOnUUID();
						fileInfoViewModel2.FileID = 0;
					}
					attatchedPhotoFileInfoByBoxRequestList.Add(fileInfoViewModel2);
				}
			}
			errorLog = null;
			// Builds the bracket label: valve only gives 앵글밸브, box only gives 계량기함, and both give
			// 앵글밸브, 계량기함.
			string text = (IsEnabledMeterUnitAngleValve ? "앵글밸브" : "");
			text = (string.IsNullOrWhiteSpace(text) ? (IsEnabledMeterUnitBox ? "계량기함" : "") : (text + (IsEnabledMeterUnitBox ? ", 계량기함" : "")));
			string text2 = $"[{text}] 설비작업을 {base.OkContents} 하시겠습니까? ";
			DialogReturnType? dialogReturnType = DialogManager.ConfirmSave(base.Overlay, text2);
			// Any answer but YES, including a null return, leaves without saving.
			if (!dialogReturnType.HasValue || dialogReturnType != DialogReturnType.YES)
			{
				return;
			}
			await RunActionInProgressAsync(async delegate(IProgress<string>? progress)
			{
				LogUtil.AddLog($"RunActionInProgressAsync: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
				progress?.Report(Res.common_Begin ?? "");
				// TargetSuyonggaTotalInfo.SuyonggaInfo is read without null checks, so a target
				// customer must have been loaded.
				MeterUnitFacilityWorkQueryParameterDtoViewModel meterUnitFacilityWorkQueryParameterDtoViewModel = new MeterUnitFacilityWorkQueryParameterDtoViewModel
				{
					SuyPkMain = TargetSuyonggaTotalInfo.SuyonggaInfo.SuyPkMain
				};
				// NEW mode sends no maintenance key; other modes send the key from the loaded
				// history.
				if (EditMode != EditModeType.NEW)
				{
					meterUnitFacilityWorkQueryParameterDtoViewModel.MaintenanceKey = TargetSuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
				}
				// A disabled section sends an empty list even when photos were prepared for it.
				meterUnitFacilityWorkQueryParameterDtoViewModel.ValveImgList = (IsEnabledMeterUnitAngleValve ? attatchedPhotoFileInfoByRequestList : Enumerable.Empty<FileInfoViewModel>());
				meterUnitFacilityWorkQueryParameterDtoViewModel.BoxImgList = (IsEnabledMeterUnitBox ? attatchedPhotoFileInfoByBoxRequestList : Enumerable.Empty<FileInfoViewModel>());
				meterUnitFacilityWorkQueryParameterDtoViewModel.Memo = Memo;
				var res = await MainVM.DataQueryMeterUnitFacilityWorkRegister(meterUnitFacilityWorkQueryParameterDtoViewModel, EditMode);
				RunResult queryResult = res.QueryResult;
				if (queryResult.IsSuccess)
				{
					// A query that succeeds but whose ResultData is missing or reports failure
					// still counts as an error. The message is ErrorLog, or a generic failure text
					// when ErrorLog is blank.
					if (res.ResultData?.IsSuccess != true)
					{
						errorLog = string.IsNullOrWhiteSpace(res.ErrorLog) ? "설비작업 저장에 실패했습니다." : res.ErrorLog;
					}
					LogUtil.AddLog($"IsSuccess={res.ResultData?.IsSuccess} / Data={res.ResultData?.Data}", LogType.DEBUG, LogSrcType.PC, callerInfoInNewLine: true, "Ok");
					// The reload message is sent whenever the query itself succeeds, with the
					// history menu in its target list.
					DataReloadRequestMessageWithTarget<MenuType> message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
					{
						MenuType.계량기_설비작업_이력
					}.Distinct().ToList(), MenuType.계량기_설비작업_등록);
					base.MessagingService.SendMessage(message);
				}
				else
				{
					errorLog = res.ErrorLog;
					if (string.IsNullOrWhiteSpace(errorLog))
					{
						errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
					else
					{
						errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
				}
				progress?.Report(Res.common_End ?? "");
			}, base.OkContents);
			// On any error an alert is shown and the method returns without calling base.Ok; the
			// finally block still clears LogStr and IsBusy.
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "Ok");
				DialogManager.Alert(base.Overlay, errorLog);
				return;
			}
			DialogManager.DisplayMessage(base.Overlay, base.OkContents + " 성공");
			// On success a message is shown, then control passes to base.Ok.
			base.Ok(obj);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "Ok");
			base.LogStr = "";
			base.IsBusy = false;
		}
		finally
		{
			// Runs on every exit, the validation returns included, so IsBusy is always cleared.
			base.LogStr = "";
			base.IsBusy = false;
		}
	}

	private FileItemsViewModel InitAttatchedFileSectionVM(bool isBox)
	{
		DateTime now = DateTime.Now;
		string title = "앵글 밸브";
		// Two slots per section, matching the two photos Ok requires.
		int fileAddMaxCount = 2;
		IEnumerable<string> iEnumerableHolders = placeHoldersByWork;
		IEnumerable<bool> iEnumerableMarked = placeHoldersMarkedByWork;
		IAsyncRelayCommand<object>? fileShowCommand = null;
		// The show command and its parameter, the isBox flag, tell the valve and box sections
		// apart.
		if (isBox)
		{
			title = "계량기함";
			fileShowCommand = PhotoShowByBoxCommand;
		}
		else
		{
			title = "앵글 밸브";
			fileShowCommand = PhotoShowCommand;
		}
		bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
		// Constructor flags are passed by position. The section starts read-only with showing on
		// and delete and download off; EnableUnitAngleValve or EnableUnitBox unlocks it later.
		FileItemsViewModel fileItemsViewModel = new FileItemsViewModel( false,  true,  false,  true, fileAddMaxCount, iEnumerableHolders, iEnumerableMarked,  true, null,  false, isFileSizeShrinkDisabled, this)
		{
			Title = title,
			IsTitleVisible = false,
			IsConstraintGuideEnabled = false,
			FileShowCommand = fileShowCommand,
			FileShowCommandParam = isBox,
			IsFileDeleteEnabled = false,
			IsFileDownloadEnabled = false,
			IsFileShowEnabled = true,
			IsReadOnly = true
		};
		// Every slot built by the constructor gets the current user and time, so UserInfo must not
		// be null here.
		foreach (FileInfoViewModel fileRawData in fileItemsViewModel.FileRawDataList)
		{
			fileRawData.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
		}
		return fileItemsViewModel;
	}

	public async Task QueryAsync(object loadParam)
	{
		try
		{
			// A parameter of the wrong type, null included, is reported through LogStr and an
			// alert before anything else runs. Text already in LogStr is kept, with a separator
			// line before the new message.
			if (!(loadParam is RegisterMeterUnitWorkResultQueryParameterDtoViewModel queryParam))
			{
				string str = $"loadParam type mismatch: {loadParam}";
				if (string.IsNullOrWhiteSpace(base.LogStr))
				{
					base.LogStr = str ?? "";
				}
				else
				{
					base.LogStr = base.LogStr + "\r\n---------------\r\n" + str;
				}
				if (!string.IsNullOrWhiteSpace(base.LogStr))
				{
					base.IsBusy = false;
					LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryAsync");
					DialogManager.Alert(base.Overlay, base.LogStr);
				}
				return;
			}
			string errorLog = null;
			if (queryParam == null)
			{
				base.LogStr = "조회 파라미터가 없습니다!";
			}
			else
			{
				// Both the meter-suyongga map key and SuyPkMain must be non-blank; the first one
				// missing sets LogStr and the query is skipped.
				string meterSuyonggaMapKey = queryParam.TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
				string suyPkMain = queryParam.TargetSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;
				if (string.IsNullOrWhiteSpace(meterSuyonggaMapKey))
				{
					base.LogStr = "계량기 작업 키가 없습니다!";
				}
				else if (string.IsNullOrWhiteSpace(suyPkMain))
				{
					base.LogStr = "수용가 메인 키가 없습니다!";
				}
				else
				{
					await RunActionInProgressAsync(async delegate(IProgress<string>? progress)
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
						progress?.Report(Res.common_Begin ?? "");
						var res = await MainVM.DataQueryMeterUnitWorkResultHistoryDetail(queryParam);
						RunResult queryResult = res.QueryResult;
						if (queryResult.IsSuccess)
						{
							// The detail is stored first, then spread into the two item copies and
							// the selections.
							MeterUnitWorkResultHistoryDetailInfo = res.ResultData;
							if (MeterUnitWorkResultHistoryDetailInfo != null)
							{
								SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);
							}
							else
							{
								base.LogStr = "조회 성공: 결과 없음";
							}
						}
						else
						{
							errorLog = res.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
						}
						progress?.Report(Res.common_End ?? "");
					}, Res.common_OnQuery);
				}
			}
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				base.LogStr = errorLog;
			}
			// Validation failures and query errors both end up in LogStr, and a non-blank LogStr
			// here is logged and shown in an alert.
			if (string.IsNullOrWhiteSpace(base.LogStr))
			{
				return;
			}
			base.IsBusy = false;
			LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryAsync");
			DialogManager.Alert(base.Overlay, base.LogStr);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryAsync");
			base.IsBusy = false;
		}
		finally
		{
			// LogStr is cleared on every exit, so the next call starts without old messages.
			base.LogStr = "";
			base.IsBusy = false;
		}
	}

	private bool SpreadQueryResultData(MeterUnitWorkResultHistoryDetailDtoViewModel? detailInfo)
	{
		DateTime now = DateTime.Now;
		// Sets the default expiry to eight years from now, which also recomputes
		// DefectExpirationDate.
		NewMeterExpireDate = now.AddYears(8);
		// New items replace any earlier ones before either branch fills them.
		RegisterMeterUnitWorkResultItem = new RegisterMeterUnitWorkResultItemDtoViewModel();
		RegisterMeterUnitWorkResultItemForSave = new RegisterMeterUnitWorkResultItemDtoViewModel();
		// With no detail, both items get their own blank install info with the skip flags set,
		// impossible meter value on, zero coordinates, and the current time as RetisterDate.
		if (detailInfo == null)
		{
			RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel
			{
				MaintenanceKey = "",
				MeterUnitKey = "",
				BeforeMeterUnitKey = "",
				WorkMeterType = "",
				WorkOrder = "",
				IsEnvMeterTypeSkip = true,
				IsEnvCommTestSkip = true,
				IsEnvCommTestSnSkip = true,
				RcvTotalData = null,
				MeteringDate = default(DateTime?),
				ReceiveDate = default(DateTime?),
				TestDate = default(DateTime?),
				IsImpossibleMeterValue = true,
				IsFrozenBreak = false,
				OriGisX = 0.0,
				OriGisY = 0.0,
				LastGisX = 0.0,
				LastGisY = 0.0
			};
			RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel
			{
				MaintenanceKey = "",
				MeterUnitKey = "",
				BeforeMeterUnitKey = "",
				WorkMeterType = "",
				WorkOrder = "",
				IsEnvMeterTypeSkip = true,
				IsEnvCommTestSkip = true,
				IsEnvCommTestSnSkip = true,
				RcvTotalData = null,
				MeteringDate = default(DateTime?),
				ReceiveDate = default(DateTime?),
				TestDate = default(DateTime?),
				IsImpossibleMeterValue = true,
				IsFrozenBreak = false,
				OriGisX = 0.0,
				OriGisY = 0.0,
				LastGisX = 0.0,
				LastGisY = 0.0
			};
			RegisterMeterUnitWorkResultItem.RetisterDate = now;
			RegisterMeterUnitWorkResultItemForSave.RetisterDate = now;
		}
		else
		{
			RegisterMeterUnitWorkResultItem = detailInfo.ToRegisterMeterUnitWorkResultItemDtoViewModel();
			// The save item is a deep copy, so the selection setters below edit it without
			// changing the loaded item.
			RegisterMeterUnitWorkResultItemForSave = RegisterMeterUnitWorkResultItem?.DeepCopy();
			TempSuyonggaInfoDtoViewModel tempSuyonggaInfo = RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo;
			MeterUnitInstallInfoDtoViewModel meterUnitInstallInfo = RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo;
			if (tempSuyonggaInfo != null)
			{
				// Assigning the numbers runs their setters, which fill the digit-only fields and
				// write back into the save copy's TempSuyonggaInfo.
				SuyonggaCustomerNumber = tempSuyonggaInfo.CustomerNumber;
				SuyonggaManagementNumber = tempSuyonggaInfo.SuyonggaNumber;
				if (meterUnitInstallInfo != null)
				{
					string text = meterUnitInstallInfo.BuildUseCodeInfo?.MstCode;
					// A blank code picks the first list entry. A code not found in the list gives
					// null, which the setter stores as a null code.
					if (string.IsNullOrWhiteSpace(text))
					{
						BuildingUseSelected = BuildingUseList.FirstOrDefault();
					}
					else
					{
						BuildingUseSelected = BuildingUseList.Where((CommonCodeInfoDtoViewModel i) => i.MstCode == text).FirstOrDefault();
					}
				}
				else
				{
					BuildingUseSelected = BuildingUseList.FirstOrDefault();
				}
				string upJongMstCode = tempSuyonggaInfo.BusinessSectorCode;
				if (string.IsNullOrWhiteSpace(upJongMstCode))
				{
					BusinessSectorSelected = BusinessSectorList.FirstOrDefault();
				}
				else
				{
					BusinessSectorSelected = BusinessSectorList.Where((CommonCodeInfoDtoViewModel i) => i.MstCode == upJongMstCode).FirstOrDefault();
				}
				string meterManCode = tempSuyonggaInfo.MeterManCode;
				if (string.IsNullOrWhiteSpace(meterManCode))
				{
					MeterManSelected = MeterManList.FirstOrDefault();
				}
				else
				{
					MeterManSelected = MeterManList.Where((MeterManInfoDtoViewModel i) => i.MeterManCode == meterManCode).FirstOrDefault();
				}
			}
			else
			{
				// Without temp customer info, all three selections fall back to the first list
				// entry, or to null if a list is empty.
				BusinessSectorSelected = BusinessSectorList.FirstOrDefault();
				MeterManSelected = MeterManList.FirstOrDefault();
				BuildingUseSelected = BuildingUseList.FirstOrDefault();
			}
			// Loaded images go into the valve section by position, so the section needs at least
			// as many slots as ImgList holds.
			if (!RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty())
			{
				int num = RegisterMeterUnitWorkResultItem.ImgList.Count();
				for (int i = 0; i < num; i++)
				{
					FileInfoViewModel fileInfoViewModel = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
					FileInfoViewModel fileInfoViewModel2 = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(i);
					AttatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel2, fileInfoViewModel);
				}
			}
		}
		string? text2 = null;
		string? buildingUseCode = null;
		if (!MainVM.CommonCodeByWorkerTypeList.IsNullOrEmpty())
		{
			// Sorts by MstCode and takes the first IsNewType entry. For example, codes 03 (new),
			// 01 (not new) and 02 (new) give 02; an empty list leaves the code null.
			text2 = MainVM.CommonCodeByWorkerTypeList.OrderBy((CommonCodeInfoDtoViewModel i) => i.MstCode).FirstOrDefault((CommonCodeInfoDtoViewModel i) => i.IsNewType)?.MstCode;
		}
		if (!MainVM.CommonCodeByWorkReasonList.IsNullOrEmpty())
		{
			// buildingUseCode is filled from the work-reason list by the same rule.
			buildingUseCode = MainVM.CommonCodeByWorkReasonList.OrderBy((CommonCodeInfoDtoViewModel i) => i.MstCode).FirstOrDefault((CommonCodeInfoDtoViewModel i) => i.IsNewType)?.MstCode;
		}
		// The loaded item and the save copy receive the same two codes.
		RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkDivisionCode = text2;
		RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkReasonCode = buildingUseCode;
		RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkDivisionCode = text2;
		RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkReasonCode = buildingUseCode;
		// Always returns true.
		return true;
	}

	public async Task QueryPhotoAsync(string? searchKey, SuyonggaMaintenanceImgSearchType searchType = SuyonggaMaintenanceImgSearchType.MAINTENANCE_KEY)
	{
		try
		{
			// A blank key is reported through LogStr and an alert, and no query is made.
			if (string.IsNullOrWhiteSpace(searchKey))
			{
				string str = "searchKey is NULL";
				if (string.IsNullOrWhiteSpace(base.LogStr))
				{
					base.LogStr = str ?? "";
				}
				else
				{
					base.LogStr = base.LogStr + "\r\n---------------\r\n" + str;
				}
				if (!string.IsNullOrWhiteSpace(base.LogStr))
				{
					base.IsBusy = false;
					LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
					DialogManager.Alert(base.Overlay, base.LogStr);
				}
				return;
			}
			string errorLog = null;
			await RunActionInProgressAsync(async delegate(IProgress<string>? progress)
			{
				LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
				progress?.Report(Res.common_Begin ?? "");
				var res = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(searchType, searchKey);
				RunResult queryResult = res.QueryResult;
				if (queryResult.IsSuccess)
				{
					SuyonggaMaintenanceImageResultDtoViewModel resultData = res.ResultData;
					if (resultData != null)
					{
						_ = resultData.HistoryBySuyonggaMaintenance;
						IEnumerable<FileInfoViewModel>? historyBySuyonggaMaintenanceThumbnailList = resultData.HistoryBySuyonggaMaintenanceThumbnailList;
						IEnumerable<FileInfoViewModel>? historyBySuyonggaMaintenanceImageList = resultData.HistoryBySuyonggaMaintenanceImageList;
						List<FileInfoViewModel>? source = historyBySuyonggaMaintenanceImageList?.ToList();
						// The thumbnail count is only logged.
						int num = ((historyBySuyonggaMaintenanceThumbnailList != null) ? historyBySuyonggaMaintenanceThumbnailList.Count() : 0);
						int num2 = ((source != null) ? source.Count() : 0);
						// At most two images are applied, one per slot: five images give 2, and
						// one image gives 1.
						int num3 = Math.Min(num2, 2);
						LogUtil.AddLog($"thumbCount={num} / fileCount={num2} / countLimit={num3}");
						if (!source.IsNullOrEmpty())
						{
							// FacilityType picks the target section. For any other type the images
							// are fetched but none are applied, and no error is set.
							if (FacilityType == MngType.설비_밸브_교체)
							{
								for (int j = 0; j < num3; j++)
								{
									LogUtil.AddLog($"i={j}", LogType.DEBUG, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
									FileInfoViewModel fileInfoViewModel = source.ElementAt(j);
									// Null entries are logged and skipped, and they still count
									// toward the limit of two.
									if (fileInfoViewModel == null)
									{
										LogUtil.AddLog($"newItem({j}) is NULL!", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
										continue;
									}
									// Images are matched to slots by FileIndex, not by position;
									// an image whose FileIndex has no slot is skipped.
									FileInfoViewModel fileInfoViewModel2 = AttatchedInputSectionVM.FileRawDataList.FirstOrDefault((FileInfoViewModel i) => i != null && i.FileIndex == fileInfoViewModel.FileIndex);
									if (fileInfoViewModel2 != null)
									{
										AttatchedInputSectionVM.ReplaceFileItem(fileInfoViewModel, fileInfoViewModel2);
									}
								}
							}
							else if (FacilityType == MngType.설비_함_교체)
							{
								for (int k = 0; k < num3; k++)
								{
									LogUtil.AddLog($"i={k}", LogType.DEBUG, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
									FileInfoViewModel fileInfoViewModel3 = source.ElementAt(k);
									if (fileInfoViewModel3 == null)
									{
										LogUtil.AddLog($"newItem({k}) is NULL!", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
										continue;
									}
									FileInfoViewModel fileInfoViewModel4 = AttatchedInputSectionByBoxVM.FileRawDataList.FirstOrDefault((FileInfoViewModel i) => i != null && i.FileIndex == fileInfoViewModel3.FileIndex);
									if (fileInfoViewModel4 != null)
									{
										AttatchedInputSectionByBoxVM.ReplaceFileItem(fileInfoViewModel3, fileInfoViewModel4);
									}
								}
							}
						}
						else
						{
							// An empty image list is treated as an error even though the query
							// succeeded.
							errorLog = "결과 성공 / 원본 이미지 목록 Empty(HistoryBySuyonggaMaintenanceImageList)";
						}
					}
					else
					{
						errorLog = "결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
					}
				}
				else
				{
					errorLog = res.ErrorLog;
					if (string.IsNullOrWhiteSpace(errorLog))
					{
						errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
					else
					{
						errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
					}
				}
				progress?.Report(Res.common_End ?? "");
			}, Res.common_OnQuery);
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				base.LogStr = errorLog;
			}
			// Only LogStr triggers the alert. errorLog from the delegate is copied into it above.
			if (string.IsNullOrWhiteSpace(base.LogStr))
			{
				return;
			}
			base.IsBusy = false;
			LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
			DialogManager.Alert(base.Overlay, base.LogStr);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "QueryPhotoAsync");
			base.IsBusy = false;
		}
		finally
		{
			base.LogStr = "";
			base.IsBusy = false;
		}
	}

	private void EnableUnitAngleValve(bool isEnabled)
	{
		// Add, delete and read-only change together: enabled means add and delete on and read-only
		// off. The first two assignments go straight through AttatchedInputSectionVM, so it must
		// be non-null when this runs.
		if (isEnabled)
		{
			AttatchedInputSectionVM.IsFileAddEnabled = true;
			AttatchedInputSectionVM.IsFileDeleteEnabled = true;
			FileItemsViewModel attatchedInputSectionVM = AttatchedInputSectionVM;
			if (attatchedInputSectionVM != null)
			{
				attatchedInputSectionVM.IsReadOnly = false;
			}
		}
		else
		{
			AttatchedInputSectionVM.IsFileAddEnabled = false;
			AttatchedInputSectionVM.IsFileDeleteEnabled = false;
			FileItemsViewModel attatchedInputSectionVM2 = AttatchedInputSectionVM;
			if (attatchedInputSectionVM2 != null)
			{
				attatchedInputSectionVM2.IsReadOnly = true;
			}
		}
	}

	private void EnableUnitBox(bool isEnabled)
	{
		// Same steps as EnableUnitAngleValve, applied to the box section, which must likewise be
		// non-null.
		if (isEnabled)
		{
			AttatchedInputSectionByBoxVM.IsFileAddEnabled = true;
			AttatchedInputSectionByBoxVM.IsFileDeleteEnabled = true;
			FileItemsViewModel attatchedInputSectionByBoxVM = AttatchedInputSectionByBoxVM;
			if (attatchedInputSectionByBoxVM != null)
			{
				attatchedInputSectionByBoxVM.IsReadOnly = false;
			}
		}
		else
		{
			AttatchedInputSectionByBoxVM.IsFileAddEnabled = false;
			AttatchedInputSectionByBoxVM.IsFileDeleteEnabled = false;
			FileItemsViewModel attatchedInputSectionByBoxVM2 = AttatchedInputSectionByBoxVM;
			if (attatchedInputSectionByBoxVM2 != null)
			{
				attatchedInputSectionByBoxVM2.IsReadOnly = true;
			}
		}
	}

	public override void Cancel(object? obj)
	{
		// In VIEW mode the dialog closes at once. In NEW or MODIFY mode the user must confirm
		// leaving without saving, and any answer but YES keeps the dialog open.
		if (EditMode == EditModeType.VIEW)
		{
			base.Cancel(obj);
			return;
		}
		DialogReturnType? dialogReturnType = DialogManager.Confirm(base.Overlay, Res.common_ExitNoSaveAsk2);
		if (dialogReturnType.HasValue && dialogReturnType == DialogReturnType.YES)
		{
			base.Cancel(obj);
		}
	}

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		try
		{
			await base.LoadAsync(loadParam, caller);
			string? text = null;
			base.IsBusy = true;
			new CancellationTokenSource();
			_ = DateTime.Now;
			// Old sections are disposed and rebuilt, so no photos from an earlier load remain.
			if (AttatchedInputSectionVM != null)
			{
				AttatchedInputSectionVM.Dispose();
				AttatchedInputSectionVM = null;
			}
			if (AttatchedInputSectionByBoxVM != null)
			{
				AttatchedInputSectionByBoxVM.Dispose();
				AttatchedInputSectionByBoxVM = null;
			}
			AttatchedInputSectionVM = InitAttatchedFileSectionVM(isBox: false);
			AttatchedInputSectionByBoxVM = InitAttatchedFileSectionVM(isBox: true);
			if (loadParam is MeterUnitFacilityWorkQueryParameterDtoViewModel meterUnitFacilityWorkQueryParameterDtoViewModel)
			{
				// FacilityType is set before EditMode, so in NEW mode the EditMode setter's null
				// assignment wins and both sections end up visible.
				TargetSuyonggaTotalInfo = meterUnitFacilityWorkQueryParameterDtoViewModel.SuyonggaTotalInfo;
				FacilityType = meterUnitFacilityWorkQueryParameterDtoViewModel.FacilityType;
				IsDataOut = meterUnitFacilityWorkQueryParameterDtoViewModel.IsDataOut;
				TargetSuyonggaInfo = TargetSuyonggaTotalInfo?.SuyonggaInfo;
				TargetMeterUnitInfo = TargetSuyonggaTotalInfo?.MeterUnitInfo;
				string suyPkMain = TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyPkMain;
				string maintenanceKey = TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MaintenanceKey;
				string meterSuyonggaMapKey = TargetSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
				// The mode change runs after the sections exist, because its setter writes to
				// them.
				EditMode = meterUnitFacilityWorkQueryParameterDtoViewModel.EditMode;
				if (EditMode != EditModeType.NEW)
				{
					Memo = meterUnitFacilityWorkQueryParameterDtoViewModel.Memo;
					// Saved photos are loaded by maintenance key only when a facility type is
					// known; without one, a toast reports it and no photos are loaded.
					if (FacilityType.HasValue)
					{
						await QueryPhotoAsync(maintenanceKey, SuyonggaMaintenanceImgSearchType.MAINTENANCE_KEY);
					}
					else
					{
						text = "FacilityType == null, EditMode != NEW";
						LogUtil.AddLog(text, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "LoadAsync");
						base.Overlay.ToastAsync(text);
					}
				}
			}
			else
			{
				// Any other parameter type ends in an alert through LogStr.
				base.LogStr = $"loadParam type mismatch: {loadParam}";
			}
			if (!string.IsNullOrWhiteSpace(base.LogStr))
			{
				LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "LoadAsync");
				DialogManager.Alert(base.Overlay, base.LogStr);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, callerInfoInNewLine: true, "LoadAsync");
			base.IsBusy = false;
		}
		finally
		{
			// LogStr is first cleared to an empty string and then set to null.
			base.LogStr = "";
			base.IsBusy = false;
			base.LogStr = null;
		}
	}

	public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		// The loadParam argument is not passed on; base.LoadParam is reloaded instead.
		await base.ReLoadAsync(base.LoadParam, caller);
	}

	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);
		// The messaging service is assigned after the base set-up; Ok sends its reload message
		// through it.
		base.MessagingService = MessagingManager.Instance;
	}

	public override void Destroyed()
	{
		// Disposes this view model before the base teardown runs.
		Dispose();
		base.Destroyed();
	}

	protected override void Dispose(bool disposing)
	{
		// disposedValue stops a second run. Each owned object is disposed and its property set to
		// null through the setters.
		if (!disposedValue && disposing)
		{
			TargetSuyonggaTotalInfo?.Dispose();
			TargetSuyonggaTotalInfo = null;
			TargetSuyonggaInfo?.Dispose();
			TargetSuyonggaInfo = null;
			TargetMeterUnitInfo?.Dispose();
			TargetMeterUnitInfo = null;
			if (AttatchedInputSectionVM != null)
			{
				AttatchedInputSectionVM.Dispose();
				AttatchedInputSectionVM = null;
			}
			if (AttatchedInputSectionByBoxVM != null)
			{
				AttatchedInputSectionByBoxVM.Dispose();
				AttatchedInputSectionByBoxVM = null;
			}
		}
		// The base dispose runs on every call, including after the first.
		base.Dispose(disposing);
	}
}
