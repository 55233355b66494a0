/*
 * Query filter for the AS company status view at meter level. The constructor sets up two date
 * ranges and the text labels, and fills the remote unit type, period filter and unique-id type
 * lists from their enums. The first range (meter change date) starts switched off. The second
 * range (meter validity date) is on by default.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;


namespace NorveVio
{
    public class QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region REGION - Constructor
        public QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel(/* [Not Include AutoGen 설정] */ ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "AS업체설정현황(계량기) 조회필터 Base DTO  VM";

            QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
            QueryFilterGroupTitle       = "조회조건";

            //---------------------------------------------------------------------------------------
            DateTime dtNow = DateTime.Now.StartOfDay();

            // No overall day limit on the first range here, unlike the remote-unit variant; only
            // the selectable span of 93 days applies.
            DayRangeMax             = int.MaxValue;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax     = 93;
            DateTimeRangeEnd        = dtNow.EndOfDay();
            // Default window: midnight 90 days ago through the end of today, which is 91 calendar
            // days and fits within 93.
            StartDate               = dtNow.AddDays(-90);
            EndDate                 = dtNow.EndOfDay();
            DateTitle = "계량기 변경일";
            UseDate = false;


            //---------------------------------------------------------------------------------------
            SelectableDayRangeMax2Org = SelectableDayRangeMax2 = 186;
            // The validity range reaches from the Unix epoch to ten years ahead, so both
            // long-expired and far-future validity dates can be chosen.
            DateTimeRangeStart2   = DateTime.UnixEpoch;
            DateTimeRangeEnd2     = dtNow.AddYears(10).EndOfDay();
            // Default window: six months back to the end of the day six months ahead, about 181 to
            // 184 days depending on the months. This stays under the 186-day selectable span.
            StartDate2            = dtNow.AddMonths(-6);
            EndDate2              = dtNow.AddMonths(6).EndOfDay();
            Date2Title = "계량기 유효일";
            UseDate2 = true;


            InterestGroupTitle     = Res.common_InterestGroup;
            SiGunGuTitle           = Res.common_SiGunGu;
            SuyonggaNameTitle      = Res.common_SuyonggaName;
            AddressTitle     = Res.common_Address;
            MemoTitle        = Res.common_Memo;
            MeterManTitle    = Res.common_MeterMan;

            // Takes every DisplayType except NONE, in descending enum order, and wraps each in a
            // selectable item showing its display attribute text.
            var remoteUnitTypeList = Enum.GetValues<DisplayType>().Where(i => i != DisplayType.NONE).OrderDescending().Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(), false, i));
            RemoteUnitTypeList.AddRange(remoteUnitTypeList);
            // The first item, which is the highest DisplayType value, becomes the default; the
            // selection is null if the list is still empty.
            SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();
            RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
            // Unique-id types are listed in ascending enum order.
            RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();
        }
        #endregion // END REGION - Constructor
        #region REGION - 조회조건 변경시 이벤트 핸들러
        #endregion // END REGION - 조회조건 변경시 이벤트 핸들러
        #region REGION - Command
        #endregion // END REGION - Command
        #region REGION - ViewModel 메서드 모음
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }//end of QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel
}
