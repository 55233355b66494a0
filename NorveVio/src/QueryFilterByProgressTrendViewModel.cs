/*
 * Sets up the query filter for a progress-trend screen and owns its single filter item. The
 * constructor creates that item with this view model as its parent, makes it current, adds it as
 * the only entry and turns off extra filters. LoadAsync resets LogStr, records a message when the
 * load parameter is not an int, and logs and alerts it. It then awaits the base load. Export and
 * query log any exception instead of throwing it.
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
    /// [ViewModel] 조회 필터 뷰 모델 - 설치관리    
    /// </summary>
    public class QueryFilterByProgressTrendViewModel : QueryFilterViewModel
    {
        // Constructors  
        #region ■ QueryFilterByProgressTrendViewModel(constructor)

        /// <summary>
        /// 생성자
        /// </summary>
        public QueryFilterByProgressTrendViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "작업진행트렌드화면 조회  VM";
            // Null when the parent is missing or is not a ViewModelMain.
            MainVM = (parentViewModel as ViewModelMain);

            DateTime nowDateTime = DateTime.Now;

            // A new filter item is created with this view model as its parent. It is made current
            // first and then added as the only entry.
            this.CurrentQueryFilterItem = new QueryFilterByProgressTrendDtoViewModel(this);
            this.QueryFilterItems.Add(this.CurrentQueryFilterItem);
            // Only one entry exists, so extra filters are turned off.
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
            // Any exception is logged rather than passed out of the handler.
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
            // Exceptions from an async void method cannot be observed by the caller, so they are
            // caught and logged here.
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
            // Resets the message so an earlier load's text is not repeated.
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
                // Every non-int parameter, null included, yields this text. For example, the
                // string "x" gives "loadParam type mismatch: x".
                var msg = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(this.LogStr))
                    this.LogStr = msg;
                else
                    this.LogStr += $"\r\n---------------\r\n" + msg;
            }

            // When a message exists it is logged and shown in an alert on Overlay, and the base
            // load still follows.
            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                LogUtil.AddLog(this.LogStr);
                DialogManager.Alert(Overlay, this.LogStr ?? "");
            }

            // The base load is awaited, so this method returns only after it finishes and its
            // exceptions reach the caller.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }

}
