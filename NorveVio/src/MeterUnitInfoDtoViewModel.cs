/*
 * A bindable record of one meter unit. Most data values are a private field plus a property that
 * goes through SetProperty, and most have a matching IsChangedBy flag that only stores a change
 * marker set from outside; nothing in this class sets any flag. Setting CustomerSite fills
 * CustomerSiteName and chooses whether FaucetNumberDisplay shows FaucetNumber or BundleNumber. The
 * eight screen titles start from localized resource strings. DeepCopy (and Clone) give a copy with
 * its own model info, user infos and frozen QR image, and Dispose releases the model info and the
 * QR image.
 */
#region Using namespace

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;

using FensaTia;
using LanvoRix;
using EldaVio;
using FensaTia.Localization;
#endregion

namespace NorveVio
{
    /// <summary>
    /// Implements ICloneable only through Clone, which returns DeepCopy, so cloning always yields a
    /// deep copy rather than the shallow one from ShallowCopy.
    /// </summary>
    public class MeterUnitInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        // 수용가 유형
        private ServerCode _customerSite;
        /// <summary>
        /// Derived value: the CustomerSite setter writes it whenever the site actually changes, but
        /// its public setter also lets callers overwrite it independently.
        /// </summary>
        private string _customerSiteName;

        // 계량기 ID
        private int _meterUnitId;
        /// <summary>
        /// Every IsChangedBy flag in this class defaults to false and is plain storage with change
        /// notification; no logic here reads or sets these flags, so keeping them accurate is up to
        /// whoever edits the record.
        /// </summary>
        private bool _isChangedByMeterUnitId;
        // 계량기 Key
        private string _meterUnitKey = Util.CreateUniqueKeyOnUUID();
        private bool _isChangedByMeterUnitKey;
        // 분류 (우정, 상수, 지방 등)
        private string _businessSectorCode = "";
        private bool _isChangedByBusinessSectorCode;
        // 구경 종류
        private string _caliberCode = "";
        private bool _isChangedByCaliberCode;
        // 구경
        private int _caliber;
        private bool _isChangedByCaliber;
        // 구경 타입
        private MeterGuBigType _caliberType;
        private bool _isChangedByCaliberType;
        // 단상 삼상
        private string _calibrationCode = "";
        private bool _isChangedByCalibrationCode;
        // 입수일자
        private DateTime _meterInstallDate;
        private bool _isChangedByMeterInstallDate;
        // 설치일자
        private DateTime _meterTransferDate;
        private bool _isChangedByMeterTransferDate;
        // 계량기 교체일시
        private string _meterExpireDate = null;
        /// <summary>
        /// Holds a second expire-date string beside _meterExpireDate; nothing in this class copies
        /// one into the other, so any comparison between them happens outside.
        /// </summary>
        private string _meterExpireDateOrigin = null;
        private bool _isChangedByMeterExpireDate;
        // 하자 만기일
        private DateTime _defectExpirationDate;
        private bool _isChangedByDefectExpirationDate;
        // 계량기 교체 가능 기간
        private MeterDurability _meterDurability;
        private bool _isChangedByMeterDurability;

        // 계량기 종류
        private string _meterKind = "-----";
        private bool _isChangedByMeterKind;

        // 계량기 타입
        private string _meterType = "-----";
        private bool _isChangedByMeterType;

        // 제조사 / 모델 정보
        private int _meterModelID;
        private bool _isChangedByMeterModelID;
        /// <summary>
        /// Owned by this instance: Dispose disposes it and nulls it, and DeepCopy replaces it with
        /// a deep copy reparented to the new object.
        /// </summary>
        private MeterUnitModelInfoDtoViewModel _meterModelInfo;
        private bool _isChangedByMeterModelInfo;
        // 제조사 모델 코드
        private string _meterModelCode = "-----";
        private bool _isChangedByMeterModelCode;
        // 계량기 S/N
        private string _meterSerialNumber = "-----";
        private bool _isChangedByMeterSerialNumber;

        // QR코드 이미지
        private DrawingImage _meterSerialNumberByQRCode;


        // 설치 장소 설명
        private string _meterDesc;
        private bool _isChangedByMeterDesc;

