using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    ///  원격단말관리 확인불가 수신데이터 DTO VM
    /// </summary>
    public class RemoteUnitUnidentifiedReceiveDataDtoViewModel: ServiceBaseViewModel
    {
  		/// <summary>
  		/// Each field is paired with an IsChangedBy flag; the setters never raise the flag, so
  		/// callers set it themselves when they track edits.
  		/// </summary>
  		private string _rmUnitKey;
		private bool _isChangedByRmUnitKey;

  		private IspCommType _ispCommType;
		private bool _isChangedByIspCommType;

  		private string _deviceLoggerKey;
		private bool _isChangedByDeviceLoggerKey;

  		private string _companyNm;
		private bool _isChangedByCompanyNm;

  		private int _companyId;
		private bool _isChangedByCompanyId;

  		private ProtocolType _protocolType;
		private bool _isChangedByProtocolType;

  		/// <summary>
  		/// Unset receive times hold DateTime.MinValue, not null.
  		/// </summary>
  		private DateTime _firstReceiveDateTime;
		private bool _isChangedByFirstReceiveDateTime;

  		private DateTime _lastReceiveDateTime;
		private bool _isChangedByLastReceiveDateTime;

        /// <summary>
        ///  원격단말관리 확인불가 수신데이터 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitUnidentifiedReceiveDataDtoViewModel(ViewModelBase? parentViewModel = null): base(parentViewModel)
        {
            WhoAmI = "확인불가 서버수신 원격단말관리 - 수신현황 DTO VM";
        }
    
        /// <summary>
        /// Reamoteunitkey
        /// </summary>
		public string RmUnitKey 
		{
			get => _rmUnitKey;
			set => SetProperty(ref _rmUnitKey, value);
		}
        /// <summary>
        /// Is changed by reamoteunitkey
        /// </summary>
        public bool IsChangedByRmUnitKey 
		{
			get => _isChangedByRmUnitKey;
			set => SetProperty(ref _isChangedByRmUnitKey, value);
		}

        /// <summary>
        /// Ispcommunicationtype
        /// </summary>
		public IspCommType IspCommType 
		{
			get => _ispCommType;
			set => SetProperty(ref _ispCommType, value);
		}
        /// <summary>
        /// Is changed by ispcommunicationtype
        /// </summary>
        public bool IsChangedByIspCommType 
		{
			get => _isChangedByIspCommType;
			set => SetProperty(ref _isChangedByIspCommType, value);
		}

        /// <summary>
        /// Loggerkey
        /// </summary>
		public string DeviceLoggerKey 
		{
			get => _deviceLoggerKey;
			set => SetProperty(ref _deviceLoggerKey, value);
		}
        /// <summary>
        /// Is changed by loggerkey
        /// </summary>
        public bool IsChangedByDeviceLoggerKey 
		{
			get => _isChangedByDeviceLoggerKey;
			set => SetProperty(ref _isChangedByDeviceLoggerKey, value);
		}
        /// <summary>
        /// Is valid logger key
        /// </summary>
        public bool IsValidDeviceLoggerKey
        {
            // Returns true only when the logger key is null or empty.
            get => string.IsNullOrEmpty(DeviceLoggerKey);
        }

        /// <summary>
        /// Company name
        /// </summary>
		public string CompanyNm 
		{
			get => _companyNm;
			set => SetProperty(ref _companyNm, value);
		}
        /// <summary>
        /// Is changed by company name
        /// </summary>
        public bool IsChangedByCompanyNm 
		{
			get => _isChangedByCompanyNm;
			set => SetProperty(ref _isChangedByCompanyNm, value);
		}

        /// <summary>
        /// Company identifier
        /// </summary>
		public int CompanyId 
		{
			get => _companyId;
			set => SetProperty(ref _companyId, value);
		}
        /// <summary>
        /// Is changed by company identifier
        /// </summary>
        public bool IsChangedByCompanyId 
		{
			get => _isChangedByCompanyId;
			set => SetProperty(ref _isChangedByCompanyId, value);
		}

        /// <summary>
        /// Protocoltype
        /// </summary>
		public ProtocolType ProtocolType 
		{
			get => _protocolType;
			set => SetProperty(ref _protocolType, value);
		}
        /// <summary>
        /// Is changed by protocoltype
        /// </summary>
        public bool IsChangedByProtocolType 
		{
			get => _isChangedByProtocolType;
			set => SetProperty(ref _isChangedByProtocolType, value);
		}

        /// <summary>
        /// First receive date time
        /// </summary>
		public DateTime FirstReceiveDateTime 
		{
			get => _firstReceiveDateTime;
			set => SetProperty(ref _firstReceiveDateTime, value);
		}
        /// <summary>
        /// Is changed by first receive date time
        /// </summary>
        public bool IsChangedByFirstReceiveDateTime 
		{
			get => _isChangedByFirstReceiveDateTime;
			set => SetProperty(ref _isChangedByFirstReceiveDateTime, value);
		}

        /// <summary>
        /// Last receive date time
        /// </summary>
		public DateTime LastReceiveDateTime 
		{
			get => _lastReceiveDateTime;
			set => SetProperty(ref _lastReceiveDateTime, value);
		}
        /// <summary>
        /// Is changed by last receive date time
        /// </summary>
        public bool IsChangedByLastReceiveDateTime 
		{
			get => _isChangedByLastReceiveDateTime;
			set => SetProperty(ref _isChangedByLastReceiveDateTime, value);
		}
    }
}
