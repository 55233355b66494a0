/*
 * Holds one customer record as a change-notifying view model: identifier parts, address codes,
 * contact numbers, metering dates and values, recent-history keys, update-skip flags, per-site UI
 * label texts and bookmark state. Most properties only store their value through SetProperty. A
 * few setters derive other properties when SetProperty returns true: CustomerSite rebuilds the
 * formatted numbers and label texts from the SuyPk parts, the phone setters and
 * IsPrivateInfoMasked keep the masked and display copies in step, LastMeterDate grades how old the
 * reading is, and BookMarkGroup copies group data into the flat bookmark fields. Because the
 * CustomerSite derivation reads the SuyPk parts at the moment it runs, those parts must be loaded
 * before the site is assigned. The instance owns a memo view model created in the constructor,
 * plus optional history and edit memos and a bookmark group; Dispose(bool) releases all four, and
 * DeepCopy builds a copy whose memo children are re-parented to the copy.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// Implements ICloneable through DeepCopy, so Clone hands out the deep copy rather than a
    /// memberwise one. The bookmark members further down hold the bookmark state for this record.
    /// </summary>
    public class SuyonggaInfoDtoViewModel : ServiceBaseViewModel, IBookMark, ICloneable
    {
        #region   ## 생성자 및 소멸자 ---------------------------------------------

        /// <summary>
        /// IsPrivateInfoMasked is assigned through its setter before any phone number exists, so
        /// the phone display fields stay null until SuyTelNo or SuyPhoneNo is first given a new
        /// value; the memo view model is created next with this instance as its parent, and must
        /// exist before SuyPkMain is set.
        /// </summary>
        public SuyonggaInfoDtoViewModel(bool isPrivateInfoMasked, ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "수용가 정보 DTO VM";

            this.IsPrivateInfoMasked = isPrivateInfoMasked;

            // 메모 내용 DTO
            // 메모 정보를 로드할 때마다 캔슬/저장 시 부분 복원하기 위해 인스턴스 생성
            this.SuyonggaMemo = new SuyonggaMemoDtoViewModel(this);

            var _unused = this.IsDebugMode;
        }

        #endregion ## 생성자 및 소멸자 ---------------------------------------------

        #region   ## 프로퍼티 ---------------------------------------------------

        /// <summary>
        /// Backing field for the site; it starts at the ServerCode enum's zero value, so the
        /// setter's derivation below runs only after a site is assigned for which SetProperty
        /// returns true.
        /// </summary>
        private ServerCode _customerSite;

        /// <summary>
        /// 수용가 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            // Every derived value below is written only when SetProperty returns true, so
            // assigning the same site again refreshes nothing. SuyPk1, SuyPk2, SuyPk3, SuyPk4 and
            // SuyPkFull must already hold their final values at this point, because the numbers
            // and titles are read from them now and none of the SuyPk setters runs this logic
            // again.
            set
            {
                // ServerCode는 열거형이라 I/O에서 값이 안 들어온 경우 업무 영역을 모르는(Default를 가진) 상태이므로 유효한 ServerCode일 때만 IuputString에서 DisplayString을 세팅하도록 한다.
                if (this.SetProperty(ref _customerSite, value))
                {
                    // 수용가 사이트 명
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                    // 21.09.28 - 현대화 사업소번호 추가
                    this.SuyonggaNumber = Util.FormatBySuyonggaNumber(this.SuyPk2, this._customerSite, true);
                    // The false flag yields the unformatted input variant of the same SuyPk2 value
                    // formatted for display just above; the pair is a baseline that the 인천, 부천, 시연
                    // and default cases replace with values built from SuyPkFull.
                    this.SuyonggaNumberInput = Util.FormatBySuyonggaNumber(this.SuyPk2, this._customerSite, false);

                    // The title joins SuyPk1 and the formatted number with a bare slash: SuyPk1
                    // "A" and formatted number "B" give "A/B". A null, empty or whitespace-only
                    // SuyPk1 gives just "B". The 인천, 부천, 시연 and default cases later overwrite this
                    // title with CustomerNumber.
                    if (string.IsNullOrWhiteSpace(this.SuyPk1))
                    {
                        this.SuyonggaNumberTitle = this.SuyonggaNumber;
                    }
                    else
                    {
                        this.SuyonggaNumberTitle = this.SuyPk1 + "/" + this.SuyonggaNumber;
                    }

                    // The label-only cases (시흥, 고양, 구리, 충주, 담양, 안성 and 개발서버/포팅서버) keep the
                    // SuyPk2-based numbers and the SuyPk1 title computed above. The 인천, 부천, 시연 and
                    // default cases also rebuild SuyonggaNumber from SuyPkFull. Every branch
                    // writes the same five label titles, while CustomerNumberTitle, ThingNumber
                    // and FaucetNumber are written only by 인천 and the default, so other sites keep
                    // whatever those held before.
                    switch (_customerSite)
                    {
                        // CustomerNumber is computed here before it is copied into
                        // SuyonggaNumberTitle, so this order of steps must stay. SuyPk4 and SuyPk3
                        // pass unchanged into ThingNumber and FaucetNumber. This branch and the
                        // default are the only ones that set FaucetStatusTitle to the
                        // faucet-status label instead of the control-code label.
                        case ServerCode.인천 or ServerCode.인천_외부:   // 현대화 사업소(021...)
                            this.SuyonggaNumber = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, true);
                            this.CustomerNumber = Util.FormatByCustomerNumber(this.SuyPk2, this._customerSite);
                            this.SuyonggaNumberInput = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, false);
                            this.CustomerNumberInput = Util.FormatByCustomerNumber(this.SuyPk2, this._customerSite);
                            this.ThingNumber = this.SuyPk4;
                            this.FaucetNumber = this.SuyPk3;

                            this.SuyonggaNumberTitle = this.CustomerNumber;
                            this.CustomerNumberTitle = Res.common_CustomerNumber;
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type2;
                            this.MeterCategoryTitle = Res.common_Classification;
                            this.FaucetStatusTitle = Res.common_FaucetStatus;

                            break;
                        // Reformats SuyonggaNumber and its input form from SuyPkFull but does not
                        // compute CustomerNumber. The title therefore copies the CustomerNumber
                        // value already present on the instance, and CustomerNumberTitle,
                        // ThingNumber and FaucetNumber are left as they were.
                        case ServerCode.부천 or ServerCode.부천_외부 or ServerCode.부천_운영:   // RM 사업소(022...)
                            this.SuyonggaNumber = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, true);
                            this.SuyonggaNumberTitle = this.CustomerNumber;
                            this.SuyonggaNumberInput = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, false);
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type2;
                            this.MeterCategoryTitle = Res.common_Classification;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // Labels only. The numbers and the SuyPk1 title from before the switch
                        // stay in place, and the labels match the 인천 set except FaucetStatusTitle,
                        // which gets the control-code text.
                        case ServerCode.시흥 or ServerCode.시흥_외부:   // 한강유역(032...)
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type2;
                            this.MeterCategoryTitle = Res.common_Classification;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // This is the management-number label group: ManagementNumber,
                        // UniqueNumber, Type and MeterUnitType2 replace the suyongga-number
                        // labels, with the control-code text for the faucet label. The 구리, 충주, 안성
                        // and 개발서버/포팅서버 cases set exactly the same five titles.
                        case ServerCode.고양 or ServerCode.고양_외부 or ServerCode.고양_DMZ:
                            this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitType2;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // Same five titles as the 고양 case; no number is recomputed.
                        case ServerCode.구리 or ServerCode.구리_외부 or ServerCode.구리_DMZ:   // 팔당유역(062...)
                            this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitType2;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        case ServerCode.충주 or ServerCode.충주_외부:   // 춘천권(065...)
                            this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitType2;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // A mixed set: the suyongga-number and meter-unit-number labels of the 인천
                        // group, combined with Type and MeterUnitCategory. This is the only branch
                        // that uses MeterUnitCategory.
                        case ServerCode.담양 or ServerCode.담양_외부:   // 수도권서부(036...) : 대곡정수장
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        case ServerCode.안성 or ServerCode.안성_외부:
                            this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitType2;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // Performs the same steps as the 부천 case. The numbers come from SuyPkFull,
                        // the title comes from the CustomerNumber already present, and the label
                        // set is identical.
                        case ServerCode.시연:  // 삼송배수지(009010...)
                            this.SuyonggaNumber = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, true);
                            this.SuyonggaNumberTitle = this.CustomerNumber;
                            this.SuyonggaNumberInput = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, false);
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type2;
                            this.MeterCategoryTitle = Res.common_Classification;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // Same titles as the 고양 group; the numbers keep their pre-switch values.
                        case ServerCode.개발서버 or ServerCode.포팅서버:   // 송포권(053...)
                            this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                            this.MeterUnitTypeTitle = Res.common_Type;
                            this.MeterCategoryTitle = Res.common_MeterUnitType2;
                            this.FaucetStatusTitle = Res.common_ControlCode;

                            break;
                        // Every site not listed above gets the same full treatment as 인천.
                        // SuyonggaNumber and its input form come from SuyPkFull, CustomerNumber
                        // and its input form come from SuyPk2, the thing and faucet numbers are
                        // copied, and the faucet-status label is set.
                        default:
                            this.SuyonggaNumber = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, true);
                            this.CustomerNumber = Util.FormatByCustomerNumber(this.SuyPk2, this._customerSite);
                            this.SuyonggaNumberInput = Util.FormatBySuyonggaNumber(this.SuyPkFull, this._customerSite, false);
                            this.CustomerNumberInput = Util.FormatByCustomerNumber(this.SuyPk2, this._customerSite);
                            this.ThingNumber = this.SuyPk4;
                            this.FaucetNumber = this.SuyPk3;

                            this.SuyonggaNumberTitle = this.CustomerNumber;
                            this.CustomerNumberTitle = Res.common_CustomerNumber;
                            this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            this.MeterUnitTypeTitle = Res.common_Type2;
                            this.MeterCategoryTitle = Res.common_Classification;
                            this.FaucetStatusTitle = Res.common_FaucetStatus;

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Filled from the site enum's NAME display attribute each time CustomerSite changes, so a
        /// value assigned here directly is overwritten at the next site change.
        /// </summary>
        private string _customerSiteName;
        /// <summary>
        /// 수용가 사이트 명
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { this.SetProperty(ref _customerSiteName, value); }
        }


        private bool _isPrivateInfoMasked;
        /// <summary>
        /// 개인정보(주소) 마스킹 여부
        /// </summary>
        public bool IsPrivateInfoMasked
        {
            get { return _isPrivateInfoMasked; }
            // Toggling only points the two phone display fields at the raw or masked copies that
            // the phone setters keep ready; no masking is computed here. Either order works:
            // phones set before or after this flag end up showing the right variant.
            set
            {
                if (this.SetProperty(ref _isPrivateInfoMasked, value))
                {
                    if (_isPrivateInfoMasked == true)
                    {
                        this.SuyTelNoDisplay = this.SuyTelNoMasked;
                        this.SuyPhoneNoDisplay = this.SuyPhoneNoMasked;
                    }
                    else
                    {
                        this.SuyTelNoDisplay = this.SuyTelNo;
                        this.SuyPhoneNoDisplay = this.SuyPhoneNo;
                    }
                }
            }
        }

        /// <summary>
        /// Written by the CustomerSite setter. It starts as an empty string, so SuyonggaTitle and
        /// SuyonggaNumberTitle have empty number parts until a site is assigned.
        /// </summary>
        private string _suyonggaNumber = "";
        /// <summary>
        /// 수용가 번호
        /// </summary>
        public string SuyonggaNumber
        {
            get { return _suyonggaNumber; }
            set { this.SetProperty(ref _suyonggaNumber, value); }
        }

        private bool _isChangedBySuyonggaNumber;       // 마지막 번호(일련번호 일부) 단독 수정 체크용
        /// <summary>
        /// Like every IsChangedBy flag in this class, this is a plain notifying boolean that no
        /// code here sets, reads or clears.
        /// </summary>
        public bool IsChangedBySuyonggaNumber
        {
            get { return _isChangedBySuyonggaNumber; }
            set { this.SetProperty(ref _isChangedBySuyonggaNumber, value); }
        }


        /// <summary>
        /// The unformatted counterpart of SuyonggaNumber. The CustomerSite setter always writes the
        /// two from the same source value: SuyPk2 before the switch, SuyPkFull in the cases that
        /// override it.
        /// </summary>
        private string _suyonggaNumberInput = "";
        /// <summary>
        /// 수용가 번호 (정보 입력용, Unformatted)
        /// </summary>
        public string SuyonggaNumberInput
        {
            get { return _suyonggaNumberInput; }
            set { this.SetProperty(ref _suyonggaNumberInput, value); }
        }

        /// <summary>
        /// Only the 인천 and default cases compute this, from SuyPk2. The 부천 and 시연 cases copy its
        /// current value into SuyonggaNumberTitle without recomputing it.
        /// </summary>
        private string _customerNumber = "";
        /// <summary>
        /// 고객 번호
        /// </summary>
        public string CustomerNumber
        {
            get { return _customerNumber; }
            set { this.SetProperty(ref _customerNumber, value); }
        }

        private bool _isChangedByCustomerNumber;
        public bool IsChangedByCustomerNumber
        {
            get { return _isChangedByCustomerNumber; }
            set { this.SetProperty(ref _isChangedByCustomerNumber, value); }
        }

        /// <summary>
        /// Written in the same two cases by the same formatter call with the same arguments as
        /// CustomerNumber, so both hold the result of identical calls whenever the setter writes
        /// them.
        /// </summary>
        private string _customerNumberInput = "";
        /// <summary>
        /// 고객 번호 (정보 입력용, Unformatted)
        /// </summary>
        public string CustomerNumberInput
        {
            get { return _customerNumberInput; }
            set { this.SetProperty(ref _customerNumberInput, value); }
        }

        private string _suyonggaTitle = "";
        /// <summary>
        /// 수용가 이름 + 관리번호
        /// </summary>
        public string SuyonggaTitle
        {
            // Rebuilt on every read, with spaces around the slash. SuyonggaNumber "B" and SuyName
            // "N" give "B / N", and before a site is set the empty number yields " / N". The field
            // only caches the last read. No setter here raises a notification for this property,
            // so bindings see new text only when a notification for SuyonggaTitle is raised.
            get { return _suyonggaTitle = this.SuyonggaNumber + " / " + this.SuyName; }
        }

        private string _suyonggaNumberTitle = "";
        /// <summary>
        /// 수용가 번호 합성 문자
        /// </summary>
        public string SuyonggaNumberTitle
        {
            // Written by the CustomerSite setter, either as SuyPk1/number or as CustomerNumber
            // depending on the site. Later edits to SuyPk1 or CustomerNumber do not rebuild it.
            get { return _suyonggaNumberTitle; }
            set { this.SetProperty(ref _suyonggaNumberTitle, value); }
        }

        #region   # (SuyPk1)에서 분리된(2022.05.16. 이전 옥인/은평 파트너사 고객번호 보기) 부분 프로퍼티 -------

        /// <summary>
        /// Copied as is from SuyPk4 in the 인천 and default site cases; no other code in this class
        /// writes it.
        /// </summary>
        private string _thingNumber = "";
        /// <summary>
        /// 물건 번호
        /// </summary>
        public string ThingNumber
        {
            get { return _thingNumber; }
            set { this.SetProperty(ref _thingNumber, value); }
        }

        private bool _isChangedByThingNumber;
        public bool IsChangedByThingNumber
        {
            get { return _isChangedByThingNumber; }
            set { this.SetProperty(ref _isChangedByThingNumber, value); }
        }

        /// <summary>
        /// Copied as is from SuyPk3 in the same two site cases only.
        /// </summary>
        private string _faucetNumber = "";
        /// <summary>
        /// 수전 번호
        /// </summary>
        public string FaucetNumber
        {
            get { return _faucetNumber; }
            set { this.SetProperty(ref _faucetNumber, value); }
        }

        private bool _isChangedByFaucetNumber;
        public bool IsChangedByFaucetNumber
        {
            get { return _isChangedByFaucetNumber; }
            set { this.SetProperty(ref _isChangedByFaucetNumber, value); }
        }

        #endregion # (SuyPk1)에서 분리된(2022.05.16. 이전 옥인 파트너사 고객번호 보기) 부분 프로퍼티 -------

        #region   # 수용가 번호 ---------------------------------------------------

        private string _suyPkMain = "";
        /// <summary>
        /// 수용가 대표 번호 - 마지막 번호(조 번호 포함 일련번호) - <tb_lstsmsuyonggajbon.SuyPk_main>
        /// </summary>
        public string SuyPkMain
        {
            get { return _suyPkMain; }
            set
            {
                // A change is mirrored into the owned SuyonggaMemo so that the memo carries the
                // same key. SuyonggaMemo is dereferenced without a null check, so it must exist.
                // The constructor creates it, and it stays in place until Dispose sets it to null.
                if (this.SetProperty(ref _suyPkMain, value))
                {
                    this.SuyonggaMemo.SuyPkMain = _suyPkMain;
                }
            }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPkMain
        {
            get { return _isChangedBySuyPkMain; }
            set { this.SetProperty(ref _isChangedBySuyPkMain, value); }
        }
        private bool _isChangedBySuyPkMain;


        /// <summary>
        /// Stored only. Unlike SuyPk1, SuyPk2 and SuyPkFull, it takes no part in the CustomerSite
        /// formatting.
        /// </summary>
        private string _suyPkRm = "";
        /// <summary>
        /// 권역 관라 번호
        /// </summary>
        public string SuyPkRm
        {
            get { return _suyPkRm; }
            set { this.SetProperty(ref _suyPkRm, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPkRm
        {
            get { return _isChangedBySuyPkRm; }
            set { this.SetProperty(ref _isChangedBySuyPkRm, value); }
        }
        private bool _isChangedBySuyPkRm;


        /// <summary>
        /// Read by the CustomerSite setter only to build the slash-joined title, and only when the
        /// site changes.
        /// </summary>
        private string _suyPk1 = "";
        /// <summary>
        /// 수용가 번호의 첫 번째 부분-  조직 코드, 구 코드, 사업소 코드 - <tb_lstsmsuyonggajbon.SuyPk1>
        /// </summary>
        public string SuyPk1
        {
            get { return _suyPk1; }
            set { this.SetProperty(ref _suyPk1, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPk1
        {
            get { return _isChangedBySuyPk1; }
            set { this.SetProperty(ref _isChangedBySuyPk1, value); }
        }
        private bool _isChangedBySuyPk1;


        /// <summary>
        /// Feeds the baseline SuyonggaNumber and SuyonggaNumberInput for every site, and
        /// CustomerNumber for 인천 and the default. Values assigned after CustomerSite are not
        /// reflected in them.
        /// </summary>
        private string _suyPk2 = "";
        /// <summary>
        /// 수용가 번호 순번 - 계량기 번호로 갈 수도 있음(환경교육단지 경우) - <tb_lstsmsuyonggajbon.SuyPk2>
        /// </summary>
        public string SuyPk2
        {
            get { return _suyPk2; }
            set { this.SetProperty(ref _suyPk2, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPk2
        {
            get { return _isChangedBySuyPk2; }
            set { this.SetProperty(ref _isChangedBySuyPk2, value); }
        }
        private bool _isChangedBySuyPk2;


        private string _suyPk3 = "";
        /// <summary>
        /// 대표 지하 물건 번호 - <tb_lstsmsuyonggajbon.SuyPk3>
        /// </summary>
        public string SuyPk3
        {
            get { return _suyPk3; }
            set { this.SetProperty(ref _suyPk3, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPk3
        {
            get { return _isChangedBySuyPk3; }
            set { this.SetProperty(ref _isChangedBySuyPk3, value); }
        }
        private bool _isChangedBySuyPk3;


        private string _suyPk4 = "";
        /// <summary>
        /// 수용가 번호의 마지막 번호 : 수도꼭지 번호 : <tb_lstsmsuyonggajbon.SuyPk4>
        /// </summary>
        public string SuyPk4
        {
            get { return _suyPk4; }
            set { this.SetProperty(ref _suyPk4, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPk4
        {
            get { return _isChangedBySuyPk4; }
            set { this.SetProperty(ref _isChangedBySuyPk4, value); }
        }
        private bool _isChangedBySuyPk4;


        /// <summary>
        /// Stored only; no derivation in this class reads it, and the same holds for BunGu,
        /// SuyNoCommon and SuyMngNo below.
        /// </summary>
        private string _suyPk5 = "";
        /// <summary>
        /// 수용가 번호추가정보 - <tb_lstsmsuyonggajbon.SuyPk5>
        /// </summary>
        public string SuyPk5
        {
            get { return _suyPk5; }
            set { this.SetProperty(ref _suyPk5, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPk5
        {
            get { return _isChangedBySuyPk5; }
            set { this.SetProperty(ref _isChangedBySuyPk5, value); }
        }
        private bool _isChangedBySuyPk5;


        private string _bunGu = "";
        /// <summary>
        /// 번구 - <tb_lstsmsuyonggajbon.BunGu>
        /// </summary>
        public string BunGu
        {
            get { return _bunGu; }
            set { this.SetProperty(ref _bunGu, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBunGu
        {
            get { return _isChangedByBunGu; }
            set { this.SetProperty(ref _isChangedByBunGu, value); }
        }
        private bool _isChangedByBunGu;


        /// <summary>
        /// Source for SuyonggaNumber and its input form in the 인천, 부천, 시연 and default cases, where
        /// it replaces the SuyPk2 baseline.
        /// </summary>
        private string _suyPkFull = "";
        /// <summary>
        /// 수용가번호 FULL NUMBER(계량기의 수용가번호의 인덱스번호로 사용됨) - <tb_lstsmsuyonggajbon.SuyPk_Full>
        /// </summary>
        public string SuyPkFull
        {
            get { return _suyPkFull; }
            set { this.SetProperty(ref _suyPkFull, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPkFull
        {
            get { return _isChangedBySuyPkFull; }
            set { this.SetProperty(ref _isChangedBySuyPkFull, value); }
        }
        private bool _isChangedBySuyPkFull;


        private string _suyNoCommon = "";
        /// <summary>
        /// 수용가 공통 번호 - <tb_lstsmsuyonggajbon.SuyNo_Common>
        /// </summary>
        public string SuyNoCommon
        {
            get { return _suyNoCommon; }
            set { this.SetProperty(ref _suyNoCommon, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyNoCommon
        {
            get { return _isChangedBySuyNoCommon; }
            set { this.SetProperty(ref _isChangedBySuyNoCommon, value); }
        }
        private bool _isChangedBySuyNoCommon;


        private string _suyMngNo = "";
        /// <summary>
        /// 수용가 관리번호 - <tb_lstsmsuyonggajbon.SuyMngNo>
        /// </summary>
        public string SuyMngNo
        {
            get { return _suyMngNo; }
            set { this.SetProperty(ref _suyMngNo, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyMngNo
        {
            get { return _isChangedBySuyMngNo; }
            set { this.SetProperty(ref _isChangedBySuyMngNo, value); }
        }
        private bool _isChangedBySuyMngNo;

        #endregion # 수용가 번호 ---------------------------------------------------

        #region   # 주소(행정구역, 도로명코드, 상세주소) -------------------------

        // 계량기 중분류 주소
        private int _emdLocGovId;

        /// <summary>
        /// An int, so an absent value reads as 0 rather than null; nothing here tells a real 0
        /// apart from an unset one. The same holds for BEmdLocGovId and BlockId.
        /// </summary>
        public int EmdLocGovId
        {
            get { return _emdLocGovId; }
            set { this.SetProperty(ref _emdLocGovId, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByEmdLocGovId
        {
            get { return _isChangedByEmdLocGovId; }
            set { this.SetProperty(ref _isChangedByEmdLocGovId, value); }
        }
        private bool _isChangedByEmdLocGovId;

        // 계량기 소분류 주소
        private int _bEmdLocGovId;

        public int BEmdLocGovId
        {
            get { return _bEmdLocGovId; }
            set { this.SetProperty(ref _bEmdLocGovId, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBEmdLocGovId
        {
            get { return _isChangedByBEmdLocGovId; }
            set { this.SetProperty(ref _isChangedByBEmdLocGovId, value); }
        }
        private bool _isChangedByBEmdLocGovId;

        /// <summary>
        /// 읍면동코드(=법정동코드10)
        /// </summary>
        private string _emdCode = "";
        /// <summary>
        /// Stored independently of BEmdCode and the LocGovId values; no code in this class derives
        /// one from another.
        /// </summary>
        public string EmdCode
        {
            get { return _emdCode; }
            set { this.SetProperty(ref _emdCode, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByEmdCode
        {
            get { return _isChangedByEmdCode; }
            set { this.SetProperty(ref _isChangedByEmdCode, value); }
        }
        private bool _isChangedByEmdCode;

        /// <summary>
        /// 읍면동코드 (+1씩 증가하며 사용(장래대비) - (GCYEMD_LNM.EMDID).d_yyyyMMdd));
        /// </summary>
        private string _bEmdCode = "";
        public string BEmdCode
        {
            get { return _bEmdCode; }
            set { this.SetProperty(ref _bEmdCode, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBEmdCode
        {
            get { return _isChangedByBEmdCode; }
            set { this.SetProperty(ref _isChangedByBEmdCode, value); }
        }
        private bool _isChangedByBEmdCode;


        /// <summary>
        /// 계량기 대분류 주소 - 블록 Id
        /// </summary>
        private int _blockId;
        public int BlockId
        {
            get { return _blockId; }
            set { this.SetProperty(ref _blockId, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBlockId
        {
            get { return _isChangedByBlockId; }
            set { this.SetProperty(ref _isChangedByBlockId, value); }
        }
        private bool _isChangedByBlockId;


        /// <summary>
        /// 계량기 대분류 주소 - 1(백만 단위) 블럭 번호
        /// </summary>
        private string _block1Code = "";
        /// <summary>
        /// BlockId and the three block-code strings are kept side by side, and nothing here keeps
        /// them consistent with each other.
        /// </summary>
        public string Block1Code
        {
            get { return _block1Code; }
            set { this.SetProperty(ref _block1Code, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBlock1Code
        {
            get { return _isChangedByBlock1Code; }
            set { this.SetProperty(ref _isChangedByBlock1Code, value); }
        }
        private bool _isChangedByBlock1Code;

        /// <summary>
        /// 계량기 대분류 주소 - 2(십만 단위) 블럭 번호
        /// </summary>
        private string _block2Code = "";
        public string Block2Code
        {
            get { return _block2Code; }
            set { this.SetProperty(ref _block2Code, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBlock2Code
        {
            get { return _isChangedByBlock2Code; }
            set { this.SetProperty(ref _isChangedByBlock2Code, value); }
        }
        private bool _isChangedByBlock2Code;

        /// <summary>
        /// 계량기 대분류 주소 - 3 (만 단위) 블럭 번호
        /// </summary>
        private string _block3Code = "";
        public string Block3Code
        {
            get { return _block3Code; }
            set { this.SetProperty(ref _block3Code, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByBlock3Code
        {
            get { return _isChangedByBlock3Code; }
            set { this.SetProperty(ref _isChangedByBlock3Code, value); }
        }
        private bool _isChangedByBlock3Code;

        /// <summary>
        /// 수용가 성명
        /// </summary>
        private string _suyName = "";
        public string SuyName
        {
            get { return _suyName; }
            set { this.SetProperty(ref _suyName, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyName
        {
            get { return _isChangedBySuyName; }
            set { this.SetProperty(ref _isChangedBySuyName, value); }
        }
        private bool _isChangedBySuyName;


        /// <summary>
        /// 수용가 상호
        /// </summary>
        private string _suySangHo = "";
        public string SuySangHo
        {
            get { return _suySangHo; }
            set { this.SetProperty(ref _suySangHo, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuySangHo
        {
            get { return _isChangedBySuySangHo; }
            set { this.SetProperty(ref _isChangedBySuySangHo, value); }
        }
        private bool _isChangedBySuySangHo;


        /// <summary>
        /// 수용가 주소1 : 지번 건물까지, 행정주소(상세주소 제외됨) : 수용가 주소1 : 지번 건물 동, 호수 까지)
        /// </summary>
        private string _suyAddr1 = "";
        public string SuyAddr1
        {
            get { return _suyAddr1; }
            set { this.SetProperty(ref _suyAddr1, value); }
        }

        /// <summary>
        /// 수용가 주소1 복원용
        /// </summary>
        private string _orgSuyAddr1 = "";
        /// <summary>
        /// Nothing in this class copies between SuyAddr1 and this restore copy, so it is only as
        /// current as its last explicit assignment; OrgSuyAddr2 works the same way.
        /// </summary>
        public string OrgSuyAddr1
        {
            get { return _orgSuyAddr1; }
            set { this.SetProperty(ref _orgSuyAddr1, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyAddr1
        {
            get { return _isChangedBySuyAddr1; }
            set { this.SetProperty(ref _isChangedBySuyAddr1, value); }
        }
        private bool _isChangedBySuyAddr1;


        /// <summary>
        /// 수용가 주소2: 도로명주소(건물까지) : 수용가 주소2: 도로명주소(건물 동, 호수까지)
        /// </summary>
        private string _suyAddr2 = "";
        public string SuyAddr2
        {
            get { return _suyAddr2; }
            set { this.SetProperty(ref _suyAddr2, value); }
        }

        /// <summary>
        /// 수용가 주소2 복원용
        /// </summary>
        private string _orgSuyAddr2 = "";
        public string OrgSuyAddr2
        {
            get { return _orgSuyAddr2; }
            set { this.SetProperty(ref _orgSuyAddr2, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyAddr2
        {
            get { return _isChangedBySuyAddr2; }
            set { this.SetProperty(ref _isChangedBySuyAddr2, value); }
        }
        private bool _isChangedBySuyAddr2;


        /// <summary>
        /// 수용가 상세주소 (동 호수 층 등)
        /// </summary>
        private string _suyAddrDetail = "";
        public string SuyAddrDetail
        {
            get { return _suyAddrDetail; }
            set { this.SetProperty(ref _suyAddrDetail, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyAddrDetail
        {
            get { return _isChangedBySuyAddrDetail; }
            set { this.SetProperty(ref _isChangedBySuyAddrDetail, value); }
        }
        private bool _isChangedBySuyAddrDetail;


        // 검색을 위한 블럭 주소 - 등록했을 때만 쓰는 업무 필드
        private int _searchedBlockId;
        /// <summary>
        /// Kept apart from BlockId, so a searched block can differ from the record's own block.
        /// </summary>
        public int SearchedBlockId
        {
            get { return _searchedBlockId; }
            set { this.SetProperty(ref _searchedBlockId, value); }
        }
        private bool _isChangedBySearchedBlockId;
        public bool IsChangedBySearchedBlockId
        {
            get { return _isChangedBySearchedBlockId; }
            set { this.SetProperty(ref _isChangedBySearchedBlockId, value); }
        }

        #endregion # 주소(행정구역, 도로명코드, 상세주소) -------------------------

        #region   # 연락처 ---------------------------------------------------

        private string _suyTelNo = "";
        /// <summary>
        /// 수용가 전화번호 (02-) - <tb_lstsmsuyonggajbon.SuyTelNo>
        /// </summary>
        public string SuyTelNo
        {
            get { return _suyTelNo; }
            set
            {
                // On change, the masked copy is recomputed through ToMaskedPhoneNumber with the
                // arguments 3 and 6. The display field then points at the masked or raw value
                // according to IsPrivateInfoMasked, which keeps the three in step whichever of
                // number and flag is set first.
                if (this.SetProperty(ref _suyTelNo, value))
                {
                    this.SuyTelNoMasked = _suyTelNo.ToMaskedPhoneNumber(3, 6);
                    if (this.IsPrivateInfoMasked)
                        this.SuyTelNoDisplay = this.SuyTelNoMasked;
                    else
                        this.SuyTelNoDisplay = _suyTelNo;
                }
            }
        }

        /// <summary>
        /// Starts null, not empty, and is filled only when SuyTelNo changes. Assigning it directly
        /// does not update SuyTelNoDisplay.
        /// </summary>
        private string _suyTelNoMasked;
        /// <summary>
        /// 수용가 전화번호 마스킹 (02-) - <tb_lstsmsuyonggajbon.SuyTelNo>
        /// </summary>
        public string SuyTelNoMasked
        {
            get { return _suyTelNoMasked; }
            set { this.SetProperty(ref _suyTelNoMasked, value); }
        }

        /// <summary>
        /// Written only by the SuyTelNo and IsPrivateInfoMasked setters. It is null until one of
        /// them assigns it.
        /// </summary>
        private string _suyTelNoDisplay;
        /// <summary>
        /// 수용가 전화번호(UI 표기용)
        /// </summary>
        public string SuyTelNoDisplay
        {
            get { return _suyTelNoDisplay; }
            set { this.SetProperty(ref _suyTelNoDisplay, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyTelNo
        {
            get { return _isChangedBySuyTelNo; }
            set { this.SetProperty(ref _isChangedBySuyTelNo, value); }
        }
        private bool _isChangedBySuyTelNo;


        private string _suyPhoneNo = "";
        /// <summary>
        /// 수용가 휴대전화번호 - <tb_lstsmsuyonggajbon.SuyPhoneNo>
        /// </summary>
        public string SuyPhoneNo
        {
            get { return _suyPhoneNo; }
            set
            {
                // Same scheme as SuyTelNo, with the same masking arguments; the masked and display
                // fields for the mobile number start null in the same way.
                if (this.SetProperty(ref _suyPhoneNo, value))
                {
                    this.SuyPhoneNoMasked = _suyPhoneNo.ToMaskedPhoneNumber(3, 6);
                    if (this.IsPrivateInfoMasked)
                        this.SuyPhoneNoDisplay = this.SuyPhoneNoMasked;
                    else
                        this.SuyPhoneNoDisplay = _suyPhoneNo;
                }
            }
        }

        private string _suyPhoneNoMasked;
        /// <summary>
        /// 수용가 휴대전화번호 마스킹 - <tb_lstsmsuyonggajbon.SuyPhoneNo>
        /// </summary>
        public string SuyPhoneNoMasked
        {
            get { return _suyPhoneNoMasked; }
            set
            {
                this.SetProperty(ref _suyPhoneNoMasked, value);
            }
        }

        private string _suyPhoneNoDisplay;
        /// <summary>
        /// 수용가 휴대전화번호 (UI 표기용)
        /// </summary>
        public string SuyPhoneNoDisplay
        {
            get { return _suyPhoneNoDisplay; }
            set { this.SetProperty(ref _suyPhoneNoDisplay, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedBySuyPhoneNo
        {
            get { return _isChangedBySuyPhoneNo; }
            set { this.SetProperty(ref _isChangedBySuyPhoneNo, value); }
        }
        private bool _isChangedBySuyPhoneNo;

        #endregion # 연락처 ---------------------------------------------------

        #region   # 검침 정보 -------------------------------------------------

        private int _householdCount;
        /// <summary>
        /// 세대 수 - <tb_lstsmsuyonggajbon.HouseholdCount>
        /// </summary>
        public int HouseholdCount
        {
            get { return _householdCount; }
            set { this.SetProperty(ref _householdCount, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByHouseholdCount
        {
            get { return _isChangedByHouseholdCount; }
            set { this.SetProperty(ref _isChangedByHouseholdCount, value); }
        }
        private bool _isChangedByHouseholdCount;


        private string _meteringDay = "";
        /// <summary>
        /// 검침 일자 - <tb_lstsmsuyonggajbon.MeteringDay>
        /// </summary>
        public string MeteringDay
        {
            get { return _meteringDay; }
            set { this.SetProperty(ref _meteringDay, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeteringDay
        {
            get { return _isChangedByMeteringDay; }
            set { this.SetProperty(ref _isChangedByMeteringDay, value); }
        }
        private bool _isChangedByMeteringDay;


        /// <summary>
        /// The value 1 selects the every-month text in MeteringPeriodDisplay. Any other value,
        /// including 0 or a negative number, is shown as a month count with an odd or even
        /// qualifier.
        /// </summary>
        private int _meteringPeriod;
        /// <summary>
        /// 검침 주기 - 1 : 매월, 그 외 : 개월 수 - <tb_lstsmsuyonggajbon.MeteringPeriod>
        /// </summary>
        public int MeteringPeriod
        {
            get { return _meteringPeriod; }
            set { this.SetProperty(ref _meteringPeriod, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeteringPeriod
        {
            get { return _isChangedByMeteringPeriod; }
            set { this.SetProperty(ref _isChangedByMeteringPeriod, value); }
        }
        private bool _isChangedByMeteringPeriod;


        private int _meteringOddEven;
        /// <summary>
        /// 홀짝 월 검침 - 0 : 짝수, 그 외 : 홀수 - <tb_lstsmsuyonggajbon.MeteringOddEven>
        /// </summary>
        public int MeteringOddEven
        {
            get { return _meteringOddEven; }
            set { this.SetProperty(ref _meteringOddEven, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeteringOddEven
        {
            get { return _isChangedByMeteringOddEven; }
            set { this.SetProperty(ref _isChangedByMeteringOddEven, value); }
        }
        private bool _isChangedByMeteringOddEven;


        private string _meteringPeriodDisplay;
        /// <summary>
        /// 검침 주기 표시 문자열
        /// </summary>
        public string MeteringPeriodDisplay
        {
            // Recomputed on every read and written back into the field, so a value given to the
            // setter lasts only until the next read. MeteringPeriod 3 with MeteringOddEven 0
            // yields "3 월 (" plus the even-month text plus ")", while MeteringPeriod 1 ignores
            // MeteringOddEven. Neither MeteringPeriod nor MeteringOddEven raises a notification
            // for this property.
            get
            {
                if (this.MeteringPeriod == 1)
                {
                    this._meteringPeriodDisplay = Res.common_MeterByEveryMonth;
                }
                else
                {
                    // Only an exact 0 picks the even-month text; 1, 2 or -1 all pick the odd-month
                    // text.
                    var oddEvenMonth = this.MeteringOddEven == 0 ? Res.common_MeterByEvenMonth : Res.common_MeterByOddMonth;
                    this._meteringPeriodDisplay = $"{this.MeteringPeriod} 월 ({oddEvenMonth})";
                }

                return this._meteringPeriodDisplay;
            }
            set { this.SetProperty(ref _meteringPeriodDisplay, value); }
        }

        /// <summary>
        /// The id and MeterManCode are stored separately; nothing here checks that they name the
        /// same person.
        /// </summary>
        private int _meterManId;
        /// <summary>
        /// 검침원 - 일련번호 - <tb_lstsmsuyonggajbon.MeterManId>
        /// </summary>
        public int MeterManId
        {
            get { return _meterManId; }
            set { this.SetProperty(ref _meterManId, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeterManId
        {
            get { return _isChangedByMeterManId; }
            set { this.SetProperty(ref _isChangedByMeterManId, value); }
        }
        private bool _isChangedByMeterManId;


        private string _meterManCode = "";
        /// <summary>
        /// 검침원 - 코드 - <tb_lstsmsuyonggajbon.MeterManCode>
        /// </summary>
        public string MeterManCode
        {
            get { return _meterManCode; }
            set { this.SetProperty(ref _meterManCode, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeterManCode
        {
            get { return _isChangedByMeterManCode; }
            set { this.SetProperty(ref _isChangedByMeterManCode, value); }
        }
        private bool _isChangedByMeterManCode;

        // 원격장치 설치일자
        private DateTime _remoteUnitInstallDate;
        public DateTime RemoteUnitInstallDate
        {
            get { return _remoteUnitInstallDate; }
            set
            {
                // A change also notifies IsRemoteUnitTransferAndInstallDateEqual, which is
                // computed on read from both dates. The transfer-date setter does the same, so a
                // change to either date refreshes bindings to the comparison.
                if (this.SetProperty(ref _remoteUnitInstallDate, value))
                {
                    this.OnPropertyChanged(nameof(this.IsRemoteUnitTransferAndInstallDateEqual));
                }
            }
        }
        private bool _isChangedByRemoteUnitInstallDate;
        public bool IsChangedByRemoteUnitInstallDate
        {
            get { return _isChangedByRemoteUnitInstallDate; }
            set { this.SetProperty(ref _isChangedByRemoteUnitInstallDate, value); }
        }

        // 원격장치 이전일자
        private DateTime _remoteUnitTransferDate;
        public DateTime RemoteUnitTransferDate
        {
            get { return _remoteUnitTransferDate; }
            set
            {
                if (this.SetProperty(ref _remoteUnitTransferDate, value))
                {
                    this.OnPropertyChanged(nameof(this.IsRemoteUnitTransferAndInstallDateEqual));
                }
            }
        }
        private bool _isChangedByRemoteUnitTransferDate;
        public bool IsChangedByRemoteUnitTransferDate
        {
            get { return _isChangedByRemoteUnitTransferDate; }
            set { this.SetProperty(ref _isChangedByRemoteUnitTransferDate, value); }
        }

        private bool _isRemoteUnitTransferAndInstallDateEqual = true;
        public bool IsRemoteUnitTransferAndInstallDateEqual
        {
            // DateTime equality compares ticks only, so the two dates must match to the tick, time
            // of day included, and their Kind is ignored. Both start at DateTime.MinValue, so a
            // fresh instance reads as equal, which matches the field's initial true.
            get { return this._isRemoteUnitTransferAndInstallDateEqual = this.RemoteUnitTransferDate == this.RemoteUnitInstallDate; }
        }


        /// <summary>
        /// Unlike LastMeterDate, a change here triggers no validity grading.
        /// </summary>
        private DateTime _lastReceiveDate;
        /// <summary>
        /// 검침일자
        /// </summary>
        public DateTime LastReceiveDate
        {
            get { return _lastReceiveDate; }
            set { this.SetProperty(ref _lastReceiveDate, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByLastReceiveDate
        {
            get { return _isChangedByLastReceiveDate; }
            set { this.SetProperty(ref _isChangedByLastReceiveDate, value); }
        }
        private bool _isChangedByLastReceiveDate;


        private DateTime _lastMeterDate;
        /// <summary>
        /// 최종검침일자
        /// </summary>
        public DateTime LastMeterDate
        {
            get { return _lastMeterDate; }
            set
            {
                // The grading runs once, when the date changes, against the local DateTime.Today
                // of that moment; it is not re-evaluated as days pass. With T as today's midnight,
                // T minus seven days at 00:00 or earlier gives true. T minus seven days at 00:01
                // and T minus one second both give false.
                if (this.SetProperty(ref _lastMeterDate, value))
                {
                    var today = DateTime.Today;
                    var limitDays = today.AddDays( -7 );

                    // Today's midnight is included, so a reading taken earlier today yields null
                    // rather than normal.
                    if (_lastMeterDate >= today)  // 오늘 이후 검침일로는 세팅될 수 없음.
                    {
                        this.IsLastReceiveMeterDateValueAbnormal = null;
                    }
                    else if (_lastMeterDate <= limitDays)  // 7D 이전이면 오류 상태.
                    {
                        // The boundary is inclusive: exactly seven days before today's midnight
                        // already counts as abnormal.
                        this.IsLastReceiveMeterDateValueAbnormal = true;
                    }
                    else if (_lastMeterDate < today && _lastMeterDate > limitDays)  // 오늘 ~ 7D 이내면 정상
                    {
                        this.IsLastReceiveMeterDateValueAbnormal = false;
                    }
                    else
                    {
                        this.IsLastReceiveMeterDateValueAbnormal = null;
                    }

                }
            }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByLastMeterDate
        {
            get { return _isChangedByLastMeterDate; }
            set { this.SetProperty(ref _isChangedByLastMeterDate, value); }
        }
        private bool _isChangedByLastMeterDate;


        /// <summary>
        /// Nullable, so null and 0 remain different values for the last reading.
        /// </summary>
        private double? _lastMeterValue;
        /// <summary>
        /// 최종 수용가 검침값
        /// </summary>
        public double? LastMeterValue
        {
            get { return _lastMeterValue; }
            set { this.SetProperty(ref _lastMeterValue, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByLastMeterValue
        {
            get { return _isChangedByLastMeterValue; }
            set { this.SetProperty(ref _isChangedByLastMeterValue, value); }
        }
        private bool _isChangedByLastMeterValue;


        /// <summary>
        /// Three states: null when the date is today or later, or when no date has been graded yet;
        /// true when the date is seven or more days before today; false when it falls in between.
        /// In this class, only the LastMeterDate setter writes it.
        /// </summary>
        private bool? _isLastReceiveMeterDateValueAbnormal;
        /// <summary>
        /// 최종 수용가 검침일자(= LastMeterDate) 유효 여부(7일 이내이길 기준)
        /// </summary>
        public bool? IsLastReceiveMeterDateValueAbnormal
        {
            get { return this._isLastReceiveMeterDateValueAbnormal; }
            set { this.SetProperty(ref this._isLastReceiveMeterDateValueAbnormal, value); }
        }

        #endregion # 검침 정보 -------------------------------------------------

        #region   # 최근이력 관련 --------------------------------------------------

        /// <summary>
        /// 정비, 교체 이력 중 가장 최근 이력의 고유키
        /// </summary>
        private string _recentMaintenanceKey = "";
        /// <summary>
        /// 정비, 교체 이력 중 가장 최근 이력의 고유키
        /// </summary>
        public string RecentMaintenanceKey
        {
            // The recent-history keys in this region are plain strings that start empty; none is
            // parsed or cross-checked here.
            get { return this._recentMaintenanceKey; }
            set { this.SetProperty(ref this._recentMaintenanceKey, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByRecentMaintenanceKey
        {
            get { return this._isChangedByRecentMaintenanceKey; }
            set { this.SetProperty(ref this._isChangedByRecentMaintenanceKey, value); }
        }
        private bool _isChangedByRecentMaintenanceKey;


        /// <summary>
        /// 원격 기기 최근 작업 이력 - 고유키
        /// </summary>
        private string _recentRemoteUnitJobKey = "";
        /// <summary>
        /// 원격 기기 최근 작업 이력 - 고유키
        /// </summary>
        public string RecentRemoteUnitJobKey
        {
            get { return this._recentRemoteUnitJobKey; }
            set { this.SetProperty(ref this._recentRemoteUnitJobKey, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByRecentRemoteUnitJobKey
        {
            get { return this._isChangedByRecentRemoteUnitJobKey; }
            set { this.SetProperty(ref this._isChangedByRecentRemoteUnitJobKey, value); }
        }
        private bool _isChangedByRecentRemoteUnitJobKey;


        /// <summary>
        /// 계량기 최근 작업 이력 - 고유키
        /// </summary>
        private string _recentMeterJobKey = "";
        /// <summary>
        /// 계량기 최근 작업 이력 - 고유키
        /// </summary>
        public string RecentMeterJobKey
        {
            get { return this._recentMeterJobKey; }
            set { this.SetProperty(ref this._recentMeterJobKey, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByRecentMeterJobKey
        {
            get { return this._isChangedByRecentMeterJobKey; }
            set { this.SetProperty(ref this._isChangedByRecentMeterJobKey, value); }
        }
        private bool _isChangedByRecentMeterJobKey;


        /// <summary>
        /// 수용가 특이사항 내용 : 고유키
        /// </summary>
        private string _recentSuyonggaNoteKey = "";
        /// <summary>
        /// 수용가 특이사항 내용 : 고유키
        /// </summary>
        public string RecentSuyonggaNoteKey
        {
            get { return this._recentSuyonggaNoteKey; }
            set { this.SetProperty(ref this._recentSuyonggaNoteKey, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByRecentSuyonggaNoteKey
        {
            get { return this._isChangedByRecentSuyonggaNoteKey; }
            set { this.SetProperty(ref this._isChangedByRecentSuyonggaNoteKey, value); }
        }
        private bool _isChangedByRecentSuyonggaNoteKey;

        /// <summary>
        /// 계량기 시리얼 번호(해시 키) - 기기 최근 작업 기준
        /// </summary>
        private string _meterUnitKey = "";
        /// <summary>
        /// 계량기 시리얼 번호(해시 키) - 기기 최근 작업 기준
        /// </summary>
        public string MeterUnitKey
        {
            get { return this._meterUnitKey; }
            set { this.SetProperty(ref this._meterUnitKey, value); }
        }

        // 등록 관련 업무 필드
        public bool IsChangedByMeterUnitKey
        {
            get { return this._isChangedByMeterUnitKey; }
            set { this.SetProperty(ref this._isChangedByMeterUnitKey, value); }
        }
        private bool _isChangedByMeterUnitKey;


        /// <summary>
        /// 원격 장치 시리얼 번호(해시 키) - 기기 최근 작업 기준
        /// </summary>
        private string _remoteUnitKey = "";
        /// <summary>
        /// 원격 장치 시리얼 번호(해시 키) - 기기 최근 작업 기준
        /// </summary>
        public string RemoteUnitKey
        {
            get { return this._remoteUnitKey; }
            set { this.SetProperty(ref this._remoteUnitKey, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByRemoteUnitKey
        {
            get { return this._isChangedByRemoteUnitKey; }
            set { this.SetProperty(ref this._isChangedByRemoteUnitKey, value); }
        }
        private bool _isChangedByRemoteUnitKey;

        /// <summary>
        /// 비고
        /// </summary>
        private string _note;
        /// <summary>
        /// 비고
        /// </summary>
        public string Note
        {
            get { return this._note; }
            set { this.SetProperty(ref this._note, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        private bool _isChangedByNote;
        public bool IsChangedByNote
        {
            get { return this._isChangedByNote; }
            set { this.SetProperty(ref this._isChangedByNote, value); }
        }

        /// <summary>
        /// 수용가 특이사항 내용
        /// </summary>
        private SuyonggaMemoDtoViewModel _suyonggaMemo;
        /// <summary>
        /// 수용가 특이사항 내용
        /// </summary> 
        public SuyonggaMemoDtoViewModel SuyonggaMemo
        {
            // Created by the constructor with this instance as parent, replaced in DeepCopy with a
            // re-parented copy, and disposed and nulled in Dispose. SuyPkMain changes are mirrored
            // into it.
            get { return _suyonggaMemo; }
            set { this.SetProperty(ref _suyonggaMemo, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        private bool _isChangedBySuyonggaMemo;
        public bool IsChangedBySuyonggaMemo
        {
            get { return _isChangedBySuyonggaMemo; }
            set { this.SetProperty(ref _isChangedBySuyonggaMemo, value); }
        }

        /// <summary>
        /// Starts null, because the constructor does not create it as it does SuyonggaMemo.
        /// DeepCopy and Dispose still treat it the same way, using null-conditional calls.
        /// </summary>
        private SuyonggaMemoDtoViewModel _suyonggaMemoAsHistory;
        public SuyonggaMemoDtoViewModel SuyonggaMemoAsHistory
        {
            get { return _suyonggaMemoAsHistory; }
            set { this.SetProperty(ref _suyonggaMemoAsHistory, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        private bool _isChangedBySuyonggaMemoAsHistory;
        public bool IsChangedBySuyonggaMemoAsHistory
        {
            get { return _isChangedBySuyonggaMemoAsHistory; }
            set { this.SetProperty(ref _isChangedBySuyonggaMemoAsHistory, value); }
        }
        /// <summary>
        /// Also starts null and has no IsChangedBy companion. It is copied, re-parented and
        /// disposed alongside the other two memos.
        /// </summary>
        private SuyonggaMemoDtoViewModel _suyonggaMemoEdit;
        public SuyonggaMemoDtoViewModel SuyonggaMemoEdit
        {
            get { return _suyonggaMemoEdit; }
            set { this.SetProperty(ref _suyonggaMemoEdit, value); }
        }

        #endregion # 최근이력 관련 --------------------------------------------------

        #region   # 수용가 UPDATE SKIP 관련 ---------------------------------------

        /// <summary>
        /// 검침주기 정보
        /// </summary>
        private GumchimPeriod _meterPeriod = default;
        /// <summary>
        /// 검침주기 정보
        /// </summary>
        public GumchimPeriod MeterPeriod
        {
            // Separate from MeteringPeriod and MeteringOddEven; MeteringPeriodDisplay reads only
            // those two, not this value.
            get { return _meterPeriod; }
            set { this.SetProperty(ref _meterPeriod, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        private bool _isChangedByMeterPeriod;
        public bool IsChangedByMeterPeriod
        {
            get { return _isChangedByMeterPeriod; }
            set { this.SetProperty(ref _isChangedByMeterPeriod, value); }
        }

        /// <summary>
        /// 수용가 업데이트 해제 기한 (yyyyMMddHHmmss)
        /// </summary>
        private string _updateSkipReleaseDt = null;
        /// <summary>
        /// 수용가 업데이트 해제 기한 (yyyyMMddHHmmss)
        /// </summary>
        public string UpdateSkipReleaseDt
        {
            get { return _updateSkipReleaseDt; }
            set { this.SetProperty(ref _updateSkipReleaseDt, value); }
        }
        public string ConvertUpdateSkipReleaseDt
        {
            // A null or empty value gives an empty string. Text that parses exactly as
            // yyyyMMddHHmmss is reformatted with hyphens, a space and a colon, and the seconds are
            // dropped. Any other text, such as a 12-digit value, is returned unchanged. The null
            // provider means the current culture is used, and the colon in the output format is
            // that culture's time separator. No notification is raised here when
            // UpdateSkipReleaseDt changes.
            get
            {
                if (!string.IsNullOrEmpty(this.UpdateSkipReleaseDt))
                {
                    if (DateTime.TryParseExact(this.UpdateSkipReleaseDt, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out DateTime _dt))
                        return _dt.ToString("yyyy-MM-dd HH:mm");
                    else
                        return this.UpdateSkipReleaseDt;
                }

                return string.Empty;
            }
        }
        private bool _isChangedByUpdateSkipReleaseDt;
        public bool IsChangedByUpdateSkipReleaseDt
        {
            get { return _isChangedByUpdateSkipReleaseDt; }
            set { this.SetProperty(ref _isChangedByUpdateSkipReleaseDt, value); }
        }

        /// <summary>
        /// 수용가 업데이트 SKIP 여부
        /// </summary>
        private bool _isUpdSkip = false;
        /// <summary>
        /// 수용가 업데이트 SKIP 여부
        /// </summary>
        public bool IsUpdSkip
        {
            // Independent of UpdateSkipReleaseDt; nothing in this class clears this flag when the
            // release time has passed.
            get { return _isUpdSkip; }
            set { this.SetProperty(ref _isUpdSkip, value); }
        }
        private bool _isChangedByIsUpdSkip;
        public bool IsChangedByIsUpdSkip
        {
            get { return _isChangedByIsUpdSkip; }
            set { this.SetProperty(ref _isChangedByIsUpdSkip, value); }
        }

        /// <summary>
        /// 과세여부 Skip 여부
        /// </summary>
        private bool _isTaxSkip = false;
        /// <summary>
        /// 과세여부 Skip 여부
        /// </summary>
        public bool IsTaxSkip
        {
            // Stored only, with no link to IsUpdSkip.
            get { return _isTaxSkip; }
            set { this.SetProperty(ref _isTaxSkip, value); }
        }
        private bool _isChangedByIsTaxSkip;
        public bool IsChangedByIsTaxSkip
        {
            get { return _isChangedByIsTaxSkip; }
            set { this.SetProperty(ref _isChangedByIsTaxSkip, value); }
        }


        #endregion # 수용가 UPDATE SKIP 관련 ---------------------------------------

        # region   # 계량기 협력사 세팅 ------------------------------------------
        /// <summary>
        /// 계량기 협력사 ID
        /// </summary>
        private int _meterAsCompanyId;
        public int MeterAsCompanyId
        {
            get { return _meterAsCompanyId; }
            set { this.SetProperty(ref _meterAsCompanyId, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeterAsCompanyId
        {
            get { return _isChangedByMeterAsCompanyId; }
            set { this.SetProperty(ref _isChangedByMeterAsCompanyId, value); }
        }
        private bool _isChangedByMeterAsCompanyId;


        /// <summary>
        /// 계량기 협력사 명
        /// </summary>
        private string _meterAsCompanyName = null;
        /// <summary>
        /// Starts null, unlike most string fields here, which start empty.
        /// </summary>
        public string MeterAsCompanyName
        {
            get { return _meterAsCompanyName; }
            set { this.SetProperty(ref _meterAsCompanyName, value); }
        }

        // 등록했을 때만 쓰는 업무 필드
        public bool IsChangedByMeterAsCompanyName
        {
            get { return _isChangedByMeterAsCompanyName; }
            set { this.SetProperty(ref _isChangedByMeterAsCompanyName, value); }
        }
        private bool _isChangedByMeterAsCompanyName;

        #endregion # 계량기 협력사 세팅 ------------------------------------------


        #region   # 기타 필드 -------------------------------------------------

        /// <summary>
        /// 수용가 계량기 관련 임시 적용 계량기 여부
        /// </summary>
        private bool _isTemp;
        /// <summary>
        /// Setting this does not change which number is shown. SuyonggaNumberTemp and
        /// SuyonggaNumberInputTemp are separate fields that nothing here relates to SuyonggaNumber.
        /// </summary>
        public bool IsTemp
        {
            get { return _isTemp; }
            set
            {
                this.SetProperty(ref _isTemp, value);
            }
        }
        // 등록했을 때만 쓰는 업무 필드
        private bool _isChangedByIsTemp;
        public bool IsChangedByIsTemp
        {
            get { return _isChangedByIsTemp; }
            set { this.SetProperty(ref _isChangedByIsTemp, value); }
        }


        /// <summary>
        /// 임시 계량기 설치 시 표시하기 위한 대체 수용가 번호
        /// </summary>
        private string _suyonggaNumberTemp;
        public string SuyonggaNumberTemp
        {
            get { return _suyonggaNumberTemp; }
            set
            {
                this.SetProperty(ref _suyonggaNumberTemp, value);
            }
        }
        private bool _isChangedBySuyonggaNumberTemp;
        public bool IsChangedBySuyonggaNumberTemp
        {
            get { return _isChangedBySuyonggaNumberTemp; }
            set { this.SetProperty(ref _isChangedBySuyonggaNumberTemp, value); }
        }

        /// <summary>
        /// 임시 계량기 설치 시 표시하기 위한 대체 수용가 번호 (정보 입력용)
        /// </summary>
        private string _suyonggaNumberInputTemp;
        /// <summary>
        /// Unlike SuyonggaNumberTemp, this has no IsChangedBy companion.
        /// </summary>
        public string SuyonggaNumberInputTemp
        {
            get { return _suyonggaNumberInputTemp; }
            set { this.SetProperty(ref _suyonggaNumberInputTemp, value); }
        }

        #endregion # 기타 필드 -------------------------------------------------

        #region   # 수용가 상세 정보 UI 타이틀 필드 -----------------------------

        /// <summary>
        /// Each label field reads its resource once, when the instance is constructed. Any later
        /// change in what Res returns reaches these labels only when they are reassigned, and the
        /// CustomerSite setter reassigns some of them per site.
        /// </summary>
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        /// <summary>
        /// 수용가 이름 UI 표시 텍스트
        /// </summary>
        public string SuyonggaNameTitle
        {
            get { return _suyonggaNameTitle; }
            set { this.SetProperty(ref _suyonggaNameTitle, value); }
        }

        /// <summary>
        /// Only the 인천 and default cases reassign this, and both set it back to its initial
        /// resource text.
        /// </summary>
        private string _customerNumberTitle = Res.common_CustomerNumber;
        /// <summary>
        /// 고객번호 UI 표시 텍스트
        /// </summary>
        public string CustomerNumberTitle
        {
            get { return _customerNumberTitle; }
            set { this.SetProperty(ref _customerNumberTitle, value); }
        }

        /// <summary>
        /// Every CustomerSite branch writes this and the meter-unit-number, meter-unit-type,
        /// meter-category and faucet-status titles. Their initial values therefore show only until
        /// a site is first assigned.
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        /// <summary>
        /// 수용가 관리번호 UI 표시 텍스트
        /// </summary>
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set { this.SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }

        /// <summary>
        /// The CustomerSite switch does not touch this label or any label further below except
        /// those five. They keep their constructor-time text unless assigned directly.
        /// </summary>
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        /// <summary>
        /// 수용가 물건번호 UI 표시 텍스트
        /// </summary>
        public string SuyonggaThingNumberTitle
        {
            get { return _suyonggaThingNumberTitle; }
            set { this.SetProperty(ref _suyonggaThingNumberTitle, value); }
        }

        private string _siGunGuTitle = Res.common_SiGunGu;
        /// <summary>
        /// 시/군/구 UI 표시 텍스트
        /// </summary>
        public string SiGunGuTitle
        {
            get { return _siGunGuTitle; }
            set { this.SetProperty(ref _siGunGuTitle, value); }
        }

        private string _addressTitle = Res.common_Address;
        /// <summary>
        /// 수용가 주소 UI 표시 텍스트
        /// </summary>
        public string AddressTitle
        {
            get { return _addressTitle; }
            set { this.SetProperty(ref _addressTitle, value); }
        }

        private string _addressTitleByAddress = Res.common_AddressByAddress;
        /// <summary>
        /// 수용가 지번 주소 UI 표시 텍스트
        /// </summary>
        public string AddressTitleByAddress
        {
            get { return _addressTitleByAddress; }
            set { this.SetProperty(ref _addressTitleByAddress, value); }
        }

        private string _addressTitleByRoadName = Res.common_AddressByRoadName;
        /// <summary>
        /// 수용가 도로명주소 UI 표시 텍스트
        /// </summary>
        public string AddressTitleByRoadName
        {
            get { return _addressTitleByRoadName; }
            set { this.SetProperty(ref _addressTitleByRoadName, value); }
        }

        private string _meterManTitle = Res.common_MeterMan;
        /// <summary>
        /// 검침인 UI 표시 텍스트
        /// </summary>
        public string MeterManTitle
        {
            get { return _meterManTitle; }
            set { this.SetProperty(ref _meterManTitle, value); }
        }

        private string _projectNameTitle = Res.common_Project;
        /// <summary>
        /// 프로젝트 명 UI 표시 텍스트
        /// </summary>
        public string ProjectNameTitle
        {
            get { return _projectNameTitle; }
            set { this.SetProperty(ref _projectNameTitle, value); }
        }

        private string _companyTitle = Res.common_CompanyName;
        /// <summary>
        /// 업무 대행사 UI 표시 텍스트
        /// </summary>
        public string CompanyTitle
        {
            get { return _companyTitle; }
            set { this.SetProperty(ref _companyTitle, value); }
        }

        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        /// <summary>
        /// 제조사(계량기) || 제조사(원격 장치) UI 표시 텍스트
        /// </summary>
        public string ManufacturerCompanyTitle
        {
            get { return _manufacturerCompanyTitle; }
            set { this.SetProperty(ref _manufacturerCompanyTitle, value); }
        }

        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        /// <summary>
        /// 계량기 시리얼 넘버 UI 표시 텍스트
        /// </summary>
        public string MeterUnitNumberTitle
        {
            get { return _meterUnitNumberTitle; }
            set { this.SetProperty(ref _meterUnitNumberTitle, value); }
        }

        private string _caliberTypeTitle = Res.common_Caliber;
        /// <summary>
        /// 계량기 구경 UI 표시 텍스트
        /// </summary>
        public string CaliberTypeTitle
        {
            get { return _caliberTypeTitle; }
            set { this.SetProperty(ref _caliberTypeTitle, value); }
        }

        /// <summary>
        /// Its initial MeterUnitType text is replaced by Type or Type2 on every site change.
        /// </summary>
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        /// <summary>
        /// 계량기 형식 UI 표시 텍스트
        /// </summary>
        public string MeterUnitTypeTitle
        {
            get { return _meterUnitTypeTitle; }
            set { this.SetProperty(ref _meterUnitTypeTitle, value); }
        }

        private string _meterCategoryTitle = Res.common_Classification;
        /// <summary>
        /// 계량기 분류 UI 표기 텍스트
        /// </summary>
        public string MeterCategoryTitle
        {
            get { return _meterCategoryTitle; }
            set { this.SetProperty(ref _meterCategoryTitle, value); }
        }

        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        /// <summary>
        /// 계량기 교체일시 UI 표시 텍스트
        /// </summary>
        public string MeterUnitReplaceDateTitle
        {
            get { return _meterUnitReplaceDateTitle; }
            set { this.SetProperty(ref _meterUnitReplaceDateTitle, value); }
        }

        /// <summary>
        /// The initial text is the control-code label; only the 인천 and default cases switch it to
        /// the faucet-status label.
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode;
        /// <summary>
        /// 수전상태 UI 표시 텍스트
        /// </summary>
        public string FaucetStatusTitle
        {
            get { return _faucetStatusTitle; }
            set { this.SetProperty(ref _faucetStatusTitle, value); }
        }

        private string _businessSectorTitle = Res.common_BusinessSector;
        /// <summary>
        /// 업태 UI 표시 텍스트
        /// </summary>
        public string BusinessSectorTitle
        {
            get { return _businessSectorTitle; }
            set { this.SetProperty(ref _businessSectorTitle, value); }
        }

        /// <summary>
        /// A literal rather than a resource, so it is the same text whatever Res would return.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        /// <summary>
        /// 원격장치고유번호 UI 표시 텍스트
        /// </summary>
        public string RemoteUnitUniqueIdTitle
        {
            get { return _remoteUnitUniqueIdTitle; }
            set { this.SetProperty(ref _remoteUnitUniqueIdTitle, value); }
        }

        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        /// <summary>
        /// 원격장치 형식 UI 표시 텍스트
        /// </summary>
        public string RemoteUnitTypeTitle
        {
            get { return _remoteUnitTypeTitle; }
            set { this.SetProperty(ref _remoteUnitTypeTitle, value); }
        }

        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        /// <summary>
        /// 원격장치 설치일시 UI 표시 텍스트
        /// </summary>
        public string RemoteUnitInstallDateTitle
        {
            get { return _remoteUnitInstallDateTitle; }
            set { this.SetProperty(ref _remoteUnitInstallDateTitle, value); }
        }

        private string _commTypeTitle = Res.common_CommunicationType;
        /// <summary>
        /// 통신방식 UI 표시 텍스트
        /// </summary>
        public string CommTypeTitle
        {
            get { return _commTypeTitle; }
            set { this.SetProperty(ref _commTypeTitle, value); }
        }


        private string _buildStatusTitle = Res.common_BuildStatus;
        /// <summary>
        /// 건축물 UI 표시 텍스트
        /// </summary>
        public string BuildStatusTitle
        {
            get { return _buildStatusTitle; }
            set { this.SetProperty(ref _buildStatusTitle, value); }
        }


        private string _blockTitle = Res.common_Block;
        /// <summary>
        /// 블록 UI 표시 텍스트
        /// </summary>
        public string BlockTitle
        {
            get { return _blockTitle; }
            set { this.SetProperty(ref _blockTitle, value); }
        }


        private BuildStatus _buildStatus;
        /// <summary>
        /// 건축물 있음/없음
        /// </summary>
        public BuildStatus BuildStatus
        {
            get { return _buildStatus; }
            set { this.SetProperty(ref _buildStatus, value); }
        }
        private bool _isChangedByBuildStatus;
        public bool IsChangedByBuildStatus
        {
            get { return _isChangedByBuildStatus; }
            set { this.SetProperty(ref _isChangedByBuildStatus, value); }
        }

        #endregion # 수용가 상세 정보 UI 타이틀 필드 -----------------------------

        #region   # 북마크 관련 -----------------------------------------------

        /// <summary>
        /// Owned by this instance: Dispose disposes it, and DeepCopy writes this field directly so
        /// that the setter below is bypassed.
        /// </summary>
        private BookMarkGroupViewModel _bookMarkGroup;
        /// <summary>
        /// 북마크 그룹 정보
        /// </summary>
        public BookMarkGroupViewModel BookMarkGroup
        {
            get { return _bookMarkGroup; }
            set
            {
                // A non-null group copies its user id, group id and name and marks the record
                // bookmarked. Clearing the group only resets IsBookmarked and BookMarkStat and
                // returns early, so the last UserSeqenceID, BookmarkGroupID and BookmarkGroupName
                // remain in place. Dispose passes through this null path when it clears the
                // property.
                if (this.SetProperty(ref this._bookMarkGroup, value))
                {
                    if (this._bookMarkGroup == null)
                    {
                        this.IsBookmarked = false;
                        // Also assigned explicitly, because IsBookmarked updates BookMarkStat only
                        // when its own value changes. An already-false flag next to a stale YES
                        // status would otherwise stay YES.
                        this.BookMarkStat = BookMarkStatus.NO;
                        return;
                    }

                    this.UserSeqenceID = this._bookMarkGroup.UserSeqenceID;
                    this.IsBookmarked = true;
                    this.BookMarkStat = BookMarkStatus.YES;
                    this.BookmarkGroupID = this._bookMarkGroup.BookmarkGroupID;
                    this.BookmarkGroupName = this._bookMarkGroup.BookmarkGroupName;
                }
            }
        }
        public bool IsChangedByBookMarkGroup
        {
            get { return this._isChangedByBookMarkGroup; }
            set { this.SetProperty(ref this._isChangedByBookMarkGroup, value); }
        }
        private bool _isChangedByBookMarkGroup;



        /// <summary>
        /// 사용자 일련번호
        /// </summary>
        private int _userSeqenceID;
        /// <summary>
        /// 사용자 일련번호
        /// </summary>
        public int UserSeqenceID
        {
            // Written from the group by the BookMarkGroup setter and by UpdateBookMarkGroupInfo.
            get { return _userSeqenceID; }
            set { SetProperty(ref _userSeqenceID, value); }
        }

        /// <summary>
        /// 북마크 ID
        /// </summary>
        private string _bookmarkID;
        /// <summary>
        /// 북마크 ID
        /// </summary>
        public string BookmarkID
        {
            // No code in this class writes it; neither bookmark-group path fills it.
            get { return _bookmarkID; }
            set { SetProperty(ref _bookmarkID, value); }
        }

        /// <summary>
        /// 북마크 설정 여부
        /// </summary>
        private bool _isBookmarked;
        /// <summary>
        /// 북마크 설정 여부
        /// </summary>
        public bool IsBookmarked
        {
            get { return _isBookmarked; }
            set
            {
                // Keeps BookMarkStat in step on change, true giving YES and false giving NO.
                // Setting BookMarkStat directly does not flow back into this flag.
                if (this.SetProperty(ref _isBookmarked, value))
                {
                    this.BookMarkStat = _isBookmarked ? BookMarkStatus.YES : BookMarkStatus.NO;
                }

            }
        }

        /// <summary>
        /// Starts at NO, which matches IsBookmarked's default of false.
        /// </summary>
        private BookMarkStatus _bookMarkStat = BookMarkStatus.NO;
        /// <summary>
        /// 북마크 설정/해제 상태
        /// </summary>
        public BookMarkStatus BookMarkStat
        {
            get { return _bookMarkStat; }
            set { this.SetProperty(ref _bookMarkStat, value); }
        }

        /// <summary>
        /// 북마크명 (실제 이름과 다른 경우) - (대부분은 실제 이름과 같다)
        /// </summary>
        private string _displayName;
        /// <summary>
        /// 북마크명 (실제 이름과 다른 경우) - (대부분은 실제 이름과 같다)
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }

        /// <summary>
        /// 북마크 형태
        /// </summary>
        private string _bookmarkType;
        /// <summary>
        /// 북마크 형태
        /// </summary>
        public string BookmarkType
        {
            get { return _bookmarkType; }
            set { SetProperty(ref _bookmarkType, value); }
        }

        /// <summary>
        /// 북마크 설명
        /// </summary>
        private string _bookmarkDesc;
        /// <summary>
        /// 북마크 설명
        /// </summary>
        public string BookmarkDesc
        {
            get { return _bookmarkDesc; }
            set { SetProperty(ref _bookmarkDesc, value); }
        }

        /// <summary>
        /// 추가 메모 (500 bytes)
        /// </summary>
        private string _bookmarkMemo;
        /// <summary>
        /// 추가 메모 (500 bytes)
        /// </summary>
        public string BookmarkMemo
        {
            get { return _bookmarkMemo; }
            set { SetProperty(ref _bookmarkMemo, value); }
        }

        /// <summary>
        /// 북마크 그룹 ID
        /// </summary>
        private int _bookmarkGroupID;
        /// <summary>
        /// 북마크 그룹 ID
        /// </summary>
        public int BookmarkGroupID
        {
            get { return _bookmarkGroupID; }
            set { SetProperty(ref _bookmarkGroupID, value); }
        }

        /// <summary>
        /// 북마크 그룹명
        /// </summary>
        private string _bookmarkGroupName;
        /// <summary>
        /// 북마크 그룹명
        /// </summary>
        public string BookmarkGroupName
        {
            get { return _bookmarkGroupName; }
            set { SetProperty(ref _bookmarkGroupName, value); }
        }


        /// <summary>
        /// UI 표시용 선택 여부
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// UI 표시용 선택 여부
        /// </summary>
        public bool IsChecked
        {
            // Independent of IsBookmarked and BookMarkStat; no setter here links them.
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }

        /// <summary>
        /// 북마크 설정 검색 키워드
        /// </summary>
        private string _bookmarkSearchKeyword;
        /// <summary>
        /// 북마크 설정 검색 키워드
        /// </summary>
        public string BookmarkSearchKeyword
        {
            get { return _bookmarkSearchKeyword; }
            set { SetProperty(ref _bookmarkSearchKeyword, value); }
        }

        #endregion # 북마크 관련 -----------------------------------------------

        #endregion   ## 프로퍼티 ---------------------------------------------------

        #region   ## 메서드 -----------------------------------------------------

        /// <summary>
        /// Passes on the caller name received here, so the base sees the original caller rather
        /// than the name of this override that CallerMemberName would supply.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task unchanged and adds no loading of its own; the caller name is
        /// forwarded for the same reason as above.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Calls Dispose() before base.Destroyed(), so this instance's own cleanup runs ahead of
        /// the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Children are disposed and cleared only on the disposing path and only while
        /// disposedValue is false, but base.Dispose runs in every case. Setting BookMarkGroup to
        /// null goes through its setter, so a disposed instance reads IsBookmarked false and
        /// BookMarkStat NO.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // The null-conditional calls cover children that were never created, such as
                    // the history and edit memos, which start null.
                    this.SuyonggaMemo?.Dispose();
                    this.SuyonggaMemo = null;

                    this.SuyonggaMemoAsHistory?.Dispose();
                    this.SuyonggaMemoAsHistory = null;

                    this.SuyonggaMemoEdit?.Dispose();
                    this.SuyonggaMemoEdit = null;

                    this.BookMarkGroup?.Dispose();
                    this.BookMarkGroup = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 북마크 그룹 정보를 갱신한다.
        /// </summary>
        /// <param name="from"></param>
        public SuyonggaInfoDtoViewModel UpdateBookMarkGroupInfo(BookMarkGroupViewModel from)
        {
            if (from == null)
            {
                this.IsBookmarked = false;
                this.BookMarkStat = BookMarkStatus.NO;
            }
            else
            {
                this.UserSeqenceID = from.UserSeqenceID;
                this.IsBookmarked = true;
                this.BookMarkStat = BookMarkStatus.YES;
                this.BookmarkGroupID = from.BookmarkGroupID;
                this.BookmarkGroupName = from.BookmarkGroupName;
            }

            return this;
        }

        protected virtual SuyonggaInfoDtoViewModel ShallowCopy()
        {
            // MemberwiseClone copies field references, so the copy shares SuyonggaMemo, the
            // history and edit memos and the bookmark group with the source. Disposing either
            // instance disposes children the other still points to, and no memo is re-parented
            // here.
            return (SuyonggaInfoDtoViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// 얕은 복제 후 하위 VM들을 새로 만들어 상태보관용 깊은 참조를 생성합니다.
        /// </summary>
        /// <returns></returns>
        public virtual SuyonggaInfoDtoViewModel DeepCopy()
        {
            // Starts from the same memberwise copy and then replaces each shared reference.
            // ResetCloneState runs before any child is swapped, and the save and modify user infos
            // are deep-copied when present.
            var newInstance = (SuyonggaInfoDtoViewModel)this.MemberwiseClone();
            newInstance.ResetCloneState();
            newInstance.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            newInstance.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            // 하위 서브 뷰 모델 참조를 새로 생성해 준다.
            newInstance.SuyonggaMemo = this.SuyonggaMemo?.DeepCopy();
            // ChangeParentViewModel points the copied memo at the new instance. When the source
            // memo is null, the copy's memo stays null and this call is skipped.
            newInstance.SuyonggaMemo?.ChangeParentViewModel(newInstance);

            // BookMarkGroup is deep-copied through its field, so the setter's bookmark fields are
            // not rewritten and disposing the copy does not clear the source's group.
            newInstance._bookMarkGroup = this._bookMarkGroup?.DeepCopy();
            // The history and edit memos are copied and re-parented the same way, and each
            // assignment replaces the reference that MemberwiseClone had shared with the source.
            newInstance.SuyonggaMemoAsHistory = this.SuyonggaMemoAsHistory?.DeepCopy();
            newInstance.SuyonggaMemoAsHistory?.ChangeParentViewModel(newInstance);

            newInstance.SuyonggaMemoEdit = this.SuyonggaMemoEdit?.DeepCopy();
            newInstance.SuyonggaMemoEdit?.ChangeParentViewModel(newInstance);

            return newInstance;
        }

        /// <summary>
        /// The ICloneable entry point. It returns the deep copy, so callers that hold only an
        /// object get replaced child references instead of the shared ones ShallowCopy would give.
        /// </summary>
        public object Clone()
        {
            return this.DeepCopy();
        }

        #endregion   ## 메서드 -----------------------------------------------------
    }
}
