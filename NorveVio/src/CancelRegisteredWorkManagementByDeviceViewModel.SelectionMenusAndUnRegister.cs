/*
 * Handles this dialog's company selection and button events for cancelling registered meter work.
 * Changing the company updates SelectedProjectCompanyMapId, reloads status only when a company row
 * was picked, and then clears the customer list. Unregister takes the checked rows or an existing
 * selection and keeps only rows whose MeterStatus is 할당. After confirmation it lowers ChangeCount
 * on the matching category and per-worker labels and appends the rows to RegistRequestList. Target
 * clear resets that shared state: the selection, TargetDataVM, RegistRequestList, the worker
 * labels and the valid flag. Each handler is async void, runs its Can... guard first and sends any
 * exception to the error log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    // 계량기 작업 등록 관리
    public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
    {
        #region Event

        /// <summary>
        /// 업체 선택 변경 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnCompanySelectionChanged(object obj)
        {
            // Because the handler is async void, no caller can observe its exceptions, so this
            // try/catch is where every failure ends up, including ones thrown after the await.
            try
            {
                // When the guard says no, the handler returns before logging or touching any
                // state.
                if (CanCompanySelectionChanged(obj) == false) return;
                LogUtil.AddLog($"업체선택 변경: obj={obj}");

                #region 업체 선택에 따른 ProjectCompanyMapId 설정
                // Only a MeterJobStatusInfoPerCompany row takes this branch. Null and any other
                // value, such as the empty string noted below, go to the else branch.
                if (obj is MeterJobStatusInfoPerCompany item) // 업체 전체면 자동으로 null 처리..
                {
                    // The map id is assigned before the status reload is awaited, so the id
                    // already names the new company when the reload starts.
                    SelectedProjectCompanyMapId = item.HisProjectCompanyMap.ProjectCompanyMapId;
                    // Execution resumes after this await; the list clear below runs only once the
                    // reload has finished.
                    await CompanyWorkManRegistStatusAsync();
                }
                else // 업체 전체 선택 해제 시 빈문자열 리턴되서 뭐라도 변경됨..
                {
                    // 캐싱 해둔 재조회가 필요 없는 단순 동일 조건 갱신..
                    if (MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies != null)
                    {
                        // No reload happens on this path. The id falls back to the company still
                        // held as selected in the status view model, and is left as is if that is
                        // null.
                        int projectCompanyMapId = MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId;
                        // The property is written only when the value differs. For example, with 7
                        // held and 7 selected, nothing is assigned.
                        if (SelectedProjectCompanyMapId != projectCompanyMapId)
                        {
                            SelectedProjectCompanyMapId = projectCompanyMapId;
                        }
                    }
                }
                #endregion

                // 업체/작업원 선택에 따른 계량기 기본 정보 표출
                SuyonggaTotalInfoListVM?.Items.Clear();
            }
            catch (Exception ex)
            {
                // The log entry holds the exception type, message and stack trace on separate
                // lines at ERROR level.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// AS접수등록 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false) return;
                LogUtil.AddLog($"AS접수등록: obj={obj}");

                // The command parameter must be a sequence of SuyonggaTotalInfoDtoViewModel. Null
                // or any other type shows the no-selection toast.
                if (!(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items))
                {
                    // The toast call is not awaited, and the handler returns straight after
                    // starting it.
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 메모 등록 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false) return;
                LogUtil.AddLog($"메모등록: obj={obj}");

                // The same type check as the AS handler: only a SuyonggaTotalInfoDtoViewModel
                // sequence gets past this point.
                if (!(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items))
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료관리 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (CanInstallDoneManagement(obj) == false) return;
                LogUtil.AddLog($"설치완료관리: obj={obj}");

                // This check uses the SelectedSuyongga property, not the command parameter.
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치변경관리 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (CanInstallChangeManagement(obj) == false) return;
                LogUtil.AddLog($"설치변경관리: obj={obj}");

                // As in install-done management, the selected customer row is read from
                // SelectedSuyongga rather than from obj.
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 등록 해지 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnUnRegister(object obj)
        {
            try
            {
                if (CanUnRegister(obj) == false) return;
                LogUtil.AddLog($"등록 해지: obj={obj}");

                // 선택 리스트 중 ‘작업대기’ 건인지 확인 선택상태가 null 또는 선택되있지 않으면 전체 선택으로 설정
                if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    // An existing selection takes priority; the checked rows are used only when it
                    // is null or empty. ToList copies them into a new list.
                    SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
                }

                #region 선택 리스트 중 ‘작업대기’ 건인지 확인
                // Still empty after the fallback means nothing is checked, so an alert is shown
                // and no state changes.
                if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems);
                    return;
                }

                var cnt = SelectedTargetSuyonggaList.Count();
                // Every selected row must have a non-null HistoryByMeterUnitMaintenance; a null
                // one throws here and the handler ends in the catch block. The query is lazy and
                // is enumerated again by each later call.
                var availableWorkingItems = SelectedTargetSuyonggaList.Where(i => i.HistoryByMeterUnitMaintenance.MeterStatus == MeterStatus.할당); // 조건에 해당하는
                int availableWorkingCnt = 0;
                if (!availableWorkingItems.IsNullOrEmpty())
                {
                    availableWorkingCnt = availableWorkingItems.Count();
                }
                // Example: 5 rows selected, none with 할당, shows the alert with 5 in it, and no
                // label or list is changed.
                if (availableWorkingCnt == 0)
                {
                    DialogManager.Alert(Overlay, $"선택 {cnt:N0}건 중,‘작업대기’건이 없습니다.\r\n다시 확인 후 선택하세요.");
                    return;
                }

                // The confirm goes to the parent view model when it implements IOverlay; otherwise
                // it goes to this dialog's own Overlay.
                var insertViewInterface = ParentViewModel as IOverlay ?? Overlay;
                string content = "선택한 수용가를 해지 하시겠습니까?";
                DialogReturnType? result = null;
                // Example: 5 selected with 3 in 할당 gives a message saying 3 of the 5 will be
                // registered as cancelled.
                if (cnt != availableWorkingCnt)
                {
                    content = $"선택 {cnt:N0}건 중,‘작업대기’ {availableWorkingCnt}건 작업취소 등록합니다.\r\n선택한 수용가를 해지 하시겠습니까?";
                }

                // With no overlay the result stays null. Null matches neither YES nor OK, so
                // nothing is applied.
                result = insertViewInterface == null ? null : DialogManager.Confirm(insertViewInterface, content);
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {
                    // In the 5-and-3 example the selection shrinks to the 3 할당 rows. Only those
                    // rows reach the labels and the request list.
                    if (cnt != availableWorkingCnt)
                    {
                        // 범위 갱신
                        SelectedTargetSuyonggaList = SelectedTargetSuyonggaList.Where(i => i.HistoryByMeterUnitMaintenance.MeterStatus == MeterStatus.할당).ToList();
                    }

                    // TargetDataVM is replaced on each run and holds only this batch.
                    // RegistRequestList, by contrast, keeps growing across runs.
                    TargetDataVM = new RegisterUnregisterTargetDtoViewModel()
                    {
                        ExportTargetSuyonggaList = SelectedTargetSuyonggaList
                    };

                    // 라벨 분류 표출 현황
                    MeterUnitWorkerRegistMngStatusDtoVM.LabelChangeValueRefresh();

                    // 검침원별 분류 표출 현황
                    MeterUnitWorkerManRegistStatusDtoVM.LabelChangeValueRefresh();

                    // 라벨 분류 표출 현황 / 검침원별 분류 표출 현황
                    foreach (var item in TargetDataVM.ExportTargetSuyonggaList)
                    {
                        #region Case별 라벨 분류 표출 현황
                        // MngType is read only when the history row exists. A type other than the
                        // three checked below changes no category label.
                        var type = item.HistoryByMeterUnitMaintenance?.MngType;
                        var historyByMeter = item.HistoryByMeterUnitMaintenance;
                        if (historyByMeter != null)
                        {
                            if (type == MngType.계량기관리_폐전작업) // 계량기 교체 철거
                            {
                                // Each matching row lowers both the total label and the company
                                // label by one. For example, two 폐전작업 rows take each label's
                                // ChangeCount down by 2.
                                MeterUnitWorkerRegistMngStatusDtoVM.CloseMeterUnitCountLabel.ChangeCount -= 1; // 변경건수 ==> 변경하는 작업
                                MeterUnitWorkerRegistMngStatusDtoVM.CloseMeterUnitCompanyCountLabel.ChangeCount -= 1;

                                // 검침원별 분류 표출 현황
                                if (historyByMeter.MeterWorkerType == MeterWorkerType.현장작업자)
                                {
                                    // 현장작업자 rows go to the Individual label; every other worker
                                    // type, including default values, goes to the Common label.
                                    MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkCloseMeterUnitCountLabel.ChangeCount -= 1;
                                }
                                else
                                {
                                    MeterUnitWorkerManRegistStatusDtoVM.CommonWorkCloseMeterUnitCountLabel.ChangeCount -= 1;
                                }
                            }
                            else if (type == MngType.계량기관리_교체설치) // 계량기 교체 설치
                            {
                                // 교체설치 rows follow the same pattern as above: total and company
                                // labels each drop by one, then one worker-type label.
                                MeterUnitWorkerRegistMngStatusDtoVM.ChangeMeterUnitCountLabel.ChangeCount -= 1;
                                MeterUnitWorkerRegistMngStatusDtoVM.ChangeMeterUnitCompanyCountLabel.ChangeCount -= 1;

                                // 검침원별 분류 표출 현황
                                if (historyByMeter.MeterWorkerType == MeterWorkerType.현장작업자)
                                {
                                    MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkChangeMeterUnitCountLabel.ChangeCount -= 1;
                                }
                                else
                                {
                                    MeterUnitWorkerManRegistStatusDtoVM.CommonWorkChangeMeterUnitCountLabel.ChangeCount -= 1;
                                }
                            }
                            else if (type == MngType.계량기관리_신규설치) // 계량기 신규 설치
                            {
                                // 신규설치 rows update the New labels the same way.
                                MeterUnitWorkerRegistMngStatusDtoVM.NewMeterUnitCountLabel.ChangeCount -= 1;
                                MeterUnitWorkerRegistMngStatusDtoVM.NewMeterUnitCompanyCountLabel.ChangeCount -= 1;

                                // 검침원별 분류 표출 현황
                                if (historyByMeter.MeterWorkerType == MeterWorkerType.현장작업자)
                                {
                                    MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkNewMeterUnitCountLabel.ChangeCount -= 1;
                                }
                                else
                                {
                                    MeterUnitWorkerManRegistStatusDtoVM.CommonWorkNewMeterUnitCountLabel.ChangeCount -= 1;
                                }
                            }
                        }
                        #endregion

                        #region 검침원별 분류 표출 현황
                        // This step is separate from the type branches and also runs for rows with
                        // null history. A row with two allocated users lowers two worker labels.
                        if (item.MeterWorkAllocList != null)
                        {
                            foreach (var user in item.MeterWorkAllocList)
                            {
                                // A UserSeqId of 0 is skipped, so it never matches a worker label.
                                if (user.UserSeqId != 0)
                                {
                                    // 검침원별 분류 표출 현황
                                    var userLabel = MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.Where(c => c.UserSeqId == user.UserSeqId).FirstOrDefault();
                                    if (userLabel != null)
                                    {
                                        userLabel.ChangeCount -= 1;
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    #region RegisterTargetDtoViewModel
                    // AddRange does not remove duplicates, so a row unregistered in two separate
                    // runs appears twice in the request list.
                    RegistRequestList.AddRange(TargetDataVM.ExportTargetSuyonggaList);

                    // This flag marks the pending target list as non-empty for the
                    // extra-information register button.
                    MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = true; // 부가정보 등록 버튼 속성
                    #endregion

                    #region 수용가 전체 정보 - Check목록 초기화
                    // All rows are unchecked and the selection is nulled. The next unregister then
                    // starts from the fallback to checked rows.
                    SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                    SelectedTargetSuyonggaList = null;
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 저장 대상 초기화 버튼 클릭 이벤트
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnTargetClear(object obj)
        {
            try
            {
                if (CanTargetClear(obj) == false) return;
                LogUtil.AddLog($"저장 대상 초기화: obj={obj}");

                // The clear follows the same order as the end of OnUnRegister: uncheck all rows,
                // then drop the selection.
                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null; // 선택항목 + 기타 정보도 초기화

                // Only the per-worker labels are zeroed directly here. The category labels are
                // touched only by the two LabelChangeValueRefresh calls below.
                MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.ForEach(c => c.ChangeCount = 0);

                // A new list instance is assigned rather than clearing the old one. Anything still
                // holding the old reference keeps its items.
                RegistRequestList = new(); // 기존 값 클리어

                // This turns off the flag that OnUnRegister set, matching the now-empty request
                // list.
                MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = false;

                // 라벨 분류 표출 현황
                MeterUnitWorkerRegistMngStatusDtoVM.LabelChangeValueRefresh();

                // 검침원별 분류 표출 현황
                MeterUnitWorkerManRegistStatusDtoVM.LabelChangeValueRefresh();
            }
            catch (Exception ex)
            {
                // This uses the same error log format as every other handler in this class.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
    }
}
