/*
 * Handles the register and clear-target commands of the new-registration view model. OnRegister
 * first checks the selection and asks for confirmation. When any selected customer is flagged
 * IsCalibrationCodeByFaucetClosure, the dialog also offers to register without them. It then opens
 * a confirm window on the selection. If that window ends with IsOk, it takes the window's
 * TargetDataVM, tallies each target customer into project and company deltas and pushes them to
 * the two install-status panels. OnTargetClear resets both panels to normal with zero deltas and
 * drops the selection and TargetDataVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {

        #region [ Event ] -------------------

        #region [ Event: VM ] ------------

        #region [ Event: VM - Common Function ] --------

        #endregion

        #region [ Event: VM - Instance Function ] --------

        #region [ Event: VM - Instance: OnInitializeVM ] --------
        #endregion

        #region [ Event: VM Instance - OnRegister ] --------
        /// <summary>
        /// Runs as an async void command handler, so its whole body sits inside a try whose catch
        /// only logs. A failure anywhere leaves the selection, checkboxes and panels as they were
        /// at that point.
        /// </summary>
        public async void OnRegister(object obj)
        {
            try
            {
                // Returns silently when the command's own guard refuses, before anything is logged
                // or shown.
                if (!CanRegister(obj)) return;
                LogUtil.AddLog($"등록: obj={obj}", caller: "OnRegister");
                // An empty or null selection only shows an alert and returns. Nothing is cleared
                // in that case.
                if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems);
                    return;
                }
                // The Where is lazy, so the flagged customers are counted from the current
                // selection at the moment Count runs below.
                System.Collections.Generic.IEnumerable<SuyonggaTotalInfoDtoViewModel> faucetClosureItems = SelectedTargetSuyonggaList.Where(i => i.IsCalibrationCodeByFaucetClosure);
                int faucetClosureCount = 0;
                if (!faucetClosureItems.IsNullOrEmpty())
                {
                    // Example: five customers selected, two of them flagged, gives
                    // faucetClosureCount = 2. That count is both written into the message and used
                    // to pick the three-button dialog.
                    faucetClosureCount = faucetClosureItems.Count();
                }

                // 사용중단된 경우 확인
                string contents = Res.common_RegisterAsk ?? "";
                // Stays nullable so that a dialog that returns nothing falls through the check
                // below and skips registration.
                DialogReturnType? dialogResult = null;
                // Only when at least one selected customer has closed service is the three-way
                // dialog offered. Otherwise a plain confirm is shown, which can never return
                // Apply.
                if (faucetClosureCount > 0)
                {
                    contents += $"\r\n운영불가(조정코드: 폐전류)인 수용가가 {faucetClosureCount}전입니다";
                    var options = new System.Collections.Generic.List<string>{
                        "모두 등록",
                        "운영불가(폐전류) 제외 등록",
                        "취소"
                    };
                    // The three labels become the alternate buttons; the dialog's result is
                    // matched below against OK, YES and APPLY.
                    dialogResult = DialogManager.ConfirmAlt(Overlay, message: contents, subMessages: null,
                    altButtonTextList: options);
                }
                else
                {
                    dialogResult = DialogManager.Confirm(Overlay, message: contents, subMessages: null);
                }

                // Ok (Yes from the plain confirm) means register everything and Apply means leave the closed-service
                // customers out. Any other result, including cancel or null, skips registration
                // and leaves the selection untouched.
                if (dialogResult == DialogReturnType.OK || dialogResult == DialogReturnType.YES
                    || dialogResult == DialogReturnType.APPLY)
                {
                    // Option2: 운영불가 수용가 제외하고 등록
                    if (dialogResult == DialogReturnType.APPLY && faucetClosureCount > 0)
                    {
                        // Materialised with ToList so the confirm window and the count check get a
                        // fixed list. Example: of five selected with two flagged, Apply keeps
                        // three.
                        SelectedTargetSuyonggaList =
                            SelectedTargetSuyonggaList
                            .Where(i => !i.IsCalibrationCodeByFaucetClosure).ToList();
                        // Reached when every selected customer was flagged, e.g. two selected and
                        // both flagged. A message is shown, the rows are unchecked and the
                        // selection is dropped before returning, so the confirm window never
                        // opens.
                        if (SelectedTargetSuyonggaList.Count() == 0)
                        {
                            DialogManager.DisplayMessage(Overlay, "등록할 수용가가 없습니다!");
                            // Passing false unchecks every row of the list, which matches the
                            // selection being set to null next.
                            SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                            SelectedTargetSuyonggaList = null;
                            return;
                        }
                    }

                    // The confirm window's view model gets this instance as its parent and uses
                    // the register text for its OK button.
                    RegisterTargetConfirmViewModel frameVM = new RegisterTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_Register ?? "",
                    };
                    // The confirm window receives the possibly filtered selection as its load
                    // parameter. Once the await returns, the outcome is read from frameVM.IsOk
                    // rather than from the returned window.
                    WindowBase? childWindow = await Overlay.RequestMenu(MenuType.사업별수용가등록관리_등록대상재확인,
                        targetViewModel: frameVM,
                        asDialog: true,
                        loadParam: SelectedTargetSuyonggaList);

                    if (frameVM != null
                        && frameVM.IsOk)
                    {
                        // Records what the confirm window produced before it replaces this
                        // instance's target data.
                        LogUtil.AddLog($"SelectedItemCount={frameVM.TargetDataVM.SelectedItemCount} / ExportTargetSuyonggaList.Count={frameVM.TargetDataVM.ExportTargetSuyonggaList.Count()} / DisplayType= {frameVM.TargetDataVM.DisplayType} / WorkOrder={frameVM.TargetDataVM.WorkOrder}"
                            , caller: "OnRegister");
                        // From here on this instance holds the confirm window's target data, and
                        // the counting below walks TargetSuyonggaList after this assignment. If
                        // that list is empty, neither panel changes, but the selection is still
                        // cleared below.
                        TargetDataVM = frameVM.TargetDataVM;

                        if (!TargetSuyonggaList.IsNullOrEmpty())
                        {
                            // Six project counters and six company counters start at zero for each
                            // registration. They are deltas added to the panels, not absolute
                            // totals.
                            int totalTargetCount = 0;
                            int projectInstallReadyCount = 0;
                            int projectInstallPossibleCount = 0;
                            int projectInstallImpossibleCount = 0;
                            int projectCancelReadyCount = 0;
                            int projectCancelCompleteCount = 0;

                            int companyTotalTargetCount = 0;
                            int companyInstallReadyCount = 0;
                            int companyInstallPossibleCount = 0;
                            int companyInstallImpossibleCount = 0;
                            int companyCancelReadyCount = 0;
                            int companyCancelCompleteCount = 0;

                            var buildStatusInfo = InstallStatusByProject.BuildStatusInfo;
                            int registeredCount = buildStatusInfo.RegisteredCount;
                            int replaceReadyCount = buildStatusInfo.ReplaceReady.Count;
                            int installPossibleCount = buildStatusInfo.InstallPossible.Count;

                            // Each customer lands in exactly one of three branches. Example: one
                            // unregistered AMR customer, one in the same project under another
                            // company with status 교체대기, and one in another project with 설치보류. That
                            // gives project total 2, company total 3, project possible 1, company
                            // possible 1, company ready 1, project hold 1 and company hold 1.
                            foreach (SuyonggaTotalInfoDtoViewModel suyongga in TargetSuyonggaList)
                            {
                                var suyonggaBuildStatus = suyongga.SuyonggaInfo.BuildStatus;
                                // Customers with no project company info, or whose status is
                                // 사업비대상, count as unregistered. They add to both totals and are
                                // split only by meter type: AMR meters go to install-possible, all
                                // others to install-ready.
                                if (suyongga.ProjectCompanyInfo == null
                                    || suyonggaBuildStatus == BuildStatus.사업비대상)
                                {
                                    // 사업 미등록
                                    totalTargetCount++;
                                    companyTotalTargetCount++;
                                    if (suyongga.IsMeterTypeByAMR)
                                    {
                                        projectInstallPossibleCount++;
                                        companyInstallPossibleCount++;
                                    }
                                    else
                                    {
                                        projectInstallReadyCount++;
                                        companyInstallReadyCount++;
                                    }
                                    // Skips the project comparisons below, which would dereference
                                    // the null ProjectCompanyInfo.
                                    continue;
                                }

                                // Same project and same company is treated as impossible here. The
                                // exception jumps to the catch, so no panel is refreshed and the
                                // selection and checkboxes are left unchanged.
                                if (SelectedProjectId == suyongga.ProjectCompanyInfo.ProjectId
                                    && SelectedProjectCompanyMapId == suyongga.ProjectCompanyInfo.ProjectCompanyMapId
                                )
                                {
                                    // 이미 수용가 업체 정보인경우 : 사업삭제 후 동일 사업에 재등록하는 경우
                                    throw new Exception($"동일 사업/업체 대상: 등록단계에서 걸러져야함! SelectedProjectId={SelectedProjectId} / SelectedProjectCompanyMapId={SelectedProjectCompanyMapId}");
                                }
                                else if (SelectedProjectId == suyongga.ProjectCompanyInfo.ProjectId
                                    && SelectedProjectCompanyMapId != suyongga.ProjectCompanyInfo.ProjectCompanyMapId)
                                {
                                    // 사업은 같고/ 협력업체만 다른 경우             
                                    companyTotalTargetCount++;
                                    // In this branch only company counters move, so the project
                                    // panel sees no change for this customer. 사업비대상 cannot reach
                                    // here because the first branch already took it, and the throw
                                    // marks that rule.
                                    switch (suyonggaBuildStatus)
                                    {
                                        case BuildStatus.사업비대상:
                                            throw new Exception($"사업비대상: 진입불가! suyongga={suyongga}");
                                        case BuildStatus.교체대기:
                                            companyInstallReadyCount++;
                                            break;
                                        case BuildStatus.설치가능:
                                            companyInstallPossibleCount++;
                                            break;
                                        // 설치완료 is split by meter type the same way as unregistered
                                        // customers: AMR goes to install-possible, other meters to
                                        // install-ready.
                                        case BuildStatus.설치완료:
                                            if (suyongga.IsMeterTypeByAMR)
                                            {
                                                companyInstallPossibleCount++;
                                            }
                                            else
                                            {
                                                companyInstallReadyCount++;
                                            }
                                            break;
                                        case BuildStatus.설치보류:
                                            companyInstallImpossibleCount++;
                                            break;
                                        case BuildStatus.사업제외:
                                            companyCancelCompleteCount++;
                                            projectCancelReadyCount--;
                                            projectCancelCompleteCount++;
                                            break;
                                        case BuildStatus.NONE:
                                            companyCancelCompleteCount++;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // 사업이 듥다/ 협력업체가 듥은 경우
                                    totalTargetCount++;
                                    companyTotalTargetCount++;
                                    // A different project adds to both the project and company
                                    // totals, and every status moves the matching counter on both
                                    // sides. 사업제외 and NONE both count as cancel-complete.
                                    switch (suyonggaBuildStatus)
                                    {
                                        case BuildStatus.사업비대상:
                                            throw new Exception($"사업비대상: 진입불가! suyongga={suyongga}");
                                        case BuildStatus.교체대기:
                                            projectInstallReadyCount++;
                                            companyInstallReadyCount++;
                                            break;
                                        case BuildStatus.설치가능:
                                            projectInstallPossibleCount++;
                                            companyInstallPossibleCount++;
                                            break;
                                        case BuildStatus.설치완료:
                                            if (suyongga.IsMeterTypeByAMR)
                                            {
                                                projectInstallPossibleCount++;
                                                companyInstallPossibleCount++;
                                            }
                                            else
                                            {
                                                projectInstallReadyCount++;
                                                companyInstallReadyCount++;
                                            }
                                            break;
                                        case BuildStatus.설치보류:
                                            projectInstallImpossibleCount++;
                                            companyInstallImpossibleCount++;
                                            break;
                                        case BuildStatus.사업제외:
                                            projectCancelCompleteCount++;
                                            companyCancelCompleteCount++;
                                            break;
                                        case BuildStatus.NONE:
                                            projectCancelCompleteCount++;
                                            companyCancelCompleteCount++;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // The project panel receives the accumulated deltas (its panel has no
                            // cancel labels, so the cancel counts are not shown).
                            InstallStatusByProjectRefresh(resetToNormal: false, registeredCountByProject: totalTargetCount
                            , replaceReadyCountByProject: projectInstallReadyCount, installPossibleCountByProject: projectInstallPossibleCount
                            , installHoldCountByProject: projectInstallImpossibleCount
                            );
                            // resetToNormal false means both panels get these counts as additions
                            // on top of their current state. The cancel counters are not passed to
                            // either refresh.
                            InstallStatusByCompanyRefresh(resetToNormal: false, registeredCountByCompany: companyTotalTargetCount
                            , replaceReadyCountByCompany: companyInstallReadyCount, installPossibleCountByCompany: companyInstallPossibleCount
                            , installHoldCountByCompany: companyInstallImpossibleCount
                            );
                        }
                    }
                    else
                    {
                        // Reached when the confirm window was closed without OK. The selection is
                        // still cleared right after, so the user must reselect to try again.
                        LogUtil.AddLog($"{frameVM.IsOk}", caller: "OnRegister");
                    }
                    // Runs after the confirm window whether or not it ended with OK. It does not
                    // run after the earlier cancel path or after a thrown exception.
                    SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                    SelectedTargetSuyonggaList = null;
                }
            }
            catch (Exception exc)
            {
                // Logs the type, message and stack trace at error level. Nothing is shown to the
                // user.
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR, caller: "OnRegister");
            }
        }
        #endregion

        #region [ Event: VM Instance - OnRegisterMemo ] --------
        // OnRegisterMemo(): the copy built is in RegisterNewSuyonggaManagementByProjectViewModel.ListCommands.cs
        #endregion

        #region [ Event: VM Instance - OnRegisterAS ] --------
        // OnRegisterAS(): the copy built is in RegisterNewSuyonggaManagementByProjectViewModel.ListCommands.cs
        #endregion

        #region [ Event: VM Instance - OnTargetClear ] --------
        public async void OnTargetClear(object obj)
        {
            // Like OnRegister, failures are only logged, and nothing after the failing step runs.
            try
            {
                // Silently returns when the command's guard refuses.
                if (!CanTargetClear(obj)) return;
                LogUtil.AddLog($"저장 대상 초기화: obj={obj}", caller: "OnTargetClear");

                // resetToNormal true with zero counts returns the project panel to its normal
                // state. This undoes the deltas that OnRegister added.
                InstallStatusByProjectRefresh(resetToNormal: true, registeredCountByProject: 0, replaceReadyCountByProject: 0, installPossibleCountByProject: 0, installHoldCountByProject: 0);

                // Same reset for the company panel, so both panels match again after the clear.
                InstallStatusByCompanyRefresh(resetToNormal: true, registeredCountByCompany: 0, replaceReadyCountByCompany: 0, installPossibleCountByCompany: 0, installHoldCountByCompany: 0);

                // Unchecks every row before the selection is dropped, so the grid and
                // SelectedTargetSuyonggaList agree.
                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);

                SelectedTargetSuyonggaList = null;
                // Drops the target data that OnRegister took from the confirm window. The next
                // registration starts without it.
                TargetDataVM = null;
            }
            catch (Exception exc)
            {
                // Logs any failure at error level under this method's name.
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR, caller: "OnTargetClear");
            }
        }
        #endregion

        #region [ Event: VM Instance - OnShuffleClear ] --------
        #endregion

        #endregion

        #region [ Event: VM - Private Function ] --------

        #endregion


        #endregion

        #endregion
    }
}
