/*
 * Provides a query filter view model that first points MainVM at ViewModelMain.Instance and then
 * takes its single filter item from MainVM. That item is listed in QueryFilterItems and made
 * current, and HasMoreFilters is set to false. The export and query commands are enabled
 * unconditionally and log exceptions rather than rethrow them. LoadAsync clears LogStr and flags a
 * non-int parameter in the log and in an alert, then awaits the base load.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class QueryFilterByInstallStatusDetailViewModel : QueryFilterViewModel
    {
        public QueryFilterByInstallStatusDetailViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치현황상세내역 조회  VM";
            // MainVM must be assigned before the read of MainVM.QueryFilterByInstallStatusDetailVM
            // below. Reversing the order would read from whatever MainVM held before, or throw if
            // it was null.
            MainVM = ViewModelMain.Instance;
            DateTime now = DateTime.Now;
            var queryfilteritem = MainVM.QueryFilterByInstallStatusDetailVM;
            QueryFilterItems.Add(queryfilteritem);
            CurrentQueryFilterItem = queryfilteritem;
            // False here, so this view model reports that it has no further filters beyond its
            // single item.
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
                // The log entry puts the exception type, message and stack trace on separate lines
                // joined by CRLF.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        public override bool CanQuery(object obj)
        {
            return true;
        }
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
            // Resetting LogStr means each load reports only its own problems.
            LogStr = null;
            if (loadParam is int)
            {
                var _ = (int)loadParam;
                RunResult ret = null;
                if (ret != null && ret.IsSuccess == false)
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
                // With the default null, this yields 'loadParam type mismatch: ' followed by
                // nothing. Because LogStr is empty at this point, the first branch assigns it
                // directly.
                var str = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = str ?? "";
                else
                    LogStr = LogStr + "\r\n---------------\r\n" + str;
            }
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
            await base.LoadAsync(loadParam, caller);

        }
    }
}
