/*
 * Sets up a query filter view model whose filter item, a QueryFilterByWorkBoardDtoViewModel, is
 * created here rather than taken from MainVM. The item is preloaded with a year range from last
 * year to this year and a month window that ends at the current month. MainVM is pointed at
 * ViewModelMain.Instance first. The configured item is then added to QueryFilterItems as its only
 * entry and made current, with HasMoreFilters set to false. LoadAsync reports a non-int parameter
 * through the log and an alert before awaiting the base load.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static NorveVio.QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel;

namespace NorveVio
{
    public class QueryFilterByWorkBoardViewModel : QueryFilterViewModel
    {
        public QueryFilterByWorkBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업업무게시판용 조회  VM";
            MainVM = ViewModelMain.Instance;
            DateTime now = DateTime.Now;
            // The new filter item receives this view model as its parent, and each range property
            // below is set on it before it is added to QueryFilterItems.
            CurrentQueryFilterItem = new QueryFilterByWorkBoardDtoViewModel(this);
            // YearRangeStart is one year before now.Year and YearRangeEnd is now.Year, so the
            // range spans two consecutive years.
            CurrentQueryFilterItem.YearRangeStart = now.AddYears(-1).Year;
            CurrentQueryFilterItem.YearRangeEnd = now.Year;
            // The month window is the current month minus six (not earlier than January) through the
            // current month, with no wrap into the previous year.
            CurrentQueryFilterItem.StartMonth = Math.Max(1, now.Month - 6);
            // In March the window is 1 to 3, since Math.Max clamps 3 - 6 = -3 to 1; in September
            // it is 3 to 9.
            CurrentQueryFilterItem.EndMonth = now.Month;
            QueryFilterItems.Add(CurrentQueryFilterItem);
            HasMoreFilters = false;
        }
        public override bool CanExcelExport(object obj)
        {
            return true;
        }
        public override void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj))
                {

                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        public override bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Because this is async void, nothing can await it, so the catch is where any exception is
        /// dealt with.
        /// </summary>
        public override async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj))
                {
                    if (obj is QueryFilterByWorkBoardDtoViewModel item)
                    {
                       
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Each load begins with LogStr cleared, so only this call's messages reach the alert.
            LogStr = null;
            if (loadParam is int)
            {
                var _ = (int)loadParam;
                RunResult ret = null;
                if (ret?.IsSuccess == false)
                {
                    var title = "";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = $"{title}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                    else
                        LogStr += $"\r\n---------------\r\n{title}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                }
            }
            else
            {
                var str = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = str ?? "";
                else
                    LogStr = LogStr + "\r\n---------------\r\n" + str;
            }
            // A non-blank message is logged and alerted on Overlay, and the base load below still
            // runs afterwards.
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
            await base.LoadAsync(loadParam, caller);

        }
    }
}