        // 위치 X
        private double _originGisX = 0;
        private bool _isChangedByOriginGisX;
        // 위치 Y
        private double _originGisY = 0;
        private bool _isChangedByOriginGisY;
        // 위치 X
        private double _gisX = 0;
        private bool _isChangedByGisX;
        // 위치 Y
        private double _gisY = 0;
        private bool _isChangedByGisY;
        // 행정지번
        private string _originMeterAddr1 = "";
        private bool _isChangedByOriginMeterAddr1;
        // 행정 지번 상세
        private string _originMeterAddr2 = "";
        private bool _isChangedByOriginMeterAddr2;
        // 도로명 주소
        private string _meterAddr1 = "";
        private bool _isChangedByMeterAddr1;
        // 도로명 상세
        private string _meterAddr2 = "";
        private bool _isChangedByMeterAddr2;

        // 금목 번호 1
        private string _itemNumber;
        private bool _isChangedByItemNumber;
        // 금목 번호 2
        private string _faucetNumber;
        private bool _isChangedByFaucetNumber;
        // 금목 번호(화면 표시용..)
        private string _faucetNumberDisplay;
        private bool _isChangedByFaucetNumberDisplay;

        // 실봉인 코드
        private string _sealSeCode = "";
        private bool _isChangedBySealSeCode;
        // 실봉인 번호
        private string _sealNumber;
        private bool _isChangedBySealNumber;
        // 시재봉인 번호
        private string _bundleNumber;
        private bool _isChangedByBundleNumber;

        // 최근 정비 일시
        private string _recentMaintenanceKey = "";
        private bool _isChangedByRecentMaintenanceKey;
        // 최근 검정 유효 기한
        private string _recentMeterJobKey;
        private bool _isChangedByRecentMeterJobKey;

        // 비고
        private string _note;
        private bool _isChangedByNote;

        // 계량기 자산 ID
        private int _meterUnitAssetId;
        private bool _isChangedByMeterUnitAssetId;
        // 계량기 자산 Key
        private string _meterUnitAssetKey;
        private bool _isChangedByMeterUnitAssetKey;
        // 계량기 자산 유형
        private MeterUnitAssetType _meterUnitAssetType;
        private bool _isChangedByMeterUnitAssetType;

        // 등록 날짜
        private DateTime _registDate;
        private bool _isChangedByRegistDate;
        // 반기
        private int _halfYear;
        private bool _isChangedByHalfYear;
        // 반기 이름
        private string _halfYearName;
        private bool _isChangedByHalfYearName;
        // Count
        private int _cnt;
        private bool _isChangedByCnt;

        // 화면 제목
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _caliberTypeTitle = Res.common_Caliber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_Classification;
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        private string _faucetStatusTitle = Res.common_ControlCode;
        private string _businessSectorTitle = Res.common_BusinessSector;

