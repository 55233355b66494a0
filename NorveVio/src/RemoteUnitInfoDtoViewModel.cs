using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen.Common.Const;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 정보 뷰 모델
    /// </summary>
    public class RemoteUnitInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {


        /// <summary>
        /// 원격단말기 정보 VM
        /// </summary>
        public RemoteUnitInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The label is assigned after the base constructor runs, so it is not available to
            // code running inside that constructor.
            WhoAmI = "원격단말기 정보 DTO VM";
        }


        /// <summary> 고객사 Id</summary>
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // The display name is refreshed only when the site value actually changes; setting
                // the same site again leaves CustomerSiteName untouched.
                if (SetProperty(ref _customerSite, value))
                {
                    // CustomerSiteName is derived from the enum's extended display attribute;
                    // setting CustomerSiteName directly afterwards can make it disagree with
                    // CustomerSite.
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        /// <summary> 고객사 명</summary>
        private string _customerSiteName;
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }

        /// <summary> 원격단말기 Id</summary>
        private int _remoteUnitId;
        public int RemoteUnitId { get => _remoteUnitId; set => SetProperty(ref _remoteUnitId, value); }

        /// <summary> 원격단말기 Id 변경 여부 </summary>
        private bool _isChangedByRemoteUnitId;
        /// <summary>
        /// Each IsChangedBy flag is a separate property and is never set by the value setter beside
        /// it; the flag and its value must be updated together by the caller.
        /// </summary>
        public bool IsChangedByRemoteUnitId { get => _isChangedByRemoteUnitId; set => SetProperty(ref _isChangedByRemoteUnitId, value); }

        /// <summary> 원격단말기 Key</summary>
        private string _remoteUnitKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// A new unique key is generated per instance, so a freshly created unit already has a key;
        /// DeepCopy keeps the same key because MemberwiseClone copies the string reference.
        /// </summary>
        public string RemoteUnitKey { get => _remoteUnitKey; set => SetProperty(ref _remoteUnitKey, value); }

        /// <summary> 원격단말기 Key 변경 여부 </summary>
        private bool _isChangedByRemoteUnitKey;
        public bool IsChangedByRemoteUnitKey { get => _isChangedByRemoteUnitKey; set => SetProperty(ref _isChangedByRemoteUnitKey, value); }

        /// <summary> 통신요금 Id </summary>
        private int _commChargeId;
        public int CommChargeId { get => _commChargeId; set => SetProperty(ref _commChargeId, value); }

        /// <summary> 통신요금 Id 변경 여부 </summary>
        private bool _isChangedByCommChargeId;
        public bool IsChangedByCommChargeId { get => _isChangedByCommChargeId; set => SetProperty(ref _isChangedByCommChargeId, value); }

        /// <summary> 단말기업체 Id </summary>
        private int _companyTypeId;
        public int CompanyTypeId { get => _companyTypeId; set => SetProperty(ref _companyTypeId, value); }

        /// <summary> 단말기업체 Id 변경 여부 </summary>
        private bool _isChangedByCompanyTypeId;
        public bool IsChangedByCompanyTypeId { get => _isChangedByCompanyTypeId; set => SetProperty(ref _isChangedByCompanyTypeId, value); }

        /// <summary>
        /// 통신주기 (통신 간격)
        /// </summary>
        private int _commInterval;
        public int CommInterval { get => _commInterval; set => SetProperty(ref _commInterval, value); }

        /// <summary> 통신주기 (통신 간격) 변경 여부 </summary>
        private bool _isChangedByCommInterval;
        public bool IsChangedByCommInterval { get => _isChangedByCommInterval; set => SetProperty(ref _isChangedByCommInterval, value); }

        /// <summary> 시리얼번호</summary>
        private string _serialNumber;
        public string SerialNumber { get => _serialNumber; set => SetProperty(ref _serialNumber, value); }

        /// <summary> 시리얼번호 변경 여부 </summary>
        private bool _isChangedBySerialNumber;
        public bool IsChangedBySerialNumber { get => _isChangedBySerialNumber; set => SetProperty(ref _isChangedBySerialNumber, value); }

        /// <summary> IMEI</summary>
        private string _imeiUuid = "-----";
        /// <summary>
        /// The dash placeholder stands for an IMEI not yet filled in, so an empty check will not
        /// detect a missing IMEI.
        /// </summary>
        public string ImeiUuid { get => _imeiUuid; set => SetProperty(ref _imeiUuid, value); }

        /// <summary> IMEI 변경 여부 </summary>
        private bool _isChangedByImeiUuid;
        public bool IsChangedByImeiUuid { get => _isChangedByImeiUuid; set => SetProperty(ref _isChangedByImeiUuid, value); }

        /// <summary> UUID</summary>
        private DrawingImage? _uuidByQRCode;
        public DrawingImage? UuidByQRCode { get => _uuidByQRCode; set => SetProperty(ref _uuidByQRCode, value); }

        /// <summary> 단말기업체 일련번호 </summary>
        private string _deviceCompanyCode = "";
        public string DeviceCompanyCode { get => _deviceCompanyCode; set => SetProperty(ref _deviceCompanyCode, value); }

        /// <summary> 단말기업체 일련번호 변경 여부 </summary>
        private bool _isChangedByDeviceCompanyCode;
        public bool IsChangedByDeviceCompanyCode { get => _isChangedByDeviceCompanyCode; set => SetProperty(ref _isChangedByDeviceCompanyCode, value); }

        /// <summary> 통신번호 </summary>
        private string _ctn = "";
        public string Ctn { get => _ctn; set => SetProperty(ref _ctn, value); }

        /// <summary> 통신번호 변경 여부 </summary>
        private bool _isChangedByCtn;
        public bool IsChangedByCtn { get => _isChangedByCtn; set => SetProperty(ref _isChangedByCtn, value); }

        /// <summary> 통신사업자 계정의 ID1  </summary>
        private string _commResId1 = "";
        public string CommResId1 { get => _commResId1; set => SetProperty(ref _commResId1, value); }

        /// <summary> 통신사업자 계정의 ID1 변경 여부 </summary>
        private bool _isChangedByCommResId1;
        public bool IsChangedByCommResId1 { get => _isChangedByCommResId1; set => SetProperty(ref _isChangedByCommResId1, value); }

        /// <summary> 통신사업자 계정의 PW1  </summary>
        private string _commResPw1 = "";
        public string CommResPw1 { get => _commResPw1; set => SetProperty(ref _commResPw1, value); }

        /// <summary> 통신사업자 계정의 PW1 변경 여부 </summary>
        private bool _isChangedByCommResPw1;
        public bool IsChangedByCommResPw1 { get => _isChangedByCommResPw1; set => SetProperty(ref _isChangedByCommResPw1, value); }

        /// <summary> 통신사업자 계정의 key1 </summary>
        private string _commResKey1 = "";
        public string CommResKey1 { get => _commResKey1; set => SetProperty(ref _commResKey1, value); }

        /// <summary> 통신사업자 계정의 key1 변경 여부 </summary>
        private bool _isChangedByCommResKey1;
        public bool IsChangedByCommResKey1 { get => _isChangedByCommResKey1; set => SetProperty(ref _isChangedByCommResKey1, value); }

        /// <summary> 통신사업자 계정의 ID2  </summary>
        private string _commResId2 = "";
        public string CommResId2 { get => _commResId2; set => SetProperty(ref _commResId2, value); }

        /// <summary> 통신사업자 계정의 ID2 변경 여부 </summary>
        private bool _isChangedByCommResId2;
        public bool IsChangedByCommResId2 { get => _isChangedByCommResId2; set => SetProperty(ref _isChangedByCommResId2, value); }

        /// <summary> 통신사업자 계정의 PW2  </summary>
        private string _commResPw2 = "";
        public string CommResPw2 { get => _commResPw2; set => SetProperty(ref _commResPw2, value); }

        /// <summary> 통신사업자 계정의 PW2 변경 여부 </summary>
        private bool _isChangedByCommResPw2;
        public bool IsChangedByCommResPw2 { get => _isChangedByCommResPw2; set => SetProperty(ref _isChangedByCommResPw2, value); }

        /// <summary> 통신사업자 계정의 key2 </summary>
        private string _commResKey2 = "";
        public string CommResKey2 { get => _commResKey2; set => SetProperty(ref _commResKey2, value); }

        /// <summary> 통신사업자 계정의 key2 변경 여부 </summary>
        private bool _isChangedByCommResKey2;
        public bool IsChangedByCommResKey2 { get => _isChangedByCommResKey2; set => SetProperty(ref _isChangedByCommResKey2, value); }

        /// <summary> 단말기로거사 고유키/Air ID </summary>
        private string _deviceLoggerKey = "";
        public string DeviceLoggerKey { get => _deviceLoggerKey; set => SetProperty(ref _deviceLoggerKey, value); }

        /// <summary> 단말기로거사 고유키/Air ID 변경 여부 </summary>
        private bool _isChangedByDeviceLoggerKey;
        public bool IsChangedByDeviceLoggerKey { get => _isChangedByDeviceLoggerKey; set => SetProperty(ref _isChangedByDeviceLoggerKey, value); }

        /// <summary> 활성여부 </summary>
        private AssetStatus _assetStatus;
        public AssetStatus AssetStatus { get => _assetStatus; set => SetProperty(ref _assetStatus, value); }
        /// <summary> 활성여부 변경 여부 </summary>
        private bool _isChangedByAssetStatus;
        public bool IsChangedByAssetStatus { get => _isChangedByAssetStatus; set => SetProperty(ref _isChangedByAssetStatus, value); }

        /// <summary> 표시 정보  </summary>
        private DisplayType _displayType;
        public DisplayType DisplayType { get => _displayType; set => SetProperty(ref _displayType, value); }

        /// <summary> 표시 정보 변경 여부 </summary>
        private bool _isChangedByDisplayType;
        public bool IsChangedByDisplayType { get => _isChangedByDisplayType; set => SetProperty(ref _isChangedByDisplayType, value); }

        /// <summary> 최신 유지보수 이력 Key</summary>
        private string _recentMaintenanceKey = "";
        public string RecentMaintenanceKey { get => _recentMaintenanceKey; set => SetProperty(ref _recentMaintenanceKey, value); }

        /// <summary> 최신 유지보수 이력 Key 변경 여부 </summary>
        private bool _isChangedByRecentMaintenanceKey;
        public bool IsChangedByRecentMaintenanceKey { get => _isChangedByRecentMaintenanceKey; set => SetProperty(ref _isChangedByRecentMaintenanceKey, value); }

        /// <summary> 최신 원격작업 이력 Key</summary>
        private string _recentRemoteJobKey = "";
        public string RecentRemoteJobKey { get => _recentRemoteJobKey; set => SetProperty(ref _recentRemoteJobKey, value); }


        /// <summary> 최신 원격작업 이력 Key 변경 여부 </summary>
        private bool _isChangedByRecentRemoteJobKey;
        public bool IsChangedByRecentRemoteJobKey { get => _isChangedByRecentRemoteJobKey; set => SetProperty(ref _isChangedByRecentRemoteJobKey, value); }

        /// <summary> 계약해지 일자 </summary>
        private DateTime _remoteUnitCancelDate;
        /// <summary>
        /// DateTime defaults to its minimum value when unset, not to the Unix epoch used as the
        /// blank marker in EndDateToPeriod.
        /// </summary>
        public DateTime RemoteUnitCancelDate { get => _remoteUnitCancelDate; set => SetProperty(ref _remoteUnitCancelDate, value); }

        /// <summary> 계약해지 일자 변경 여부 </summary>
        private bool _isChangedByRemoteUnitCancelDate;
        public bool IsChangedByRemoteUnitCancelDate { get => _isChangedByRemoteUnitCancelDate; set => SetProperty(ref _isChangedByRemoteUnitCancelDate, value); }

        /// <summary> 원격단말기 폐기일자 </summary>
        private DateTime _remoteUnitDisposeDate;
        public DateTime RemoteUnitDisposeDate { get => _remoteUnitDisposeDate; set => SetProperty(ref _remoteUnitDisposeDate, value); }

        /// <summary> 원격단말기 폐기일자 변경 여부 </summary>
        private bool _isChangedByRemoteUnitDisposeDate;
        public bool IsChangedByRemoteUnitDisposeDate { get => _isChangedByRemoteUnitDisposeDate; set => SetProperty(ref _isChangedByRemoteUnitDisposeDate, value); }

        /// <summary> 직영계약 시작일자 </summary>
        private DateTime _remoteUnitContractStartDate;
        public DateTime RemoteUnitContractStartDate { get => _remoteUnitContractStartDate; set => SetProperty(ref _remoteUnitContractStartDate, value); }

        /// <summary> 직영계약 시작일자 변경 여부 </summary>
        private bool _isChangedByRemoteUnitContractStartDate;
        public bool IsChangedByRemoteUnitContractStartDate { get => _isChangedByRemoteUnitContractStartDate; set => SetProperty(ref _isChangedByRemoteUnitContractStartDate, value); }

        /// <summary> 직영계약 종료일자 </summary>
        private DateTime _remoteUnitContractEndDate;
        public DateTime RemoteUnitContractEndDate { get => _remoteUnitContractEndDate; set => SetProperty(ref _remoteUnitContractEndDate, value); }

        /// <summary> 직영계약 종료일자 변경 여부 </summary>
        private bool _isChangedByRemoteUnitContractEndDate;
        public bool IsChangedByRemoteUnitContractEndDate { get => _isChangedByRemoteUnitContractEndDate; set => SetProperty(ref _isChangedByRemoteUnitContractEndDate, value); }

        /// <summary>
        /// 하자보증만료일
        /// </summary>
        private DateTime _defectExpirationDate;
        public DateTime DefectExpirationDate { get => _defectExpirationDate; set => SetProperty(ref _defectExpirationDate, value); }

        /// <summary> 하자보증만료 변경 여부 </summary>
        private bool _isChangedByDefectExpirationDate;
        public bool IsChangedByDefectExpirationDate { get => _isChangedByDefectExpirationDate; set => SetProperty(ref _isChangedByDefectExpirationDate, value); }

        /// <summary> 신청 하자보증만료일 </summary>
        private DateTime _defectExpirationDateByApply;
        public DateTime DefectExpirationDateByApply { get => _defectExpirationDateByApply; set => SetProperty(ref _defectExpirationDateByApply, value); }

        /// <summary> 신청 하자보증만료일 변경 여부 </summary>
        private bool _isChangedByDefectExpirationDateByApply;
        public bool IsChangedByDefectExpirationDateByApply { get => _isChangedByDefectExpirationDateByApply; set => SetProperty(ref _isChangedByDefectExpirationDateByApply, value); }

        /// <summary> 신청 하자보증만료일 변경사유 </summary>
        private RmDefectExpirationChgType _defectExpirationDateByApplyType;
        public RmDefectExpirationChgType DefectExpirationDateByApplyType { get => _defectExpirationDateByApplyType; set => SetProperty(ref _defectExpirationDateByApplyType, value); }

        /// <summary> 신청 하자보증만료일 변경사유 (텍스트) </summary>
        private string _defectExpirationDateByApplyChangeReason;
        public string DefectExpirationDateByApplyChangeReason { get => _defectExpirationDateByApplyChangeReason; set => SetProperty(ref _defectExpirationDateByApplyChangeReason, value); }

        /// <summary> 하자보증만료일 Change </summary>
        private DateTime _defectExpirationDateChange;
        public DateTime DefectExpirationDateChange { get => _defectExpirationDateChange; set => SetProperty(ref _defectExpirationDateChange, value); }
        /// <summary>
        /// 수명연한
        /// </summary>
        private int _lifeExpectancy = 8;
        /// <summary>
        /// Defaults to 8 for a new instance; Age is not derived from it here and stays at zero
        /// until assigned.
        /// </summary>
        public int LifeExpectancy { get => _lifeExpectancy; set => SetProperty(ref _lifeExpectancy, value); }

        /// <summary> 경년 </summary>
        private int _age;
        public int Age { get => _age; set => SetProperty(ref _age, value); }

        /// <summary>
        /// 특이사항
        /// </summary>
        private string _note;
        public string Note { get => _note; set => SetProperty(ref _note, value); }

        /// <summary> 특이사항 변경 여부 </summary>
        private bool _isChangedByNote;
        public bool IsChangedByNote { get => _isChangedByNote; set => SetProperty(ref _isChangedByNote, value); }

        /// <summary> 검침 종료일자</summary>
        public string EndDateToPeriod => RemoteUnitContractEndDate == DateTime.UnixEpoch ? "" : EnumCastUtil.EndDateToPeriod(RemoteUnitContractEndDate.ToString("yyyyMMdd")).GetDisplayAttributeInfo(DisplayAttrType.NAME);

        /// <summary> 납품방식(의뢰처)</summary>
        private DeliveryMethod _deliveryMethod;
        public DeliveryMethod DeliveryMethod { get => _deliveryMethod; set => SetProperty(ref _deliveryMethod, value); }

        /// <summary> 사업명 제목 </summary>
        private string _targetProjectTitle = "사업명";
        /// <summary>
        /// Header texts default per instance and may be overwritten by a screen; some come from
        /// localized resources while others are fixed literals.
        /// </summary>
        public string TargetProjectTitle { get => _targetProjectTitle; set => SetProperty(ref _targetProjectTitle, value); }

        /// <summary> 현장상태 제목 </summary>
        private string _buildStatusTitle = Res.common_BuildStatus;
        public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }

        /// <summary> 업체명 제목(공급사 업체명) </summary>
        private string _companyTitle = "단말기업체";
        public string CompanyTitle { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }

        /// <summary> 단말기 타입 제목 (단말기 모델명)</summary>
        private string _remoteUnitTypeTitle = "단말기타입";
        public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }

        /// <summary> 통신 타입 </summary>
        private string _commTypeTitle = Res.common_CommunicationType;
        public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }

        /// <summary> 일련번호 </summary>
        private string _serialNumberTitle = "일련번호";
        public string SerialNumberTitle { get => _serialNumberTitle; set => SetProperty(ref _serialNumberTitle, value); }

        /// <summary> IMEI/UUID </summary>
        private string _uUuidImeiTitle = "UUID/IMEI";
        public string UuidImeiTitle { get => _uUuidImeiTitle; set => SetProperty(ref _uUuidImeiTitle, value); }

        /// <summary> 프로토콜 사용 제목 </summary>
        private string _protocolTypeTitle = Res.common_Protocol;
        public string ProtocolTypeTitle { get => _protocolTypeTitle; set => SetProperty(ref _protocolTypeTitle, value); }

        /// <summary>  사업자 (영업) 제목</summary>
        private string _salesManagerTitle = "사업자(영업)";
        public string SalesManagerTitle { get => _salesManagerTitle; set => SetProperty(ref _salesManagerTitle, value); }

        /// <summary> 사업자명(현장) 제목 </summary>
        private string _fieldManagerTitle = "사업자(현장)";
        public string FieldManagerTitle { get => _fieldManagerTitle; set => SetProperty(ref _fieldManagerTitle, value); }

        /// <summary> 시공자명 제목 </summary>
        private string _remoteUnitWorkerTitle = Res.common_Worker;
        public string RemoteUnitWorkerTitle { get => _remoteUnitWorkerTitle; set => SetProperty(ref _remoteUnitWorkerTitle, value); }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed so the QR image is released while the base view
            // model is still in its live state.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposed check makes a second Dispose call skip the local cleanup but still
            // forward to the base.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing the image goes through the setter, so bound views are told the QR
                    // code is gone.
                    UuidByQRCode = null;
                }
            }

            base.Dispose(disposing);
        }
        protected virtual RemoteUnitInfoDtoViewModel ShallowCopy()
        {
            // MemberwiseClone shares every reference field with the source, including the QR image
            // and user info objects.
            return (RemoteUnitInfoDtoViewModel)this.MemberwiseClone();
        }
        public virtual RemoteUnitInfoDtoViewModel DeepCopy()
        {
            // MemberwiseClone copies the reference fields first; the lines below replace the
            // shared ones that must not be shared.
            RemoteUnitInfoDtoViewModel clone = (RemoteUnitInfoDtoViewModel)this.MemberwiseClone();
            // Reset clone state before replacing members so the clone does not carry the source's
            // base-class state.
            clone.ResetCloneState();

            // The null-conditional keeps the clone's user info null when the source has none
            // instead of throwing.
            clone.SaveUserInfo = SaveUserInfo?.DeepCopy();
            clone.ModifyUserInfo = ModifyUserInfo?.DeepCopy();

            // UI 객체: DrawingImage는 복제 후 가능하면 Freeze
            if (UuidByQRCode != null)
            {
                // The image is cloned so the copy does not share a mutable drawing with the
                // source; freezing makes it read-only and usable across threads when freezing is
                // possible.
                DrawingImage qrClone = UuidByQRCode.Clone();
                if (qrClone.CanFreeze) qrClone.Freeze();
                clone.UuidByQRCode = qrClone;
            }

            return clone;
        }
        public object Clone()
        {
            // ICloneable always returns a deep copy here, never the shallow one.
            return DeepCopy();
        }
    }
}
