/*
 * Sets up the query filter for a status listing by remote unit, with one filter item that the main
 * view model supplies. The constructor reads that item from ViewModelMain.Instance, adds it as the
 * only entry and makes it current. LoadAsync resets LogStr, notes a mismatch when the load
 * parameter is not an int, and reports any message through the log and an alert. It then awaits
 * the base load. The export and query handlers catch and log exceptions.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static NorveVio.ViewModelMain;
using LocalizationRes = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// [ViewModel] 조회 필터 뷰 모델 - 유지관리    
    /// </summary>
    public class QueryFilterByASCompanyStatusViewModel : QueryFilterViewModel
    {
        // Constructors  
        #region ■ QueryFilterByASCompanyStatusViewModel(constructor)

        /// <summary>
        /// 생성자
        /// </summary>
        public QueryFilterByASCompanyStatusViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "AS업체(단말기) 설정현황 조회  VM";
            // Comes from the static instance, so it does not depend on the parent that was passed
            // in.
            MainVM = ViewModelMain.Instance;

            DateTime nowDateTime = DateTime.Now;

            // The filter item is not created here but read from MainVM, then used both as the only
            // list entry and as the current item.
            QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel queryFilterByAsCompanyStatusOnRemoteUnitVM = MainVM.QueryFilterByAsCompanyStatusOnRemoteUnitVM;
            this.QueryFilterItems.Add(queryFilterByAsCompanyStatusOnRemoteUnitVM);
            this.CurrentQueryFilterItem = queryFilterByAsCompanyStatusOnRemoteUnitVM;
            // With a single entry there are no further filters to offer.
            HasMoreFilters = false;
        }

        #endregion

        // Properties (저장/조회/출력 형태의 표준 UI 처리)
        #region ■ OnExcelExport(with CanExcelExport)
        public override bool CanExcelExport(object? obj)
        {
            return true;
        }
        public override void OnExcelExport(object? obj)
        {
            // Exceptions are logged here instead of escaping the handler.
            try
            {
                if (!CanExcelExport(obj))
                    return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region ■ OnQuery(with CanQuery)
        public override bool CanQuery(object? obj)
        {
            return true;
        }
        public override async void OnQuery(object? obj)
        {
            // Because the method is async void, an exception could not reach a caller, so it is
            // caught and logged.
            try
            {
                if (!CanQuery(obj))
                    return;

                if (!(obj is QueryFilterByWorkBoardDtoViewModel vm))
                    return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        // Methods  
        #region ■ InitiaizeVM(override)
        public override void InitiaizeVM([CallerMemberName] string? caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region ■ LoadAsync(override)

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
        {
            // Cleared first so messages from a previous load do not carry over.
            this.LogStr = null!;

            if (loadParam is int id)
            {
                RunResult? result = null;
                if (result?.IsSuccess == false)
                {
                    string msg = $"";
                    if (string.IsNullOrWhiteSpace(this.LogStr))
                        this.LogStr = $"{msg}\r\n- {result.ResultCode}({LocalizationRes.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                    else
                        this.LogStr += $"\r\n---------------\r\n{msg}\r\n- {result.ResultCode}({LocalizationRes.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                }
            }
            else
            {
                // Reached for null and for every non-int value. For example, 3.5 gives "loadParam
                // type mismatch: 3.5" in the current culture's number format.
                var msg = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(this.LogStr))
                    this.LogStr = msg;
                else
                    this.LogStr += $"\r\n---------------\r\n" + msg;
            }

            // A message is logged and shown in an alert on Overlay only when one was built; the
            // base load runs afterwards in both cases.
            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                LogUtil.AddLog(this.LogStr);
                DialogManager.Alert(Overlay, this.LogStr ?? "");
            }

            // The base load is awaited, so it has finished before this returns and its
            // exceptions reach the caller.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }

}
