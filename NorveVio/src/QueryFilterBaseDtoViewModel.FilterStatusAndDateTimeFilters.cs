/*
 * Tracks which filter items hold changed data, keeping a name list and a count in step and raising
 * a data-changed event only when that set actually gains or loses a name; it also resets the
 * filter on request, logging any exception instead of letting it escape. Two derived filter view
 * models pass the same year range (2020 to 2035), month range (1 to 12) and flag to the base
 * constructor and tag themselves with a query filter group. The richer one also sets a 365-day
 * selectable window and fills two lists with every value of two enums, while both models'
 * initialize and load overrides simply forward to the base.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NorveVio
{
	/// <summary>
	/// 기본 조회 조건
	/// </summary>
	public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
	{
		/// <summary>
		/// Duplicate reports are ignored, so the count equals the list's length: reporting "A"
		/// changed twice adds it once (count 1, one event), and then reporting "A" unchanged
		/// removes it (count 0, a second event); filterItemCount only travels in the event args and
		/// never changes the count.
		/// </summary>
		void UpdateFilterItemStatus(bool isDataChanged, string filterItemName, int filterItemCount=1)
        {
			if (IsDebugMode)
			{
				// The hit counter is incremented only in debug mode, so it counts calls made while
				// debugging.
				LogUtil.AddLog($"UpdateFilterItemStatusHitCount={++UpdateFilterItemStatusHitCount}");
			}

			if (isDataChanged)
			{
				if (DataChangedFilterItemNameList.IsNullOrEmpty())
				{
					DataChangedFilterItemNameList.Add(filterItemName);
					DataChangedFilterItemCount++;
				}
				else
				{
					if (!DataChangedFilterItemNameList.Contains(filterItemName))
					{
						DataChangedFilterItemNameList.Add(filterItemName);
						DataChangedFilterItemCount++;
					}
					else
					{
						return;
					}
				}
			}
			else
			{
				// The count is decremented only when the name was in the list; an unmatched
				// "unchanged" report returns early without raising the event.
				if (!DataChangedFilterItemNameList.Remove(filterItemName))
				{
					return;
				}
				DataChangedFilterItemCount--;
			}

			OnDataChanged(new DataChangedEventArgs(isDataChanged, filterItemCount, filterItemName));
		}

		public virtual async void OnSelectedFilterReset(object obj)
        {
			try
			{
				// Any exception from the check or the reset is caught below and logged at error
				// level rather than propagating out of this handler.
				if (CanSelectedFilterReset(obj))
                {
                    LogUtil.AddLog($"선택 필터 항목 정보 초기화: obj={obj}");
                    // QueryFilterGroupType.NONE is passed as the group to reset.
                    ResetFilter(QueryFilterGroupType.NONE);
                }
            }
			catch(Exception ex) 
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
	}

	/// <summary>
	/// 시간 기반 유형(시계/이벤트) + 수신/검침일시 구분 + 시작/종료일(DateTime) + 포함 이전/이후 구분 + 기기상태경보 + 이상사용량 + 통신현황 조회 필터 VM
	/// </summary>
	public partial class QueryFilterByDateTimeBeginEndByDateTimeTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel : QueryFilterBaseDtoViewModel
	{
		public QueryFilterByDateTimeBeginEndByDateTimeTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "수신/검침일시 구분 + 시작/종료일(DateTime) + 포함 이전/이후 구분 + 기기상태경보 + 이상사용량 + 통신현황 조회필터 DTO  VM";
			QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GUMCHIM_BY_DATETIME_TYPE;
			UseDateFixed = true;
            DateTime nDate = DateTime.Now.EndOfDay();
			DayRangeMax = 365;
			// Both limits take DayRangeMax, so the range start below is derived from the same 365
			// days.
			SelectableDayRangeMax = SelectableDayRangeMaxOrg = DayRangeMax;
            // The start lies 365 days before nDate, giving a window of DayRangeMax days that ends
            // at nDate.
            DateTimeRangeStart = nDate.AddDays(-SelectableDayRangeMaxOrg);
			DateTimeRangeEnd = nDate.EndOfDay();
            StartDate = nDate;
            DateTitle = FensaTia.Localization.Res.common_QueryPeriod;
			
			LastDateTimeTypeList = [];
			// Enum.GetValues yields each enum value in ascending numeric order, so both lists list
			// every option in that order.
			LastDateTimeType[] lastDateTimeTypes = Enum.GetValues<LastDateTimeType>();
			foreach (var lastDateTimeType in lastDateTimeTypes)
			{
				LastDateTimeTypeList.Add(lastDateTimeType);
			}

			TimeBasedTypeList = [];
			TimeBasedType[] timeBasedTypes = Enum.GetValues<TimeBasedType>();
			foreach (var timeBasedType in timeBasedTypes)
			{
				TimeBasedTypeList.Add(timeBasedType);
			}
		}

		/// <summary>
        /// 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}
	}


	/// <summary>
	/// 시작/종료일(DateTime) 방식 조회 필터 VM
	/// </summary>
	public partial class QueryFilterByDateTimeBeginEndDtoViewModel : QueryFilterBaseDtoViewModel
	{
		public QueryFilterByDateTimeBeginEndDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "시작/종료일(DateTime) 조회필터 DTO  VM";
			QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END;
        }

		/// <summary>
        /// 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}
	}

}
