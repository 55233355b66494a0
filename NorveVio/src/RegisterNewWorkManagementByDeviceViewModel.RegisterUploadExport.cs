/*
 * Handles three actions of the work-registration dialog: registering customers to workers,
 * uploading a customer spreadsheet for a server-side check, and exporting the rows the check
 * flagged to a new workbook. All three methods follow the same steps: if IsBusy is already set
 * they refuse and return; otherwise they check their input, set IsBusy, do the work inside an
 * overlay progress runner, and then alert any text left in LogStr. LogStr carries error text from
 * the progress lambda out to the code after the runner. IsBusy keeps the three operations from
 * overlapping. UploadAsync replaces UploadResultInfo, and ExcelExportAsync reads it.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
    {
        /// <summary>
        /// Asks for confirmation, then sends each request in RegistRequestList one at a time. The
        /// guards below check TargetDataVM and TargetSuyonggaList, but the requests actually sent
        /// come from RegistRequestList.
        /// </summary>
        public async Task RegisterAsync()
        {
            // Holds the text of the most recent failed request and is not reset by later
            // successes, so once a request fails the text carries on to the end of the loop.
            string? errorLog = null;

            // These two let finally tell a call refused as busy from a real run, so a second click
            // does not wipe the state of the call that is still running.
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                // The busy message set here lasts only until finally, which puts the saved
                // priorLogStr back as soon as this return is taken.
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    this.LogStr = Res.common_IsBusy ?? "";
                    return;
                }

                // Validation messages on early return are never alerted, because finally resets
                // LogStr to empty on the way out.
                if (this.TargetDataVM == null)
                {
                    this.LogStr = Res.common_NullOrEmptyValue + ": TargetDataVM";
                    return;
                }

                if (this.TargetSuyonggaList.IsNullOrEmpty())
                {
                    this.LogStr = Res.common_NullOrEmptyValue + ": TargetSuyonggaList";
                    return;
                }

                // The confirmation content is a XAML string that looks up two text styles and a
                // brush by resource key.
                string srcTextBlock = @"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>
                                        <TextBlock
                                            Style = '{StaticResource Header1LeftAlignTextBlockStyle}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' >
                                            <Run Text = '선택한 수용가를 작업자에게 등록하시겠습니까?' />
                                        </TextBlock>
                                        <TextBlock FontWeight=""Bold"" Foreground=""{StaticResource RedBrush}"" Style=""{StaticResource Header3LeftAlignTextBlockStyle}"">
                                            <Run Text='( 기존 “대기/처리중” 작업요청이 있는 수용가는, ' />
                                            <LineBreak/>
                                            <Run Text=' 등록 저장 제외됩니다. )' />
                                        </TextBlock>
                                </StackPanel>";
                // Only an explicit NO stops here; any other returned value goes on to
                // registration.
                var result = DialogManager.Confirm(Overlay, srcTextBlock, null,true);
                if (result.Value == DialogReturnType.NO)
                {
                    return;
                }


                    // Set only after every early exit above. Those returns still pass through the
                    // finally block, which clears LogStr and IsBusy unless the call was rejected as
                    // busy.
                    this.IsBusy = true;

                // Uses the parent view model as the progress overlay when it implements IOverlay,
                // and falls back to this dialog's own Overlay otherwise.
                await ((this.ParentViewModel as IOverlay) ?? this.Overlay).RunActionInProgressAsync(async progress =>
                {
                    // Records the thread id and background flag, which show which thread the
                    // progress lambda runs on.
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Begin ?? "");

                  

                    // reqcount and competeCt track position in the list so the success block runs
                    // only for the last request. With 3 requests, competeCt is 0, 1, 2 and the
                    // reset runs at 2, and only if that third request succeeds.
                    int reqcount = RegistRequestList.Count;
                    int competeCt = 0;
                    foreach (MeterJobRegistWorkersSetRequestDTO req in RegistRequestList)
                    {
                        // Requests go out in order, and each one is awaited before the next is
                        // sent.
                        var r = await MainVM.DataQueryMeterUnitWorkRegister(req, false);
                        var qr = r.QueryResult;

                        if (qr.IsSuccess)
                        {
                            if (competeCt == reqcount - 1)
                            {
                                // Keeps the current per-company status selection, then clears the
                                // checked rows and targets so the same customers cannot be sent
                                // again without a new selection.
                                this.LastMeterJobStatusInfoPerCompany = MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies;
                                // update UI
                                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                                SelectedTargetSuyonggaList = null;
                                TargetDataVM = null;
                                MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = false;

                                DialogManager.DisplayMessage(Overlay, "수용가가 해당 작업자에게 등록되었습니다.");
                            }
                        }
                        else
                        {
                            // Builds the failure text from the server's error log plus the result
                            // code, error code display and reason.
                            errorLog = r.ErrorLog;
                            // A blank server log gives text that starts with the code lines, for
                            // example "\r\n- CODE(...)\r\n- reason". A non-blank log gets a
                            // separator line in front of it.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                            }
                            else
                            {
                                errorLog = $"\r\n---------------\r\n{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                            }
                        }

                        // Copied after every request, so after the loop LogStr holds the last
                        // failure's text, or null if no request failed.
                        this.LogStr = errorLog;                  

                        competeCt++;
                        // A 100 ms pause between consecutive requests.
                        await Task.Delay(100);
                    }

                   



                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery, true);

                // Non-blank text here means some request failed. It is logged as ERROR and shown
                // in an alert, and finally then clears it.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dialog, the runner or the requests are logged and not
                // rethrown, so the caller's task still completes normally.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // Runs on every exit path, early returns included. LogStr and IsBusy are left
                // cleared, except that a call rejected as busy restores the running call's state.
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }
        }

        /// <summary>
        /// Reads the workbook, converts each row using the current customer site, sends every
        /// converted row in one request, and on success shows the rows that passed the check as a
        /// single unpaged list.
        /// </summary>
        public async Task UploadAsync(string filePath)
        {
            string? errorLog = null;

            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    this.LogStr = Res.common_IsBusy ?? "";
                    return;
                }

                if (string.IsNullOrWhiteSpace(filePath))
                {
                    this.LogStr = Res.common_NullOrEmptyValue ?? "";
                    return;
                }

                // File.Exists also returns false when the path cannot be accessed, so that case
                // shows the same not-found message.
                if (!File.Exists(filePath))
                {
                    this.LogStr = Res.common_FileNotExists ?? "";
                    return;
                }

                // UploadResultInfo is reset before the work starts, so results from an earlier
                // upload do not survive a failed read or a failed request.
                this.IsBusy = true;
                this.UploadResultInfo = new SuyonggaUploadResultInfoDtoViewModel();

                // Unlike RegisterAsync, there is no fallback to this.Overlay here.
                await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report("업로드 진행중");


                    // The value passed as the reader's third argument depends on the site group
                    // name: 1 for 부천, 구리 and 시흥, 3 for 인천, and 2 for any other group.
                    int column = 0;
                    if (this.MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천" || 
                        this.MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "구리" ||
                        this.MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "시흥"
                    )
                    {
                        column = 1;
                    }
                    else if (this.MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
                    {
                        column = 3;
                    }
                    else
                    {
                        column=2;
                    }
                     

                    // A null result counts as a read failure.
                    var dataTable = UtilExcel.ReadExcelToDataTable(filePath: filePath, 0, column, true);
                    if (dataTable == null)
                    {
                        this.LogStr = Res.common_ExcelReadFailed;
                        // This return ends only the lambda. The code after the runner then sees
                        // LogStr set and alerts it.
                        return;
                    }

                    var excelUploadRecord = new List<SuyonggaUploadInfoDtoViewModel>();
                    var dt = dataTable.Rows;
                    var dtCount = dt.Count;

                    int failCount = 0;

                    // Rows whose conversion returns null are left out and counted in failCount;
                    // only converted rows are sent.
                    foreach (DataRow dr in dt)
                    {
                        SuyonggaUploadInfoDtoViewModel suyonggaUploadInfoWmodel = new SuyonggaUploadInfoDtoViewModel();

                        suyonggaUploadInfoWmodel = dr.ToQuarelixBasicSuyonggaExcelUploadType(this.MainVM.CustomerSite);
                        if (suyonggaUploadInfoWmodel != null)
                        {
                            excelUploadRecord.Add(suyonggaUploadInfoWmodel);
                        }
                        else
                        {
                            failCount++;
                        }
                    }


                    // With no converted rows, no request is made and the message is alerted after
                    // the runner.
                    if (excelUploadRecord.IsNullOrEmpty() == true)
                    {
                        this.LogStr = ($"유효한 레코드가 없습니다!");
                        return;
                    }

                    // The whole converted list goes out in one request, along with the
                    // IsExcludeDisposedFaucet setting.
                    var r = await this.MainVM.DataQueryMeterUnitWorkRegisterByExcel(queryParam: excelUploadRecord, this.IsExcludeDisposedFaucet);
                    var qr = r.QueryResult;


                    if (qr.IsSuccess)
                    {
                        // This becomes the result that ExcelExportAsync later exports from.
                        this.UploadResultInfo = r.ResultData;

                        IsUploadFinished = true;
                        IsVerifySectionHighlighted = true;


                        // 검증 결과 ~=  체크 성공 목록 전시
                        var checkSuccessInfoList = UploadResultInfo.CheckSuccessSuyonggaInfoList;

                        // Loads the passed rows as one page with pagination turned off. For 250
                        // rows, TotalItemsCount is 250, TotalPagesCount is 1 and CurrentPageIndex
                        // is 1.
                        if (!checkSuccessInfoList.IsNullOrEmpty())
                        {
                            var resultCt = checkSuccessInfoList.Count();

                            // The toast is not awaited. N0 formats the count with group
                            // separators, for example 1,234.
                            this.Overlay?.ToastAsync($"업로드 성공 수용가 목록을 전시합니다({resultCt:N0}전)");

                            this.SuyonggaTotalInfoListVM.LoadData(checkSuccessInfoList);
                            this.SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;
                            this.SuyonggaTotalInfoListVM.TotalItemsCount = resultCt;
                            this.SuyonggaTotalInfoListVM.TotalPagesCount = 1;
                            this.SuyonggaTotalInfoListVM.CurrentPageIndex = 1;
                        }
                    }
                    else
                    {
                        // On failure the result is reset to an empty object, so a later export
                        // finds no rows from a failed upload.
                        IsUploadFinished = false;
                        this.UploadResultInfo = new SuyonggaUploadResultInfoDtoViewModel();
                        
                        errorLog = r.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                        }

                        // When LogStr is blank, the built error text becomes the message that is
                        // alerted after the runner.
                        if (string.IsNullOrWhiteSpace(this.LogStr)) 
                        { 
                            this.LogStr = errorLog;
                        }
                        else
                        {
                            this.LogStr = this.LogStr + "\r\n---------------\r\n" + this.LogStr;
                        }
                    }

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery, true);

                // The same alert-then-clear handling as RegisterAsync: finally empties LogStr
                // after the alert.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; finally then clears LogStr and IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }
        }

        /// <summary>
        /// Writes the rows flagged by the last upload to a one-sheet workbook at filePath, with
        /// columns chosen by CustomerSite.
        /// </summary>
        public async Task ExcelExportAsync(string filePath)
        {
            string? errorLog = null;

            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    this.LogStr = Res.common_IsBusy ?? "";
                    return;
                }

                if (string.IsNullOrWhiteSpace(filePath))
                {
                    this.LogStr = Res.common_NullOrEmptyValue ?? "";
                    return;
                }

                // There is no existence check on filePath, since the workbook is created at that
                // path.
                this.IsBusy = true;

                await (this.ParentViewModel as IOverlay)?.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Begin ?? "");

                    // checkSuccessUploadInfoList takes CheckFailSuyonggaUploadInfoList. Both lists
                    // must be non-null, because ToList throws on null, and that exception would
                    // end in the catch below.
                    var checkSuccessUploadInfoList = UploadResultInfo.CheckFailSuyonggaUploadInfoList.ToList();
                    var checkDuplicateUploadInfoList = UploadResultInfo.CheckDuplicateSuyonggaUploadInfoList.ToList();

                    // The sheet lists failed rows first, then duplicate rows, in the order each
                    // list holds them.
                    List<SuyonggaUploadInfoDtoViewModel> finalUploadInfoList = new List<SuyonggaUploadInfoDtoViewModel>();

                    if (!checkSuccessUploadInfoList.IsNullOrEmpty())
                    {
                        finalUploadInfoList.AddRange(checkSuccessUploadInfoList);
                    }
                    if (!checkDuplicateUploadInfoList.IsNullOrEmpty())
                    {
                        finalUploadInfoList.AddRange(checkDuplicateUploadInfoList);
                    }


                    var dateTime = DateTime.Now;
                    // Fourteen digits with no separators, added to the sheet title.
                    string dateTimeStr = dateTime.ToString("yyyyMMddHHmmss");

                    var sheetTitle = $"수용가 등록 결과 이상목록 @ {dateTimeStr}";

                    // Despite its name, this is the sheet name passed to ExcelSheetInfo; the
                    // workbook is written to filePath.
                    var excelFilePath = $"NEW SHEET";


                    List<List<string>> rows = new List<List<string>>();
                    List<string> sheetHeader = new List<string>();

                    // Each branch must build rows with the same number of cells as its header: two
                    // columns for 부천, 시연, 구리 and 시흥, three for 충주 and the default, and five for
                    // 인천.
                    if (this.MainVM.CustomerSite == ServerCode.부천 ||
                        this.MainVM.CustomerSite == ServerCode.부천_외부 ||
                        this.MainVM.CustomerSite == ServerCode.부천_운영
                        )
                    {
                        sheetHeader = new List<string>
                        {
                            "수용가 관리번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else if (this.MainVM.CustomerSite == ServerCode.시연)
                    {
                        sheetHeader = new List<string>
                        {
                            "수용가 관리번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else if (this.MainVM.CustomerSite == ServerCode.구리 ||
                        this.MainVM.CustomerSite == ServerCode.구리_외부 ||
                        this.MainVM.CustomerSite == ServerCode.구리_DMZ
                        )
                    {
                        sheetHeader = new List<string>
                        {
                            "수용가 관리번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else if (this.MainVM.CustomerSite == ServerCode.시흥 ||
                        this.MainVM.CustomerSite == ServerCode.시흥_외부 )
                    {
                        // This header label differs from the other two-column sites, but the cells
                        // are filled from the same fields.
                        sheetHeader = new List<string>
                        {
                            "수용가번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else if (this.MainVM.CustomerSite == ServerCode.충주 ||
                        this.MainVM.CustomerSite == ServerCode.충주_외부
                        )
                    {
                        sheetHeader = new List<string>
                        {
                            "시군", "수용가 관리번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SiGunGuCode,
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else if (this.MainVM.CustomerSite == ServerCode.인천 ||
                        this.MainVM.CustomerSite == ServerCode.인천_외부
                        )
                    {
                        // The first column under this header is filled from SiGunGuCode.
                        sheetHeader = new List<string>
                        {
                            "고객번호", "수용가 관리번호", "물건번호", "수전번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SiGunGuCode,
                                item.SuyonggaManagementNumber,
                                item.ThingNumber,
                                item.FaucetNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }
                    else
                    {
                        // Used by any site not matched above.
                        sheetHeader = new List<string>
                        {
                            "시군구 코드", "수용가 관리번호", "검증 결과"
                        };

                        foreach (SuyonggaUploadInfoDtoViewModel item in finalUploadInfoList)
                        {
                            List<string> row = new List<string>
                            {
                                item.SiGunGuCode,
                                item.SuyonggaManagementNumber,
                                item.UploadFailReason
                            };

                            rows.Add(row);
                        }
                    }


                    // The subtitle dictionary is empty, so the sheet carries only the title,
                    // header and rows.
                    var mainSheetInfo = new ExcelSheetInfo(
                        title: sheetTitle,
                        sheetName: excelFilePath,
                        subTitle: new Dictionary<string, string>(),
                        columnList: sheetHeader,
                        rowDataList: rows
                    );
                    var sheetInfos = new List<ExcelSheetInfo> { mainSheetInfo };

                    // On a false return the save-failure text is appended. Appending to a null
                    // errorLog gives just that text.
                    if (UtilExcel.CommonExcelExport(filePath, sheetInfos, true) == false)
                    {
                        errorLog += Res.common_FileSaveFailed;
                    }



                    // Stays null when the save succeeded, so the check after the runner shows no
                    // alert.
                    this.LogStr = errorLog;

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_FileSave, true);

                // Only a save failure reaches this point with text. Exceptions go to the catch
                // instead.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                // Logged without an alert; finally clears LogStr and IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }
        }
    }
}
