using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// [ReRegist Site] 현장정보 재등록 VM <br/>
    /// </summary>
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        #region VM Instances

        public ReRegistSiteInfoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = $"현장정보 재등록 등록/수정 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "현장정보 재등록";

            // Assigning through the property runs the per-server switch in its setter, which sets
            // the titles and number formats. Assigning the field directly would skip that and keep
            // the default formats.
            CustomerSite = ViewModelMain.Instance.CustomerSite;

            CommonCodeInfoDtoViewModel dummyCommonCodeInfo;
            MeterUnitModelInfoDtoViewModel dummyMeterUnitModelInfo;
            MeterCaliberInfoDtoViewModel dummyMeterCaliberInfo;

            // Computed here because the format field starts with a default value and the setter's
            // recount only runs when the value changes. Dashes are not counted:
            // "AA-AAAAA-AAA-AAA-AAAA-AA-A" gives 20 input characters. A null format gives 0.
            SuyonggaManagementNumberValidCount = SuyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;

            UserInfoListDictByCompany = MainVM.UserInfoListDictByCompany;

            // [공통코드] 선택 없음 항목
            dummyCommonCodeInfo = new CommonCodeInfoDtoViewModel(null)
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // A dummy entry always goes first so that "no selection" has its own item. As a
            // result, FirstOrDefault below selects the dummy and never returns null, even when the
            // main list is empty.
            BusinessSectorList.Add(dummyCommonCodeInfo);
            if (false == MainVM.CommonCodeByBusinessSectorCodeList.IsNullOrEmpty())
            {
                BusinessSectorList.AddRange(MainVM.CommonCodeByBusinessSectorCodeList);
            }
            BusinessSectorSelected = BusinessSectorList.FirstOrDefault(); // default selected

            // [ModelName] 테이블에서 목록 가져오기
            dummyMeterUnitModelInfo = new MeterUnitModelInfoDtoViewModel(null)
            {
                ModelName = "-----",
                IsDummy = true
            };

            // This list is cleared before filling, but the other lists are not. They rely on being
            // empty when the object is created.
            ProductionCompanyList.Clear();
            ProductionCompanyList.Add(dummyMeterUnitModelInfo);
            if (false == MainVM.MeterUnitModelInfoList.IsNullOrEmpty())
            {
                ProductionCompanyList.AddRange(MainVM.MeterUnitModelInfoList);
            }
            ProductionCompanySelected = ProductionCompanyList.FirstOrDefault(); // default selected

            // [MeterUnitType] 테이블에서 목록 가져오기
            // [MstType=1009] [계량기 분류]
            MeterUnitTypeList.Add(dummyCommonCodeInfo);
            if (false == MainVM.CommonCodeByMeterUnitTypeCodeList.IsNullOrEmpty())
            {
                MeterUnitTypeList.AddRange(MainVM.CommonCodeByMeterUnitTypeCodeList);
            }
            MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault(); // default selected


            // [MeterCaliber] 테이블에서 목록 가져오기
            dummyMeterCaliberInfo = new MeterCaliberInfoDtoViewModel(null)
            {
                MeterCaliberName = "-----",
                IsDummy = true
            };

            CaliberTypeList.Add(dummyMeterCaliberInfo);
            if (false == MainVM.MeterCaliberInfoList.IsNullOrEmpty())
            {
                CaliberTypeList.AddRange(MainVM.MeterCaliberInfoList);
            }
            SelectedCaliberType = CaliberTypeList.FirstOrDefault(); // default selected

            // [GlobalSetting] 테이블 가져오기
            // - 불량계량기 설치경과 년수 조회
            if (false == MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
            {
                // The year setting is only applied when the "METER_DEFECT_EXPIRATION_YEAR" entry
                // exists and its MstName parses as an int. Otherwise DefectExpirationYear stays at
                // its default of 0.
                var defectExpirationYearText = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "METER_DEFECT_EXPIRATION_YEAR")?.MstName;
                if (false == string.IsNullOrWhiteSpace(defectExpirationYearText)
                        && int.TryParse(defectExpirationYearText, out int defectExpirationYear)
                    )
                {
                    DefectExpirationYear = defectExpirationYear; // default value
                }
            }

            // [ 첨부 파일 영역 컨트롤 생성 ]
            AttatchedInputSectionVM = InitAttatchedFileSectionVM(false);

            // [지도 뷰 초기화]
            InitMapVM();
        }

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// 사용자 정보 (현재 접속한 사용자 계정 정보)
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 현재 수요가의 계량기 상세작업이력 뷰모델<br/>
        /// </summary>
        private MeterUnitWorkResultHistoryDetailDtoViewModel _meterUnitWorkResultHistoryDetailInfo;
        public MeterUnitWorkResultHistoryDetailDtoViewModel MeterUnitWorkResultHistoryDetailInfo
        {
            get => _meterUnitWorkResultHistoryDetailInfo;
            set => SetProperty(ref _meterUnitWorkResultHistoryDetailInfo, value);
        }

        /// <summary>
        /// 등록 중인 계량기 상세작업이력 항목 뷰모델<br/>
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItem;
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItem
        {
            get => _registerMeterUnitWorkResultItem;
            set => SetProperty(ref _registerMeterUnitWorkResultItem, value);
        }

        /// <summary>
        /// 저장 대상 계량기 상세작업이력 항목 뷰모델<br/>
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItemForSave;
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItemForSave
        {
            get => _registerMeterUnitWorkResultItemForSave;
            set => SetProperty(ref _registerMeterUnitWorkResultItemForSave, value);
        }

        /// <summary>
        /// 현재 상세작업결과가 재등록이 가능한지 여부
        /// </summary>
        private bool _isReRegisterFeasible = false;
        public bool IsReRegisterFeasible
        {
            get => _isReRegisterFeasible;
            set => SetProperty(ref _isReRegisterFeasible, value);
        }

        #endregion



        #region Properties

        /// <summary>
        /// 고객사별 수용가 항목 표시 구분
        /// </summary>
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get
            {
                // The cast is redundant, because the field is already of type ServerCode.
                return _customerSite;
            }
            set
            {
                // The titles and formats below are only reapplied when the server code actually
                // changes. Assigning the same code again leaves any titles that were changed by
                // hand as they are.
                if (SetProperty(ref _customerSite, value))
                {
                    // Each case assigns only some of the titles. Any title a case leaves out keeps
                    // its previous value, either the field default or the value from an earlier
                    // server code. For example, the JALNOLIO cases never set
                    // SuyonggaCustomerNumberTitle or its format.
                    switch (_customerSite)
                    {
                        //////////// 수용가번호
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            {
                                SuyonggaCustomerNumberTitle = Res.common_CustomerNumber; // "수용/고객번호";
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber; // "수용가번호";
                                SuyonggaCustomerNumberFormat = "AAA-AAAAAA";              // 요금/고객/본사관리번호 (3/6)
                                SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A"; // 수용/고객번호 7돌,21 (2/5/3/3/4/2/1)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;                // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type2;                                // "계량기종류2";
                                MeterCategoryTitle = Res.common_MeterUnitCategory;                // "계량기분류";
                                FaucetStatusTitle = Res.common_FaucetStatus;                    // "수전상태";
                            }
                            break;

                        //////////// 수용가번호
                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            {
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber; // "수용가번호";
                                SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A"; // 수용/고객번호 7돌,21 (2/4/3/3/4/2/1)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;                // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type2;                                // "계량기종류2";
                                MeterCategoryTitle = Res.common_MeterUnitCategory;                // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;                    // "관코드";
                            }
                            break;

                        //////////// 수용가번호(도로명주소 기반)
                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                            {
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber; // "수용가번호"; 
                                SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA"; // 수용가번호 (3/3/4/2)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;                // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type2;   // "계량기분류";
                                MeterCategoryTitle = Res.common_MeterUnitCategory;                // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;              // "관구분코드"; 
                            }
                            break;

                        //////////// 관리번호(도로명주소 기반)
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                            {
                                SuyonggaManagementNumberTitle = Res.common_ManagementNumber; // "관리번호";
                                SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA"; // 관리번호 (2/2/3/6)

                                MeterUnitNumberTitle = Res.common_UniqueNumber;                // "고유번호";
                                MeterUnitTypeTitle = Res.common_Type;   // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;               // "관코드";
                            }
                            break;

                        //////////// 관리번호
                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                            {
                                SuyonggaManagementNumberTitle = Res.common_ManagementNumber; // "관리번호";
                                SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA"; // 관리번호 (2/3/4/4)

                                MeterUnitNumberTitle = Res.common_UniqueNumber;                // "고유번호";
                                MeterUnitTypeTitle = Res.common_Type;   // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;               // "관코드";
                            }
                            break;

                        //////////// 관리번호
                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                            {
                                SuyonggaManagementNumberTitle = Res.common_ManagementNumber; // "관리번호";
                                SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA"; // 관리번호 (2/3/4/4)

                                MeterUnitNumberTitle = Res.common_UniqueNumber;                // "고유번호";
                                MeterUnitTypeTitle = Res.common_Type;   // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;               // "관코드";
                            }
                            break;

                        //////////// 관리번호
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                            {
                                SuyonggaManagementNumberTitle = Res.common_ManagementNumber; // "관리번호";
                                SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA"; // 관리번호 (2/1/5/5)

                                MeterUnitNumberTitle = Res.common_UniqueNumber;                // "고유번호";
                                MeterUnitTypeTitle = Res.common_Type;                                // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;                    // "관코드";
                            }
                            break;

                        //////////// 수용가번호
                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                            {
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;   // "수용가번호";
                                SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";   // 수용가번호 (3/3/4/4/1)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;           // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type;                             // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;              // "관구분코드";

                            }
                            break;

                        //////////// 관리번호
                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            {
                                SuyonggaManagementNumberTitle = Res.common_ManagementNumber; // "관리번호";
                                SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA"; // 관리번호 (2/2/3/6)

                                MeterUnitNumberTitle = Res.common_UniqueNumber;                // "고유번호";
                                MeterUnitTypeTitle = Res.common_Type;   // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;               // "관코드";
                            }
                            break;

                        // TEST
                        //////////// 수용가번호
                        // - 테스트 서버
                        case ServerCode.시연:
                            {
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber; // "수용가번호";
                                SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A"; // 수용가번호 (2/4/3/3/4/2/1)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;       // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type2;                           // "계량기종류2";
                                MeterCategoryTitle = Res.common_MeterUnitCategory;       // "계량기분류";
                                FaucetStatusTitle = Res.common_ControlCode;   // "관코드";
                            }
                            break;

                        // DEFAULT
                        case ServerCode.NONE:
                        default:
                            {
                                SuyonggaCustomerNumberTitle = Res.common_CustomerNumber; // "요금/수용/고객번호";
                                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber; // "수용가번호";
                                SuyonggaCustomerNumberFormat = "AAA-AAAAAA";              // 요금/고객/본사관리번호 (3/6)
                                SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A"; // 수용/고객번호 7돌,21 (2/5/3/3/4/2/1)

                                MeterUnitNumberTitle = Res.common_MeterUnitNumber;                // "계량기번호";
                                MeterUnitTypeTitle = Res.common_Type2;                                // "계량기종류2";
                                MeterCategoryTitle = Res.common_MeterUnitCategory;                // "계량기분류";
                                FaucetStatusTitle = Res.common_FaucetStatus;                    // "수전상태";
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 지역업체명 또는 소유자명 타이틀
        /// </summary>
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// 계량기 정비업체 권한인지 여부
        /// </summary>
        private bool _asCompanyRole = false;
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }

        /// <summary>
        /// 지역업체별 검색 기준 타입
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }


        /// <summary>
        /// 수용가[관리/본사]번호 입력 타이틀
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        /// <summary>
        /// 수용가[관리/본사]번호 입력 포맷
        /// </summary>
        private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
        public string SuyonggaManagementNumberFormat
        {
            get => _suyonggaManagementNumberFormat;
            set
            {
                if (SetProperty(ref _suyonggaManagementNumberFormat, value))
                {
                    // Keeps the allowed input length tied to the current format. For example,
                    // "AA-AA-AAA-AAAAAA" gives 2+2+3+6 = 13, and "AAA-AAA-AAAA-AA" gives 12. Only
                    // dashes are removed, so any other separator in a format would be counted as
                    // an input character.
                    SuyonggaManagementNumberValidCount = SuyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;
                }
            }
        }

        /// <summary>
        /// 수용가[관리/본사]번호 실제 입력 가능한 문자열 길이
        /// </summary>
        private int _suyonggaManagementNumberValidCount;
        public int SuyonggaManagementNumberValidCount
        {
            get => _suyonggaManagementNumberValidCount;
            set => SetProperty(ref _suyonggaManagementNumberValidCount, value);
        }

        /// <summary>
        /// 수용가[관리/본사]번호
        /// </summary>
        private string _suyonggaManagementNumber;
        public string SuyonggaManagementNumber
        {
            get => _suyonggaManagementNumber;
            set
            {
                if (SetProperty(ref _suyonggaManagementNumber, value))
                {
                    // The digits-only copy is derived from the displayed number. Assigning it here
                    // runs the Internal setter, which fills SuyPkFull, while this setter fills
                    // SuyonggaNumber with the formatted text. The call runs even when the new
                    // value is null.
                    SuyonggaManagementNumberInternal = _suyonggaManagementNumber.ExtractDigitsOnly();

                    // The numbers are copied into the save item only when that item already
                    // exists. Numbers entered before it is set are not copied into it afterwards.
                    if (false == (RegisterMeterUnitWorkResultItemForSave is null))
                    {
                        // TempSuyonggaInfo is created on first use, so that the number setters can
                        // be called in any order.
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo is null) RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);

                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyonggaNumber = _suyonggaManagementNumber;
                    }
                }
            }
        }

        /// <summary>
        /// 수용가[관리/본사]번호<br/>
        /// </summary>
        private string _suyonggaManagementNumberInternal;
        public string SuyonggaManagementNumberInternal
        {
            get => _suyonggaManagementNumberInternal;
            set
            {
                // SetProperty has already stored and announced the raw value. The trimming and
                // removal of "-" and "_" below overwrite the backing field directly, so no second
                // change notification is raised for the cleaned value.
                if (SetProperty(ref _suyonggaManagementNumberInternal, value))
                {
                    if (!(_suyonggaManagementNumberInternal is null))
                    {
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();
                    }

                    if (!string.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
                    {
                        var middleHyphen = "-";
                        var undercoreHyphen = "_";

                        // Removes leftover mask characters, "_" for unfilled positions and "-" for
                        // separators. For example, "12-345__" becomes "12345". A value that is
                        // empty or only whitespace is passed on after trimming, with no other
                        // change.
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(undercoreHyphen, "").Replace(middleHyphen, "");
                    }

                    if (false == (RegisterMeterUnitWorkResultItemForSave is null))
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo is null) RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);

                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPkFull = _suyonggaManagementNumberInternal;
                    }
                }
            }
        }

        /// <summary>
        /// 수용가[요금/수용/고객]번호[1] 입력 타이틀
        /// </summary>
        private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber; // "요금/수용/고객번호";
        public string SuyonggaCustomerNumberTitle
        {
            get => _suyonggaCustomerNumberTitle;
            set => SetProperty(ref _suyonggaCustomerNumberTitle, value);
        }

        /// <summary>
        /// 수용가[요금/수용/고객]번호[1] 입력 포맷
        /// </summary>
        private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";
        public string SuyonggaCustomerNumberFormat
        {
            get => _suyonggaCustomerNumberFormat;
            set => SetProperty(ref _suyonggaCustomerNumberFormat, value);
        }

        /// <summary>
        /// 수용가[요금/수용/고객]번호[1]
        /// </summary>
        private string _suyonggaCustomerNumber;
        public string SuyonggaCustomerNumber
        {
            get => _suyonggaCustomerNumber;
            set
            {
                if (SetProperty(ref _suyonggaCustomerNumber, value))
                {
                    // Same pattern as the management number: the digits-only copy goes to SuyPk2
                    // through the Internal setter, and the formatted text goes to CustomerNumber.
                    SuyonggaCustomerNumberInternal = _suyonggaCustomerNumber.ExtractDigitsOnly();

                    if (false == (RegisterMeterUnitWorkResultItemForSave is null))
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo is null) RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);

                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.CustomerNumber = _suyonggaCustomerNumber;
                    }
                }
            }
        }

        /// <summary>
        /// 수용가[요금/수용/고객]번호[1]<br/>
        /// </summary>
        private string _suyonggaCustomerNumberInternal;
        public string SuyonggaCustomerNumberInternal
        {
            get => _suyonggaCustomerNumberInternal;
            set
            {
                if (SetProperty(ref _suyonggaCustomerNumberInternal, value))
                {
                    if (!(_suyonggaCustomerNumberInternal is null))
                    {
                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal?.Trim();
                    }

                    if (!string.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal))
                    {
                        var middleHyphen = "-";
                        var undercoreHyphen = "_";

                        // For example, "123-45_" becomes "12345", and that is the value written to
                        // SuyPk2.
                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal.Replace(undercoreHyphen, "").Replace(middleHyphen, "");
                    }

                    if (false == (RegisterMeterUnitWorkResultItemForSave is null))
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo is null) RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);

                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPk2 = _suyonggaCustomerNumberInternal;
                    }
                }
            }
        }

        /// <summary>
        /// 계량기번호 타이틀
        /// </summary>
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        /// <summary>
        /// 계량기 유형 타이틀
        /// </summary>
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;

        /// <summary>
        /// 계량기 분류 타이틀
        /// </summary>
        private string _meterCategoryTitle = Res.common_MeterUnitCategory;

        /// <summary>
        /// 수전상태[관코드] 타이틀
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode;

        /// <summary>
        /// 계량기 고유번호[계량기번호 숫자만]
        /// </summary>
        private string _meterUnitNumber;

        /// <summary>
        /// 계량기 고유번호[계량기번호 숫자만] : 계량기 고유번호 ("계량기번호 숫자만" 포맷)
        /// </summary>
        private string _meterUnitNumberAsRawNumber;

        /// <summary>
        /// 계량기 입력 UI 유형 구분
        /// </summary>
        private MngType _mngType = MngType.계량기관리_신규설치;

        /// <summary>
        /// 상세작업을 시스템이 처리할 수 있는 상태인지 여부 (성공/실패)
        /// </summary>
        private ApprovalStatus _grantStatus = (ApprovalStatus)((int)ApprovalStatus.미승인 + 99);

        /// <summary>
        /// 저장 대상 계량기 상세작업이력 항목 : 선택된 프로젝트 ID
        /// </summary>
        private int _selectedProjectId;
        /// <summary>
        /// 저장 대상 계량기 상세작업이력 항목 : 선택된 회사 ID
        /// </summary>
        private int _selectedCompanyId;
        /// <summary>
        /// 저장 대상 계량기 상세작업이력 항목 : 선택된 회사/프로젝트 매핑 ID
        /// </summary>
        private int _selectedProjectCompanyMapId;

        /// <summary>
        /// 매핑할 대상 프로젝트 & 회사 목록 (Tree View)
        /// </summary>
        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new();

        /// <summary>
        /// 매핑할 대상 프로젝트 항목 (Tree View)
        /// </summary>
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject = null;

        /// <summary>
        /// 매핑할 대상 프로젝트의 회사 목록 (Tree View)
        /// </summary>
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;

        /// <summary>
        /// 매핑할 대상 프로젝트 & 회사 항목 (Tree View)
        /// </summary>
        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

        /// <summary>
        /// 수용가[관리/본사]번호 중복검사 결과
        /// </summary>
        private bool _isSuyonggaDupChecked = false;

        /// <summary>
        /// 현재 편집모드<br/>
        /// 예) [새 등록(Save)] 편집, [수정(Change)] 편집
        /// </summary>
        private EditModeType _editMode;

        /// <summary>
        /// 읽기전용(false) or 편집모드(true) 구분
        /// </summary>
        private bool _isEditMode;

        /// <summary>
        /// 편집모드에서도 수용가정보(관리번호, 고객번호) 수정 불가
        /// </summary>
        private bool _isEditOnSuyonggaInfoVisible;

        /// <summary>
        /// 편집모드에서도 수용가정보(관리번호, 고객번호) 수정 불가 : 읽기전용(false) or 편집모드(true) 구분
        /// </summary>
        private bool _isEditModeOnSuyonggaInfo = true;

        /// <summary>
        /// 편집모드에서 계량기정보(고유번호, 유형, 용량형식, 구경, 제조업체) 수정 가능<br/>
        /// : 읽기전용(false) or 편집모드(true) 구분
        /// </summary>
        private bool _isEditModeOnMeterUnitInfo = true;

        /// <summary>
        /// 편집모드에서 계량기정보(사진) 수정 가능<br/>
        /// : 읽기전용(false) or 편집모드(true) 구분
        /// </summary>
        private bool _isEditModeOnMeterUnitPhoto = true;

        /// <summary>
        /// 전화번호
        /// </summary>
        private string _phoneNumber = "";

        /// <summary>
        /// 휴대전화번호
        /// </summary>
        private string _cellPhoneNumber = "";

        /// <summary>
        /// 저장 대상 계량기 상세작업이력 항목 : 관련 수용가 정보<br/>
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

        /// <summary>
        /// 잘못 등록된 수용가 정보<br/>
        /// </summary>
        private DetailViewReRegistSiteInfoDtoViewModel _detailViewReRegistSiteInfo;

        /// <summary>
        /// 첨부파일 관리 VM
        /// </summary>
        private FileItemsViewModel _attatchedInputSectionVM;

        /// <summary>
        /// 첨부파일 그룹 Key
        /// </summary>
        private string _fileGroupKey;

        /// <summary>
        /// 불량계량기 설치경과일 - 년
        /// </summary>
        private int _defectExpirationYear;


        /// <summary>
        /// [건물용도/Building use]
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _buildingUseList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        private CommonCodeInfoDtoViewModel _buildingUseSelected;

        /// <summary>
        /// [업종코드]
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        private CommonCodeInfoDtoViewModel _businessSectorSelected;

        /// <summary>
        /// [ObservMeterManInfoList]
        /// </summary>
        private ObservableCollection<MeterManInfoDtoViewModel> _meterManList = new ObservableCollection<MeterManInfoDtoViewModel>();
        private MeterManInfoDtoViewModel _meterManSelected;

        /// <summary>
        /// [MeterUnitModelInfoList]
        /// </summary>
        private ObservableCollection<MeterUnitModelInfoDtoViewModel> _productionCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>();
        /// <summary>
        /// 제조사
        /// </summary>
        private MeterUnitModelInfoDtoViewModel _productionCompanySelected;

        /// <summary>
        /// [계량기분류]
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();

        /// <summary>
        /// [계량기 분류]
        /// </summary>
        private CommonCodeInfoDtoViewModel _meterUnitTypeSelected;

        /// <summary>
        /// [MeterCaliberInfoList] 구경
        /// </summary>
        private ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>();
        /// <summary>
        /// [계량기 구경]
        /// </summary>
        private MeterCaliberInfoDtoViewModel _selectedCaliberType;

        /// <summary>
        /// [재등록 작업 상세작업코드] (처리 가능한 것만 표시) <br/>
        /// - 현장정보 재등록 1)정보 오류 2)설치 실패(반송 or 누락) <br/>
        /// </summary>
        private ObservableCollection<MngRst> _meterUnitWorkResultList = new ObservableCollection<MngRst>();
        /// <summary>
        /// [계량기 작업결과]
        /// </summary>
        private MngRst _meterUnitWorkResultSelected = MngRst.작업불가; // 기본 설치 실패(누락 or 반송)

        /// <summary>
        /// 계량기 작업자 목록
        /// </summary>
        private ObservableCollection<UserItemInfo> _meterUnitWorkerList = new ObservableCollection<UserItemInfo>();

        /// <summary>
        /// [계량기 작업자] UserInfo
        /// </summary>
        private UserItemInfo _meterUnitWorkerSelected;

        /// <summary>
        /// 자동완성 항목 : 사용자 정보 (업체코드 > 사용자 목록) Dictionary
        /// </summary>
        private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany = new();

        /// <summary>
        /// [계량기 원결과]
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitRemarkList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        /// <summary>
        /// [계량기 원결과]
        /// </summary>
        private CommonCodeInfoDtoViewModel _meterUnitRemarkSelected;

        /// <summary>
        /// [품질유효일 : YYYY-MM-DD : 신규[설치] 품질유효일]
        /// </summary>
        private System.DateTime _newMeterExpireDate; // 신규[설치] 품질유효일

        /// <summary>
        /// 불량계량기 설치경과일 : YYYY-MM-DD :
        /// </summary>
        private System.DateTime _defectExpirationDate;

        /// <summary>
        /// 에러내역[상세작업완료에러정보]
        /// </summary>
        private IEnumerable<InstallCompletionInfoErrorType> _errorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();

        /// <summary>
        /// placeholder : 계량기 상세작업결과 : 타이틀
        /// </summary>
        private List<string> placeHoldersByRmUnit = new List<string>() { "계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수", };
        /// <summary>
        /// placeholder : 계량기 상세작업결과 : 타이틀 : 동결
        /// </summary>
        private List<string> placeHoldersByRmUnitAsHold = new List<string>() { "증적사진1", "증적사진2", "증적사진3", "증적사진4", "증적사진5", };

        /// <summary>
        /// placeholder : 계량기 상세작업결과 : isMarked
        /// </summary>
        private List<bool> placeHoldersMarkedByRmUnit = new List<bool>() { true, true, true, true, true, };
        /// <summary>
        /// placeholder : 계량기 상세작업결과 : isMarked : 동결
        /// </summary>
        private List<bool> placeHoldersMarkedByRmUnitAsHold = new List<bool>() { true, false, false, false, false, };


        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : 타이틀 : 신규
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsNew = new List<string>() { "신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수", };
        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : 타이틀 : 교체
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsReplace = new List<string>() { "철거 계량기", "철거지침/기물번호", "신규 계량기", "설치지침/기물번호", "계량기함 전경", "주소/호수", };
        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : 타이틀 : 정기/전수 전수
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsHold = new List<string>() { "철거 계량기", "철거지침/기물번호", "계량기함 전경", "주소/호수", "기타", "기타", };

        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : isMarked : 신규
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsNew = new List<bool>() { true, true, true, true, true, };
        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : isMarked : 교체
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsReplace = new List<bool>() { true, true, true, true, true, true, };
        /// <summary>
        /// placeholder : 계량기 설치작업 정보 : isMarked : 정기/전수 전수
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsHold = new List<bool>() { true, true, true, true, false, false, };

        #region 부분 수정 기능

        private bool _isEditOnMeterUnitInfoVisible;

        private bool _isEditOnMeterUnitPhotoVisible;

        #endregion

        #region 지도 (Map)

        private QuarelixMapViewModel _mapVM;

        #endregion


        #region 현장정보 확인 (3단계) 관련 구현 부분

        /// <summary>
        /// Geocoding 검사 통과
        /// </summary>
        private bool _isStep3Success = false;

        /// <summary>
        /// 좌표 오차 오류
        /// </summary>
        private bool _hasErrorByLonLatOri;

        /// <summary>
        /// 불일치 오류
        /// </summary>
        private bool _hasErrorByLonLat;

        /// <summary>
        /// 경계초과 오류
        /// </summary>
        private bool _hasErrorByBorderCross;

        /// <summary>
        /// 새로 선택된 좌표 기준 주소
        /// </summary>
        private string _address;

        /// <summary>
        /// 기존 좌표 기준 주소
        /// </summary>
        private string _addressByOld;

        /// <summary>
        /// 새로 선택된 위도
        /// </summary>
        private double? _lat;

        /// <summary>
        /// 새로 선택된 경도
        /// </summary>
        private double? _lon;

        /// <summary>
        /// 보정된 좌표 기준 주소
        /// </summary>
        private string _addressByMod;

        /// <summary>
        /// 보정전 좌표 기준 주소
        /// </summary>
        private string _addressByModOld;

        /// <summary>
        /// 보정된 위도
        /// </summary>
        private double _latByMod;

        /// <summary>
        /// 보정된 경도
        /// </summary>
        private double _lonByMod;
        #endregion
        #endregion

        #region Command

        /// <summary>
        /// 수용가 조회 Command
        /// </summary>
        private RelayCommand<object> _showSuyonggaListCommand;


        /// <summary>
        /// 수용가[요금/수용/고객]번호 중복일 수 있는 확률적인 경우 처리<br/>
        /// </summary>
        private RelayCommand<object> _suyonggaNumDupCheckCommand;


        /// <summary>
        /// 수용가[관리/본사]번호 부분수정 Command
        /// </summary>
        private RelayCommand<object> _editModeBySuyonggaToggleCommand;


        /// <summary>
        /// 계량기정보 부분수정 Command
        /// </summary>
        private RelayCommand<object> _editModeByMeterUnitToggleCommand;

        /// <summary>
        /// 계량기정보 편집 Toggle Command : 사진만 편집 가능
        /// </summary>
        private RelayCommand<object> _editModeByPhotoToggleCommand;

        /// <summary>
        /// 사진 샘플 : 보기 Command
        /// </summary>
        private AsyncRelayCommand<object> _showSamplePhotoCommand;

        /// <summary>
        /// 사진 [보기] Command
        /// </summary>
        private AsyncRelayCommand<object> _photoShowCommand;

        #region 그룹 09 계량기정보 - 기본 사진 or 이전 상세이력 사진 (COM_001)
        /// <summary>
        /// COM_001-1) 해당 수용가의 기본 작업종류를 가져옴
        /// </summary>
        private RelayCommand<object> _meterUnitInfoFromOtherSuyonggaCommand;

        /// <summary>
        /// COM_001-2) 계량기 상세작업을 가져옴
        /// </summary>
        private RelayCommand<object> _meterUnitInfoFromHistoryCommand;
        #endregion
        #endregion
    }
}
