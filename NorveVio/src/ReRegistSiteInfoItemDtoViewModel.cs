/*
 * Holds one re-registration item for data binding. It carries approval, data-out and apply status,
 * the Suy key parts with the numbers built from them, and paired Ori- and Tgt-prefixed customer
 * and meter values. Most Ori values carry an IsChangedBy flag. Every setter goes through
 * SetProperty, and a few then push derived values into other properties: CustomerSite rebuilds the
 * site name and numbers, the phone setters and IsPrivateInfoMasked keep the masked and display
 * forms in step, and the DataOutDt, ApplyDt and ReRegistKey setters drive boolean flags. Assign
 * the SuyPk values and CustomerNumber before CustomerSite. DeepCopy, which Clone returns, also
 * copies the nested view models.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// Takes SetProperty, the SaveUserInfo and ModifyUserInfo properties, the lifecycle hooks and
    /// disposal from ServiceBaseViewModel. ICloneable is met by Clone, which hands back the result
    /// of DeepCopy rather than a plain field copy.
    /// </summary>
    public class ReRegistSiteInfoItemDtoViewModel : ServiceBaseViewModel, ICloneable
    {

        /// <summary>
        /// Starts false, so every phone number shows unmasked until IsPrivateInfoMasked is set
        /// true. The four number setters read this flag each time they run, and the flag's own
        /// setter rewrites all four display strings.
        /// </summary>
        private bool _isPrivateInfoMasked = false;

        /// <summary>
        /// Backing field for CustomerSite. Its setter rewrites the site name and several number
        /// fields from the Suy key parts, so assign it after those parts.
        /// </summary>
        private ServerCode _customerSite;
        private string _customerSiteName;


        /// <summary>
        /// Starts false. The two texts below are rewritten only when the IsChanged setter gets true
        /// back from SetProperty.
        /// </summary>
        private bool _isChanged = false;

        /// <summary>
        /// Starts as an empty string, while _changedDescDisplay below has no initializer and starts
        /// null. Both are filled from the IsChanged setter unless assigned directly.
        /// </summary>
        private string _displayIsChanged = "";

        private string _changedDescDisplay;

        /// <summary>
        /// Defaults to ApprovalStatus.ALL until a status is assigned. Nothing in this class derives
        /// another value from it.
        /// </summary>
        private ApprovalStatus _approvalStatus = ApprovalStatus.ALL;

        /// <summary>
        /// _changedDateTime and _baseDt start at default(DateTime), which is DateTime.MinValue. No
        /// setter here derives anything from either of them.
        /// </summary>
        private DateTime _changedDateTime;

        private DateTime _baseDt;

        /// <summary>
        /// Starts null. Once assigned through the setter, a null or whitespace key is the case that
        /// marks the item with IsChangedByTotalInfo.
        /// </summary>
        private string _reRegistKey;

        /// <summary>
        /// DateTime.MinValue is the starting approval time. The approval user id starts at 0 and
        /// the user info at null, and DeepCopy copies that info object when present.
        /// </summary>
        private DateTime _approvalDt = DateTime.MinValue;

        private int _approvalUsrSeqId = 0;

        private UserItemInfo? _approvalUsrInfo;

        /// <summary>
        /// MinValue lies before DateTime.UnixEpoch, which the DataOutDt setter treats as not
        /// output, so _isDataOut starting false agrees with this starting date.
        /// </summary>
        private DateTime _dataOutDt = DateTime.MinValue;

        private bool _isDataOut = false;

        private int _dataOutUsrSeqId = 0;

        private UserItemInfo? _dataOutUsrInfo;

        /// <summary>
        /// Same rule as the data-out date: any time at or before UnixEpoch leaves _isApplied false,
        /// which matches this MinValue start.
        /// </summary>
        private DateTime _applyDt = DateTime.MinValue;

        private bool _isApplied = false;

        /// <summary>
        /// Unlike the other IsChangedBy flags, which this class only stores, this one is written by
        /// the ReRegistKey setter as well as its own.
        /// </summary>
        private bool _isChangedByTotalInfo = false;
        

        /// <summary>
        /// The Suy key parts start as empty strings, not null. Assigning CustomerSite reads SuyPk1,
        /// SuyPk2, SuyPk3, SuyPk4 and SuyPkFull. SuyPkMain, SuyPkRm and SuyPk5 feed nothing in this
        /// class.
        /// </summary>
        private string _suyPkMain = "";

        private bool _isChangedBySuyPkMain = false;

        private string _suyPkRm = "";

        private bool _isChangedBySuyPkRm = false;

        private string _suyPk1 = "";

        private bool _isChangedBySuyPk1 = false;

        private string _suyPk2 = "";

        private bool _isChangedBySuyPk2 = false;

        private string _suyPk3 = "";

        private bool _isChangedBySuyPk3 = false;

        private string _suyPk4 = "";

        private bool _isChangedBySuyPk4 = false;

        private string _suyPk5 = "";

        private bool _isChangedBySuyPk5 = false;

        /// <summary>
        /// For every CustomerSite value outside the first switch group, SuyonggaNumber is formatted
        /// from this field instead of from SuyPk2.
        /// </summary>
        private string _suyPkFull = "";

        private bool _isChangedBySuyPkFull = false;

        /// <summary>
        /// Has no initializer and starts null, unlike the Suy strings. The code info view model
        /// beside it is held separately, and DeepCopy copies it.
        /// </summary>
        private string _buildUse;

        private CommonCodeInfoDtoViewModel _buildUseCodeInfo;
        private bool _isChangedByBuildUse = false;

        /// <summary>
        /// Id fields like this start at 0, while the paired info view models start null and are
        /// deep-copied by DeepCopy when present. Assigning an id does not load or clear its info
        /// object.
        /// </summary>
        private int _meterManId = 0;


        private MeterManInfoDtoViewModel _meterManInfo;

        private bool _isChangedByMeterManId = false;

        /// <summary>
        /// Starts empty. It and the project-company map id below are plain values with their own
        /// flags, and nothing here derives them.
        /// </summary>
        private string _meterManCode = "";


        private bool _isChangedByMeterManCode = false;


        private int _projectCompanyMapId = 0;


        private bool _isChangedByProjectCompanyMapId = false;


        /// <summary>
        /// The meter user id and the nullable MeterUserInfo are stored independently, and only the
        /// info object is copied in DeepCopy.
        /// </summary>
        private int _meterUsrSeqId = 0;


        private UserItemInfo? _meterUserInfo;

        private bool _isChangedByMeterUsrSeqId = false;


        /// <summary>
        /// SuyonggaNumber, CustomerNumber, ThingNumber and FaucetNumber have plain setters. The
        /// CustomerSite setter overwrites some of them, depending on which site case it takes.
        /// </summary>
        private string _suyonggaNumber = "";

        private bool _isChangedBySuyonggaNumber = false;

        private string _customerNumber = "";


        private bool _isChangedByCustomerNumber = false;

        /// <summary>
        /// Built only by the CustomerSite setter in this class. It becomes the formatted number
        /// alone, SuyPk1 and the number joined by a slash, or CustomerNumber.
        /// </summary>
        private string _suyonggaNumberTitle = "";

        private string _thingNumber = "";

        private bool _isChangedByThingNumber = false;

        private string _faucetNumber = "";

        private bool _isChangedByFaucetNumber = false;

        /// <summary>
        /// Each Ori-prefixed customer field below has a matching IsChangedBy flag, except the two
        /// Full address strings, which have none.
        /// </summary>
        private string _oriSuyName = "";

        private bool _isChangedBySuyName = false;

        private string _oriSuyAddr1Full = "";


        /// <summary>
        /// The short and Full forms of each address are kept as separate strings. Nothing here
        /// derives one from the other.
        /// </summary>
        private string _oriSuyAddr1 = "";

        private bool _isChangedBySuyAddr1 = false;

        private string _oriSuyAddr2Full = "";


        private string _oriSuyAddr2 = "";

        private bool _isChangedBySuyAddr2 = false;


        private string _oriSuyAddrDetail = "";

        private bool _isChangedBySuyAddrDetail = false;

        /// <summary>
        /// The masked and display forms start null and are first filled when OriSuyTelNo is
        /// assigned. The raw number below starts empty.
        /// </summary>
        private string _oriSuyTelNoMasked;

        private string _oriSuyTelNoDisplay;

        private string _oriSuyTelNo = "";

        private bool _isChangedBySuyTelNo = false;



        /// <summary>
        /// Same trio for the phone number: the masked and display forms start null, and the
        /// OriSuyPhoneNo setter fills them.
        /// </summary>
        private string _oriSuyPhoneNoMasked;

        private string _oriSuyPhoneNoDisplay;

        private string _oriSuyPhoneNo = "";

        private bool _isChangedBySuyPhoneNo = false;

        /// <summary>
        /// The Tgt-prefixed customer fields mirror the Ori ones but carry no IsChangedBy flags.
        /// Among them, only the tel and phone numbers derive masked and display forms.
        /// </summary>
        private string _tgtSuyName = "";


        private string _tgtSuyAddr1Full = "";

        private string _tgtSuyAddr1 = "";

        private string _tgtSuyAddr2Full = "";

        private string _tgtSuyAddr2 = "";


        private string _tgtSuyAddrDetail = "";




        /// <summary>
        /// Filled by the TgtSuyTelNo setter, which uses the same masking rule as the Ori numbers.
        /// </summary>
        private string _tgtSuyTelNoMasked;

        private string _tgtSuyTelNoDisplay;

        private string _tgtSuyTelNo = "";


        /// <summary>
        /// Filled by the TgtSuyPhoneNo setter, which uses the same pattern.
        /// </summary>
        private string _tgtSuyPhoneNoMasked;

        private string _tgtSuyPhoneNoDisplay;
        
        private string _tgtSuyPhoneNo = "";



        /// <summary>
        /// The company id has no flag of its own. Only the name is tracked, by
        /// IsChangedByBuildCompanyName.
        /// </summary>
        private int _buildCompanyId = 0;


        private string _buildCompanyName;

        private bool _isChangedByBuildCompanyName = false;



        /// <summary>
        /// Ori-prefixed meter fields follow, each with an IsChangedBy flag. The reference-type info
        /// view models among them are copied in DeepCopy.
        /// </summary>
        private string _oriMeterSerialNumber = "";

        private bool _isChangedByMeterSerialNumber = false;



        private string _oriBusinessSectorCode = "";
        /// <summary>
        /// The sector code string and its code info view model are stored separately. Setting the
        /// code does not look up or replace the info object.
        /// </summary>
        private CommonCodeInfoDtoViewModel _oriBusinessSectorCodeInfo;

        private bool _isChangedByBusinessSectorCode = false;



        private int _oriModelId = 0;

        /// <summary>
        /// Holds the model details apart from _oriModelId. The two are independent fields that
        /// callers keep in step.
        /// </summary>
        private MeterUnitModelInfoDtoViewModel _oriModelInfo;

        private bool _isChangedByModelId = false;



        private string _oriMeterType = "";

        private bool _isChangedByMeterType = false;


        /// <summary>
        /// The caliber is an int, while its detail object sits separately in _oriMeterGuDefine,
        /// which DeepCopy copies.
        /// </summary>
        private int _oriCaliber = 0;


        private MeterCaliberInfoDtoViewModel _oriMeterGuDefine;

        private bool _isChangedByCaliber = false;


        /// <summary>
        /// Expire dates start at MinValue. Unlike the data-out and apply dates, no setter compares
        /// them with UnixEpoch or derives a flag from them.
        /// </summary>
        private DateTime _oriMeterExpireDate = DateTime.MinValue;

        private bool _isChangedByMeterExpireDate = false;


        private DateTime _oriDefectExpirationDateTime = DateTime.MinValue;

        private bool _isChangedByDefectExpireDate = false;


        /// <summary>
        /// Nullable, so an absent install value stays distinct from a recorded value of 0.
        /// </summary>
        private double? _oriInstallMeterValue = null;

        private bool _isChangedByInstallMeterValue = false;


        private string _oriMeterAddr1;

        private bool _isChangedByMeterAddr1 = false;


        private string _oriMeterAddr2;

        private bool _isChangedByMeterAddr2 = false;


        /// <summary>
        /// The Gis coordinates are plain doubles starting at 0. No setter derives anything from
        /// them.
        /// </summary>
        private double _oriGisX = 0;

        private bool _isChangedByGisX = false;


        private double _oriGisY = 0;

        private bool _isChangedByGisY = false;




        /// <summary>
        /// The Tgt-prefixed meter fields have the same types and starting values as the Ori ones
        /// above, without flags.
        /// </summary>
        private string _tgtMeterSerialNumber = "";


        private string _tgtBusinessSectorCode = "";

        private CommonCodeInfoDtoViewModel _tgtBusinessSectorCodeInfo;


        private int _tgtModelId = 0;

        private MeterUnitModelInfoDtoViewModel _tgtModelInfo;


        private string _tgtMeterType = "";


        private int _tgtCaliber = 0;

        private MeterCaliberInfoDtoViewModel _tgtMeterGuDefine;


        private DateTime _tgtMeterExpireDate = DateTime.MinValue;


        private DateTime _tgtDefectExpirationDateTime = DateTime.MinValue;


        private double? _tgtInstallMeterValue = null;


        private string _tgtMeterAddr1;


        private string _tgtMeterAddr2;


        private double _tgtGisX = 0;


        private double _tgtGisY = 0;



        /// <summary>
        /// _fileGroupKey and _imgList start null. DeepCopy gives the copy its own list only when
        /// the source list is non-empty.
        /// </summary>
        private string _fileGroupKey;


        private IEnumerable<FileInfoViewModel> _imgList;






        /// <summary>
        /// Starts with a fixed Korean text, so a new item has a contents value before any setter
        /// call.
        /// </summary>
        private string _reRegistContents = "현장정보 재등록";

        /// <summary>
        /// Passes the optional parent to the base class, sets the fixed WhoAmI label, and binds
        /// MainVM to the ViewModelMain singleton. MainVM is init-only, so an object initializer can
        /// still replace it right after construction.
        /// </summary>
        public ReRegistSiteInfoItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기현장정보 재등록 등록 항목  DTO VM";

            MainVM = ViewModelMain.Instance;

        }

        public ViewModelMain MainVM { get; init; }


        /// <summary>
        /// 민감정보 숨김 플래그
        /// </summary>
        public bool IsPrivateInfoMasked
        {
            get
            {
                return _isPrivateInfoMasked;
            }
            set
            {
                // When SetProperty returns true, all four display strings are swapped at once.
                // They take the masked forms last computed by the number setters, or the raw
                // numbers. Example: OriSuyTelNo is already set and the flag is false, so the
                // display holds the raw number. Setting the flag true copies OriSuyTelNoMasked
                // into OriSuyTelNoDisplay. A number set after the flag picks the right form
                // itself.
                if (SetProperty(ref _isPrivateInfoMasked, value))
                {
                    if (_isPrivateInfoMasked)
                    {
                        OriSuyTelNoDisplay = OriSuyTelNoMasked;
                        OriSuyPhoneNoDisplay = OriSuyPhoneNoMasked;
                        TgtSuyTelNoDisplay = TgtSuyTelNoMasked;
                        TgtSuyPhoneNoDisplay = TgtSuyPhoneNoMasked;
                    }
                    else
                    {
                        OriSuyTelNoDisplay = OriSuyTelNo;
                        OriSuyPhoneNoDisplay = OriSuyPhoneNo;
                        TgtSuyTelNoDisplay = TgtSuyTelNo;
                        TgtSuyPhoneNoDisplay = TgtSuyPhoneNo;   
                    }
                }
            }
        }

        public ServerCode CustomerSite
        {
            get
            {
                return _customerSite;
            }
            set
            {
                // Everything below runs only when SetProperty returns true. It reads SuyPk1,
                // SuyPk2, SuyPk3, SuyPk4, SuyPkFull and CustomerNumber as they stand at that
                // moment, so assign those first. Changing them afterwards does not rerun any of
                // this.
                if (SetProperty(ref _customerSite, value))
                {
                    // The site name is taken from the enum value's display attribute of type NAME.
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                    // By default the number is SuyPk2 formatted for the site. The switch below may
                    // overwrite it from SuyPkFull.
                    SuyonggaNumber = Util.FormatBySuyonggaNumber(SuyPk2, _customerSite);

                    // Example: if the formatted number is "123" and SuyPk1 is "A", the title
                    // becomes "A/123". With SuyPk1 empty or whitespace, it is just "123".
                    if (String.IsNullOrWhiteSpace(SuyPk1) == true)
                    {
                        SuyonggaNumberTitle = $"{SuyonggaNumber}";
                    }
                    else
                    {
                        SuyonggaNumberTitle = $"{SuyPk1}/{SuyonggaNumber}";
                    }

                    // The first group of cases keeps the SuyPk2-based number and the title built
                    // above. The next three-value group and the single case after it switch to
                    // SuyPkFull and title the item with the existing CustomerNumber. Any other
                    // site also rebuilds CustomerNumber from SuyPk2 and fills ThingNumber and
                    // FaucetNumber.
                    switch (_customerSite)
                    {
                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            break;
                        // For these three values, CustomerNumber is used exactly as set from
                        // outside and is not rebuilt here, so it must already hold the wanted
                        // text.
                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            SuyonggaNumber = Util.FormatBySuyonggaNumber(SuyPkFull, _customerSite);

                            SuyonggaNumberTitle = $"{CustomerNumber}";
                            break;
                        // Handled the same way as the group above, as a case of its own.
                        case ServerCode.시연:
                            SuyonggaNumber = Util.FormatBySuyonggaNumber(SuyPkFull, _customerSite);

                            SuyonggaNumberTitle = $"{CustomerNumber}";
                            break;
                        // CustomerNumber is rebuilt before the title reads it, so the title shows
                        // the newly formatted value. ThingNumber takes SuyPk4 and FaucetNumber
                        // takes SuyPk3 as they are, without formatting.
                        default:
                            SuyonggaNumber = Util.FormatBySuyonggaNumber(SuyPkFull, _customerSite);

                            CustomerNumber = Util.FormatByCustomerNumber(SuyPk2, _customerSite);

                            ThingNumber = SuyPk4;

                            FaucetNumber = SuyPk3;

                            SuyonggaNumberTitle = $"{CustomerNumber}";
                            break;
                    }
                }
            }
        }

        public string CustomerSiteName
        {
            get
            {
                return _customerSiteName;
            }
            set
            {

                SetProperty(ref _customerSiteName, value);
            }
        }


        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                // Both texts follow the flag: fixed Korean messages when true, empty strings when
                // false. They are rewritten only when SetProperty returns true, and assigning
                // either text directly changes just that text.
                if (SetProperty(ref _isChanged, value))
                {
                    ChangedDescDisplay = (_isChanged == true ?  "재등록 시점과 현시점의 기존정보 불일치" : "");
                    DisplayIsChanged = (_isChanged == true ? "재등록 후 정보변경 됨" : "");
                }
            }
        }


        public string  DisplayIsChanged
        {
            get
            {
                return _displayIsChanged;
            }
            set
            {
                SetProperty(ref _displayIsChanged, value);
            }
        }


        public string ChangedDescDisplay
        {
            get
            {
                return _changedDescDisplay;
            }
            set
            {
                SetProperty(ref _changedDescDisplay, value);
            }
        }

        public DateTime ChangedDateTime
        {
            get
            {
                return _changedDateTime;
            }
            set
            {
                SetProperty(ref _changedDateTime, value);
            }
        }

        public DateTime BaseDt
        {
            get
            {
                return _baseDt;
            }
            set
            {
                SetProperty(ref _baseDt, value);
            }
        }


        public string ReRegistKey
        {
            get
            {
                return _reRegistKey;
            }
            set
            {

                // Example: null, "" or "  " set IsChangedByTotalInfo true, and any key with a
                // non-whitespace character sets it false. The flag is rewritten only when
                // SetProperty returns true.
                if (SetProperty(ref _reRegistKey, value))
                {
                    if (string.IsNullOrWhiteSpace(_reRegistKey) == true)
                    {
                        IsChangedByTotalInfo = true;
                    }
                    else
                    {
                        IsChangedByTotalInfo = false;
                    }

                }
            }

        }
            
        public ApprovalStatus ApprovalStatus
        {
            get
            {
                return _approvalStatus;
            }
            set
            {
                SetProperty(ref _approvalStatus, value);

            }
        }

        public DateTime ApprovalDt
        {
            get
            {
                return _approvalDt;
            }
            set
            {
                SetProperty(ref _approvalDt, value);
            }
        }

        public int ApprovalUsrSeqId
        {
            get
            {
                return _approvalUsrSeqId;
            }
            set
            {
                SetProperty(ref _approvalUsrSeqId, value);
            }
        }

        public UserItemInfo? ApprovalUsrInfo
        {
            get
            {
                return _approvalUsrInfo;
            }
            set
            {
                SetProperty(ref _approvalUsrInfo, value);
            }
        }



        public DateTime DataOutDt
        {
            get
            {
                return _dataOutDt;
            }
            set
            {
                // IsDataOut is derived by comparing with DateTime.UnixEpoch. MinValue and
                // UnixEpoch itself give false, and any later instant gives true. IsDataOut also
                // has a public setter, so it can be changed on its own until DataOutDt next
                // changes.
                if (SetProperty(ref _dataOutDt, value))
                {
                    if (_dataOutDt <= DateTime.UnixEpoch)
                    {
                        IsDataOut = false;
                    }
                    else
                    {
                        IsDataOut = true;
                    }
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
                SetProperty(ref _isDataOut, value);
            }
        }

        /// <summary>
        /// Has no backing field and is computed on every read from IsDataOut: one fixed Korean text
        /// when false and another when true. It never returns null, despite its nullable type.
        /// </summary>
        public string? DisplayIsDataOut
        {
            get
            {
                if (IsDataOut == false)
                {
                    return $"미출력";
                }
                else
                {
                    return $"출력";
                }
            }
        }

        public int DataOutUsrSeqId
        {
            get
            {
                return _dataOutUsrSeqId;
            }
            set
            {
                SetProperty(ref _dataOutUsrSeqId, value);
            }
        }

        public UserItemInfo? DataOutUsrInfo
        {
            get
            {
                return _dataOutUsrInfo;
            }
            set
            {
                SetProperty(ref _dataOutUsrInfo, value);
            }
        }

        public DateTime ApplyDt
        {
            get
            {
                return _applyDt;
            }
            set
            {
                // Same UnixEpoch rule as DataOutDt, here driving IsApplied. A time at or before
                // UnixEpoch means not applied.
                if (SetProperty(ref _applyDt, value))
                {
                    if (_applyDt <= DateTime.UnixEpoch)
                    {
                        IsApplied = false;
                    }
                    else
                    {
                        IsApplied = true;
                    }
                }
            }
        }

        public bool IsApplied
        {
            get
            {
                return _isApplied;
            }
            set
            {
                SetProperty(ref _isApplied, value);
            }
        }


        /// <summary>
        /// Written by ReRegistKey as well. A direct assignment lasts only until the key next
        /// changes through its setter.
        /// </summary>
        public bool IsChangedByTotalInfo
        {
            get
            {
                return _isChangedByTotalInfo;
            }
            set
            {
                SetProperty(ref _isChangedByTotalInfo, value);
            }
        }



        public string SuyPkMain
        {
            get
            {
                return _suyPkMain;
            }
            set
            {
                SetProperty(ref _suyPkMain, value);
            }
        }

        public bool IsChangedBySuyPkMain
        {
            get
            {
                return _isChangedBySuyPkMain;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPkMain, value);
            }
        }


        public string SuyPkRm
        {
            get
            {
                return _suyPkRm;
            }
            set
            {
                SetProperty(ref _suyPkRm, value);
            }
        }

        public bool IsChangedBySuyPkRm
        {
            get
            {
                return _isChangedBySuyPkRm;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPkRm, value);
            }
        }


        /// <summary>
        /// Read by CustomerSite only as the title prefix. Changing it after the site is set does
        /// not rebuild SuyonggaNumberTitle.
        /// </summary>
        public string SuyPk1
        {
            get
            {
                return _suyPk1;
            }
            set
            {
                SetProperty(ref _suyPk1, value);
            }
        }

        public bool IsChangedBySuyPk1
        {
            get
            {
                return _isChangedBySuyPk1;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPk1, value);
            }
        }


        /// <summary>
        /// Source of the default SuyonggaNumber and, for sites that fall to the default case, of
        /// the rebuilt CustomerNumber.
        /// </summary>
        public string SuyPk2
        {
            get
            {
                return _suyPk2;
            }
            set
            {
                SetProperty(ref _suyPk2, value);
            }
        }

        public bool IsChangedBySuyPk2
        {
            get
            {
                return _isChangedBySuyPk2;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPk2, value);
            }
        }


        /// <summary>
        /// Copied into FaucetNumber for default-case sites at the moment CustomerSite is assigned.
        /// </summary>
        public string SuyPk3
        {
            get
            {
                return _suyPk3;
            }
            set
            {
                SetProperty(ref _suyPk3, value);
            }
        }

        public bool IsChangedBySuyPk3
        {
            get
            {
                return _isChangedBySuyPk3;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPk3, value);
            }
        }


        /// <summary>
        /// Copied into ThingNumber for default-case sites at the moment CustomerSite is assigned.
        /// </summary>
        public string SuyPk4
        {
            get
            {
                return _suyPk4;
            }
            set
            {
                SetProperty(ref _suyPk4, value);
            }
        }

        public bool IsChangedBySuyPk4
        {
            get
            {
                return _isChangedBySuyPk4;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPk4, value);
            }
        }


        public string SuyPk5
        {
            get
            {
                return _suyPk5;
            }
            set
            {
                SetProperty(ref _suyPk5, value);
            }
        }

        public bool IsChangedBySuyPk5
        {
            get
            {
                return _isChangedBySuyPk5;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPk5, value);
            }
        }


        /// <summary>
        /// Formatted into SuyonggaNumber for every site outside the first switch group, replacing
        /// the SuyPk2-based value.
        /// </summary>
        public string SuyPkFull
        {
            get
            {
                return _suyPkFull;
            }
            set
            {
                SetProperty(ref _suyPkFull, value);
            }
        }

        public bool IsChangedBySuyPkFull
        {
            get
            {
                return _isChangedBySuyPkFull;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPkFull, value);
            }
        }



        /// <summary>
        /// The raw code text. BuildUseCodeInfo is stored separately, and nothing in this class
        /// keeps the two in step.
        /// </summary>
        public string BuildUse
        {
            get
            {
                return _buildUse;
            }
            set
            {
                SetProperty(ref _buildUse, value);
            }
        }

        public CommonCodeInfoDtoViewModel BuildUseCodeInfo
        {
            get
            {
                return _buildUseCodeInfo;
            }
            set
            {
                SetProperty(ref _buildUseCodeInfo, value);
            }
        }

        public bool IsChangedByBuildUse
        {
            get
            {
                return _isChangedByBuildUse;
            }
            set
            {
                SetProperty(ref _isChangedByBuildUse, value);
            }
        }

        public int MeterManId
        {
            get
            {
                return _meterManId;
            }
            set
            {
                SetProperty(ref _meterManId, value);
            }
        }

        public MeterManInfoDtoViewModel MeterManInfo
        {
            get
            {
                return _meterManInfo;
            }
            set
            {
                SetProperty(ref _meterManInfo, value);
            }
        }

        public bool IsChangedByMeterManId
        {
            get
            {
                return _isChangedByMeterManId;
            }
            set
            {
                SetProperty(ref _isChangedByMeterManId, value);
            }
        }

        public string MeterManCode
        {
            get
            {
                return _meterManCode;
            }
            set
            {
                SetProperty(ref _meterManCode, value);
            }
        }

        public bool IsChangedByMeterManCode
        {
            get
            {
                return _isChangedByMeterManCode;
            }
            set
            {
                SetProperty(ref _isChangedByMeterManCode, value);
            }
        }

        public int ProjectCompanyMapId
        {
            get
            {
                return _projectCompanyMapId;
            }
            set
            {
                SetProperty(ref _projectCompanyMapId, value);
            }
        }

        public bool IsChangedByProjectCompanyMapId
        {
            get
            {
                return _isChangedByProjectCompanyMapId;
            }
            set
            {
                SetProperty(ref _isChangedByProjectCompanyMapId, value);
            }
        }

        public int MeterUsrSeqId
        {
            get
            {
                return _meterUsrSeqId;
            }
            set
            {
                SetProperty(ref _meterUsrSeqId, value);
            }
        }

        public UserItemInfo? MeterUserInfo
        {
            get
            {
                return _meterUserInfo;
            }
            set
            {
                SetProperty(ref _meterUserInfo, value);
            }
        }

        public bool IsChangedByMeterUsrSeqId
        {
            get
            {
                return _isChangedByMeterUsrSeqId;
            }
            set
            {
                SetProperty(ref _isChangedByMeterUsrSeqId, value);
            }
        }

        /// <summary>
        /// Also written by the CustomerSite setter, so a value assigned before the site is set is
        /// overwritten then.
        /// </summary>
        public string SuyonggaNumber
        {
            get
            {
                return _suyonggaNumber;
            }
            set
            {
                SetProperty(ref _suyonggaNumber, value);
            }
        }
        public bool IsChangedBySuyonggaNumber
        {
            get
            {
                return _isChangedBySuyonggaNumber;
            }
            set
            {
                SetProperty(ref _isChangedBySuyonggaNumber, value);
            }
        }

        /// <summary>
        /// CustomerSite reads this as the title for every site outside the first group, and
        /// rewrites it for default-case sites. For the other sites, set it before CustomerSite.
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return _customerNumber;
            }
            set
            {
                SetProperty(ref _customerNumber, value);
            }
        }
        public bool IsChangedByCustomerNumber
        {
            get
            {
                return _isChangedByCustomerNumber;
            }
            set
            {
                SetProperty(ref _isChangedByCustomerNumber, value);
            }
        }
            
        /// <summary>
        /// Derived by CustomerSite. Setting it directly lasts until CustomerSite next changes.
        /// </summary>
        public string SuyonggaNumberTitle
        {
            get
            {
                return _suyonggaNumberTitle;
            }
            set
            {
                SetProperty(ref _suyonggaNumberTitle, value);
            }
        }


        public string ThingNumber
        {
            get
            {
                return _thingNumber;
            }
            set
            {
                SetProperty(ref _thingNumber, value);
            }
        }
        public bool IsChangedByThingNumber
        {
            get
            {
                return _isChangedByThingNumber;
            }
            set
            {
                SetProperty(ref _isChangedByThingNumber, value);
            }
        }
        public string FaucetNumber
        {
            get
            {
                return _faucetNumber;
            }
            set
            {
                SetProperty(ref _faucetNumber, value);
            }
        }
        public bool IsChangedByFaucetNumber
        {
            get
            {
                return _isChangedByFaucetNumber;
            }
            set
            {
                SetProperty(ref _isChangedByFaucetNumber, value);
            }
        }


        /// <summary>
        /// Plain value. The matching IsChangedBySuyName flag is stored alongside it, and nothing
        /// here sets that flag.
        /// </summary>
        public string OriSuyName
        {
            get
            {
                return _oriSuyName;
            }
            set
            {
                SetProperty(ref _oriSuyName, value);
            }
        }
        public bool IsChangedBySuyName
        {
            get
            {
                return _isChangedBySuyName;
            }
            set
            {
                SetProperty(ref _isChangedBySuyName, value);
            }
        }
            
        public string OriSuyAddr1Full
        {
            get
            {
                return _oriSuyAddr1Full;
            }
            set
            {
                SetProperty(ref _oriSuyAddr1Full, value);
            }
        }
        public string OriSuyAddr1
        {
            get
            {
                return _oriSuyAddr1;
            }
            set
            {
                SetProperty(ref _oriSuyAddr1, value);
            }
        }
        public bool IsChangedBySuyAddr1
        {
            get
            {
                return _isChangedBySuyAddr1;
            }
            set
            {
                SetProperty(ref _isChangedBySuyAddr1, value);
            }
        }
        public string OriSuyAddr2Full
        {
            get
            {
                return _oriSuyAddr2Full;
            }
            set
            {
                SetProperty(ref _oriSuyAddr2Full, value);
            }
        }
        public string OriSuyAddr2
        {
            get
            {
                return _oriSuyAddr2;
            }
            set
            {
                SetProperty(ref _oriSuyAddr2, value);
            }
        }
        public bool IsChangedBySuyAddr2
        {
            get
            {
                return _isChangedBySuyAddr2;
            }
            set
            {
                SetProperty(ref _isChangedBySuyAddr2, value);
            }
        }

        public string OriSuyAddrDetail
        {
            get
            {
                return _oriSuyAddrDetail;
            }
            set
            {
                SetProperty(ref _oriSuyAddrDetail, value);
            }
        }
        public bool IsChangedBySuyAddrDetail
        {
            get
            {
                return _isChangedBySuyAddrDetail;
            }
            set
            {
                SetProperty(ref _isChangedBySuyAddrDetail, value);
            }
        }

        /// <summary>
        /// Plain value. The masking and display choice happen in the setter below.
        /// </summary>
        public string OriSuyTelNo
        {
            get
            {
                return _oriSuyTelNo;
            }
            set
            {
                // Recomputes the masked form with ToMaskedPhoneNumber(3, 6), then picks the
                // display form from IsPrivateInfoMasked. The display stays right whichever of the
                // number and the flag is set first.
                if (SetProperty(ref _oriSuyTelNo, value))
                {
                    OriSuyTelNoMasked = _oriSuyTelNo.ToMaskedPhoneNumber(3, 6);

                    if (IsPrivateInfoMasked == true)
                    {
                        OriSuyTelNoDisplay = OriSuyTelNoMasked;
                    }
                    else
                    {
                        OriSuyTelNoDisplay = _oriSuyTelNo;
                    }
                }
            }
        }

        /// <summary>
        /// Publicly settable, but a direct assignment does not refresh OriSuyTelNoDisplay until the
        /// flag toggles or the raw number changes.
        /// </summary>
        public string OriSuyTelNoMasked
        {
            get
            {
                return _oriSuyTelNoMasked;
            }
            set
            {
                SetProperty(ref _oriSuyTelNoMasked, value);
            }
        }


        public string OriSuyTelNoDisplay
        {
            get
            {
                return _oriSuyTelNoDisplay;
            }
            set
            {
                SetProperty(ref _oriSuyTelNoDisplay, value);
            }
        }

        public bool IsChangedBySuyTelNo
        {
            get
            {
                return _isChangedBySuyTelNo;
            }
            set
            {
                SetProperty(ref _isChangedBySuyTelNo, value);
            }
        }

        public string OriSuyPhoneNo
        {
            get
            {
                return _oriSuyPhoneNo;
            }
            set
            {
                // Same pattern as OriSuyTelNo: the masked form comes from ToMaskedPhoneNumber(3,
                // 6), and the display form follows IsPrivateInfoMasked.
                if (SetProperty(ref _oriSuyPhoneNo, value))
                {
                    OriSuyPhoneNoMasked = _oriSuyPhoneNo.ToMaskedPhoneNumber(3, 6);

                    if (IsPrivateInfoMasked == true)
                    {
                        OriSuyPhoneNoDisplay = OriSuyPhoneNoMasked;
                    }
                    else
                    {
                        OriSuyPhoneNoDisplay = _oriSuyPhoneNo;
                    }
                }
            }
        }

        /// <summary>
        /// Like the tel masked form, a direct assignment leaves OriSuyPhoneNoDisplay unchanged
        /// until the flag or the raw phone number changes.
        /// </summary>
        public string OriSuyPhoneNoMasked
        {
            get
            {
                return _oriSuyPhoneNoMasked;
            }
            set
            {
                SetProperty(ref _oriSuyPhoneNoMasked, value);
            }
        }


        public string OriSuyPhoneNoDisplay
        {
            get
            {
                return _oriSuyPhoneNoDisplay;
            }
            set
            {
                SetProperty(ref _oriSuyPhoneNoDisplay, value);
            }
        }

        public bool IsChangedBySuyPhoneNo
        {
            get
            {
                return _isChangedBySuyPhoneNo;
            }
            set
            {
                SetProperty(ref _isChangedBySuyPhoneNo, value);
            }
        }

      

        /// <summary>
        /// The Tgt customer name and addresses below are plain values with no derived fields or
        /// flags.
        /// </summary>
        public string TgtSuyName
        {
            get
            {
                return _tgtSuyName;
            }
            set
            {
                SetProperty(ref _tgtSuyName, value);
            }
        }
    
        public string TgtSuyAddr1Full
        {
            get
            {
                return _tgtSuyAddr1Full;
            }
            set
            {
                SetProperty(ref _tgtSuyAddr1Full, value);
            }
        }

        public string TgtSuyAddr1
        {
            get
            {
                return _tgtSuyAddr1;
            }
            set
            {
                SetProperty(ref _tgtSuyAddr1, value);
            }
        }

        public string TgtSuyAddr2Full
        {
            get
            {
                return _tgtSuyAddr2Full;
            }
            set
            {
                SetProperty(ref _tgtSuyAddr2Full, value);
            }
        }

        public string TgtSuyAddr2
        {
            get
            {
                return _tgtSuyAddr2;
            }
            set
            {
                SetProperty(ref _tgtSuyAddr2, value);
            }
        }


        public string TgtSuyAddrDetail
        {
            get
            {
                return _tgtSuyAddrDetail;
            }
            set
            {
                SetProperty(ref _tgtSuyAddrDetail, value);
            }
        }

        /// <summary>
        /// Derived by the TgtSuyTelNo setter. A direct assignment does not refresh
        /// TgtSuyTelNoDisplay.
        /// </summary>
        public string TgtSuyTelNoMasked
        {
            get
            {
                return _tgtSuyTelNoMasked;
            }
            set
            {
                SetProperty(ref _tgtSuyTelNoMasked, value);
            }
        }


        public string TgtSuyTelNoDisplay
        {
            get
            {
                return _tgtSuyTelNoDisplay;
            }
            set
            {
                SetProperty(ref _tgtSuyTelNoDisplay, value);
            }
        }


        public string TgtSuyTelNo
        {
            get
            {
                return _tgtSuyTelNo;
            }
            set
            {
                // Same masking and display rule as OriSuyTelNo, applied to the Tgt number.
                if (SetProperty(ref _tgtSuyTelNo, value))
                {
                    TgtSuyTelNoMasked = _tgtSuyTelNo.ToMaskedPhoneNumber(3, 6);

                    if (IsPrivateInfoMasked == true)
                    {
                        TgtSuyTelNoDisplay = TgtSuyTelNoMasked;
                    }
                    else
                    {
                        TgtSuyTelNoDisplay = _tgtSuyTelNo;
                    }
                }
            }
        }


        public string TgtSuyPhoneNoMasked
        {
            get
            {
                return _tgtSuyPhoneNoMasked;
            }
            set
            {
                SetProperty(ref _tgtSuyPhoneNoMasked, value);
            }
        }


        public string TgtSuyPhoneNoDisplay
        {
            get
            {
                return _tgtSuyPhoneNoDisplay;
            }
            set
            {
                SetProperty(ref _tgtSuyPhoneNoDisplay, value);
            }
        }

        public string TgtSuyPhoneNo
        {
            get
            {
                return _tgtSuyPhoneNo;
            }
            set
            {
                // Same masking and display rule, applied to the Tgt phone number.
                if (SetProperty(ref _tgtSuyPhoneNo, value))
                {
                    TgtSuyPhoneNoMasked = _tgtSuyPhoneNo.ToMaskedPhoneNumber(3, 6);

                    if (IsPrivateInfoMasked == true)
                    {
                        TgtSuyPhoneNoDisplay = TgtSuyPhoneNoMasked;
                    }
                    else
                    {
                        TgtSuyPhoneNoDisplay = _tgtSuyPhoneNo;
                    }
                }
            }
        }

        /// <summary>
        /// The id and name are independent. Only the name has an IsChangedBy flag.
        /// </summary>
        public int BuildCompanyId
        {
            get
            {
                return _buildCompanyId;
            }
            set
            {
                SetProperty(ref _buildCompanyId, value);
            }
        }

        public string BuildCompanyName
        {
            get
            {
                return _buildCompanyName;
            }
            set
            {
                SetProperty(ref _buildCompanyName, value);
            }
        }

        public bool IsChangedByBuildCompanyName
        {
            get
            {
                return _isChangedByBuildCompanyName;
            }
            set
            {
                SetProperty(ref _isChangedByBuildCompanyName, value);
            }
        }

        public string OriMeterSerialNumber
        {
            get
            {
                return _oriMeterSerialNumber;
            }
            set
            {
                SetProperty(ref _oriMeterSerialNumber, value);
            }
        }

        public bool IsChangedByMeterSerialNumber
        {
            get
            {
                return _isChangedByMeterSerialNumber;
            }
            set
            {
                SetProperty(ref _isChangedByMeterSerialNumber, value);
            }
        }



        public string  OriBusinessSectorCode
        {
            get
            {
                return _oriBusinessSectorCode;
            }
            set
            {
                SetProperty(ref _oriBusinessSectorCode, value);
            }
        }
        public CommonCodeInfoDtoViewModel OriBusinessSectorCodeInfo
        {
            get
            {
                return _oriBusinessSectorCodeInfo;
            }
            set
            {
                SetProperty(ref _oriBusinessSectorCodeInfo, value);
            }
        }


        public bool IsChangedByBusinessSectorCode
        {
            get
            {
                return _isChangedByBusinessSectorCode;
            }
            set
            {
                SetProperty(ref _isChangedByBusinessSectorCode, value);
            }
        }

        /// <summary>
        /// The model id and OriModelInfo are held separately. Assigning one does not load or clear
        /// the other.
        /// </summary>
        public int OriModelId
        {
            get
            {
                return _oriModelId;
            }
            set
            {
                SetProperty(ref _oriModelId, value);
            }
        }

        public MeterUnitModelInfoDtoViewModel OriModelInfo
        {
            get
            {
                return _oriModelInfo;
            }
            set
            {
                SetProperty(ref _oriModelInfo, value);
            }
        }

        public bool IsChangedByModelId
        {
            get
            {
                return _isChangedByModelId;
            }
            set
            {
                SetProperty(ref _isChangedByModelId, value);
            }
        }
            
        public string OriMeterType
        {
            get
            {
                return _oriMeterType;
            }
            set
            {
                SetProperty(ref _oriMeterType, value);
            }
        }
        public bool IsChangedByMeterType
        {
            get
            {
                return _isChangedByMeterType;
            }
            set
            {
                SetProperty(ref _isChangedByMeterType, value);
            }
        }

        /// <summary>
        /// The caliber number and OriMeterGuDefine are independent, like the model id and its info.
        /// </summary>
        public int OriCaliber
        {
            get
            {
                return _oriCaliber;
            }
            set
            {
                SetProperty(ref _oriCaliber, value);
            }
        }

        public MeterCaliberInfoDtoViewModel OriMeterGuDefine
        {
            get
            {
                return _oriMeterGuDefine;
            }
            set
            {
                SetProperty(ref _oriMeterGuDefine, value);
            }
        }

        public bool IsChangedByCaliber
        {
            get
            {
                return _isChangedByCaliber;
            }
            set
            {
                SetProperty(ref _isChangedByCaliber, value);
            }
        }


        /// <summary>
        /// Plain date whose starting value is MinValue. Its flag is stored, not computed.
        /// </summary>
        public DateTime OriMeterExpireDate
        {
            get
            {
                return _oriMeterExpireDate;
            }
            set
            {
                SetProperty(ref _oriMeterExpireDate, value);
            }
        }

        public bool IsChangedByMeterExpireDate
        {
            get
            {
                return _isChangedByMeterExpireDate;
            }
            set
            {
                SetProperty(ref _isChangedByMeterExpireDate, value);
            }
        }


        public DateTime OriDefectExpirationDateTime
        {
            get
            {
                return _oriDefectExpirationDateTime;
            }
            set
            {
                SetProperty(ref _oriDefectExpirationDateTime, value);
            }
        }

        public bool IsChangedByDefectExpireDate
        {
            get
            {
                return _isChangedByDefectExpireDate;
            }
            set
            {
                SetProperty(ref _isChangedByDefectExpireDate, value);
            }
        }


        /// <summary>
        /// Null means no install value. A null stays null through DeepCopy because MemberwiseClone
        /// copies it as is.
        /// </summary>
        public double? OriInstallMeterValue
        {
            get
            {
                return _oriInstallMeterValue;
            }
            set
            {
                SetProperty(ref _oriInstallMeterValue, value);
            }
        }

        public bool IsChangedByInstallMeterValue
        {
            get
            {
                return _isChangedByInstallMeterValue;
            }
            set
            {
                SetProperty(ref _isChangedByInstallMeterValue, value);
            }
        }

            
        public string OriMeterAddr1
        {
            get
            {
                return _oriMeterAddr1;
            }
            set
            {
                SetProperty(ref _oriMeterAddr1, value);
            }
        }
        public bool IsChangedByMeterAddr1
        {
            get
            {
                return _isChangedByMeterAddr1;
            }
            set
            {
                SetProperty(ref _isChangedByMeterAddr1, value);
            }
        }

        public string OriMeterAddr2
        {
            get
            {
                return _oriMeterAddr2;
            }
            set
            {
                SetProperty(ref _oriMeterAddr2, value);
            }
        }
        public bool IsChangedByMeterAddr2
        {
            get
            {
                return _isChangedByMeterAddr2;
            }
            set
            {
                SetProperty(ref _isChangedByMeterAddr2, value);
            }
        }
            
        /// <summary>
        /// Plain coordinate. IsChangedByGisX is stored, not compared against the Tgt value here.
        /// </summary>
        public double OriGisX
        {
            get
            {
                return _oriGisX;
            }
            set
            {
                SetProperty(ref _oriGisX, value);
            }
        }
        public bool IsChangedByGisX
        {
            get
            {
                return _isChangedByGisX;
            }
            set
            {
                SetProperty(ref _isChangedByGisX, value);
            }
        }

        public double OriGisY
        {
            get
            {
                return _oriGisY;
            }
            set
            {
                SetProperty(ref _oriGisY, value);
            }
        }
        public bool IsChangedByGisY
        {
            get
            {
                return _isChangedByGisY;
            }
            set
            {
                SetProperty(ref _isChangedByGisY, value);
            }
        }

        /// <summary>
        /// The Tgt meter values below carry no flags and derive nothing. They are stored for
        /// comparison with the Ori values by other code.
        /// </summary>
        public string TgtMeterSerialNumber
        {
            get
            {
                return _tgtMeterSerialNumber;
            }
            set
            {
                SetProperty(ref _tgtMeterSerialNumber, value);
            }
        }


        public string TgtBusinessSectorCode
        {
            get
            {
                return _tgtBusinessSectorCode;
            }
            set
            {
                SetProperty(ref _tgtBusinessSectorCode, value);
            }
        }
        public CommonCodeInfoDtoViewModel TgtBusinessSectorCodeInfo
        {
            get
            {
                return _tgtBusinessSectorCodeInfo;
            }
            set
            {
                SetProperty(ref _tgtBusinessSectorCodeInfo, value);
            }
        }


        /// <summary>
        /// As on the Ori side, the Tgt model id and TgtModelInfo are independent fields.
        /// </summary>
        public int TgtModelId
        {
            get
            {
                return _tgtModelId;
            }
            set
            {
                SetProperty(ref _tgtModelId, value);
            }
        }
        public MeterUnitModelInfoDtoViewModel TgtModelInfo
        {
            get
            {
                return _tgtModelInfo;
            }
            set
            {
                SetProperty(ref _tgtModelInfo, value);
            }
        }


        public string TgtMeterType
        {
            get
            {
                return _tgtMeterType;
            }
            set
            {
                SetProperty(ref _tgtMeterType, value);
            }
        }

        public int TgtCaliber
        {
            get
            {
                return _tgtCaliber;
            }
            set
            {
                SetProperty(ref _tgtCaliber, value);
            }
        }
        public MeterCaliberInfoDtoViewModel TgtMeterGuDefine
        {
            get
            {
                return _tgtMeterGuDefine;
            }
            set
            {
                SetProperty(ref _tgtMeterGuDefine, value);
            }
        }


        public DateTime TgtMeterExpireDate
        {
            get
            {
                return _tgtMeterExpireDate;
            }
            set
            {
                SetProperty(ref _tgtMeterExpireDate, value);
            }
        }


        public DateTime TgtDefectExpirationDateTime
        {
            get
            {
                return _tgtDefectExpirationDateTime;
            }
            set
            {
                SetProperty(ref _tgtDefectExpirationDateTime, value);
            }
        }


        /// <summary>
        /// Nullable like the Ori install value, so an absent value stays distinct from 0.
        /// </summary>
        public double? TgtInstallMeterValue
        {
            get
            {
                return _tgtInstallMeterValue;
            }
            set
            {
                SetProperty(ref _tgtInstallMeterValue, value);
            }
        }


        public string TgtMeterAddr1
        {
            get
            {
                return _tgtMeterAddr1;
            }
            set
            {
                SetProperty(ref _tgtMeterAddr1, value);
            }
        }


        public string TgtMeterAddr2
        {
            get
            {
                return _tgtMeterAddr2;
            }
            set
            {
                SetProperty(ref _tgtMeterAddr2, value);
            }
        }

        public double TgtGisX
        {
            get
            {
                return _tgtGisX;
            }
            set
            {
                SetProperty(ref _tgtGisX, value);
            }
        }


        public double TgtGisY
        {
            get
            {
                return _tgtGisY;
            }
            set
            {
                SetProperty(ref _tgtGisY, value);
            }
        }


        /// <summary>
        /// Plain key string. Nothing here links it to ImgList.
        /// </summary>
        public string FileGroupKey
        {
            get
            {
                return _fileGroupKey;
            }
            set
            {
                SetProperty(ref _fileGroupKey, value);
            }
        }
        /// <summary>
        /// Held as an IEnumerable. DeepCopy turns it into a new List for the copy when it has
        /// items.
        /// </summary>
        public IEnumerable<FileInfoViewModel> ImgList
        {
            get
            {
                return _imgList;
            }
            set
            {
                SetProperty(ref _imgList, value);
            }
        }


        /// <summary>
        /// Starts with the field's fixed default text and can be replaced through this setter.
        /// </summary>
        public string ReRegistContents
        {
            get
            {
                return _reRegistContents;
            }
            set
            {
                SetProperty(ref _reRegistContents, value);
            }
        }

        public string ReRegistWorkNote
        {
            get
            {
                // Has no backing field or setter. Each read calls DataChangeInfoNote on this
                // instance, so it reflects the properties as they are at the moment of reading.
                return this.DataChangeInfoNote();
            }
        }


        /// <summary>
        /// Passes caller on explicitly, so the base sees the name of whoever called this override
        /// rather than this override's own name, which CallerMemberName would otherwise fill in.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task unchanged, forwarding both the load parameter and the original
        /// caller name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Dispose runs before base.Destroyed, so disposal comes first in this item's teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }


        /// <summary>
        /// Passes the disposing flag to the base implementation unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// A MemberwiseClone only. The copy shares every nested view model, the image list and
        /// MainVM with this instance, and ResetCloneState is not called.
        /// </summary>
        protected virtual ReRegistSiteInfoItemDtoViewModel ShallowCopy()
        {
            return (ReRegistSiteInfoItemDtoViewModel)MemberwiseClone();
        }

        public virtual ReRegistSiteInfoItemDtoViewModel DeepCopy()
        {
            // Starts from a field-by-field copy, so numbers, dates, enums, strings and the MainVM
            // reference carry over as they are.
            var copy = (ReRegistSiteInfoItemDtoViewModel)MemberwiseClone();

            // Runs before the nested objects are reassigned, so the setter calls below act on the
            // copy after its reset.
            copy.ResetCloneState();

            // Each nested object is replaced, through its property setter, with its own DeepCopy.
            // A null source stays null because of the null-conditional call.
            copy.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            copy.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            copy.ApprovalUsrInfo = this.ApprovalUsrInfo?.DeepCopy();
            copy.DataOutUsrInfo = this.DataOutUsrInfo?.DeepCopy();

            copy.BuildUseCodeInfo = this.BuildUseCodeInfo?.DeepCopy();

            copy.MeterManInfo = this.MeterManInfo?.DeepCopy();

            copy.MeterUserInfo = this.MeterUserInfo?.DeepCopy();

            copy.OriBusinessSectorCodeInfo = this.OriBusinessSectorCodeInfo?.DeepCopy();
            copy.TgtBusinessSectorCodeInfo = this.TgtBusinessSectorCodeInfo?.DeepCopy();

            copy.OriModelInfo = this.OriModelInfo?.DeepCopy();
            copy.TgtModelInfo = this.TgtModelInfo?.DeepCopy();

            copy.OriMeterGuDefine = this.OriMeterGuDefine?.DeepCopy();
            copy.TgtMeterGuDefine = this.TgtMeterGuDefine?.DeepCopy();


            // Only a list for which IsNullOrEmpty returns false is copied into a new List. The
            // FileInfoViewModel items are shared, not copied. Otherwise the copy keeps the
            // reference that MemberwiseClone gave it.
            if(this.ImgList.IsNullOrEmpty()==false)
            {
                List<FileInfoViewModel> img_list = new List<FileInfoViewModel>();

                img_list.AddRange(this.ImgList);

                copy.ImgList = img_list;
            }

            return copy;
        }


        /// <summary>
        /// Meets ICloneable by returning the DeepCopy result, so callers of Clone also get copies
        /// of the nested view models.
        /// </summary>
        public object Clone() => this.DeepCopy();

    }

}
