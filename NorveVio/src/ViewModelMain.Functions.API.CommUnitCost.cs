/*
 * Sends communication unit-cost requests to the server through App.Current.CommunicationService
 * and wraps each reply in a DataQueryResult. One method reads the unit-cost list and the other
 * pushes a single add, modify or delete chosen by SetType. Both run their work inside Task.Run and
 * follow the same steps: log, build the request, await SendMessage, check the reply, then return.
 * Every failure comes back as a DataQueryResult with null data, not as a thrown exception. On
 * failure the method can also raise a dialog through DialogManager.
 */
using PellaRen;
namespace NorveVio;
public sealed partial class ViewModelMain : WindowViewModel
{
    #region Flow Logic

    /// <summary>
    /// 통신비 단가 조회
    /// </summary>
    /// <param name="pageQueryParam">조회 Parameter</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<CommChargeInfoDtoViewModel>>> DataQueryCommunicationUnitCostManagementSearch(PaginationQueryItemViewModel<object> pageQueryParam, bool showMessagePopup = false)
    {
        // The work starts on a thread-pool thread, so the awaiting caller gets a task whose
        // outcome is carried inside the DataQueryResult. Exceptions thrown in the try block do not
        // propagate.
        return Task.Run(async () =>
        {
            try
            {
                // The thread id and IsBackground values record which thread ran the query. A
                // thread-pool thread reports IsBackground as true.
                LogUtil.AddLog($" 단말기자산관리 통신비 단가조회" +
                    $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // errorLog stays null on success, so a null message on the returned result means
                // no failure text was produced.
                string errorLog = null;

                // The list request is sent with none of its fields set.
                var req = new CommChargeListRequestDTO();

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_LIST, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // The `as` cast yields null both when no payload came back and when it has another
                // type, and the check below treats either case the same way.
                var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<CommChargeInfoDtoViewModel>;
                // Success requires a non-null QueryResult whose IsSuccess is true. If a reply is
                // successful but has no usable payload, this code throws, and the catch turns that
                // into a failed result with the exception text.
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    // This branch is reached on a reported failure and also when QueryResult is
                    // null. In the null case, reading Reason throws NullReferenceException, and
                    // the catch below returns the failure instead.
                    errorLog = $"단말기자산관리 통신비 단가조회 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        // The dialog is handed to the view model's BeginInvoke instead of being
                        // shown directly from this worker thread.
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<CommChargeInfoDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The failed result carries an inline status of false with the exception type and
                // message, null data, and the message as error text, falling back to an empty
                // string.
                return new DataQueryResult<PaginationQueryResultItemViewModel<CommChargeInfoDtoViewModel>>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// 사용자 통신비 업데이트
    /// </summary>
    /// <param name="param">조회 Parameter</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<SetResponseBaseDTO<CommunicationUnitCostManagementDtoViewModel>>> DataQuerySetCommunicationUnitCostManagement(CommunicationUnitCostManagementQueryParameterDtoViewModel param, bool showMessagePopup = false)
    {
        // This follows the same flow as the search above, but sends a set request and expects a
        // SetResponseBaseDTO in reply.
        return Task.Run(async () =>
        {
            try
            {
                // param is read here first, so a null param throws inside the try and comes back
                // as a failed result.
                LogUtil.AddLog($" 단말기자산관리 통신비 단가관리: SetMode ={param.SetType} " +
                    $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string errorLog = null;

                // Copies the edit form's values into the request. SetType travels with them, and
                // as the failure text below names add, modify and delete, this one call serves all
                // three.
                var req = new CommChargeSetRequestDTO()
                {
                    CommChargeId = param.CommChargeId,
                    ContractName = param.CommunicationUnitCostItemName,
                    IspCommType = param.SelectedIspCommTypes,
                    CommCharge = param.UnitCost,
                    MngName = param.MngName,
                    Source = param.ReferenceSource,
                    DataList = param.DataList,
                    SetType = param.SetType
                };

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_COMM_CHARGE_LIST, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // Unless the payload is a SetResponseBaseDTO of the edited item type, a successful
                // reply still ends in the throw below.
                var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<CommunicationUnitCostManagementDtoViewModel>;
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"단말기자산관리 통신비 단가관리 추가/수정/삭제 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<SetResponseBaseDTO<CommunicationUnitCostManagementDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<SetResponseBaseDTO<CommunicationUnitCostManagementDtoViewModel>>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }

        });
    }
    #endregion
}
