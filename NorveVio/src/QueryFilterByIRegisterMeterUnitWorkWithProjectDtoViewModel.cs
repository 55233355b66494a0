/*
 * Sets up the query filter for registering new meter work by project. It allows a 365-day span,
 * seeds a main date range from today to one year ahead and a second range covering the past month,
 * and leaves both date filters switched off. Column titles are chosen per customer server code
 * with the same mapping the cancel filter uses. The remote unit type choices are filled with the
 * non-NONE DisplayType values, highest first. Initialisation and loading go unchanged to the base
 * class.
 */
using LanvoRix;
using System;
using System.Linq;
using FensaTia.Localization;
using FensaTia;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업 등록 앰가 사업 조회 필터 DTO ViewModel 클래스 입니다.
    /// </summary>
    public class QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel : QueryFilterBaseDtoViewModel
    {

        #region [01.생성자] 
        public QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel(CustomerInfoViewModel customerInfo, ViewModelBase? parentViewModel = null) :
            base(
                2020,
                2035,
                1,
                12,
                parentViewModel: parentViewModel)
        {
            this.WhoAmI = "계량기작업등록관리-신규등록관리-사업별 조회 필터 DTO VM";

            QueryFilterGroup = QueryFilterGroupType.계량기작업등록관리_신규등록_사업별;

            var now = DateTime.Now.StartOfDay();

            // Both the current and the original selectable limit are fixed at 365 days, half of
            // the cancel filter's window.
            DayRangeMax = 365;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = 365;

            // The main range looks forward: its calendar ends at the end of the day one year from
            // today, and the selection runs from today's midnight to that same end.
            DateTimeRangeEnd = now.AddYears(1).EndOfDay();
            StartDate = now;
            EndDate = DateTimeRangeEnd;
            

            // The second range looks back instead. Its calendar and its selection both end at the
            // end of today, and the selection starts one calendar month earlier.
            DateTimeRangeEnd2 = now.EndOfDay();
            StartDate2 = now.AddMonths(-1);
            EndDate2 = now.EndOfDay();


            // Both UseDate flags start false, even though both ranges hold values.
            UseDate = false;
            UseDate2 = false;
            DateTitle = Res.common_InstallBeginEndDate;

            // The date setup above runs before this check, and customerInfo is first read just
            // after it; a null argument throws and the object is never built.
            if (customerInfo is null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }

            CustomerSite = customerInfo.CustomerSite;
            CustomerSiteName = customerInfo.CustomerSiteName;

            InterestGroupTitle = Res.common_InterestGroup;
            SiGunGuTitle = Res.common_SiGunGu;
            SuyonggaNameTitle = Res.common_SuyonggaName;
            AddressTitle = Res.common_Address;

            MemoTitle = Res.common_Memo;
            MeterManTitle = Res.common_MeterMan;

            // Only the 인천, 부천, 시흥, 시연 and default branches set MeterCategoryTitle; the others
            // leave it at the value it had before the switch.
            switch (customerInfo.CustomerSite)
            {
                // 인천 and the default branch label the faucet column with common_FaucetStatus, and
                // every other listed site uses common_ControlCode.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                // 담양 is the only branch that pairs common_MeterUnitNumber with common_Type.
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.시연:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                default:
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                    break;
            }

            // Every DisplayType except NONE, in descending order, is wrapped as an unselected item
            // labelled from its display attribute.
            var remoteUnitTypeSelList = Enum
                                            .GetValues<DisplayType>()
                                            .Where(i => i != DisplayType.NONE)
                                            .OrderDescending()
                                            .Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(), false, i));
            RemoteUnitTypeList.AddRange(remoteUnitTypeSelList);
            // If the list was empty before the AddRange, this preselects the highest non-NONE
            // DisplayType; otherwise it is whatever entry comes first.
            SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();
            RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
            // The unique-id types are sorted ascending, while the period filter types keep the
            // order Enum.GetValues returns.
            RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();
        }

        #endregion [01.생성자]   

        #region [21.화면 초기화 메서드]  

        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        #endregion [21.화면 초기화 메서드]

        #region [31.데이터 로딩 메서드] 

        /// <summary>
        /// Loading is passed unchanged to the base class.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion [31.데이터 로딩 메서드]  
    }
}
