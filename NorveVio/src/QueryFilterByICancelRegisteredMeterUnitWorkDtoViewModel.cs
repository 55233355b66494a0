/*
 * Builds the query filter state for cancelling registered meter work. The constructor fixes a
 * 730-day selectable window and seeds a one-week work date range ending today. It also picks
 * column titles from the customer's server code, fills the remote unit type choices and builds the
 * worker picker. The WorkStartDate and WorkEndDate setters keep the two dates in order and no more
 * than SelectableDayRangeMax days apart, moving the other end when needed, and they raise the
 * dirty flags. UpdateMeterUnitWorkerList rebuilds the worker list through WorkerListInit, so the
 * placeholder and co-worker entries always come first, and then appends the workers it is given.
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
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업 등록 조회 필터 DTO ViewModel 클래스 입니다.
    /// </summary>
    public class QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region [01.생성자]   

        public QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel(CustomerInfoViewModel customerInfo, ViewModelBase? parentViewModel = null) :
            base(
                2020,
                2035,
                1,
                12,
                parentViewModel: parentViewModel)
        {
            this.WhoAmI = "계량기작업등록관리-작업취소관리 조회 필터 DTO VM";

            MainVM = ViewModelMain.Instance;

            QueryFilterGroup = QueryFilterGroupType.계량기작업등록관리_작업취소;

            // Midnight of today; every date below is derived from it, and EndOfDay is used for
            // ends that include the whole day.
            var now = DateTime.Now.StartOfDay();

            DayRangeMax = 730;
            // The WorkStartDate and WorkEndDate setters read SelectableDayRangeMax, so it has to
            // be set before the work dates are assigned below; both the current and the original
            // limit start equal to DayRangeMax.
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

            // The selectable calendar runs from 730 days before today's midnight to the end of
            // today.
            DateTimeRangeStart = now.AddDays(-SelectableDayRangeMaxOrg);
            DateTimeRangeEnd = now.EndOfDay();

            // At this point WorkEndDate still holds default(DateTime), so the start setter finds
            // the start past the end and drags WorkEndDate up to the start's day. The next line
            // then sets the real end, seven days later, which is within the limit.
            WorkStartDate = now.AddDays(-7);
            WorkEndDate = now.EndOfDay();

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

            // Only the labels change per site. 인천 and the default branch label the faucet column
            // with common_FaucetStatus, and every other listed site uses common_ControlCode.
            switch (customerInfo.CustomerSite)
            {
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

                // Only the 시연 and default branches below set MeterCategoryTitle; this and the
                // other UniqueNumber/Type branches leave it at whatever value it had before the
                // switch.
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
                // 담양 is the only branch that pairs common_MeterUnitNumber with common_Type, mixing
                // the two label sets used elsewhere.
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

            // Every DisplayType except NONE is taken in descending order and wrapped as an
            // unselected item whose label comes from its display attribute.
            var remoteUnitTypeSelList = Enum
                                            .GetValues<DisplayType>()
                                            .Where(i => i != DisplayType.NONE)
                                            .OrderDescending()
                                            .Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(), false, i));
            RemoteUnitTypeList.AddRange(remoteUnitTypeSelList);

            // If the list was empty before the AddRange, this preselects the highest non-NONE
            // DisplayType; FirstOrDefault yields null if the list is still empty.
            SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();
            RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
            RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();

            // Starts the worker picker with only its two fixed entries; real workers are added
            // later through UpdateMeterUnitWorkerList.
            WorkerListInit();
        }

        #endregion [01.생성자]  

        #region [07.의존성 주입 속성]

        /// <summary>
        /// Assigned from ViewModelMain.Instance in the constructor; nothing else in this class
        /// reads it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        #endregion [07.의존성 주입 속성]

        #region [11.Input 속성]

        /// <summary>
        /// 시작일
        /// </summary>
        private DateTime _workstartDate;
        /// <summary>
        /// The setter keeps the start no later than the end and no more than SelectableDayRangeMax
        /// days before it. When either rule is broken it moves WorkEndDate, whose own setter then
        /// clamps it against the new start.
        /// </summary>
        public DateTime WorkStartDate
        {
            get => _workstartDate;
            set
            {
                // int.MaxValue means there is no span limit, so only the order is enforced, by
                // moving the end forward when the start passes it.
                if (SelectableDayRangeMax == int.MaxValue)
                {
                    if (value > WorkEndDate)
                    {
                        var term = value - EndDate;
                        base.SetProperty(ref _workstartDate, value);
                        WorkEndDate = WorkEndDate.AddDays(term.Days);
                    }
                    else
                    {
                        base.SetProperty(ref _workstartDate, value);
                    }
                }
                else
                {
                    var term = WorkEndDate - value;

                    // Example: with a limit of 730, end at day 1000 and a new start at day 0, the
                    // gap is 1000 days. The start is stored and the end is set to day 1730, which
                    // the WorkEndDate setter clamps to start + 730 = day 730.
                    if (SelectableDayRangeMax < term.Days)
                    {
                        base.SetProperty(ref _workstartDate, value);
                        WorkEndDate = WorkEndDate.AddDays(SelectableDayRangeMax);
                    }
                    else if (value > WorkEndDate)
                    {
                        // The start has moved past the end, so the end moves forward by the whole
                        // days of the gap. Start day 10 against end day 7 moves the end to day 10;
                        // a leftover fraction of a day is caught by the end setter's clamp to the
                        // start.
                        var term2 = value - WorkEndDate;
                        base.SetProperty(ref _workstartDate, value);
                        WorkEndDate = WorkEndDate.AddDays(term2.Days);
                    }
                    else
                    {
                        base.SetProperty(ref _workstartDate, value);
                    }
                }

                // Any stored date after DateTime.UnixEpoch counts as set. IsDirty is only ORed
                // here, so a later unset date does not clear it.
                if (_workstartDate > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDate = true;
                }
                else
                {
                    IsDirtyByStartDate = false;
                }

                IsDirty |= IsDirtyByStartDate;
            }
        }

        /// <summary>
        /// 시작일 변경 여부
        /// </summary>
        private bool _isDirtyByStartDate;
        /// <summary>
        /// Rewritten by the WorkStartDate setter on every assignment, from the stored value.
        /// </summary>
        public bool IsDirtyByStartDate
        {
            get => _isDirtyByStartDate;
            set => SetProperty(ref _isDirtyByStartDate, value);
        }

        /// <summary>
        /// 종료일
        /// </summary>
        private DateTime _workEndDate;
        /// <summary>
        /// The setter clamps the requested end so it is never before WorkStartDate and never more
        /// than SelectableDayRangeMax days after it; the start is never changed from here.
        /// </summary>
        public DateTime WorkEndDate
        {
            get => _workEndDate;
            set
            {
                if (SelectableDayRangeMax == int.MaxValue)
                {
                    if (value < WorkStartDate)
                    {
                        base.SetProperty(ref _workEndDate, WorkStartDate);
                    }
                    else
                    {
                        base.SetProperty(ref _workEndDate, value);
                    }
                }
                else
                {

                    // TimeSpan.Days truncates, so a span of 730 days and 23 hours counts as 730
                    // and passes when the limit is 730.
                    var term = value - WorkStartDate;

                    if (SelectableDayRangeMax < term.Days)
                    {
                        // Example: start at day 0 with a limit of 730 and a requested end at day
                        // 800 stores day 730.
                        base.SetProperty(ref _workEndDate, WorkStartDate.AddDays(SelectableDayRangeMax));
                    }
                    else if (value < WorkStartDate)
                    {
                        // An end before the start collapses onto the start, giving a zero-length
                        // range instead of a reversed one.
                        base.SetProperty(ref _workEndDate, WorkStartDate);
                    }
                    else
                    {
                        base.SetProperty(ref _workEndDate, value);
                    }
                }

                // Same rule as for the start: any date after DateTime.UnixEpoch sets
                // IsDirtyByEndDate, and IsDirty can only become true here.
                if (_workEndDate > DateTime.UnixEpoch)
                {
                    IsDirtyByEndDate = true;
                }
                else
                {
                    IsDirtyByEndDate = false;
                }

                IsDirty |= IsDirtyByEndDate;
            }
        }

        #endregion [11.Input 속성]  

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

        #region [41.작업자관련]

        /// <summary>
        /// Rebuilds the worker list from scratch with two fixed entries, a "-----" placeholder with
        /// no user info and a co-worker entry, and resets all selection state to the placeholder.
        /// The constructor and every UpdateMeterUnitWorkerList call go through here.
        /// </summary>
        private void WorkerListInit()
        {
            //* 상위인 _meterUnitWorkerList 바인딩 및 _selectedMeterUnitWorkerListDisplayName 갱신을 통해 TreeView 및 작업자가 설정됨

            TreeViewItemByUserInfoViewModel noneTreeView = new(null, null, "-----", false, false, true);
            // The co-worker entry carries a UserItemInfo with UserSeqId -1, while the placeholder
            // has null user info.
            TreeViewItemByUserInfoViewModel cooprationTreeView = new(new UserItemInfo() { UserSeqId = -1 }, null, "공동작업자", false, false, false);

            MeterUnitWorkerList.Clear();
            MeterUnitWorkerList.Add(noneTreeView);
            MeterUnitWorkerList.Add(cooprationTreeView);

            // The display name, count and name list are cleared together, so no stale selection
            // survives a rebuild.
            SelectedMeterUnitWorkerListDisplayName = null;
            SelectedMeterUnitWorkerListCount = 0;
            SelectedMeterUnitWorkerListDisplayNameList.Clear();
            SelectedMeterUnitWorker = MeterUnitWorkerList.FirstOrDefault();

            // Cleared after the selection assignments above, so the freshly built list starts out
            // as unchanged.
            IsDirtyUpdateBySelectedMeterWorker = false;
        }

        /// <summary>
        /// Always resets the list first, so workers from a previous call never stay. If obj is not
        /// a non-empty IEnumerable of MeterJobWorkerStatusInfo, only the two fixed entries remain.
        /// </summary>
        public void UpdateMeterUnitWorkerList(object obj)
        {
            this.WorkerListInit();

            if (obj is IEnumerable<MeterJobWorkerStatusInfo> workerList && !workerList.IsNullOrEmpty())
            {
                // One tree item per worker, built from its WorkerInfo and labelled with its
                // UserName; the lazy Select is run by the AddRange below, which appends after the
                // fixed entries.
                var dtoWorkerList = workerList.Select(c => new TreeViewItemByUserInfoViewModel(c.WorkerInfo.ToQuarelixBasicType(), null, c.WorkerInfo!.UserName, false, false, false));

                MeterUnitWorkerList.AddRange(dtoWorkerList);
            }
        }

        #endregion [41.작업자관련]
    }
}
