/*
 * Sets up the query parameters for a day/hour metering history screen per Suyongga. It reuses the
 * inherited overall-history parameters and puts one date-range filter item into the inherited
 * filter panel. The two command properties push any newly assigned command down to that panel.
 */
using LanvoRix;
using FensaTia;
using System.Windows.Input;

namespace NorveVio
{
    public class MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
    {
        public MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = " 검침관리  수용가별  일/시단위 검침이력 조회  파라미터 필터  DTO VM";
            // 필터 
            var filterItem = new QueryFilterByDateTimeBeginEndWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel(this);
            // QueryFilterVM is inherited and is used here without a null check, so it must already
            // exist when this constructor body runs.
            QueryFilterVM.QueryFilterItems.Add(filterItem);
            QueryFilterVM.CurrentQueryFilterItem = filterItem;
            // 고중저압에 따른 탭 제어하여 보이는 화면 변경위함 
            QueryFilterVM.HasMoreFilters = false;
        }

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command reaches the filter panel only when SetProperty returns true and
                // QueryFilterVM is non-null. Otherwise it is kept only in this field.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }
}
