using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브 패널 항목 패널 기기상태알람이력 기본정보 ViewModel
	/// </summary>
	public class SubPanelItemPanelDeviceStatusAlarmHistoryBasicViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private string _suyonggaNumber;

		private string _managementNumber;

		private string _businessSector;

		private string _calibrationCode;

		private string _address;

		private MeterManInfoDtoViewModel _meterManInfo;
		#endregion

		#region Constructor
		/// <summary>
		/// This panel has no link command; it only holds account fields for display.
		/// </summary>
		public SubPanelItemPanelDeviceStatusAlarmHistoryBasicViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "서브 패널 항목 패널 기기상태암람이력 기본정보 VM";

			// The title comes from localized resources, so it follows the UI language.
			Title										= FensaTia.Localization.Res.common_DeviceStatusAlarmHistory;
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 수용가번호
		/// </summary>
		public string SuyonggaNumber
		{
			get => _suyonggaNumber;
			set => SetProperty(ref _suyonggaNumber, value);
		}

		/// <summary>
		/// 관리번호
		/// </summary>
		public string ManagementNumber
		{
			get => _managementNumber;
			set => SetProperty(ref _managementNumber, value);
		}

		/// <summary>
		/// 사업구분
		/// </summary>
		public string BusinessSector
		{
			get => _businessSector;
			set => SetProperty(ref _businessSector, value);
		}

		/// <summary>
		/// 교정코드
		/// </summary>
		public string CalibrationCode
		{
			get => _calibrationCode;
			set => SetProperty(ref _calibrationCode, value);
		}

		/// <summary>
		/// 주소
		/// </summary>
		public string Address
		{
			get => _address;
			set => SetProperty(ref _address, value);
		}

		/// <summary>
		/// 계량기담당자 정보
		/// </summary>
		public MeterManInfoDtoViewModel MeterManInfo
		{
			get => _meterManInfo;
			set => SetProperty(ref _meterManInfo, value);
		}
		#endregion

		#region Core Methods(Initiaize, Load, Reset)

		/// <summary>
		/// 초기화
		/// </summary>
		/// <param name="caller"></param>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// 로딩처리 실행하는 메소드
		/// </summary>
		/// <param name="loadParam">로딩에 필요한 여부 인자</param>
		/// <param name="caller"></param>
		/// <returns></returns>
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") { return base.LoadAsync(loadParam, caller); }

		/// <summary>
		/// VM 리셋
		/// </summary>
		/// <param name="caller"></param>
		public override void ResetVM([CallerMemberName] string caller = "") { base.ResetVM(caller); }
		#endregion
	}
}
