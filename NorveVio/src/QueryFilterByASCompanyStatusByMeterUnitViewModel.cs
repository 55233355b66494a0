/*
 * Sets up the query filter for a status listing by meter unit, using a single filter item taken
 * from the main view model. The constructor fetches that item, adds it as the only entry, makes it
 * current and turns off extra filters. LoadAsync clears LogStr and records a message when the load
 * parameter is not an int. It then logs and alerts any message before awaiting the base load. The
 * export and query handlers log exceptions instead of throwing them.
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
    public class QueryFilterByASCompanyStatusByMeterUnitViewModel : QueryFilterViewModel
    {
        // Constructors  
        #region ■ QueryFilterByASCompanyStatusByMeterUnitViewModel(constructor)

        /// <summary>
        /// 생성자
        /// </summary>
        public QueryFilterByASCompanyStatusByMeterUnitViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "AS업체(계량기) 설정현황 조회  VM";
            // Taken from the static instance rather than the parent, so a MainVM is available even
            // when no parent is passed.
            MainVM = ViewModelMain.Instance;

            DateTime nowDateTime = DateTime.Now;

            // The filter item is read from MainVM instead of being created here; the same object
            // becomes both the list entry and the current item.
            QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel queryFilterByAsCompanyStatusOnMeterUnitVM = MainVM.QueryFilterByAsCompanyStatusOnMeterUnitVM;
            this.QueryFilterItems.Add(queryFilterByAsCompanyStatusOnMeterUnitVM);
            this.CurrentQueryFilterItem = queryFilterByAsCompanyStatusOnMeterUnitVM;
            // Only one filter entry exists, so extra filters are switched off.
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
            // Any exception here is logged rather than thrown into the UI.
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
            // An async void method gives its caller no task, so any exception is caught and logged
            // here.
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
            // Each load starts from an empty message, so text from an earlier load is not shown
            // again.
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
                // Any parameter that is not an int, including null, produces this message. For
                // example, the string "abc" gives "loadParam type mismatch: abc", and null leaves
                // nothing after the colon.
                var msg = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(this.LogStr))
                    this.LogStr = msg;
                else
                    this.LogStr += $"\r\n---------------\r\n" + msg;
            }

            // A built message is written to the log and shown in an alert on Overlay; the base
            // load below runs either way.
            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                LogUtil.AddLog(this.LogStr);
                DialogManager.Alert(Overlay, this.LogStr ?? "");
            }

            // Awaited: the method finishes only after the base load does, and faults from it are
            // passed on to the caller.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }

}
