/*
 * Registers meter-work targets, saves the queued registrations, uploads a target Excel file and
 * exports its result, and opens related screens for the meter-work registration dialog. OnRegister
 * checks the work type, reason, worker and target selections and shows a confirmation dialog. When
 * the user confirms, it raises the pending count labels and adds one or more request DTOs to
 * RegistRequestList. OnSave then awaits RegisterAsync; if the status view model's
 * IsTargetSuyonggaListValid is false afterwards, it clears that queue and queries the data again.
 * OnTargetUpload stores the chosen file path, which OnTargetUploadResult later uses to name the
 * result file.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using DevExpress.Xpf.Map;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace NorveVio
{
    /// <summary>
    /// 계량기작업등록관리 상세화면 더보기메뉴 화면/작업자별목표량등록 ViewModel
    /// </summary>
    public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
    {
        /// <summary>
        /// 수용가 등록 작업
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegister(object obj)
        {
            // Each handler here is async void, so an exception that escaped would go to the
            // synchronization context instead of a caller; every handler therefore catches and
            // logs at ERROR level.
            try
            {
                // The check runs again here because the handler can be called directly, not only
                // through a command that already asked CanRegister.
                if (false == this.CanRegister(obj))
                {
                    return;
                }

                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog($"등록: obj={obj}");

                // When work types are in use, both the work type and the reason must be real
                // entries rather than the dummy placeholder; otherwise only the reason is
                // required.
                if (this.IsUseWorkerType == true)
                {
                    if (this.SelectedWorkerType.IsDummy || this.SelectedWorkerReason.IsDummy)
                    {
                        DialogManager.Alert(
                            (this.ParentViewModel as IOverlay),
                            message: "작업구분/작업사유가 선택되지 않았습니다.");
                        return;
                    }
                }
                else
                {
                    if (this.SelectedWorkerReason.IsDummy)
                    {
                        DialogManager.Alert(
                            (this.ParentViewModel as IOverlay),
                            message: "작업사유가 선택되지 않았습니다.");
                        return;
                    }
                }

                // Only two worker types get past this block: 공동작업자 needs no worker selection, and
                // 현장작업자 needs at least one checked worker. Any other value shows a toast, which is
                // not awaited, and stops.
                if (this.SelectedMeterWorkerType != MeterWorkerType.공동작업자)
                {
                    if (this.SelectedMeterWorkerType == MeterWorkerType.현장작업자)
                    {
                        // 개인 : 작업자 선택 체크
                        var selectedCount = this.MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.Where(c => c.IsChecked == true).ToList().Count;
                        // The count comes from the checked flags on the worker status labels, so
                        // with no checked label the registration stops here.
                        if (selectedCount == 0)
                        {
                            DialogManager.Alert(
                              (this.ParentViewModel as IOverlay),
                              message: "작업자가 선택되지 않았습니다.");
                            return;
                        }
                    }
                    else
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync("알수없는 타입 NOT 공동/현장");
                        return;
                    }
                }

                // A target list set beforehand takes priority; without one, the raw items checked
                // in the consumer list are used.
                if(this.SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    this.SelectedTargetSuyonggaList = this.SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
                }

                // The fallback can still give an empty list, so this is the final guard before the
                // dialog opens.
                if (this.SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, message: Res.common_NoSelectedItems);
                    return;
                }

                // The confirmation view model gets this view model and the current type and reason
                // selections. The OK button text falls back to an empty string if the resource is
                // null.
                MeterUnitRegisterTargetConfirmViewModel vm = new(this,
                                                                 this.SelectedWorkerType,
                                                                 this.SelectedWorkerReason)
                {
                    OkContents = Res.common_Register ?? string.Empty
                };

                // The dialog is awaited, so the code below runs only after it closes; the chosen
                // targets are passed as its load parameter.
                await this.Overlay.RequestMenu(
                    MenuType.계량기작업등록재확인,
                    vm,
                    asDialog: true,
                    loadParam: this.SelectedTargetSuyonggaList);

                if (vm is not null)
                {
                    // Counts and requests are recorded only when the dialog was confirmed; a
                    // cancel just logs IsOk.
                    if (vm.IsOk == true)
                    {
                        // 등록 작업 대상 수용가 목록
                        this.TargetDataVM = vm.TargetDataVM;
                        // 수용가 작업 이력 카운트 계산 : 해당 카운트가 변경 되어야 하는 이유는 수용가 등록시(대상 추가 버튼 실행시)에는 업체별로 csv파일이 출력되며 반영될 때까지 대상에 대한 집계가 불가능 하기 때문에 수용가 등록 화면에서 보정치를 반영하도록 한다.
                        var countJobTarget = TargetDataVM.ExportTargetSuyonggaList.Count();

                        // The reason's internal code is compared with the NAME display attribute
                        // of MeterClose and then of MeterNew; any other reason counts as a meter
                        // change. Each branch adds the target count to an overall label and a
                        // company label, plus an individual or common label chosen by worker type.
                        // For example, 30 targets with the MeterClose reason and 현장작업자 add 30 to
                        // CloseMeterUnitCountLabel, CloseMeterUnitCompanyCountLabel and
                        // IndividualWorkCloseMeterUnitCountLabel.
                        if (this.SelectedWorkerReason.MstInnerMngCode == UtilExtensions.GetDisplayAttributeInfo<CommonCodeInnerType>(CommonCodeInnerType.MeterClose, DisplayAttrType.NAME))
                        {
                            MeterUnitWorkerRegistMngStatusDtoVM.CloseMeterUnitCountLabel.ChangeCount += countJobTarget;
                            MeterUnitWorkerRegistMngStatusDtoVM.CloseMeterUnitCompanyCountLabel.ChangeCount += countJobTarget;
                            // The else branch here covers 공동작업자, since the validation above only
                            // lets the two worker types through.
                            if (this.SelectedMeterWorkerType == MeterWorkerType.현장작업자)
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkCloseMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                            else
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.CommonWorkCloseMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                        }
                        else if (this.SelectedWorkerReason.MstInnerMngCode == UtilExtensions.GetDisplayAttributeInfo<CommonCodeInnerType>(CommonCodeInnerType.MeterNew, DisplayAttrType.NAME))
                        {
                            // The new-meter branch works the same way as the close branch, using
                            // the NewMeterUnit labels.
                            this.MeterUnitWorkerRegistMngStatusDtoVM.NewMeterUnitCountLabel.ChangeCount += countJobTarget;
                            this.MeterUnitWorkerRegistMngStatusDtoVM.NewMeterUnitCompanyCountLabel.ChangeCount += countJobTarget;

                            if (this.SelectedMeterWorkerType == MeterWorkerType.현장작업자)
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkNewMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                            else
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.CommonWorkNewMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                        }
                        else
                        {
                            // This branch covers every reason that is neither close nor new.
                            this.MeterUnitWorkerRegistMngStatusDtoVM.ChangeMeterUnitCountLabel.ChangeCount += countJobTarget;
                            this.MeterUnitWorkerRegistMngStatusDtoVM.ChangeMeterUnitCompanyCountLabel.ChangeCount += countJobTarget;
                            if (this.SelectedMeterWorkerType == MeterWorkerType.현장작업자)
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.IndividualWorkChangeMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                            else
                            {
                                MeterUnitWorkerManRegistStatusDtoVM.CommonWorkChangeMeterUnitCountLabel.ChangeCount += countJobTarget;
                            }
                        }

                        // Each checked worker gets the full target count, not a share of it: with
                        // 30 targets and two checked workers, each worker label rises by 30.
                        if (this.SelectedMeterWorkerType == MeterWorkerType.현장작업자)
                        {
                            // 선택된 작업자 별 : 목표량 증가
                            var checkedWorkerLabels = this.MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.Where(c => c.IsChecked == true);
                            foreach ( var item in checkedWorkerLabels )
                            {
                                item.ChangeCount += countJobTarget;
                            }
                        }

                        // 수용가 작업대상 용량에 대한 예외처리 추가 : 2024-05-29
                        if (TargetDataVM.ExportTargetSuyonggaList.Count() > 100)
                        {
                            // 갯수가 100개를 초과하면 자르기
                            IEnumerable<List<SuyonggaTotalInfoDtoViewModel>> resultList = TargetDataVM.ExportTargetSuyonggaList.ToList().SplitList<SuyonggaTotalInfoDtoViewModel>(100);


                            // Above 100 targets, each chunk from SplitList becomes its own
                            // request. The project, worker and reason fields are the same in every
                            // request; only DataList differs.
                            foreach (var list in resultList)
                            {
                                // WorkDivisionCode stays null when the confirmed work type is the
                                // dummy entry. DataList is a deferred Select over the chunk, so it
                                // is only evaluated when it is enumerated.
                                MeterJobRegistWorkersSetRequestDTO res = new()
                                {
                                    ProjectId = this.SelectedProjectId, // 사업정보ID
                                    ProjectCompanyMapId = this.SelectedProjectCompanyMapId, // 사업정보 업체 ID
                                    WorkerType = this.SelectedMeterWorkerType, // 작업자 유형 :  현장/공동/개인
                                    WorkDivisionCode = vm.WorkerType.IsDummy ? null : vm.WorkerType.MstCode, // 작업구분
                                    WorkReasonCode = vm.WorkerReason.MstCode, // 작업사유
                                    MeterType = TargetDataVM.SelectedMeterUnitType.MstCode,//작업계량기 종류
                                    ReqReason = TargetDataVM.Note, // 등록사유

                                    // 수용가 작업 대상 정보(WORK_ID)
                                    WorkerIdList = this.MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.Where(c => c.IsChecked == true).Select(c => c.UserSeqId.Value).ToList(),

                                    // 수용가 선택 정보(CUST_NO)
                                    DataList = list.Select(c => c.SuyonggaInfo.SuyPkMain),
                                };

                                // Requests are only queued here; nothing is sent until OnSave
                                // calls RegisterAsync.
                                this.RegistRequestList.Add(res);
                            }
                        }
                        else
                        {
                            // DTO 값 설정
                            var res = new MeterJobRegistWorkersSetRequestDTO
                            {
                                ProjectId = this.SelectedProjectId, // 사업정보ID
                                ProjectCompanyMapId = this.SelectedProjectCompanyMapId, // 사업정보 업체 ID
                                WorkerType = this.SelectedMeterWorkerType, // 작업자 유형 :  현장/공동/개인
                                WorkDivisionCode = vm.WorkerType.IsDummy ? null : vm.WorkerType.MstCode, // 작업구분
                                WorkReasonCode = vm.WorkerReason.MstCode, // 작업사유
                                               
                                MeterType = TargetDataVM.SelectedMeterUnitType.MstCode,//작업계량기 종류
                                ReqReason = TargetDataVM.Note, // 등록사유

                                // 수용가 작업 대상 정보(WORK_ID)
                                WorkerIdList = this.MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.Where(c => c.IsChecked == true).Select(c => c.UserSeqId.Value).ToList(),

                                // 수용가 선택 정보(CUST_NO)
                                DataList = TargetDataVM.ExportTargetSuyonggaList.Select(c => c.SuyonggaInfo.SuyPkMain),
                            };

                            // With exactly 100 targets or fewer, all of them go into this single
                            // request.
                            this.RegistRequestList.Add(res);
                        }
                        // This flag marks the status view model as holding pending registrations;
                        // OnSave checks it after RegisterAsync to decide whether to clear the
                        // queue and query again.
                        this.MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = true;
                    }
                    else
                    {
                        // On cancel nothing is queued, but the selection is still reset below.
                        LogUtil.AddLog($"{vm.IsOk}");
                    }

                    // The checks are cleared and the preset list is reset whether or not the
                    // dialog was confirmed, so the next registration reads fresh checked items.
                    this.SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                    this.SelectedTargetSuyonggaList = null;
                }
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 저장(등록) 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSave(object obj)
        {
            // 목표량 선택 유효성
            if (this.IsTargetSuyonggaListValid == true && this.IsSelectedCompanyCompleted == false)
            {
                // Saving is allowed only when targets are marked valid and the selected company is
                // not yet marked complete.
                return true;
            }

            // Otherwise the save command stays disabled.
            return false;
        }

        /// <summary>
        /// 저장(등록)
        /// </summary>
        /// <param name="obj">
        /// [ Child Popup Window에서 Param으로 넘어오는 목록은 아래].
        /// 1) List<Object[]>
        /// 2) 대상 수용가 목록 : MeterUnitRegisterTargetListInfoDtoViewModel List => 기준정보 별 목록 (Checked Items)
        /// 3) 등록대상 수용가 목록 :  MeterUnitRegisterTargetDtoViewModel => 등록된 목록 1건
        /// </param>
        private async void OnSave(object obj)
        {
            try
            {
                // The same gate as the command's CanExecute, checked again for direct calls.
                if (false == this.CanSave(obj))
                {
                    return;
                }

                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog($"저장: obj={obj}");

                if (this.IsTargetSuyonggaListValid == false)
                {
                    (this.ParentViewModel as IOverlay).ToastAsync("변경된 내용이 없습니다.");
                    return;
                }

                // 수용가 등록 요청
                await this.RegisterAsync();

                // When the status flag is false after registration, the queue is cleared before
                // querying again, so requests that were already sent are not queued twice. Company
                // progress is then fetched again before the list itself.
                if (this.MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid == false)
                {
                    // 리스트 초기화
                    this.RegistRequestList.Clear();

                    // 업체별 진행 상황 재조회
                    await this.ProjectWorkRegistMngStatusAsync(null);

                    // 재조회
                    await this.QueryAsync(this.QueryParameterVM);
                }
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 목록 초기화 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanTargetClear(object obj)
        {
            // Always enabled: clearing the list needs no precondition.
            return true;
        }

        /// <summary>
        /// 양식 다운로드 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanFormDownload(object obj)
        {
            // Always enabled: the form download needs no precondition.
            return true;
        }

        /// <summary>
        /// 대상 업로드 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanTargetUpload(object obj)
        {
            // Always enabled, so the check in OnTargetUpload never stops it.
            return true;
        }

        /// <summary>
        /// 대상 업로드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnTargetUpload(object obj)
        {
            try
            {
                if (false == this.CanTargetUpload(obj))
                {
                    return;
                }

                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog($"대상 업로드: obj={obj}");

                // 초기화
                this.IsVerifySectionHighlighted = false;
                // The old path is cleared first, so a cancelled selection does not leave an
                // earlier file to be used later when naming the result file.
                this.SelectedExcelFilePath = null;

                // 바탕화면 경로 가져오기
                var tempDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // 업로드 파일 선택(Excel)
                var filePath = UtilUI.OpenFileDialog(Res.common_SelectFile, tempDir, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", false);
                // A cancelled dialog gives no path, and the upload stops with an alert.
                if (true == filePath.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, message: Res.common_NoSelectedFiles);
                    return;
                }

                // 업로드 파일
                this.SelectedExcelFilePath = filePath.First();

                // The dialog is opened without multi-select, so only the first path is uploaded.
                await this.UploadAsync(this.SelectedExcelFilePath);
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 업로드 결과 보기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanTargetUploadResult(object obj)
        {
            // Viewing the result is allowed only after an upload has finished.
            if (this.IsUploadFinished == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 업로드 결과 보기 : Excel 파일 저장
        /// </summary>
        /// <param name="obj"></param>
        private async void OnTargetUploadResult(object obj)
        {
            try
            {
                if (false == this.CanTargetUploadResult(obj))
                {
                    return;
                }

                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog($"업로드 결과 보기: obj={obj}");

                // 업로드 결과 정보가 있는지 확인
                if (this.UploadResultInfo is null)
                {
                    // A finished upload may still have no result object, so this is checked before
                    // its counts are read.
                    DialogManager.Alert(this.Overlay, message: Res.common_ResultNotExists);
                    return;
                }

                // 업로드한 수용가가 있는지 확인
                if (this.UploadResultInfo.CheckFailCount == 0
                    && this.UploadResultInfo.CheckDuplicateCount == 0)
                {
                    // An export is offered only when at least one entry failed the check or was a
                    // duplicate.
                    DialogManager.Alert(this.Overlay, message: Res.common_NoTargetItems);
                    return;
                }

                // 업로드 파일 저장 위치 결정
                var timestr = DateTime.Now.ToString("yyyyMMddHHmmss");

                string defaultFileName, defaultDirectory;
                // Without an uploaded file path, the default is the desktop and a fixed name with
                // a yyyyMMddHHmmss timestamp. Otherwise the upload's folder is used, and the name
                // becomes the original name plus "-업로드결과" and the original extension: a.xlsx
                // becomes a-업로드결과.xlsx.
                if (string.IsNullOrWhiteSpace(this.SelectedExcelFilePath))
                {
                    defaultDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    defaultFileName = "수용가 등록 결과 이상목록 " + timestr;
                }
                else
                {
                    defaultDirectory = Path.GetDirectoryName(this.SelectedExcelFilePath);
                    defaultFileName = Path.GetFileNameWithoutExtension(this.SelectedExcelFilePath);
                    defaultFileName += "-업로드결과";
                    defaultFileName += Path.GetExtension(this.SelectedExcelFilePath) ?? ".xlsx";
                }

                // Multi-select is off, and a cancelled save dialog gives an empty result, which is
                // reported as a failed save.
                var excelPath = UtilUI.SaveFileDialog(Res.common_SelectFile, defaultDirectory, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", defaultFileName, false);
                if (excelPath.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, message: Res.common_FileSaveFailed);
                    return;
                }
                // The export is awaited so that errors reach the catch below.
                await this.ExcelExportAsync(excelPath);
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 사업정보 상세 보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnProjectDetailInfo(object obj)
        {
            // column header 또는 item이 넘어옴
            try
            {
                // Both a column header and a tree item can arrive here; only a tree item opens the
                // project detail, using its payload's ProjectId.
                if (obj is TreeViewItemByProjectInfoViewModel treeItem)
                {
                    // 2024-04-23: 기본로그레벨을 딥으로 설정
                    LogUtil.AddLog($"사업정보 상세: ProjectID ={obj}");

                    // 사업정보 상세 ViewModel 이동
                    await this.Overlay.RequestMenu(
                        MenuType.계량기사업등록관리_상세보기,
                        null,
                        loadParam: treeItem.Payload.ProjectId);
                }
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 계량기작업자간대상관리 : 2024-05-10
        /// </summary>
        /// <param name="obj"></param>
        private async void OnWorkersTargetManagement(object obj)
        {
            // The whole status view model is passed as the load parameter, not just an ID.
            try
            {
                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog($"계량기작업자간대상관리 상세: ProjectID ={obj}");

                // 계량기계량기작업자간대상관리  보기 ViewModel 이동
                await this.Overlay.RequestMenu(
                    MenuType.계량기작업자간대상관리,
                    null,
                    loadParam: MeterUnitWorkerRegistMngStatusDtoVM);
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 작업자별 작업현황 : 2024-05-20
        /// </summary>
        /// <param name="obj"></param>
        private async void OnWorkersByHistorytStatus(object obj)
        {
            // The filter uses null-conditional reads, so a missing project or company leaves that
            // filter field null instead of throwing.
            try
            {
                // 2024-04-23: 기본로그레벨을 딥으로 설정
                LogUtil.AddLog("작업자별 작업현황 조회 ");

                //  작업자별 작업현황 : PreFilterParams
                var filterInfo = new MeterUnitWorkersStatusQueryParameterDtoViewModel(null)
                {
                    // 빈값을 넣지 않는다.
                    ProjectID = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerProjectInfo?.HisProject?.ProjectId,
                    ConsCompanyId = MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies?.HisProjectCompanyMap?.ConsCompanyId,
                    AuthorityName = MeterUnitWorkerManRegistStatusDtoVM.SelectedMeterJobWorkerAuthorityName,
                };

                // 계량기작업자별 작업현황 보기 ViewModel 이동
                await this.Overlay.RequestMenu(
                    MenuType.계량기작업자별작업현황조회,
                    null,
                    loadParam: filterInfo);
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }


        // 수용가 종합 정보 조회 가능 여부 : //2025-11-02
        private bool CanOverallBySuyongga(object obj)
        {
            // Type Null체크
            var list = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            // The parameter must be an enumerable of SuyonggaTotalInfoDtoViewModel with at least
            // one item.
            if (list is not null && list.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        // 수용가 종합 정보 조회 : //2025-11-02
        private async void OnOverallBySuyongga(object obj)
        {
            // This check looks only at the parameter; the item to open is then taken from the list
            // view model's checked items.
            if (this.CanOverallBySuyongga(obj) == false)
            { return; }


            // 수용가 종합 정보 화면이동
            if (SuyonggaTotalInfoListVM != null)
            {
                // Exactly one consumer must be checked: none gives the first toast, and more than
                // one gives the second.
                if (SuyonggaTotalInfoListVM.CheckedItems.IsNullOrEmpty())
                {
                    base.Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedItems.Count() > 1)
                {
                    base.Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                // pre pre filter : 수용가 검침 상세 이력 다음 화면 이동 기능 사용을 위해  : 자료실에서 확인 (목록에는 정보가 모두 전달되고 미 체크항목은 1건 이상 발생되는 오류가 발생 해서 정보 처리 방식 수정)
                var items = SuyonggaTotalInfoListVM.ItemCollectionView.OfType<SuyonggaTotalInfoDtoViewModel>().ToList();
                // The next screen gets every item in the collection view together with the single
                // checked payload, so that it can move between consumers.
                var checkedItem = SuyonggaTotalInfoListVM.CheckedItems.FirstOrDefault();

                var filterInfo = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = items,
                    SelectedSuyonggaInfo = checkedItem.Payload
                };

                await base.Overlay.RequestMenu(
                    MenuType.수용가별종합정보,
                    null,
                    loadParam: filterInfo);
            }
            else
            {
                // Without a list view model there is nothing to select from, so the same
                // no-selection toast is shown.
                base.Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Initialization is left to the base class, which gets the caller name.
            base.InitiaizeVM(caller);
        }
    }
}
