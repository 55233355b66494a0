/*
 * Builds the meter-information query filter for one customer site. The constructor configures
 * three date ranges in the base filter class: validity, final change and a third range with a
 * literal title. It switches all three off. It then records the site and uses the site's
 * ServerCode to pick a QueryFilterGroup and a set of localized field titles.
 * FilterMeterUnitInfoDtoViewModel.From later reads the selections a user makes on this object.
 * Passing a null customerInfo makes the constructor throw ArgumentNullException.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using NorveVio;
using FensaTia.Localization;

namespace NorveVio
{
    /// <summary>
    /// 계량기 정보조회 필터 DTO ViewModel
    ///
    /// 필터 구성요소 : 
    /// 0. 계량기 식별번호
    /// 1. 계량구경 O
    /// 2. 계량종별(계량종별) O
    /// 3. 계량기 형식(계량기 품종)
    /// 4. 유효기간
    /// 5. 계량기 제조사
    /// 6. 밸브상태 O
    /// 7. 교체시기
    /// 
    /// 
    /// - 조회 조건 (예시)
    /// (1) 원격검침단위번호:WMB,WB → 원격검침단위ID → 원격검침단위테이블
    /// ->계량기테이블 원격검침단위ID 해당 계량기 ID, 계량기테이블 수용가번호 00-000000-000 
    /// -> 수유가 테이블 조회
    /// 
    /// (2) 수용가번호:00-000000-000  → 수용가테이블 계량기테이블 계량기ID → 원격검침단위테이블 해당 ID 
    /// → 원격검침단위식별번호.WMB,WB
    /// 
    /// </summary> 
    public class QueryFilterByMeterUnitDtoViewModel : QueryFilterBaseDtoViewModel
    {

        #region 생성자
        /// <summary>
        /// 생성자 
        /// </summary>
        /// <param name="customerInfo"></param>
        /// <param name="parentViewModel"></param>
        /// <exception cite="ArgumentNullException"></exception>
        public QueryFilterByMeterUnitDtoViewModel(CustomerInfoViewModel customerInfo, ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "계량기 정보 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.계량기;

            // Start of the current day. Every default range below is an offset from it, so the
            // defaults do not depend on the time of day.
            DateTime today = DateTime.Now.StartOfDay();

            // Int32.MaxValue removes any practical cap on the length of the first range.
            this.DayRangeMax = Int32.MaxValue; // 최대 기간 제한을 변경. 2020-05-23 (날짜 선택모달에서 쓰는 것이 아니라, 그것에서 파생된 다른 조건들을 위함인데...)

            // Chained assignment: for each range, the Org cap and the current cap start equal,
            // both set to DayRangeMax.
            this.SelectableDayRangeMax = SelectableDayRangeMaxOrg = DayRangeMax;
            this.SelectableDayRangeMax2 = SelectableDayRangeMax2Org = DayRangeMax;
            

            // The first range can be picked anywhere from DateTime.UnixEpoch up to the end of the
            // day ten years from today.
            this.DateTimeRangeStart = DateTime.UnixEpoch;
            this.DateTimeRangeEnd = today.AddYears(10).EndOfDay();

            // The default validity selection runs from six months before today to the end of the
            // day six months ahead, about one year wide.
            this.StartDate = today.AddMonths(-6);
            this.EndDate = today.AddMonths(6).EndOfDay();
            // The second range can only be picked within the last month up to today, and its
            // default selection on the following lines fills that whole span.
            this.DateTimeRangeStart2 = today.AddMonths(-1); //일단은 생각이 안남..
            this.DateTimeRangeEnd2 = today; //일단은 생각이 안남..
            this.StartDate2 = today.AddMonths(-1);
            this.EndDate2 = today.EndOfDay();

            // 31 * 12 = 372 days caps the length of the third range at roughly a year. The Org cap
            // and the current cap start equal.
            this.SelectableDayRangeMax3Org = this.SelectableDayRangeMax3 = 31 * 12;
            // The third range has the same wide picking bounds as the first, but its default
            // selection is the last month up to the end of today. InitDateTime3 keeps that default
            // and seeds both the UseDateDefualt*3 values and StartDate3/EndDate3.
            this.DateTimeRangeStart3 =  DateTime.UnixEpoch;
            this.DateTimeRangeEnd3 = today.AddYears(10).EndOfDay();
            this.InitDateTime3Start = today.AddMonths(-1);
            this.InitDateTime3End = today.EndOfDay();
            this.UseDateDefualtStartDate3 = this.InitDateTime3Start;
            this.UseDateDefualtEndDate3 = this.InitDateTime3End;
            this.StartDate3 = this.InitDateTime3Start;
            this.EndDate3 = this.InitDateTime3End;
            // Unlike the other titles, the third range's title is a literal string rather than a
            // Res resource.
            this.Date3Title = "하자만료일";

      

            // 사용을 하지 않는 상태에서의 기본값??
            this.UseDateDefualtStartDate1 = this.StartDate;
            // Records the first range's initial selection as its default for the disabled state.
            this.UseDateDefualtEndDate1 = this.EndDate;            
            this.UseDateDefualtStartDate2  = this.StartDate2;
            this.UseDateDefualtEndDate2 = this.StartDate2;
            this.UseDateDefualtStartDate3 = this.StartDate3;
            this.UseDateDefualtEndDate3 = this.StartDate3;

            // All three ranges start disabled. Until the user turns a range on,
            // FilterMeterUnitInfoDtoViewModel.From writes default(DateTime) for the validity and
            // replacement bounds.
            this.UseDate = false;
            this.UseDate2 = false;
            this.UseDate3 = false;

            // The check comes before customerInfo is first read, so a null argument throws
            // ArgumentNullException rather than NullReferenceException. The date setup above has
            // already run by this point.
            if (customerInfo == null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }

            // The site code copied here drives the switch below.
            this.CustomerSite = customerInfo.CustomerSite;
            this.CustomerSiteName = customerInfo.CustomerSiteName;

            // These titles are the same for every site. The switch below sets only the titles that
            // depend on the site.
            this.CaliberTypeTitle = Res.common_Caliber;
            this.BusinessSectorTitle = Res.common_BusinessSector;
            this.CompanyTitle = Res.common_Manufacturer;
            this.DateTitle = Res.common_ValidYearMonth;

            // Date2 carries the final-change title, while FilterMeterUnitInfoDtoViewModel stores
            // the same range as ReplaceDate. The two names refer to one range.
            this.Date2Title = Res.common_FinalChange; // 의도적으로 두 개의 다른 용어를 사용
            

            // Every branch, including default, replaces the 계량기 group set at the top of the
            // constructor and sets the number, type and status titles. MeterCategoryTitle is set
            // only in the 인천, 부천, 시흥, 시연 and default branches; the other branches do not set it
            // here.
            switch (customerInfo.CustomerSite)
            {
                // Among the named sites, only the 인천 codes use the faucet-status title. Every
                // other named branch uses the control-code title, and the default branch uses
                // faucet-status again.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_인천;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type2; 
                    this.MeterCategoryTitle = Res.common_MeterUnitCategory; 
                    this.FaucetStatusTitle = Res.common_FaucetStatus; 
                    break;
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_부천;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type2;
                    this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_시흥;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type2;
                    this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                // The 고양, 구리, 충주 and 안성 branches and the development/porting branch title the
                // number with the unique-number resource and the type with the plain type
                // resource. 담양 uses the plain type title but keeps the meter-unit-number title.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_고양;
                    this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break; ;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_구리;
                    this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break; ;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_충주;
                    this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_담양;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_안성;
                    this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                // The demo server reuses the 부천 group and the same titles as 부천, so it shows the
                // same filter layout.
                case ServerCode.시연:    
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_부천;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type2;
                    this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                // Development and porting servers reuse the 고양 group and the same titles as 고양.
                case ServerCode.개발서버:
                case ServerCode.포팅서버:                        
                    this.QueryFilterGroup = QueryFilterGroupType.계량기정보_고양;
                    this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                    this.MeterUnitTypeTitle = Res.common_Type;
                    this.FaucetStatusTitle = Res.common_ControlCode;
                    break;

                // Any unlisted site falls back to the generic 계량기 group with the same titles as
                // 인천.
                default:
                    this.QueryFilterGroup = QueryFilterGroupType.계량기;
                    this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    this.MeterUnitTypeTitle = Res.common_Type2;
                    this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                    this.FaucetStatusTitle = Res.common_FaucetStatus;
                    break;
            }
        }
        #endregion 생성자 끝

        #region 페이지 로딩 override

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passes caller on explicitly, so the base class sees the original caller's name
            // instead of this method's name.
            base.InitiaizeVM(caller); // 오버라이드 함수 호출
            
        }
        /// <summary>
        /// ViewModel 시작 (필터VM로딩은 상위인 QueryIFilterVM에서 맡으면 됨)
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds no loading of its own. The base task is returned unchanged, so awaiting callers
            // see its result and exceptions.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion 페이지 로딩 override
    } // end of class QueryFilterByMeterUnitDtoViewModel : QueryFilterBaseDtoViewModel
} // end of namespace NorveVio
