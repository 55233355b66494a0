/*
 * Exports work-result reflection request data for the spatial/GIS system to Excel, and handles
 * this view model's setup, loading, messaging and teardown. The export asks whether to write the
 * checked rows or every row of the query result. It drops rows whose meter status is 작업불가 and
 * turns each remaining row into dictionaries through ExcelConvertManager. It then writes
 * DataTables built from them into the site group's template workbook through UtilExcel. After a
 * successful save it reports the exported rows to the server through MainVM with
 * MeterModNotiType.공간 and re-runs the query, while InitiaizeVM builds the side panel once,
 * LoadAsync resets dirty state and queries, and InitMessaging reloads the view when a reload
 * message targets this menu.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Path = System.IO.Path;


namespace NorveVio
{
    public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
    {
        #region Method



        /// <summary>
        /// 작업결과 반영요청자료 (공간정보) 다운로드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnWorkResultReflectRequstDataBySpaceInfoExport(object obj)
        {
            try
            {
                // Re-checks the enable condition from
                // CanWorkResultReflectRequstDataBySpaceInfoExport first; when it fails, no dialog
                // is shown and no file is written.
                if (!CanWorkResultReflectRequstDataBySpaceInfoExport(obj))
                {
                    return;
                }
                int rowindex = 0;
                bool isSaved = false;
                // dics holds one string dictionary per main-sheet row, and detaildics holds detail
                // rows. detaildics is filled only for the two groups checked in the loop below, so
                // it can stay empty.
                List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                List<Dictionary<string, object>> detaildics = new List<Dictionary<string, object>>();
                // rowindex is passed to every MeterDeviceExportResultDown call in both modes. It
                // is 2 when the site's group name is "인천" and 1 for any other group.
                if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
                {
                    rowindex = 2;
                }
                else
                {
                    rowindex = 1;
                }
                // The template path is relative and includes the group name, so each group needs
                // its own folder. For example, group "부천" resolves to
                // Data\서식\반영결과출력\부천\작업결과반영요청자료(공간정보).xlsx.
                string dataFormPath = Path.Combine(@"Data\서식\반영결과출력\", MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), "작업결과반영요청자료(공간정보).xlsx");
                // Path.Combine of these non-empty parts is never blank, so File.Exists decides. A
                // missing template stops with an alert before the user is asked anything.
                if (string.IsNullOrWhiteSpace(dataFormPath) || !File.Exists(dataFormPath))
                {
                    DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.");
                    return;
                }
                // The confirmation body is a XAML StackPanel string that relies on three
                // StaticResource TextBlock styles. It explains that "선택" exports the checked rows
                // and "전체" exports every queried row, both without 작업불가 rows.
                string warringMessage = @"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>
                                        <TextBlock Margin = '0,0,0,10'
                                            Style = '{StaticResource Header1LeftAlignTextBlockStyle}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' >
                                            <Run Text = '공간정보/GIS시스템 반영요청 자료 출력' />
                                        </TextBlock>
                                        <TextBlock FontWeight=""Bold"" Style=""{StaticResource Header2LeftAlignTextBlockStyle}"">
                                            <Run Text=' “공간정보/GIS시스템” 반영요청 자료를' /><LineBreak/>
                                            <Run Text='   출력하시겠습니까? (작업불가항목 제외)' />
                                        </TextBlock>
                                        <TextBlock FontWeight=""Bold"" Style=""{StaticResource Header3LeftAlignTextBlockStyle}"">
                                            <Run Text='  - “선택”: 선택 다건 수용가 출력' /><LineBreak/>
                                            <Run Text='  - “전체”: 조회결과 전체 수용가 출력' />
                                        </TextBlock>
                                </StackPanel>";
                // The branches below treat OK as the checked-rows export and APPLY as the full
                // export. Any other result, such as the third button, matches neither branch and
                // ends the method.
                DialogReturnType? alertRst = DialogManager.ConfirmAlt(Overlay, warringMessage, altButtonTextList: new List<string>() { "선택", "전체", "취소" });

                if (alertRst.Value == DialogReturnType.OK)
                {
                    // Selected mode needs at least one checked row, and this is tested before the
                    // save dialog opens.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    string filename = "작업결과반영요청자료(공간)_선택";
                    // An empty path ends the export without writing a file or calling the server.
                    string filepath = UtilExcel.OpenExcelSaveDialog(filename);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    // This is a deferred Where query over CheckedRawItems. Any, the loop and the
                    // server update each re-enumerate it, unless the group sort below has already
                    // turned it into a list.
                    var ExportSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(c => c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
                    if (!ExportSuyonggaList.Any())
                    {
                        Overlay.ToastAsync("선택한 이력중 '작업불가'항목을 제외한 출력가능한 이력이 없습니다.");
                        return;
                    }
                    // Only for group "부천", rows are ordered by meter transfer date (newest first),
                    // then work reason name, verification result, first abnormal reason and
                    // customer number. ToList fixes this order for both the file and the server
                    // update.
                    if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천")
                    {
                        ExportSuyonggaList = ExportSuyonggaList
                                .OrderByDescending(c => c.MeterUnitInfo?.MeterTransferDate)
                                .ThenBy(c => c.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName)
                                .ThenBy(c => c.MeterModelInstallRstInfo?.VerificationRst)
                                .ThenBy(c => c.MeterModelInstallRstInfo.AbnormalReasons.FirstOrDefault())
                                .ThenBy(c => c.SuyonggaInfo?.SuyonggaNumber)
                                .ToList();
                    }
                    // Row conversion runs on a thread-pool thread. Only this single loop adds to
                    // dics and detaildics, and the await finishes before they are read.
                    await Task.Run(() =>
                    {
                        foreach (SuyonggaTotalInfoDtoViewModel item in ExportSuyonggaList)
                        {
                            // For groups "부천" and "개발서버", only rows verified as 정상 go to the main
                            // sheet, while every row goes to the detail sheet. For example, 10
                            // rows with 3 not 정상 give 7 main rows and 10 detail rows; other groups
                            // fill only the main sheet.
                            if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천" ||
                            MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "개발서버")
                            {
                                //시설이상이 없는 건에 대하여 반영결과 출력
                                if (item.MeterModelInstallRstInfo.VerificationRst == VerificationResult.정상)
                                {
                                    var dic = new Dictionary<string, string>();
                                    ExcelConvertManager.MeterDeviceExportResultTempBySpaceInfo(MainVM.CustomerSite, dic, item);
                                    dics.Add(dic);
                                }
                                var detaildic = new Dictionary<string, object>();
                                ExcelConvertManager.MeterDeviceExportResultTempByDetail(MainVM.CustomerSite, detaildic, item);
                                detaildics.Add(detaildic);
                            }
                            else
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.MeterDeviceExportResultTempBySpaceInfo(MainVM.CustomerSite, dic, item);
                                dics.Add(dic);
                            }
                        }
                    });
                    var csvConvert = UtilExcel.ConvertToDataTable(dics);
                    // The detail table is null when no detail rows were built, which happens for
                    // every group other than the two named above.
                    var detailcsvConvert = detaildics.Count == 0 ? null : UtilExcel.ConvertToDataTable(detaildics);

                    // The template is opened read-only with FileShare.Read. Output goes only to
                    // filepath.
                    using (FileStream fs = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Selected mode passes true as the fifth argument, while the full export
                        // passes false.
                        isSaved = UtilExcel.MeterDeviceExportResultDown(filepath, fs, rowindex, csvConvert, true, detailcsvConvert);
                    }

                    // The server is told about the exported rows only after the file was saved. On
                    // success, a toast is shown and QueryAsync runs again with QueryParameterVM to
                    // refresh the list.
                    if (isSaved && ExportSuyonggaList.Any())
                    {
                        var UpdateResNotiSaveRst = await MainVM.DataQueryMeterUnitWorkResultExportData(ExportSuyonggaList, MeterModNotiType.공간, UserInfo.UserSeqId);
                        if (UpdateResNotiSaveRst.QueryResult.IsSuccess)
                        {
                            Overlay.ToastAsync("반영일자 업데이트 성공");
                            QueryAsync(QueryParameterVM);
                        }
                        else
                        {
                            Overlay.ToastAsync("반영일자 업데이트 실패 -- " + UpdateResNotiSaveRst.QueryResult.ResultErrorCode.ToString());
                        }
                    }
                }
                else if (alertRst.Value == DialogReturnType.APPLY)
                {
                    string filename = "작업결과반영요청자료(공간)_전체";
                    string filepath = UtilExcel.OpenExcelSaveDialog(filename);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    // The full export runs inside RunActionInProgressAsync, so the
                    // progress?.Report messages are shown while pages are fetched and files are
                    // written.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        List<SuyonggaTotalInfoDtoViewModel> ExportSuyonggaList = new List<SuyonggaTotalInfoDtoViewModel>();

                        // The total is fetched in pages of 500. For example, TotalItemsCount 1,234
                        // gives Ceiling(2.468) = 3, so pages 1, 2 and 3 are requested. A count of
                        // 0 gives an empty range, so no query is made and no file is written.
                        var totalpage = (int)Math.Ceiling((SuyonggaTotalInfoListVM.TotalItemsCount / 500.0));
                        foreach (int item in Enumerable.Range(1, totalpage))
                        {
                            // Each request reuses the current QueryParameterVM filters with page
                            // number item and page size 500, and AsAsync is set before the call.
                            var queryParameter = new PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>(
                                   PageMoveType.NextPage, 0, item, 500, QueryParameterVM);
                            queryParameter.AsAsync = true;
                            progress?.Report($"엑셀 출력자료 조회중 {item}/{totalpage}");
                            var SuyonggaTotalInfoList = await MainVM.DataQueryMeterUnitWorkResultHistory(queryParameter);
                            if (SuyonggaTotalInfoList.QueryResult.IsSuccess)
                            {
                                var rawitems = SuyonggaTotalInfoList.ResultData.Items;
                                // itemstemp drops 작업불가 rows page by page. The IsNullOrEmpty check
                                // skips AddRange for an empty page.
                                var itemstemp = rawitems.Where(c => c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");

                                if (!rawitems.IsNullOrEmpty())
                                {
                                    ExportSuyonggaList.AddRange(itemstemp);
                                }
                            }
                            else
                            {
                                // A failed page logs its error log, shows which page failed, and
                                // returns from the progress lambda. Nothing is written and the
                                // server is not updated, even if earlier pages succeeded.
                                LogUtil.AddLog($"엑셀 출력자료 조회 실패 {item}/{totalpage}\r\n{SuyonggaTotalInfoList.ErrorLog}");
                                Overlay.ToastAsync($"엑셀 출력자료 조회 실패 {item}/{totalpage} -- " + SuyonggaTotalInfoList.QueryResult.ResultErrorCode.ToString());
                                return;
                            }
                            // Waits 100 ms between page requests.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");

                        // Uses the same group-specific ordering as the selected mode before the
                        // rows are split into files.
                        if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천")
                        {
                            ExportSuyonggaList = ExportSuyonggaList
                                .OrderByDescending(c => c.MeterUnitInfo?.MeterTransferDate)
                                .ThenBy(c => c.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName)
                                .ThenBy(c => c.MeterModelInstallRstInfo?.VerificationRst)
                                .ThenBy(c => c.MeterModelInstallRstInfo.AbnormalReasons.FirstOrDefault())
                                .ThenBy(c => c.SuyonggaInfo?.SuyonggaNumber)
                                .ToList();
                        }

                        await Task.Delay(10);


                        // Rows are written 20,000 per file. For example, 45,000 exportable rows
                        // become chunks of 20,000, 20,000 and 5,000, saved as files numbered 0, 1
                        // and 2.
                        int pageSize = 20000;
                        int fileNum = 0;

                        Dictionary<string, bool> fileInfo = new Dictionary<string, bool>();
                        foreach (var itemList in ExportSuyonggaList.Chunk(pageSize))
                        {
                            // Both lists are replaced for each chunk, so each file holds only its
                            // own chunk's rows.
                            dics = new List<Dictionary<string, string>>();
                            detaildics = new List<Dictionary<string, object>>();

                            foreach (SuyonggaTotalInfoDtoViewModel item in itemList)
                            {
                                if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천" ||
                                MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "개발서버")
                                {
                                    //시설이상이 없는 건에 대하여 반영결과 출력
                                    if (item.MeterModelInstallRstInfo.VerificationRst == VerificationResult.정상)
                                    {
                                        var dic = new Dictionary<string, string>();
                                        ExcelConvertManager.MeterDeviceExportResultTempBySpaceInfo(MainVM.CustomerSite, dic, item);
                                        dics.Add(dic);
                                    }
                                    var detaildic = new Dictionary<string, object>();
                                    ExcelConvertManager.MeterDeviceExportResultTempByDetail(MainVM.CustomerSite, detaildic, item);
                                    detaildics.Add(detaildic);
                                }
                                else
                                {
                                    var dic = new Dictionary<string, string>();
                                    ExcelConvertManager.MeterDeviceExportResultTempBySpaceInfo(MainVM.CustomerSite, dic, item);
                                    dics.Add(dic);
                                }
                            }

                            var csvConvert = UtilExcel.ConvertToDataTable(dics);
                            var detailcsvConvert = detaildics.Count == 0 ? null : UtilExcel.ConvertToDataTable(detaildics);

                            // Each output name is the chosen name plus the chunk index. For
                            // example, D:\out\report.xlsx becomes D:\out\report_0.xlsx, then
                            // D:\out\report_1.xlsx, and the chosen path itself is not written.
                            string whereFileSave = Path.Combine(Path.GetDirectoryName(filepath), $"{Path.GetFileNameWithoutExtension(filepath)}_{fileNum}{Path.GetExtension(filepath)}");
                            // A fresh read-only template stream is opened for every chunk.
                            // fileInfo keys stay unique because fileNum increases after each
                            // chunk.
                            using (FileStream fs = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                var fileSaved = UtilExcel.MeterDeviceExportResultDown(whereFileSave, fs, rowindex, csvConvert, false, detailcsvConvert);
                                fileInfo.Add(whereFileSave, fileSaved);
                            }

                            fileNum++;
                        }
                        var totalFileCt = fileInfo.Count;

                        // The toast counts files, not rows. For example, three files with one
                        // failed save read "전체 3개 파일중 2개 저장성공".
                        var successCt = fileInfo.Where(c => c.Value == true).Count();
                        string resultMSG = $"전체 {totalFileCt}개 파일중 {successCt}개 저장성공";
                        Overlay.ToastAsync(resultMSG);
                        await Task.Delay(100);
                        // One saved file is enough to trigger the server update. It sends the
                        // whole ExportSuyonggaList, including rows whose file failed to save.
                        if (successCt > 0 && ExportSuyonggaList.Any())
                        {
                            var UpdateResNotiSaveRst = await MainVM.DataQueryMeterUnitWorkResultExportData(ExportSuyonggaList, MeterModNotiType.공간, UserInfo.UserSeqId);
                            if (UpdateResNotiSaveRst.QueryResult.IsSuccess)
                            {
                                Overlay.ToastAsync("반영일자 업데이트 성공");
                                QueryAsync(QueryParameterVM);
                            }
                            else
                            {
                                Overlay.ToastAsync("반영일자 업데이트 실패 -- " + UpdateResNotiSaveRst.QueryResult.ResultErrorCode.ToString());

                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either branch are only logged, with type, message and stack
                // trace; the user sees no message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion



        /// <summary>
        /// Initiaiaize
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Base initialization runs first, before the side panel is checked.
            base.InitiaizeVM(caller);

            // The side panel is built only when none exists, so later calls keep the existing
            // panel and its filter state.
            if (SidePanelVM == null)
            {
                // The panel's category filters are administrative area, company, communication
                // type and meter unit company, in the order they are added.
                var CategoryFilterVMList = new List<ManagementCategoryFilterViewModel>();
                CategoryFilterVMList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea));
                CategoryFilterVMList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCompany));
                CategoryFilterVMList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCommunicationType));
                CategoryFilterVMList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterUnitCompany));
                CategoryFilterVMList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterUnitCompany));
                // The panel's target filter comes from MainVM.HierarchicalCustomerInfoDeepCopy
                // rather than from MainVM.HierarchicalCustomerInfoVM itself.
                var TagetFilterVM = MainVM.HierarchicalCustomerInfoDeepCopy();
                var sidePanelVM = new MeterUniitManagementSidePanelViewModel(CategoryFilterVMList, this)
                {
                    TargetFilterVM = TagetFilterVM,
                    IsSidePanelAlarmSectionVisible = false,
                    IsSidePaneToggleVisible = true,
                };
                // The panel is initialized before it is assigned to SidePanelVM, so the settings
                // below act on an initialized panel.
                sidePanelVM.InitiaizeVM();
                SidePanelVM = sidePanelVM;
                if (SidePanelVM != null && SidePanelVM.TargetFilterVM != null) 
                {
                    SidePanelVM.TargetFilterVM.ExpandAllTreeItems();
                    // The allowed filter types are cleared and replaced. Company-role users get
                    // only 사업_단말기업체; everyone else gets five types, including 사업_단말기업체.
                    SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();
                    List<TargetFilterType> TypeList = null;
                    if (UserInfo.AsCompanyRole)
                    {
                        TypeList = new List<TargetFilterType>() { TargetFilterType.사업_단말기업체 };
                    }
                    else
                    {
                        TypeList = new List<TargetFilterType>() { TargetFilterType.사업소_검침원, TargetFilterType.사업소_블록, TargetFilterType.사업소_행정동, TargetFilterType.사업소_법정동, TargetFilterType.사업_단말기업체 };
                    }
                    SidePanelVM.TargetFilterVM.TargetFilterTypeList = TypeList;
                    // Keeps the main view's selected filter type when it is allowed here, and
                    // otherwise falls back to 사업_단말기업체. That type is in both lists, so the
                    // selection is always an allowed type.
                    if (SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
                    {
                        SidePanelVM.TargetFilterVM.SelectedTargetFilterType = MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
                    }
                    else 
                    {
                        SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_단말기업체;
                    }
                    // Lets several nodes under the company tree be checked at once.
                    SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
                }
            }
        }

        /// <summary>
        /// Load지점을 명확히 정의하는 개체 -- caller 자동 삽입됨 -- InitiaizeVM메서드와 구분해서 사용
        /// </summary>
        /// <returns></returns>
        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            // After the base load, the dirty message list and flag are cleared. The apply-interest
            // command, if already created, is then asked to re-evaluate whether it can execute.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // A load parameter of type MeterUnitWorkResultHistoryQueryParameterDtoViewModel is
            // queried directly. Anything else, including null, uses the current QueryParameterVM.
            if (loadParam is MeterUnitWorkResultHistoryQueryParameterDtoViewModel param)
            {
                await QueryAsync(param);
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }
        }

        /// <summary>
        /// 다시 LoadAsync 영역 처음부터 실행시 필요할 시 override
        /// </summary>
        /// <returns></returns>
        public async override Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // 이건 커스텀OVERRIDE 영역입니다. 필요시 사용바람.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Messaging 등록
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Stores the shared MessagingManager.Instance as MessagingService before registering
            // the handler.
            MessagingService = MessagingManager.Instance;

            // 다른 ViewModel 데이터 리로딩 요청 
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Every received reload message is logged, including messages meant for other
                // menus.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // 내가 해당하는지 체크
                if (message != null && message.TargetList.Contains(MenuType.계량기작업결과이력))
                {
                    // Reloads only when the message's target list contains 계량기작업결과이력, calling
                    // ReLoadAsync with its default arguments.
                    await ReLoadAsync();
                }

                return;
            });

        }
        /// <summary>
        /// Calls Dispose on this view model before the base Destroyed logic runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
    }
}