        /// <summary>
        /// The title properties are settable, so a screen can replace a default label and bindings
        /// are notified through SetProperty.
        /// </summary>
        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set => SetProperty(ref _manufacturerCompanyTitle, value);
        }
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty(ref _caliberTypeTitle, value);
        }
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }
        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle;
            set => SetProperty(ref _meterUnitReplaceDateTitle, value);
        }
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }
        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => SetProperty(ref _businessSectorTitle, value);
        }


        /// <summary>
        /// parentViewModel defaults to null and is handed straight to the base constructor.
        /// </summary>
        public MeterUnitInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Sets the identifying text that the base view model keeps in WhoAmI.
            WhoAmI = "계량기 정보 DTO VM";
        }

        /// <summary>
        /// 수용가 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // The derived values are refreshed only when SetProperty returns true, so
                // assigning the site it already has leaves CustomerSiteName and
                // FaucetNumberDisplay unchanged.
                if (SetProperty(ref _customerSite, value))
                {
                    // The site name comes from the enum value's display attribute of kind NAME,
                    // not from a lookup table here.
                    this.CustomerSiteName = value.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                    // FaucetNumber is the default shown number, and the switch below may override
                    // it. Because the current FaucetNumber and BundleNumber are read at this
                    // moment, set both before CustomerSite.
                    this.FaucetNumberDisplay = this.FaucetNumber;
                    switch (value)
                    {
                        // For the 인천 sites the bundle number is shown instead. For example, with
                        // FaucetNumber "F1" and BundleNumber "B7", choosing 인천_외부 shows "B7",
                        // while choosing 고양 shows "F1".
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            this.FaucetNumberDisplay = this.BundleNumber;
                            break;
                        // These cases only break, which leaves FaucetNumber as the shown value;
                        // any site not listed behaves the same because the switch has no default
                        // branch.
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            break;
                    }
                }
            }
        }

        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        public int MeterUnitId
        {
            get => _meterUnitId;
            set => SetProperty(ref _meterUnitId, value);
        }

        public bool IsChangedByMeterUnitId
        {
            get => _isChangedByMeterUnitId;
            set => SetProperty(ref _isChangedByMeterUnitId, value);
        }

        public string MeterUnitKey
        {
            get => _meterUnitKey;
            set => SetProperty(ref _meterUnitKey, value);
        }

        public bool IsChangedByMeterUnitKey
        {
            get => _isChangedByMeterUnitKey;
            set => SetProperty(ref _isChangedByMeterUnitKey, value);
        }

        public string BusinessSectorCode
        {
            get => _businessSectorCode;
            set => SetProperty(ref _businessSectorCode, value);
        }

        public bool IsChangedByBusinessSectorCode
        {
            get => _isChangedByBusinessSectorCode;
            set => SetProperty(ref _isChangedByBusinessSectorCode, value);
        }

        public string CaliberCode
        {
            get => _caliberCode;
            set => SetProperty(ref _caliberCode, value);
        }

        public bool IsChangedByCaliberCode
        {
            get => _isChangedByCaliberCode;
            set => SetProperty(ref _isChangedByCaliberCode, value);
        }

        public int Caliber
        {
            get => _caliber;
            set => SetProperty(ref _caliber, value);
        }

        public bool IsChangedByCaliber
        {
            get => _isChangedByCaliber;
            set => SetProperty(ref _isChangedByCaliber, value);
        }

        public MeterGuBigType CaliberType
        {
            get => _caliberType;
            set => SetProperty(ref _caliberType, value);
        }

        public bool IsChangedByCaliberType
        {
            get => _isChangedByCaliberType;
            set => SetProperty(ref _isChangedByCaliberType, value);
        }

        public string CalibrationCode
        {
            get => _calibrationCode;
            set => SetProperty(ref _calibrationCode, value);
        }

        public bool IsChangedByCalibrationCode
        {
            get => _isChangedByCalibrationCode;
            set => SetProperty(ref _isChangedByCalibrationCode, value);
        }

        public DateTime MeterInstallDate
        {
            get => _meterInstallDate;
            set => SetProperty(ref _meterInstallDate, value);
        }

        public bool IsChangedByMeterInstallDate
        {
            get => _isChangedByMeterInstallDate;
            set => SetProperty(ref _isChangedByMeterInstallDate, value);
        }

        public DateTime MeterTransferDate
        {
            get => _meterTransferDate;
            set => SetProperty(ref _meterTransferDate, value);
        }

        public bool IsChangedByMeterTransferDate
        {
            get => _isChangedByMeterTransferDate;
            set => SetProperty(ref _isChangedByMeterTransferDate, value);
        }

        /// <summary>
        /// The expire date is kept as a string, not a DateTime like the other dates, and null means
        /// no value has been set.
        /// </summary>
        public string MeterExpireDate
        {
            get => _meterExpireDate;
            set => SetProperty(ref _meterExpireDate, value);
        }

        public string MeterExpireDateOrigin
        {
            get => _meterExpireDateOrigin;
            set => SetProperty(ref _meterExpireDateOrigin, value);
        }

        public bool IsChangedByMeterExpireDate
        {
            get => _isChangedByMeterExpireDate;
            set => SetProperty(ref _isChangedByMeterExpireDate, value);
        }

        public DateTime DefectExpirationDate
        {
            get => _defectExpirationDate;
            set => SetProperty(ref _defectExpirationDate, value);
        }

        public bool IsChangedByDefectExpirationDate
        {
            get => _isChangedByDefectExpirationDate;
            set => SetProperty(ref _isChangedByDefectExpirationDate, value);
        }

        /// <summary>
        /// 계량기 교체 가능 기간
        /// </summary>
        public MeterDurability MeterDurability
        {
            get => _meterDurability;
            set => SetProperty(ref _meterDurability, value);
        }

        public bool IsChangedByMeterDurability
        {
            get => _isChangedByMeterDurability;
            set => SetProperty(ref _isChangedByMeterDurability, value);
        }

        public string MeterKind
        {
            get => _meterKind;
            set => SetProperty(ref _meterKind, value);
        }

        public bool IsChangedByMeterKind
        {
            get => _isChangedByMeterKind;
            set => SetProperty(ref _isChangedByMeterKind, value);
        }

        public string MeterType
        {
            get => _meterType;
            set => SetProperty(ref _meterType, value);
        }

        public bool IsChangedByMeterType
        {
            get => _isChangedByMeterType;
            set => SetProperty(ref _isChangedByMeterType, value);
        }

        public int MeterModelID
        {
            get => _meterModelID;
            set => SetProperty(ref _meterModelID, value);
        }

        public bool IsChangedByMeterModelID
        {
            get => _isChangedByMeterModelID;
            set => SetProperty(ref _isChangedByMeterModelID, value);
        }

        /// <summary>
        /// Assigning a new instance only swaps the reference; the previous instance is released
        /// only when whoever replaced it does so, while Dispose handles the one held at that time.
        /// </summary>
        public MeterUnitModelInfoDtoViewModel MeterModelInfo
        {
            get => _meterModelInfo;
            set => SetProperty(ref _meterModelInfo, value);
        }

        public bool IsChangedByMeterModelInfo
        {
            get => _isChangedByMeterModelInfo;
            set => SetProperty(ref _isChangedByMeterModelInfo, value);
        }

        public string MeterModelCode
        {
            get => _meterModelCode;
            set => SetProperty(ref _meterModelCode, value);
        }

        public bool IsChangedByMeterModelCode
        {
            get => _isChangedByMeterModelCode;
            set => SetProperty(ref _isChangedByMeterModelCode, value);
        }

        public string MeterSerialNumber
        {
            get => _meterSerialNumber;
            set => SetProperty(ref _meterSerialNumber, value);
        }

        public bool IsChangedByMeterSerialNumber
        {
            get => _isChangedByMeterSerialNumber;
            set => SetProperty(ref _isChangedByMeterSerialNumber, value);
        }

        public DrawingImage MeterSerialNumberByQRCode
        {
            get => _meterSerialNumberByQRCode;
            set => SetProperty(ref _meterSerialNumberByQRCode, value);
        }

        public string MeterDesc
        {
            get => _meterDesc;
            set => SetProperty(ref _meterDesc, value);
        }

        public bool IsChangedByMeterDesc
        {
            get => _isChangedByMeterDesc;
            set => SetProperty(ref _isChangedByMeterDesc, value);
        }

        public double OriginGisX
        {
            get => _originGisX;
            set => SetProperty(ref _originGisX, value);
        }

        public bool IsChangedByOriginGisX
        {
            get => _isChangedByOriginGisX;
            set => SetProperty(ref _isChangedByOriginGisX, value);
        }

        public double OriginGisY
        {
            get => _originGisY;
            set => SetProperty(ref _originGisY, value);
        }

        public bool IsChangedByOriginGisY
        {
            get => _isChangedByOriginGisY;
            set => SetProperty(ref _isChangedByOriginGisY, value);
        }

        public double GisX
        {
            get => _gisX;
            set => SetProperty(ref _gisX, value);
        }

        public bool IsChangedByGisX
        {
            get => _isChangedByGisX;
            set => SetProperty(ref _isChangedByGisX, value);
        }

        public double GisY
        {
            get => _gisY;
            set => SetProperty(ref _gisY, value);
        }

        public bool IsChangedByGisY
        {
            get => _isChangedByGisY;
            set => SetProperty(ref _isChangedByGisY, value);
        }

        public string OriginMeterAddr1
        {
            get => _originMeterAddr1;
            set => SetProperty(ref _originMeterAddr1, value);
        }

        public bool IsChangedByOriginMeterAddr1
        {
            get => _isChangedByOriginMeterAddr1;
            set => SetProperty(ref _isChangedByOriginMeterAddr1, value);
        }

        public string OriginMeterAddr2
        {
            get => _originMeterAddr2;
            set => SetProperty(ref _originMeterAddr2, value);
        }

        public bool IsChangedByOriginMeterAddr2
        {
            get => _isChangedByOriginMeterAddr2;
            set => SetProperty(ref _isChangedByOriginMeterAddr2, value);
        }

        public string MeterAddr1
        {
            get => _meterAddr1;
            set => SetProperty(ref _meterAddr1, value);
        }

        public bool IsChangedByMeterAddr1
        {
            get => _isChangedByMeterAddr1;
            set => SetProperty(ref _isChangedByMeterAddr1, value);
        }

        public string MeterAddr2
        {
            get => _meterAddr2;
            set => SetProperty(ref _meterAddr2, value);
        }

        public bool IsChangedByMeterAddr2
        {
            get => _isChangedByMeterAddr2;
            set => SetProperty(ref _isChangedByMeterAddr2, value);
        }

        public string ItemNumber
        {
            get => _itemNumber;
            set => SetProperty(ref _itemNumber, value);
        }
        public bool IsChangedByItemNumber
        {
            get => _isChangedByItemNumber;
            set => SetProperty(ref _isChangedByItemNumber, value);
        }

        /// <summary>
        /// Changing this does not update FaucetNumberDisplay; that only happens when CustomerSite
        /// changes.
        /// </summary>
        public string FaucetNumber
        {
            get => _faucetNumber;
            set => SetProperty(ref _faucetNumber, value);
        }
        public bool IsChangedByFaucetNumber
        {
            get => _isChangedByFaucetNumber;
            set => SetProperty(ref _isChangedByFaucetNumber, value);
        }

        public string FaucetNumberDisplay
        {
            get => _faucetNumberDisplay;
            set => SetProperty(ref _faucetNumberDisplay, value);
        }
        public bool IsChangedByFaucetNumberDisplay
        {
            get => _isChangedByFaucetNumberDisplay;
            set => SetProperty(ref _isChangedByFaucetNumberDisplay, value);
        }


        public string SealSeCode
        {
            get => _sealSeCode;
            set => SetProperty(ref _sealSeCode, value);
        }
        public bool IsChangedBySealSeCode
        {
            get => _isChangedBySealSeCode;
            set => SetProperty(ref _isChangedBySealSeCode, value);
        }

        public string SealNumber
        {
            get => _sealNumber;
            set => SetProperty(ref _sealNumber, value);
        }
        public bool IsChangedBySealNumber
        {
            get => _isChangedBySealNumber;
            set => SetProperty(ref _isChangedBySealNumber, value);
        }

        /// <summary>
        /// Shown through FaucetNumberDisplay instead of FaucetNumber when the site is one of the 인천
        /// codes, but like FaucetNumber it does not refresh the display when changed.
        /// </summary>
        public string BundleNumber
        {
            get => _bundleNumber;
            set => SetProperty(ref _bundleNumber, value);
        }
        public bool IsChangedByBundleNumber
        {
            get => _isChangedByBundleNumber;
            set => SetProperty(ref _isChangedByBundleNumber, value);
        }

        public string RecentMaintenanceKey
        {
            get => _recentMaintenanceKey;
            set => SetProperty(ref _recentMaintenanceKey, value);
        }

        public bool IsChangedByRecentMaintenanceKey
        {
            get => _isChangedByRecentMaintenanceKey;
            set => SetProperty(ref _isChangedByRecentMaintenanceKey, value);
        }
        public string RecentMeterJobKey
        {
            get => _recentMeterJobKey;
            set => SetProperty(ref _recentMeterJobKey, value);
        }
        public bool IsChangedByRecentMeterJobKey
        {
            get => _isChangedByRecentMeterJobKey;
            set => SetProperty(ref _isChangedByRecentMeterJobKey, value);
        }
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }
        public bool IsChangedByNote
        {
            get => _isChangedByNote;
            set => SetProperty(ref _isChangedByNote, value);
        }

        public int MeterUnitAssetId
        {
            get => _meterUnitAssetId;
            set => SetProperty(ref _meterUnitAssetId, value);
        }

        public bool IsChangedByMeterUnitAssetId
        {
            get => _isChangedByMeterUnitAssetId;
            set => SetProperty(ref _isChangedByMeterUnitAssetId, value);
        }

        public string MeterUnitAssetKey
        {
            get => _meterUnitAssetKey;
            set => SetProperty(ref _meterUnitAssetKey, value);
        }

        public bool IsChangedByMeterUnitAssetKey
        {
            get => _isChangedByMeterUnitAssetKey;
            set => SetProperty(ref _isChangedByMeterUnitAssetKey, value);
        }

        public MeterUnitAssetType MeterUnitAssetType
        {
            get => _meterUnitAssetType;
            set => SetProperty(ref _meterUnitAssetType, value);
        }
        public bool IsChangedByMeterUnitAssetType
        {
            get => _isChangedByMeterUnitAssetType;
            set => SetProperty(ref _isChangedByMeterUnitAssetType, value);
        }

        public DateTime RegistDate
        {
            get => _registDate;
            set => SetProperty(ref _registDate, value);
        }
        public bool IsChangedByRegistDate
        {
            get => _isChangedByRegistDate;
            set => SetProperty(ref _isChangedByRegistDate, value);
        }

        public int HalfYear
        {
            get => _halfYear;
            set => SetProperty(ref _halfYear, value);
        }
        public bool IsChangedByHalfYear
        {
            get => _isChangedByHalfYear;
            set => SetProperty(ref _isChangedByHalfYear, value);
        }

        public string HalfYearName
        {
            get => _halfYearName;
            set => SetProperty(ref _halfYearName, value);
        }
        public bool IsChangedByHalfYearName
        {
            get => _isChangedByHalfYearName;
            set => SetProperty(ref _isChangedByHalfYearName, value);
        }

        public int Cnt
        {
            get => _cnt;
            set => SetProperty(ref _cnt, value);
        }
        public bool IsChangedByCnt
        {
            get => _isChangedByCnt;
            set => SetProperty(ref _isChangedByCnt, value);
        }

        /// <summary>
        /// Adds nothing to the base call; CallerMemberName fills caller with the invoking member's
        /// name when it is omitted, and that name is passed on unchanged.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Returns the base task directly, so loadParam is used only by the base implementation.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// Resources owned by this instance are released first and base teardown runs after, so
        /// base.Destroyed never runs while the model info is still held.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #region IDisposable Support
        /// <summary>
        /// Standard dispose pattern: the disposedValue guard keeps the release steps from running
        /// twice, and they run only when disposing is true, not from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The null check covers a record with no model info; setting the property to
                    // null afterwards means later reads and a second dispose call never reach the
                    // disposed instance.
                    MeterModelInfo?.Dispose();
                    MeterModelInfo = null;

                    // DrawingImage needs no disposal, so dropping the reference is the whole
                    // cleanup for the QR image.
                    this.MeterSerialNumberByQRCode = null;
                }
            }
            // Called outside the guard, so the base implementation sees every call, including
            // repeats and the disposing == false case.
            base.Dispose(disposing);
        }
        #endregion IDisposable Support

        #region Clone
        /// <summary>
		/// Shallow Copy, 참조 복사
		/// </summary>
		/// <returns></returns>
		protected virtual MeterUnitInfoDtoViewModel ShallowCopy()
        {
            // MemberwiseClone copies every field, so the copy shares the model info, user infos
            // and QR image with the source, and no clone-state reset is applied.
            return (MeterUnitInfoDtoViewModel)MemberwiseClone();
        }

        /// <summary>
        /// Deep Copy, 객체 복사
        /// </summary>
        /// <returns></returns>
        public virtual MeterUnitInfoDtoViewModel DeepCopy()
        {
            // The memberwise clone already copies all value fields, strings, titles, change flags
            // and the unique key; the steps below only replace the reference fields that must not
            // be shared.
            MeterUnitInfoDtoViewModel other = (MeterUnitInfoDtoViewModel)this.MemberwiseClone();
            // Called on the copy before its reference fields are replaced, so anything
            // ResetCloneState touches is reset before the copy is finished.
            other.ResetCloneState();

            // 제조사 모델 정보
            other.MeterModelInfo = this.MeterModelInfo?.DeepCopy();
            // Passes the copy as parent, so the copied model info is attached to the new object
            // instead of the source it was copied from.
            other.MeterModelInfo?.ChangeParentViewModel(other);

            // 데이터 등록자 정보
            other.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            // SaveUserInfo and ModifyUserInfo are inherited members; each is deep-copied so edits
            // on the copy do not reach the source, and null stays null.
            other.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            // When the source has no image, the copy keeps the null it got from MemberwiseClone.
            if (this.MeterSerialNumberByQRCode is not null)
            {
                // Clone gives a modifiable copy of the image. Freeze throws when CanFreeze is
                // false, so the image is frozen only when allowed; a frozen image is read-only and
                // can be used from other threads.
                DrawingImage image = this.MeterSerialNumberByQRCode.Clone();
                if (image.CanFreeze)
                {
                    image.Freeze();
                }
                // Assigned through the property, so the copy raises its own change notification
                // for the image.
                other.MeterSerialNumberByQRCode = image;
            }

            // The copy's CustomerSite setter is not run again, so FaucetNumberDisplay and
            // CustomerSiteName are the copied values, not recomputed ones.
            return other;
        }
        /// <summary>
        /// Returns the deep copy typed as object to satisfy ICloneable, so callers must cast it
        /// back to MeterUnitInfoDtoViewModel.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }
        #endregion Clone
    }
}
