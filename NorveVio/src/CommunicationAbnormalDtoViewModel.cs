/*
 * Holds the display data for one row of abnormal communication status: customer info, company and
 * office names, the last-communication and smart-meter-change times, AS status, the 조/정 code and
 * meter flags. Each settable property stores its value through SetProperty. IsNew, IsChangeNew and
 * IsCloseUnit have no setter and are recomputed from other properties on each read.
 */
using LanvoRix;
using FensaTia;
using System;

namespace NorveVio
{
	//! 통신현황 이상 DTO VM
	public class CommunicationAbnormalDtoViewModel : ServiceBaseViewModel
	{
		#region 생성자 소멸자
		public CommunicationAbnormalDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "통신현황 이상 DTO VM";
			// MainVM is filled from the shared ViewModelMain instance here, and its init-only
			// accessor keeps it fixed after construction.
			MainVM = ViewModelMain.Instance;
		}
		#endregion

		#region 멤버변수
		//! 수용가정보
		private SuyonggaInfoDtoViewModel _suyonggaInfo;
		//! 회사 이름
		private string _companyName;
		//! 관리사업소 이름
		private string _maintenanceCompanyName;
		private string _strLastDateTime;
		private DateTime _lastDateTime;
		private bool _isNew;
		private AsStatus _asStatus;
		//! 조/정 코드
		private string _joJungCode;
		//! 검침기 타입
		private string _meterType;
		//! 스마트미터 타입으로 변경된 날짜
		private string _strChangeDateTime;
		//! 스마트미터 타입으로 변경된 날짜
		private DateTime _changeDateTime;
		private bool _isChangeNew;
		private bool _isClosure;
		private bool _isSmartMeter;
		#endregion

		#region 속성
		public ViewModelMain MainVM { get; init; }
		//! 유재자 정보
		public UserItemInfo UserInfo { get; set; }
		//! 수용가정보
		public SuyonggaInfoDtoViewModel SuyonggaInfo
		{
			get { return _suyonggaInfo; }
			set
			{
				SetProperty(ref _suyonggaInfo, value);
			}
		}
		//! 회사 이름
		public string CompanyName
		{
			get { return _companyName; }
			set
			{
				SetProperty(ref _companyName, value);
			}
		}
		//! 관리사업소 이름
		public string MaintenanceCompanyName
		{
			get { return _maintenanceCompanyName; }
			set
			{
				SetProperty(ref _maintenanceCompanyName, value);
			}
		}
		/// <summary>
		/// The string and DateTime forms of the last time are set independently, and setting one
		/// does not update the other.
		/// </summary>
		public string StrLastDateTime
		{
			get { return _strLastDateTime; }
			set
			{
				SetProperty(ref _strLastDateTime, value);
			}
		}
		public DateTime LastDateTime
		{
			get { return _lastDateTime; }
			set
			{
				SetProperty(ref _lastDateTime, value);
			}
		}
		public bool IsNew
		{
			get
			{
				// True only when LastDateTime falls on today's local date, whatever its time of
				// day, so an unset value (DateTime.MinValue) gives false.
				if(LastDateTime.Year == DateTime.Today.Year)
					if(LastDateTime.Month == DateTime.Today.Month)
						if(LastDateTime.Day == DateTime.Today.Day)
							return true;

				return false;
			}
		}
		public AsStatus AsStatus
		{
			get { return _asStatus; }
			set
			{
				SetProperty(ref _asStatus, value);
			}
		}
		//! 조/정코드
		public string JoJungCode
		{
			get { return _joJungCode; }
			set
			{
				SetProperty(ref _joJungCode, value);
			}
		}
		//! 폐전여부
		public bool IsCloseUnit
		{
			get
			{
				// True only when JoJungCode passes the IsNullOrEmpty check and contains "폐전";
				// because of &&, Contains runs only after that check succeeds.
				if(!JoJungCode.IsNullOrEmpty() && JoJungCode.Contains("폐전"))
					return true;
				return false;
			}
		}
		//! 검침기 타입
		public string MeterType
		{
			get { return _meterType; }
			set
			{
				SetProperty(ref _meterType, value);
			}
		}
		public bool IsNotSmartTypeUnit
		{
			get
			{
				return false;
			}
		}

		//! 스마트미터 타입으로 변경된 날짜 문자열
		public string StrChangeDateTime
		{
			get { return _strChangeDateTime; }
			set
			{
				SetProperty(ref _strChangeDateTime, value);
			}
		}
		//! 스마트미터 타입으로 변경된 날짜
		public DateTime ChangeDateTime
		{
			get { return _changeDateTime; }
			set
			{
				SetProperty(ref _changeDateTime, value);
			}
		}
		public bool IsChangeNew
		{
			get
			{
				// Same same-day test as IsNew, applied to ChangeDateTime; a change made at any
				// hour today gives true.
				if(ChangeDateTime.Year == DateTime.Today.Year)
					if(ChangeDateTime.Month == DateTime.Today.Month)
						if(ChangeDateTime.Day == DateTime.Today.Day)
							return true;

				return false;
			}
		}
		public bool IsClosure
		{
			get { return _isClosure; }
			set
			{
				SetProperty(ref _isClosure, value);
			}
		}
		public bool IsSmartMeter
		{
			get { return _isSmartMeter; }
			set
			{
				SetProperty(ref _isSmartMeter, value);
			}
		}
		#endregion
	}
}
