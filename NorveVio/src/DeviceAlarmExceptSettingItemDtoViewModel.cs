/*
 * Stores a status value and optional reason text as properties set through SetProperty, and
 * formats them as one line of text.
 */
using FensaTia;
using LanvoRix;


namespace NorveVio
{
	public class DeviceAlarmExceptSettingItemDtoViewModel : ServiceBaseViewModel
	{

		public DeviceAlarmExceptSettingItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "기기상태알람 예외설정 항목 DTO VM";
		}

		/// <summary> 수용가일련번호(DB) </summary>
		private string _suyPkMain = "";

		/// <summary> 수용가일련번호(DB) </summary>
		public string SuyPkMain
		{
			get => _suyPkMain;
			set => SetProperty(ref _suyPkMain, value);
		}

		//기기 상태 알람 설정Dto
		private DeviceAlarmStatus _deviceAlarmStatus;
		public DeviceAlarmStatus DeviceAlarmStatus
		{
			get => _deviceAlarmStatus;
			set => SetProperty(ref _deviceAlarmStatus, value);
		}

		private string? _reason;
		public string? Reason
		{
			get => _reason;
			set => SetProperty(ref _reason, value);
		}

		public override string ToString()
		{
			// A null Reason interpolates as empty text, leaving the status followed by a trailing
			// ", ".
			return $"{DeviceAlarmStatus}, {Reason}";
		}



		/// <summary>
		/// Both overrides only forward to the base class, passing caller on so the base sees the
		/// original caller's name rather than this method's.
		/// </summary>
		public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null,
			[System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}





	}
}
