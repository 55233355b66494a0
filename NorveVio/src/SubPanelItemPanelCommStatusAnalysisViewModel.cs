/*
 * Holds the communication-status-analysis details for a sub panel. It keeps five text values and a
 * meter-manager object behind base SetProperty setters. Its menu-link command opens the
 * MenuType.통신현황수용가별현황분석 menu for the customer currently shown by the parent sub panel. Initialize,
 * Load and Reset only forward to the base, so nothing here fills the properties.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 통신현황분석 ViewModel
	/// </summary>
	public class SubPanelItemPanelCommStatusAnalysisViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		/// <summary>
		/// Backing field for SuyonggaNumber. The menu link below does not read it; it takes the
		/// number from the parent sub panel instead.
		/// </summary>
		private string _suyonggaNumber;

		private string _managementNumber;

		private string _businessSector;

		private string _calibrationCode;

		private string _address;

		private MeterManInfoDtoViewModel _meterManInfo;
		#endregion

		#region Constructor
		public SubPanelItemPanelCommStatusAnalysisViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "서브패널 항목 통신현황분석 정보 VM";

			// Unlike the remote-unit panels, this one sets no function-link flags and uses the
			// menu-link command.
			Title										= FensaTia.Localization.Res.common_CommunicationStatusAnalysis;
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

		#region Command Methods
		protected override bool CanExcuteMenuLinkCommand(object obj)
		{
			return base.CanExcuteMenuLinkCommand(obj);
		}

		/// <summary>
		/// As an async void handler, it returns to the command caller at the first await, so the
		/// caller cannot wait for the navigation to finish.
		/// </summary>
		protected override async void OnExcuteMenuLinkCommand(object obj)
		{
			base.OnExcuteMenuLinkCommand(obj);

			// The number is read through SubPanelVM, SuyonggaTotalInfo and SuyonggaInfo with no
			// null checks. All three must therefore be set before the link runs, or a
			// NullReferenceException is thrown here.
			string suyonggaNumber = SubPanelVM.SuyonggaTotalInfo.SuyonggaInfo.SuyPk1;

			// This customer number is the payload for the analysis menu. The base handler has
			// already run before this request is made.
			await SubPanelVM.MainVM.RequestMenu(MenuType.통신현황수용가별현황분석, null, false, null, MenuType.NONE, suyonggaNumber);
		}
		#endregion

		#region Core Methods (Initiaize, Load, Reset)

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
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}

		/// <summary>
		/// VM 리셋
		/// </summary>
		/// <param name="caller"></param>
		public override void ResetVM([CallerMemberName] string caller = "")
		{
			base.ResetVM(caller);
		}
		#endregion
	}
}
