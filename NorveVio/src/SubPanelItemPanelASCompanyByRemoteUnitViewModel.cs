/*
 * Holds the after-service details shown for a remote unit in a sub panel. It keeps five text
 * values and one meter-manager object, each written through the base SetProperty. Its
 * function-link command asks the main view model to open the MenuType.통신시험 menu. The Initialize,
 * Load and Reset overrides only forward to the base, so the values come in only through the public
 * setters.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 AS업체 정보 단말기 ViewModel
	/// </summary>
	public class SubPanelItemPanelASCompanyByRemoteUnitViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		/// <summary>
		/// Backing field for SuyonggaNumber. Like the other fields below, it stays null until its
		/// setter is called, because no method in this class assigns it.
		/// </summary>
		private string _suyonggaNumber;

		private string _managementNumber;

		private string _businessSector;

		private string _calibrationCode;

		private string _address;

		private MeterManInfoDtoViewModel _meterManInfo;
		#endregion

		#region Constructoor
		public SubPanelItemPanelASCompanyByRemoteUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI							= "부가정보 서브패널 항목 패널 단말기 AS업체정보 VM";

			Title							= "AS 정보";

			// The link starts disabled here, although it gets the same communication-test title
			// that the remote-unit basic and management panels use with the flag set to true.
			IsFunctionLinkEnabled			= false;

			FunctionLinkTitle				= FensaTia.Localization.Res.common_CommunicationTest;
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
		protected override bool CanExcuteFunctionLinkCommand(object obj)
		{
			return base.CanExcuteFunctionLinkCommand(obj);
		}

		/// <summary>
		/// Because this override is async void, the command caller gets control back at the first
		/// await and cannot await the menu request or observe its result.
		/// </summary>
		protected override async void OnExcuteFunctionLinkCommand(object obj)
		{
			base.OnExcuteFunctionLinkCommand(obj);

			// The menu is requested only after the base handler has run. A null payload goes in
			// the last argument, whereas the status-analysis panel passes a customer number there.
			await SubPanelVM.MainVM.RequestMenu(MenuType.통신시험, null, false, null, MenuType.NONE, null);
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
