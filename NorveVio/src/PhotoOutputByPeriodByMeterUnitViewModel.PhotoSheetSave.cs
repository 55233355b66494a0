/*
 * Saves meter work photo sheets into a timestamped folder on the desktop. After a three-way
 * prompt, it takes either the selected rows passed as the command parameter or a fresh full query,
 * keeps the rows that have customer info and meter maintenance history, and fetches their attached
 * photos in batches of maintenance keys. Rows are then grouped by maintenance type into 교체, 폐전 and
 * 신설 subfolders. Each subfolder gets copies of the HTML and CSS templates, a 사진폴더 with up to two
 * PNG photos per row, and one HTML file made of the template head, one page fragment per row and a
 * fixed footer. The fields AttatchedFileByPhotoList and AttatchedFileByPhotoListDict are cleared
 * and rebuilt on every run. The completion message depends on errLog, which the progress lambda
 * can also set.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.Reflection.Metadata;
using Grpc.Core;
using Path = System.IO.Path;


namespace NorveVio;
/// <summary>
/// 090.계량기자산관리> 06.계량기이력관리 > 05.기간별 사진저장
/// </summary>
public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
{
    #region 전체사진대지 저장

    /// <summary>
    /// 전체사진대지 저장
    /// </summary>
    /// <param name="obj"></param>
    private async void OnPhoto2Save(object obj)
    {
        // The whole flow runs inside one try block, so any exception, including one from the
        // awaited progress action, is only logged by the catch below. The finally block runs on
        // every exit, early returns included.
        try
        {
            // The same guard that enables the command is checked again here, because the handler
            // can be invoked directly with any parameter.
            if (!CanPhoto2Save(obj)) return;

            // Logs the raw command parameter, which is the selected rows when the call comes from
            // a grid selection.
            LogUtil.AddLog($"전체사진대지 저장: obj={obj}");

            // 조회 체크
            if (SuyonggaTotalInfoListVM is null || SuyonggaTotalInfoListVM.TotalItemsCount <= 0)
            {
                // Only the loaded result count is checked here. For the 전체 path the rows actually
                // processed come from a fresh query further down.
                DialogManager.Alert(Overlay, "조회 결과가 없습니다");
                return;
            }

            // 수용가 이력 정보
            List<PhotoOutputListItemDtoViewModel>? photoOutputListItemList = [];

            // 선택된 수용가의(SuyonggaTotalInfoDtoViewModel) 리스트
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList = [];

            #region 구분

            // 전체 건수
            var totalItemsCount = SuyonggaTotalInfoListVM?.TotalItemsCount ?? 0;

            // 저장경로
            var fileSaveFolderPath = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                $"사진대지_계량기_{DateTime.Now:yyyyMMddHHmm}");
            // The full desktop path, including the minute-precision timestamp folder name, is
            // validated before the user is asked anything, so an invalid path never reaches the
            // prompt.
            if (UtilExtensions.IsValidFolderName(fileSaveFolderPath) == false)
            {
                // 저장경로 체크
                DialogManager.Alert(Overlay, $"저장경로가 유효하지 않습니다: {fileSaveFolderPath}");
                return;
            }

            // 선택,전체,취소 버튼
            var query = $"['수용가 사진대지' 자료 출력]\r\n" +
                                     $"저장하시겠습니까? (총{totalItemsCount:N0}건)                \r\n" +
                                     "- '선택': 선택 다건 수용가 출력\r\n" +
                                     "- '전체': 조회결과 전체 수용가 출력 \r\n" +
                                     $"- 저장경로: {fileSaveFolderPath}";
            // Set by the prompt branch below and captured by the progress lambda, which picks the
            // photo-query loop from it.
            bool? selectType = null; // true: 선택, false: 전체, null: 취소

            // 조회 결과가 없는지 여부
            bool isPhotoQueryResultEmpty = false;


            // 질문 처리 - 선택, 전체, 취소
            var ret = DialogManager.ConfirmAlt(Overlay, query, altButtonTextList: ["선택", "전체", "취소"]);
            // OK corresponds to the first alternate button (선택), APPLY to the second (전체), and
            // anything else to cancel.
            if (ret is DialogReturnType.OK)
            {
                selectType = true;
                // The selection must arrive as the command parameter typed as
                // IEnumerable<SuyonggaTotalInfoDtoViewModel>. Any other type gives null here and
                // ends with the no-selection toast.
                var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (targetList is not null)
                {
                    // 선택한 게 없는지 확인
                    if (targetList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // 유효한 것만 뽑아옴(유효하지 않은 계량기 자산 점검한 수용가 제외)
                    targetSuyonggaList = targetList.Where(i => i.SuyonggaInfo is not null)?.ToList() ?? [];
                }
                else
                {
                    // 형변환 안되면 그냥 나옴
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            else if (ret is DialogReturnType.APPLY)
            {
                // In this branch the loaded Items are only checked for emptiness. The rows
                // actually processed are the full result of QueryAllListAsync, run with the
                // current QueryParameterVM.
                selectType = false;

                // 조회 결과 전체에 대해 처리
                if (SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == false)
                {
                    // 전체 조회 처리
                    string? errLog = null;
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> newList = [];
                    // A null result is treated as a query failure and an empty one as "no
                    // results". Both end the method before any file is written.
                    var totalList = await QueryAllListAsync(QueryParameterVM);
                    if (totalList is null)
                    {
                        errLog = $"전체수용가 조회 실패!";
                        DialogManager.Alert(Overlay, errLog);
                        return;
                    }
                    else if (totalList.Any() == false)
                    {
                        DialogManager.DisplayMessage(Overlay, $"전체수용가 조회 결과 없음!");
                        return;
                    }
                    newList = totalList;


                    // 선택한 게 없는지 확인
                    if (newList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // 유효한 것만 뽑아옴(유효하지 않은 계량기 자산 점검한 수용가 제외)
                    targetSuyonggaList = newList.Where(i => i.SuyonggaInfo is not null)?.ToList() ?? [];
                }
                else
                {
                    // 없으면 그대로 나감
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            else
            {
                // 저장하지 않음
                return;
            }

            #endregion 구분

            // 유효한 수용가가 하나라도 있는지 체크
            if (targetSuyonggaList.IsNullOrEmpty() == false)
            {
                #region 유지관리이력의 스마트미터/저압계량기교체 정보가 전부 있는지 체크

                // This block is reached only when at least one row has SuyonggaInfo. With none,
                // the method ends silently without any message.
                string? errLog = null;
                IEnumerable<SuyonggaTotalInfoDtoViewModel>? targetSuyonggaValidList = null;
                // This condition is true when no row lacks meter maintenance history, and then
                // every row is kept as is. Otherwise a warning toast is shown and only rows with
                // history continue.
                if (targetSuyonggaList.Where(i => i.HistoryByMeterUnitMaintenance is null).IsNullOrEmpty())
                {
                    targetSuyonggaValidList = targetSuyonggaList;
                }
                else
                {
                    Overlay.ToastAsync($"유효하지 않은 계량기 유지관리이력 정보가 있습니다!", NotiLevel.IMPORTANT);

                    // 유효한 것만 뽑아옴
                    targetSuyonggaValidList = targetSuyonggaList.Where(i => i.HistoryByMeterUnitMaintenance is not null);
                    if (targetSuyonggaValidList.IsNullOrEmpty())
                    {
                        errLog = $"유효한 계량기 유지관리이력 정보가 없습니다!";
                        DialogManager.Alert(Overlay, errLog);
                        return;
                    }
                }

                #endregion 유지관리이력의 스마트미터/저압계량기교체 정보가 전부 있는지 체크

                #region 진행률 처리

                // Duplicates are detected by comparing the plain count with the distinct count.
                // For example, SuyPkMain values [A, A, B] give 3 versus 2, so the toast is shown
                // and processing still continues with all three rows.
                var newDistinctList = targetSuyonggaValidList.Select(i => i.SuyonggaInfo!.SuyPkMain); // 수용번호 리스트
                var distinctNewList = targetSuyonggaValidList.Select(i => i.SuyonggaInfo!.SuyPkMain).Distinct();
                if (newDistinctList.Count() != distinctNewList.Count())
                {
                    Overlay.ToastAsync($"중복 수용가가 존재함!");
                }

                // Maintenance keys come from the customer maintenance history. This sequence is
                // the source of the batched photo queries inside the progress action.
                var maintenanceKeyList = targetSuyonggaValidList.Select(i => i.HistoryBySuyonggaMaintenance!.MaintenanceKey);
                if (maintenanceKeyList.IsNullOrEmpty())
                {
                    errLog = "유효한 유지관리 키가 없습니다!";
                    DialogManager.Alert(Overlay, errLog);
                    return;
                }

                // This is the same count-versus-distinct check as for customer numbers. A
                // duplicate key only raises a toast and does not remove any row.
                var distinctMaintenanceKeyList = targetSuyonggaValidList.Select(i => i.HistoryBySuyonggaMaintenance!.MaintenanceKey).Distinct();
                if (maintenanceKeyList.Count() != distinctMaintenanceKeyList.Count())
                {
                    Overlay.ToastAsync($"중복 MaintenanceKey가 존재함!");
                }


                #endregion 진행률 처리

                #region 원천양식 저장소 정보

                // 원천양식 저장소 정보
                string dataFormPathByHtml = Path.Combine("Data\\서식\\계량기작업사진대지\\", $"계량기작업사진대지_TEMPLATE.html"); // 원천양식이 들어있는 저장소 주소
                // The template path is relative, so File.Exists resolves it against the process's
                // current directory. A missing template stops the method before any folder is
                // created.
                if (string.IsNullOrWhiteSpace(dataFormPathByHtml) || System.IO.File.Exists(dataFormPathByHtml) == false)
                {
                    errLog = $"서식이 없습니다(HTML): {dataFormPathByHtml}";
                    DialogManager.Alert(Overlay, errLog);
                    return;
                }
                // The stylesheet is checked separately from the HTML template. Both are copied
                // into every type folder later on.
                string dataFormPathByCss = Path.Combine("Data\\서식\\계량기작업사진대지\\", $"계량기작업사진대지_style.css"); // 원천양식이 들어있는 저장소 주소
                if (string.IsNullOrWhiteSpace(dataFormPathByCss) || System.IO.File.Exists(dataFormPathByCss) == false)
                {
                    errLog = $"서식이 없습니다(CSS): {dataFormPathByCss}";
                    DialogManager.Alert(Overlay, errLog);
                    return;
                }

                #endregion 원천양식 저장소 정보

                // 선택/전체 여부에 관계없이 일단 유효한 수용가의(SuyonggaTotalInfoDtoViewModel) 리스트를 토대로 진행
                await RunActionInProgressAsync(
                    async progress =>
                    {
                        // Records which thread runs the progress action and whether it is a
                        // background thread, since the lambda touches shared view-model lists and
                        // UI toasts.
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        // 시작
                        progress?.Report($"{Res.common_Begin}");

                        #region html 생성 준비

                        #region 저장 폴더 준비(저장 폴더, 사진 서브폴더)

                        // This is a scratch message string that the loops below reuse for warnings
                        // and errors. It is reset to null after each row and each type group.
                        string? w = null;
                        // 저장 전체 폴더가 없으면 만듬
                        if (string.IsNullOrWhiteSpace(fileSaveFolderPath) == false && Directory.Exists(fileSaveFolderPath) == false)
                        {
                            Directory.CreateDirectory(fileSaveFolderPath);
                        }

                        #endregion 저장 폴더 준비(저장 폴더, 사진 서브폴더)

                        #region HTML 조각 생성
                        // The three flags mirror the grid columns the user has checked in MainVM.
                        // They decide which parts are joined into each row's management number,
                        // which also becomes its photo file name.
                        bool hasSiGunGu = false;
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구) && MainVM.HasSiGunGuList == true)
                        {
                            hasSiGunGu = true;
                        }
                        bool hasCustomerNum = false;
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
                        {
                            hasCustomerNum = true;
                        }
                        bool hasSuyonggaNum = false;
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
                        {
                            hasSuyonggaNum = true;
                        }

                        // A fixed closing fragment, written after all page fragments of a type
                        // file.
                        string htmlFooter = @"</body>
</html>";

                        // 사진대지 처리 결과를 담음(Excel처럼 ws들을 가진 wb 형태 구조)
                        foreach (var item in targetSuyonggaValidList)
                        {
                            // One list item is built per valid row. Later steps match these items
                            // back to rows by the pair (SuyPkMain, MaintenanceKey).
                            PhotoOutputListItemDtoViewModel insertItem = new(null);

                            // This MngType is what the per-type filter later uses to select items,
                            // so it has to match the row's HistoryByMeterUnitMaintenance.MngType
                            // used for grouping.
                            insertItem.MngType = item.HistoryByMeterUnitMaintenance?.MngType ?? MngType.NONE;
                            insertItem.SuyPkMain = item.SuyonggaInfo!.SuyPkMain;
                            insertItem.MaintenanceKey = item.HistoryBySuyonggaMaintenance!.MaintenanceKey;

                            // Both titles are set to the customer main key, not to the composed
                            // management number.
                            insertItem.SuyonggaManagementNumberTitle = item.SuyonggaInfo!.SuyPkMain;
                            insertItem.CustomerNumberTitle = item.SuyonggaInfo!.SuyPkMain;

                            insertItem.SuyonggaNumber = item.SuyonggaInfo!.SuyonggaNumber;
                            insertItem.CustomerNumber = item.SuyonggaInfo!.CustomerNumber;
                            insertItem.SiGunGu = item.CityCdInfo?.MstDisplayName;

                            insertItem.SuyAddr1 = item.SuyonggaInfo?.SuyAddr1;
                            insertItem.SuyAddr2 = item.SuyonggaInfo?.SuyAddr2;
                            insertItem.Note = item.HistoryBySuyonggaMaintenance!.MngNoteIndexDisplayName;

                            // 관리번호 설정
                            if (hasSiGunGu == true && string.IsNullOrWhiteSpace(insertItem.SiGunGu) == false)
                            {
                                // The management number starts from the district name when that
                                // column is shown and the name is not blank.
                                insertItem.SuyonggaManagementNumber = $"{insertItem.SiGunGu}";
                            }
                            // Customer numbers that are "N/A", or that contain only '_' and '-',
                            // are skipped. A valid number is appended with an underscore: district
                            // "A" and customer "123" give "A_123".
                            if (hasCustomerNum == true && string.IsNullOrWhiteSpace(insertItem.CustomerNumber) == false && insertItem.CustomerNumber != "N/A")
                            {
                                if (string.IsNullOrWhiteSpace(insertItem.CustomerNumber.Replace("_", "")?.Replace("-", "")) == false)
                                {
                                    if (string.IsNullOrWhiteSpace(insertItem.SuyonggaManagementNumber))
                                    {
                                        insertItem.SuyonggaManagementNumber = $"{insertItem.CustomerNumber}";
                                    }
                                    else
                                    {
                                        insertItem.SuyonggaManagementNumber = $"{insertItem.SuyonggaManagementNumber}_{insertItem.CustomerNumber}";
                                    }
                                }
                            }
                            // The customer-use number is appended by the same rules, and either of
                            // two checked columns enables it. With district "A", customer "123"
                            // and number "456", the result is "A_123_456".
                            if (hasSuyonggaNum == true && string.IsNullOrWhiteSpace(insertItem.SuyonggaNumber) == false && insertItem.SuyonggaNumber != "N/A")
                            {
                                if (string.IsNullOrWhiteSpace(insertItem.SuyonggaNumber.Replace("_", "")?.Replace("-", "")) == false)
                                {
                                    if (string.IsNullOrWhiteSpace(insertItem.SuyonggaManagementNumber))
                                    {
                                        insertItem.SuyonggaManagementNumber = $"{insertItem.SuyonggaNumber}";
                                    }
                                    else
                                    {
                                        insertItem.SuyonggaManagementNumber = $"{insertItem.SuyonggaManagementNumber}_{insertItem.SuyonggaNumber}";
                                    }
                                }
                            }

                            // When no part was available, no name is added here. The Count checks
                            // in the save step guard the indexes that read these names.
                            if (!string.IsNullOrWhiteSpace(insertItem.SuyonggaManagementNumber))
                            {
                                string photoFileName = insertItem.SuyonggaManagementNumber;
                                // Two identical entries are added: index 0 names the first photo
                                // (_Pic1) and index 1 the second (_Pic2).
                                insertItem.AttatchedPhotoFileNameList.Add(photoFileName);
                                insertItem.AttatchedPhotoFileNameList.Add(photoFileName);
                            }

                            // Every row gets an item, including one with an empty management
                            // number, so each row still gets a page in the HTML.
                            photoOutputListItemList.Add(insertItem);
                        }
                        #endregion HTML 조각 생성

                        #endregion html 생성 준비

                        #region 사진 조회 반복 처리 with 진행 상태

                        #region 조회 정보 파일  준비

                        // 메서드 호출 개수(MaintenanceKeyList의 전체 개수 / 10)
                        var splitMkeyslist = Util.SplitList<string>(maintenanceKeyList.ToList(), 10).ToList();
                        // Keys are queried in groups of 10, so 25 keys give 3 calls, reported as
                        // 1/3 to 3/3. The 50 ms pause after each call adds about 150 ms in that
                        // case.
                        var splitlistCount = splitMkeyslist.Count;

                        #endregion 조회 정보 파일 준비

                        // 초기화
                        AttatchedFileByPhotoList.Clear();

                        // 첨부 사진 조회 반복
                        if (selectType == true)
                        {
                            // 선택 기준 조회
                            foreach (List<string> smKeyitem in splitMkeyslist)
                            {
                                // The batches are distinct list instances, and List does not
                                // override Equals, so IndexOf returns the batch's own position.
                                // Adding 1 makes the index 1-based for display.
                                var index = splitMkeyslist.IndexOf(smKeyitem) + 1;
                                progress?.Report($"사진정보 조회 {Res.common_Begin} ({index}/{splitlistCount})");

                                // 첨부 사진 조회
                                var newAttatchedFileList = await QueryAttatchedFileAsync(smKeyitem, ImgOutKind.사진대지);

                                // A null result ends the whole progress action. The alert includes
                                // _imgOutErrLog when the query left one. Because errLog is
                                // captured from the outer method, the completion message is
                                // suppressed too. Type folders have not been created yet at this
                                // point.
                                if (newAttatchedFileList is null)
                                {
                                    errLog = $"사진 조회 실패 @ 현재:{index:N0}/전체:{splitlistCount:N0}!";
                                    if (!string.IsNullOrWhiteSpace(_imgOutErrLog))
                                    {
                                        errLog += "\r\n" + _imgOutErrLog;
                                    }
                                    DialogManager.Alert(Overlay, errLog);

                                    // 초기화
                                    AttatchedFileByPhotoList.Clear();

                                    return;
                                }
                                else if (newAttatchedFileList.Any() == false)
                                {
                                    // 최종적으로 하나라도 결과가 있어야 함
                                    Overlay.ToastAsync($"사진 조회 결과 없음 @ 현재:{index:N0}/전체:{splitlistCount:N0}!");
                                }
                                else
                                {
                                    // 리스트에 추가
                                    AttatchedFileByPhotoList.AddRange(newAttatchedFileList);
                                }

                                // CPU/네트워크 양보(초기 로딩 시 사용자 인터랙션 여유)
                                await Task.Delay(50);
                            }
                        }
                        else
                        {
                            // 전체 기준 조회
                            foreach (List<string> smKeyitem in splitMkeyslist)
                            {
                                // This loop repeats the selection loop step for step, with the
                                // same batch size, failure handling and pause.
                                var index = splitMkeyslist.IndexOf(smKeyitem) + 1;
                                progress?.Report($"사진정보 조회 {Res.common_Begin} ({index}/{splitlistCount})");

                                // 첨부 사진 조회
                                var newAttatchedFileList = await QueryAttatchedFileAsync(smKeyitem, ImgOutKind.사진대지);

                                // A failure here also sets the captured errLog, which keeps the
                                // completion message from showing.
                                if (newAttatchedFileList is null)
                                {
                                    errLog = $"사진 조회 실패 @ 현재:{index:N0}/전체:{splitlistCount:N0}!";
                                    if (!string.IsNullOrWhiteSpace(_imgOutErrLog))
                                    {
                                        errLog += "\r\n" + _imgOutErrLog;
                                    }
                                    DialogManager.Alert(Overlay, errLog);

                                    // 초기화
                                    AttatchedFileByPhotoList.Clear();

                                    return;
                                }
                                else if (newAttatchedFileList.Any() == false)
                                {
                                    // 최종적으로 하나라도 결과가 있어야 함
                                    Overlay.ToastAsync($"사진 조회 결과 없음 @ 현재:{index:N0}/전체:{splitlistCount:N0}!");
                                }
                                else
                                {
                                    // 리스트에 추가
                                    AttatchedFileByPhotoList.AddRange(newAttatchedFileList);
                                }

                                // CPU/네트워크 양보(초기 로딩 시 사용자 인터랙션 여유)
                                await Task.Delay(50);
                            }
                        }

                        // AttatchedFileByPhotoListDict 초기화
                        AttatchedFileByPhotoListDict.Clear();

                        #endregion 사진 조회 반복 처리 with 진행 상태

                        #region 최종 목록(첨부파일목록)에서 열 설정에 해당하는 열을 포함된 행만 뽑아옴

                        // 목록 없음
                        if (AttatchedFileByPhotoList.IsNullOrEmpty())
                        {
                            // With no photos at all the dictionary stays empty, so every row below
                            // takes the no-data path and both of its photo slots are recorded as
                            // failures.
                            isPhotoQueryResultEmpty = true;
                        }
                        else
                        {
                            // The dictionary groups photo rows by (SuyPkMain, MaintenanceKey). For
                            // example, three file rows sharing one pair become one entry holding a
                            // list of 3. The save loop looks up exactly this pair for each row.
                            isPhotoQueryResultEmpty = false;

                            // 딕셔너리 재생성
                            AttatchedFileByPhotoListDict = AttatchedFileByPhotoList
                                .GroupBy(i => (i.SuyPkMain, i.MaintenanceKey))
                                .ToDictionary(i => i.Key, g => g.ToList());

                        }
                        #endregion 최종 목록(첨부파일목록)에서 열 설정에 해당하는 열을 포함된 행만 뽑아옴

                        #region 파일을 저장할 폴더 준비 / 저장할 내용 형식(템플릿 파일 조각들) 준비(교체, 폐전, 신설에 따라 따로)

                        // Collects one entry per photo slot that could not be written. The entries
                        // are logged with each failure but are not used by the completion check.
                        List<string> saveFailList = [];

                        // Each maintenance type becomes its own subfolder, with its own template
                        // copies, photo folder and output HTML.
                        foreach (var mngs in targetSuyonggaValidList.GroupBy(i => i.HistoryByMeterUnitMaintenance!.MngType))  // 도래에 따른 그룹핑 (교체, 폐전, 신설로 나뉨)
                        {
                            string? root = null; // 루트       교체, 폐전, 신설 구분
                            string? folderP = null; // 루트폴더    교체, 폐전, 신설 폴더 바로 아래 있는 폴더
                            string? fileP = null; // 파일        교체, 폐전, 신설 폴더 바로 아래 있는 html 파일
                            string? key = null; // CSS           교체, 폐전, 신설 폴더 바로 아래 있는 CSS 파일
                            // 도래별 대지 작업용 메타데이터 준비

                            var mngType = mngs.Key;
                            // Only three types map to folder names. Any other type is logged,
                            // shown as a toast and skipped, so no folder or file is created for
                            // it.
                            switch (mngType)
                            {
                                case MngType.계량기관리_교체설치:  // 스마트미터 및 저압계량기 교체
                                    root = "교체";
                                    break;
                                case MngType.계량기관리_폐전작업:    // 폐전
                                    root = "폐전";
                                    break;
                                case MngType.계량기관리_신규설치:  // 신설
                                    root = "신설";
                                    break;
                                default:
                                    w = $"유효하지 않은 관리타입({mngType})";
                                    LogUtil.AddLog(w, LogType.WARN);
                                    Overlay.ToastAsync(w);
                                    continue;
                            }

                            // For 교체 this gives <desktop folder>\교체\계량기작업사진대지(교체).template, which
                            // is the copy that is read back later to build the output.
                            folderP = Path.Combine(fileSaveFolderPath, root);
                            fileP = Path.Combine(folderP, $"계량기작업사진대지({root}).template");
                            key = Path.Combine(folderP, $"계량기작업사진대지_style.css");

                            // This is the same set of rows as the current group. It is only used
                            // to count how often a customer number repeats within this type.
                            var newMngs = targetSuyonggaValidList.Where(i => i.HistoryByMeterUnitMaintenance!.MngType == mngType); // 도래에 따른 targetSuyonggaValidList

                            string photoFolderName = "사진폴더";
                            string photoFolderPath = Path.Combine(folderP, photoFolderName); // 신설, 폐전, 교체 폴더 바로 아래 사진폴더 주소

                            // 도래별 대지 작업용 존재확인 & 폴더 생성
                            Directory.CreateDirectory(folderP);
                            // CreateDirectory does nothing when the folder already exists, so
                            // repeated runs into the same folder do not fail here.
                            Directory.CreateDirectory(photoFolderPath);

                            // 도래별 대지 작업용 템플릿(양식) 복사
                            System.IO.File.Copy(dataFormPathByHtml, fileP, overwrite: true);
                            // Both templates are overwritten on every group, so each type folder
                            // holds fresh copies next to its output HTML.
                            System.IO.File.Copy(dataFormPathByCss, key, overwrite: true);

                            // 현재 mngs에 해당하는 PhotoOutputListItemDtoViewModel 목록 준비
                            var photoOutputListItemByTypeList = photoOutputListItemList.Where(i => i.MngType == mngType);
                            // A type with rows but no matching list items is logged as an error
                            // and skipped without writing its HTML.
                            if (photoOutputListItemByTypeList.IsNullOrEmpty())
                            {
                                w = $"목록(photoOutputListItemList)에 관리타입({mngType})이 존재하지 않습니다!";
                                LogUtil.AddLog(w, LogType.ERROR);
                                Overlay.ToastAsync(w);
                                continue;
                            }



                            // The per-customer counters are created per type group, so duplicate
                            // numbering restarts at 1 in each type folder.
                            Dictionary<string, int> idGroupCountDict = new();
                            foreach (var m in mngs)
                            {
                                #region 항목

                                var suyPkMain = m.SuyonggaInfo!.SuyPkMain;
                                var maintenanceKey = m.HistoryBySuyonggaMaintenance!.MaintenanceKey;
                                // Items are matched by both keys, so one customer with several
                                // maintenance records finds a separate item for each record.
                                var item = photoOutputListItemByTypeList.FirstOrDefault(i => i.SuyPkMain == suyPkMain && i.MaintenanceKey == maintenanceKey);
                                if (item is null)
                                {
                                    w = $"목록(photoOutputListItemByTypeList)에 ({suyPkMain},{maintenanceKey}) 항목이 존재하지 않습니다!";
                                    LogUtil.AddLog(w, LogType.ERROR);
                                    Overlay.ToastAsync(w);
                                    continue;
                                }

                                #endregion 항목

                                // targetSuyonggaValidList 내에서 중복 수용가 여부(교체가 아니라면 중복이 없음)
                                bool isDup = newMngs.Count(i => i.SuyonggaInfo!.SuyPkMain == suyPkMain) > 1;

                                // A row counts as a duplicate when its customer number appears
                                // more than once within this type. Photos are processed only when
                                // the dictionary holds file rows for the row's (SuyPkMain,
                                // MaintenanceKey) pair.
                                if (AttatchedFileByPhotoListDict.TryGetValue((suyPkMain, maintenanceKey), out var rows)
                                    && !rows.IsNullOrEmpty())   // (SUY_PK_MAIN, MAINTENANCE_KEY) 키를 가진 목록
                                {
                                    // mngs 내에서 수용번호별 카운트 갱신
                                    int seq = 0;
                                    // The counter runs from 1 per customer number. The first
                                    // duplicate row gets seq 1, the next one seq 2, and so on.
                                    if (isDup)
                                    {
                                        if (idGroupCountDict.ContainsKey(suyPkMain))
                                        {
                                            idGroupCountDict[suyPkMain] += 1;
                                        }
                                        else
                                        {
                                            idGroupCountDict[suyPkMain] = 1;
                                        }
                                        seq = idGroupCountDict[suyPkMain];  // 1부터
                                    }

                                    // Duplicate rows would otherwise share a file name, so a
                                    // sequence suffix is added. For "A_123" with seq 2, the page
                                    // shows "A_123_중복_2" and the photos are saved as
                                    // A_123_DUP_2_Pic1.png and A_123_DUP_2_Pic2.png.
                                    if (isDup)
                                    {
                                        // 동일한 SuyonggaManagementNumber만 찾을 수 있으므로 인덱스 강제 삽입
                                        var dupFileName = $"{item.SuyonggaManagementNumber}_DUP_{seq:N0}";
                                        item.SuyonggaManagementNumber = $"{item.SuyonggaManagementNumber}_중복_{seq:N0}";
                                        item.AttatchedPhotoFileNameList.Clear();
                                        item.AttatchedPhotoFileNameList.Add(dupFileName);
                                        item.AttatchedPhotoFileNameList.Add(dupFileName);
                                    }

                                    FileInfoViewModel? file1ByDb = null;
                                    FileInfoViewModel? file2ByDb = null;
                                    bool file1IsOnlyMetadata = false;
                                    bool file2IsOnlyMetadata = false;
                                    // Each type takes its two photos from different file slots: 교체
                                    // and 신설 use FileIndex 1 and 3, and 폐전 uses 0 and 1. Only the
                                    // first row found with each index is used.
                                    switch (mngType)
                                    {
                                        case MngType.계량기관리_교체설치:  // 스마트미터 및 저압계량기 교체
                                            file1ByDb = rows.FirstOrDefault(i => i.FileIndex == 1); // FILE1
                                            file2ByDb = rows.FirstOrDefault(i => i.FileIndex == 3); // FILE3
                                            break;
                                        case MngType.계량기관리_폐전작업:    // 폐전
                                            file1ByDb = rows.FirstOrDefault(i => i.FileIndex == 0); // FILE0
                                            file2ByDb = rows.FirstOrDefault(i => i.FileIndex == 1); // FILE1
                                            break;
                                        case MngType.계량기관리_신규설치:  // 신설
                                            file1ByDb = rows.FirstOrDefault(i => i.FileIndex == 1); // FILE1
                                            file2ByDb = rows.FirstOrDefault(i => i.FileIndex == 3); // FILE3
                                            break;
                                        default:
                                            LogUtil.AddLog($"유효하지 않은 관리타입({mngType})", LogType.WARN);
                                            continue;
                                    }

                                    // 첨부 파일이 없는 경우
                                    if (file1ByDb is null || file1IsOnlyMetadata == true || item.AttatchedPhotoFileNameList.Count < 1)    // 파일이 없음
                                    {
                                        w = file1IsOnlyMetadata == true ? "파일 데이터가 없음(파일 메타데이터만 존재)" : "파일 데이터가 없음";
                                        w += $"- MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}";
                                        LogUtil.AddLog(w, LogType.ERROR);
                                        saveFailList.Add($"MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}");
                                    }
                                    else
                                    {
                                        // Both branches build the same path, so the file is always
                                        // saved as <name>_Pic1.png in 사진폴더, whatever extension
                                        // DisplayName has.
                                        string fileExtension = Path.GetExtension(file1ByDb.DisplayName);
                                        string? savePath = null;
                                        if (string.IsNullOrEmpty(fileExtension))
                                        {
                                            savePath = Path.Combine(photoFolderPath, item.AttatchedPhotoFileNameList[0]);
                                            savePath += "_Pic1.png";
                                        }
                                        else
                                        {
                                            savePath = Path.Combine(photoFolderPath, item.AttatchedPhotoFileNameList[0]);
                                            savePath += "_Pic1.png";
                                        }
                                        // A null return from the conversion counts as a failed
                                        // write. The slot is then logged and added to the failure
                                        // list, and processing continues with the next slot.
                                        if (Util.ConvertByteArrayToFile(file1ByDb.FileData, savePath, false) is null)
                                        {
                                            w = $"파일 저장 실패";
                                            w += $"- MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}";
                                            LogUtil.AddLog(w, LogType.ERROR);
                                            saveFailList.Add($"MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}");
                                        }
                                    }


                                    // The second slot needs a second prepared file name, which is
                                    // index 1, added twice earlier for this reason.
                                    if (file2ByDb is null || file2IsOnlyMetadata == true || item.AttatchedPhotoFileNameList.Count < 2)    // 파일이 없음
                                    {
                                        w = file2IsOnlyMetadata == true ? "파일 데이터가 없음(파일 메타데이터만 존재)" : "파일 데이터가 없음";
                                        w += $"- MngType: {mngType} / File2: {item.AttatchedPhotoFileTitleList[1]}";
                                        LogUtil.AddLog(w, LogType.ERROR);
                                        saveFailList.Add($"MngType: {mngType} / File2: {item.AttatchedPhotoFileTitleList[1]}");
                                    }
                                    else
                                    {
                                        // The same path rule as the first slot applies, with the
                                        // suffix _Pic2.png.
                                        string fileExtension = Path.GetExtension(file2ByDb.DisplayName);
                                        string? savePath = null;
                                        if (string.IsNullOrEmpty(fileExtension))
                                        {
                                            savePath = Path.Combine(photoFolderPath, item.AttatchedPhotoFileNameList[1]);
                                            savePath += "_Pic2.png";
                                        }
                                        else
                                        {
                                            savePath = Path.Combine(photoFolderPath, item.AttatchedPhotoFileNameList[1]);
                                            savePath += "_Pic2.png";
                                        }
                                        // A failed second write is recorded the same way, and the
                                        // row's page is still generated later.
                                        if (Util.ConvertByteArrayToFile(file2ByDb.FileData, savePath, false) is null)
                                        {
                                            w = $"파일 저장 실패";
                                            w += $"- MngType: {mngType} / File2: {item.AttatchedPhotoFileTitleList[1]}";
                                            LogUtil.AddLog(w, LogType.ERROR);
                                            saveFailList.Add($"MngType: {mngType} / File2: {item.AttatchedPhotoFileTitleList[1]}");
                                        }
                                    }
                                }
                                else
                                {
                                    // With no file rows for the pair, both photo slots of the row
                                    // are logged and added to the failure list.
                                    w = $"파일 데이터가 없음";
                                    w += $"- MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}";
                                    LogUtil.AddLog(w, LogType.ERROR);
                                    saveFailList.Add($"MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[0]}");
                                    w = $"파일 데이터가 없음";
                                    w += $"- MngType: {mngType} / File2: {item.AttatchedPhotoFileTitleList[1]}";
                                    LogUtil.AddLog(w, LogType.ERROR);
                                    saveFailList.Add($"MngType: {mngType} / File1: {item.AttatchedPhotoFileTitleList[1]}");
                                }
                                // The scratch message is cleared so the next row starts with no
                                // leftover text.
                                w = null;
                            }

                            // html 시작과 끝부분 만듬
                            string? pageHeader = null;
                            string? css = null;
                            // The HTML output is written next to the template copy and the CSS
                            // copy in the type folder.
                            string outputHtmlPath = Path.Combine(folderP, "계량기작업사진대지(" + root + ").html");

                            // No cancellation is used for reading the template, nor for the flush
                            // at the end.
                            var token = CancellationToken.None;
                            // The copied template is read back and split in two: the head part
                            // becomes the start of the file, and the repeating part is used for
                            // each page. Despite its name, css holds what ExtractPaperTemplate
                            // returns, not the copied stylesheet.
                            var aRawTemplate = await System.IO.File.ReadAllTextAsync(fileP, token);
                            pageHeader = ExtractHtmlHead(aRawTemplate); // html 시작부분
                            css = ExtractPaperTemplate(aRawTemplate); // 페이지(반복) 템플릿 부분

                            // 스트리밍으로 한 번만 쓰고 바로 닫기
                            await using var fs = new FileStream(
                                outputHtmlPath,
                                FileMode.Create,
                                FileAccess.Write,
                                FileShare.None,
                                bufferSize: 64 * 1024,
                                options: FileOptions.Asynchronous | FileOptions.SequentialScan);
                            // Output is UTF-8 without a byte order mark. Both the writer and the
                            // stream are declared inside the loop body, so they are disposed at
                            // the end of each type group, writer first.
                            await using var writer = new StreamWriter(fs, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false), bufferSize: 64 * 1024);

                            // 본문
                            var pageSb = new StringBuilder();

                            // The body has one page fragment per list item of this type, including
                            // items whose photos failed to save.
                            string? body = null;
                            foreach (var item in photoOutputListItemByTypeList)
                            {
                                // Each page is built from the repeating template and the item's
                                // fields and names, after any duplicate renaming done above.
                                body = BuildPageHtml(css, item);
                                pageSb.Append(body);
                            }

                            // 1) 헤더
                            await writer.WriteAsync(pageHeader + Environment.NewLine);

                            // 2) 본문
                            await writer.WriteAsync(pageSb.ToString() + Environment.NewLine);

                            // 3) 푸터
                            await writer.WriteAsync(htmlFooter + Environment.NewLine);

                            // The file is written in this order: header, then all pages, then
                            // footer. The flush pushes the buffered text out before the stream is
                            // disposed.
                            await writer.FlushAsync(token);
                            // The scratch message is cleared again before the next type group.
                            w = null;
                        }
                    },
                    "사진대지 처리",
                    true,
                    false,
                    false,
                    true);
                #endregion 파일을 저장할 폴더 준비 / 저장할 내용 형식(템플릿 파일 조각들) 준비(교체, 폐전, 신설에 따라 따로)

                #region 완료

                // 오류가 없이 끝나야 알림창을 띄움
                if (String.IsNullOrWhiteSpace(errLog))
                {
                    // The completion message is shown only when errLog is still empty. The
                    // progress lambda sets errLog when a photo query fails, so the message is
                    // suppressed in that case. Failed photo writes do not affect it.
                    DialogManager.DisplayMessage(Overlay, $"사진대지 처리 완료");
                }
                #endregion 완료
            }
        }
        catch (Exception ex)
        {
            // Exceptions are only logged here with type, message and stack trace. No alert is
            // shown to the user.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            // The all-search flag on the query parameters is reset on every exit, after success,
            // early return or exception alike.
            QueryParameterVM.IsAllSearch = false;
        }
    }

    #endregion 전체사진대지 저장
}
