/*
 * Holds the grid view filter settings: one threshold per rate (receive, gumchim, communication),
 * the allowed bounds for each threshold, whether the communication rate is used, and the
 * faulty-filter choice. The bounds come from the constructor, while the thresholds start at 70 and
 * are edited through their properties.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio;

public class CommunicationViewFilterDtoViewModel : ServiceBaseViewModel
{
	private FaultyFilterType _selectedFaultyFilterType;
	/// <summary>
	/// Each of the three thresholds starts at 70 until the view changes it.
	/// </summary>
	private double _rcvValue = 70;
	private double _rcvLimitMaxValue;
	private double _rcvLimitMinValue;
	private double _gumchimValue = 70;
	private double _gumchimLimitMaxValue;
	private double _gumchimLimitMinValue;
	private double _commValue = 70;
	private double _commLimitMaxValue;
	private double _commLimitMinValue;
	private bool _isUseCommumication;
	private IEnumerable<FaultyFilterType> _faultyFilterTypeList = Enumerable.Empty<FaultyFilterType>();

	/// <summary>
	/// The second argument (rcvMix) sets the receive minimum. Communication bounds default to 0 and
	/// 100 when the caller leaves them out. Nothing here clamps the thresholds to their bounds.
	/// </summary>
	public CommunicationViewFilterDtoViewModel
	(
		double rcvMax,
		double rcvMix,
		double gumchimMax,
		double gumchimMin,
		ViewModelBase? parentViewModel = null,
		bool isUseCommumication = false,
		double commMax = 100,
		double commMin = 0
	) : base(parentViewModel)
	{
		WhoAmI = "통신관리 그리드 뷰 필터 DTO  VM";
		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;
		IsUseCommumication = isUseCommumication;
		RcvLimitMaxValue = rcvMax;
		RcvLimitMinValue = rcvMix;
		GumchimLimitMaxValue = gumchimMax;
		GumchimLimitMinValue = gumchimMin;
		CommLimitMaxValue = commMax;
		CommLimitMinValue = commMin;
		// Fills the selectable list with every FaultyFilterType value, in enum declaration order.
		FaultyFilterTypeList = Enum.GetValues<FaultyFilterType>();
	}

    public ViewModelMain MainVM { get; init; }

    public UserItemInfo UserInfo { get; set; }
    
    public IEnumerable<FaultyFilterType> FaultyFilterTypeList { get => _faultyFilterTypeList; set => SetProperty(ref _faultyFilterTypeList, value); }

	public FaultyFilterType SelectedFaultyFilterType { get => _selectedFaultyFilterType; set => SetProperty(ref _selectedFaultyFilterType, value); }

	public double RcvValue { get => _rcvValue; set => SetProperty(ref _rcvValue, value); }

	public double RcvLimitMaxValue { get => _rcvLimitMaxValue; set => SetProperty(ref _rcvLimitMaxValue, value); }

	public double RcvLimitMinValue { get => _rcvLimitMinValue; set => SetProperty(ref _rcvLimitMinValue, value); }

	public double GumchimValue { get => _gumchimValue; set => SetProperty(ref _gumchimValue, value); }

	public double GumchimLimitMaxValue { get => _gumchimLimitMaxValue; set => SetProperty(ref _gumchimLimitMaxValue, value); }

	public double GumchimLimitMinValue { get => _gumchimLimitMinValue; set => SetProperty(ref _gumchimLimitMinValue, value); }

	public double CommValue { get => _commValue; set => SetProperty(ref _commValue, value); }

	public double CommLimitMaxValue { get => _commLimitMaxValue; set => SetProperty(ref _commLimitMaxValue, value); }

	public double CommLimitMinValue { get => _commLimitMinValue; set => SetProperty(ref _commLimitMinValue, value); }

	public bool IsUseCommumication { get => _isUseCommumication; set => SetProperty(ref _isUseCommumication, value); }
}
