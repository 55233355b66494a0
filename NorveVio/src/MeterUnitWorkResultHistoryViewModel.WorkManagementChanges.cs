/*
 * Two async void handlers on this partial view model each take the checked items passed in as obj
 * and open a menu through Overlay, with a query parameter built from the first item. Each handler
 * first asks its matching Can… predicate and logs the request. It then requires exactly one
 * checked row in SuyonggaTotalInfoListVM, and a first item that has SuyonggaInfo, showing a toast
 * and stopping otherwise. The work-result handler adds a gate on the maintenance result before
 * opening its menu. Both handlers log every exception and clear
 * ShowMeterUnitWorkInfoManagementPopUp in finally, whatever path they take.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
    public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
    {

        /// <summary>
        /// [작업정보 변경하기]
        /// </summary>
        public async void OnMeterUnitWorkManagementByInfoChange(object obj)
        {
            // Because the method is async void, no caller can await it or catch its errors, so
            // this try logs every exception, including ones raised after the RequestMenu await
            // resumes.
            try
            {

                // Returning here still runs the finally block, so the popup flag is cleared even
                // when the command is refused.
                if (!CanMeterUnitWorkManagementByInfoChange(obj)) return;

                LogUtil.AddLog($"계량기 작업정보 관리 - 작업정보 수정: obj={obj}");

                var overlay = Overlay;
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> enumerable)
                {
                    // The count is taken from the list view model's checked rows, not from obj,
                    // while the item that gets opened comes from obj.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        // ToastAsync is not awaited, so the toast runs on its own and the method
                        // returns at once.
                        Overlay!.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // 체크항목이 2개 이상일 경우
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay!.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    // If obj is an empty collection, this is null and the else branch shows the
                    // missing-info toast.
                    var selectedSuyonggaTotalInfo = enumerable.FirstOrDefault();
                    if (selectedSuyonggaTotalInfo != null && selectedSuyonggaTotalInfo.SuyonggaInfo != null)
                    {
                        var suyonggaBuildStatus = selectedSuyonggaTotalInfo.SuyonggaInfo.BuildStatus; // 설치(False)/철거(True) 여부

                        var projectSuyonggaInfo = selectedSuyonggaTotalInfo.ProjectSuyonggaInfo;
                        var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId;
                        var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;


                        // The whole selected item is passed, and the info menu opens in VIEW mode.
                        var queryParameter = new MeterUnitWorkInfoManagementQueryParameterDtoViewModel
                        {
                            EditMode = EditModeType.VIEW,
                            SuyonggaTotalInfo = selectedSuyonggaTotalInfo,
                        };

                        // The finally block runs only after this request completes or throws.
                        await Overlay.RequestMenu(MenuType.계량기_작업정보, loadParam: queryParameter);
                    }
                    else
                    {
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                    }
                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                ShowMeterUnitWorkInfoManagementPopUp = false;
            }
        }

        /// <summary>
        /// [작업결과 변경하기]
        /// </summary>
        public async void OnMeterUnitWorkManagementByWorkResultChange(object obj)
        {
            try
            {

                // Same entry checks as the info-change handler, but guarded by the work-result
                // predicate.
                if (!CanMeterUnitWorkManagementByWorkResultChange(obj)) return;
                LogUtil.AddLog($"계량기 작업정보 관리 - 작업결과 변경: obj={obj}");

                var overlay = Overlay;
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> enumerable)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay!.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // 체크항목이 2개 이상일 경우
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay!.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    // Only the first element of obj is used, which matches the single checked row
                    // confirmed just above.
                    var selectedSuyonggaTotalInfo = enumerable.FirstOrDefault();
                    if (selectedSuyonggaTotalInfo != null && selectedSuyonggaTotalInfo.SuyonggaInfo != null)
                    {
                        var suyonggaBuildStatus = selectedSuyonggaTotalInfo.SuyonggaInfo.BuildStatus; // 설치(False)/철거(True) 여부

                        var projectSuyonggaInfo = selectedSuyonggaTotalInfo.ProjectSuyonggaInfo;
                        var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId;
                        var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                        // check whether the selected item is the latest one or not
                        {
                            // mngRst is null when HistoryBySuyonggaMaintenance is null, and that
                            // case falls to the default alert.
                            var mngRst = selectedSuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngRst;
                            switch (mngRst)
                            {
                                case MngRst.완료:
                                    {

                                        // 다른 값이면 최근 이력이 아닐 가능성이 높으므로 변경 못 하게 해야 함.
                                        var suyonggaRecentJobKey = selectedSuyonggaTotalInfo.HistoryByMeterUnitMaintenance.RecentMeterJobKey;
                                        // The item goes on only when this key equals the key in
                                        // HistoryByMeterUnitMaintenance, or both are null. For
                                        // example, keys A and A continue, while keys A and B raise
                                        // the "not the last job" alert.
                                        var meterUnitJobKey = selectedSuyonggaTotalInfo.SuyonggaInfo.RecentMeterJobKey;
                                        if ((suyonggaRecentJobKey == null && meterUnitJobKey == null) || suyonggaRecentJobKey == meterUnitJobKey)
                                        {

                                        }
                                        else
                                        {
                                            DialogManager.Alert(Overlay, "선택하신 건은 해당 수용가의 최종 작업 건이 아닙니다.\r\n다시 확인해 주세요.");
                                            return;
                                        }
                                    }
                                    // Only the 완료 result reaches the code after the switch; every
                                    // other result returns after its alert.
                                    break;
                                // Items marked 작업불가 are always refused, whatever their job keys
                                // are.
                                case MngRst.작업불가:
                                    {
                                        DialogManager.Alert(Overlay, "작업불가 항목은 변경 할 수 없습니다");
                                        return;
                                    }
                                // Any other result, including null, is treated as having no change
                                // history.
                                default:
                                    {
                                        DialogManager.Alert(Overlay, "수용가 변경 이력정보가 없습니다\r\n(HistoryBySuyonggaMaintenance == null)");
                                        return;
                                    }
                            }
                        }

                        string? meterUnitJobHistoryMemo = selectedSuyonggaTotalInfo.MeterUnitJobHistoryMemo;
                        // When MeterUnitInfo or its transfer date is missing, DateTime.MinValue is
                        // sent as the work date.
                        var meterUnitWorkDate = selectedSuyonggaTotalInfo.MeterUnitInfo?.MeterTransferDate ?? DateTime.MinValue;
                        // IsWorkTypeTransfer is fixed to true for every request built here.
                        var queryParameter = new MeterUnitWorkResultModifyQueryParameterDtoViewModel
                        {
                            BaseSuyonggaInfo = selectedSuyonggaTotalInfo,
                            IsWorkTypeTransfer = true,
                            MeterUnitJobHistoryMemo = meterUnitJobHistoryMemo,
                            MeterWorkDate = meterUnitWorkDate,
                        };

                        await Overlay.RequestMenu(MenuType.계량기_작업결과_변경, loadParam: queryParameter);

                    }
                    else
                    {
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                    }
                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // The popup flag is cleared on success, on an early return and after a logged
                // exception alike.
                ShowMeterUnitWorkInfoManagementPopUp = false;
            }
        }


    }
}
