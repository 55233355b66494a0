/*
 * Query filter for the AS company status view at remote-unit level. It sets up a single
 * install-date range, switched off by default, along with the common text labels. It fills the
 * remote unit type, period filter and unique-id type lists the same way as the meter-level filter.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;


namespace NorveVio
{
    public class QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region REGION - Constructor
        public QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel(/* [Not Include AutoGen 설정] */ ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "AS업체설정현황(단말기) 조회필터 Base DTO  VM";

            QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;
            QueryFilterGroupTitle       = "조회조건";

            //---------------------------------------------------------------------------------------
            DateTime dtNow = DateTime.Now.StartOfDay();

            // Caps the range at 93 days, where the meter-level variant leaves it unlimited.
            DayRangeMax             = 93;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax     = 93;
            DateTimeRangeEnd = dtNow.EndOfDay();
            // Default window: midnight 90 days ago through the end of today, 91 days, inside the
            // 93-day limit.
            StartDate        = dtNow.AddDays(-90);
            EndDate          = dtNow.EndOfDay();
            DateTitle        = Res.common_InstallBeginEndDate;
            UseDate = false;


            InterestGroupTitle     = Res.common_InterestGroup;
            SiGunGuTitle           = Res.common_SiGunGu;
            SuyonggaNameTitle      = Res.common_SuyonggaName;
            AddressTitle     = Res.common_Address;
            MemoTitle        = Res.common_Memo;
            MeterManTitle    = Res.common_MeterMan;

            // All DisplayType values except NONE, highest first, each shown with its display
            // attribute text.
            var remoteUnitTypeList = Enum.GetValues<DisplayType>().Where(i => i != DisplayType.NONE).OrderDescending().Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(), false, i));
            RemoteUnitTypeList.AddRange(remoteUnitTypeList);
            // Defaults to the first entry, which is the highest DisplayType value.
            SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();
            RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
            RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();
        }
        #endregion // END REGION - Constructor
        #region REGION - 조회조건 변경시 이벤트 핸들러
        #endregion // END REGION - 조회조건 변경시 이벤트 핸들러
        #region REGION - Command
        #endregion // END REGION - Command
        #region REGION - ViewModel 메서드 모음
        /// <summary>
        /// Forwards caller so the base keeps the original caller name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }//end of QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel
}
