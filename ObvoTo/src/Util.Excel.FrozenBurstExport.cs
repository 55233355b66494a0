/*
 * Fills a site-specific xlsx template with frozen-burst counts for one winter season and saves it
 * to path. The current time selects the season, and the season's two-digit years go into every
 * title and period label. The server code's display name then selects a fill block. Each block
 * writes a summary sheet at index 1 from data and divisionData, a title on sheet 2, and a detail
 * sheet from index 3 upward for each division it knows, taken from that division's DataList. Any
 * exception is logged and shown in an alert, and the method returns false; otherwise it saves,
 * offers to open the file when asked, and returns true.
 */
#nullable enable

using LanvoRix;
using ObvoTo.Localization;
using DorleZo;
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObvoTo
{
    public static partial class UtilExcel
    {
        /// <summary>
        /// 지자체별 엑셀 보고서를 생성합니다.
        /// </summary>
        /// <param name="data">전체 집계 데이터</param>
        /// <param name="divisionData">사업소별 집계 데이터</param>
        /// <param name="before">당해연도 초품목록</param>
        /// <param name="current">현재 품목목록</param>
        /// <param name="server">사용자 계정 Site</param>
        /// <param name="path">다운로드 경로</param>
        /// <param name="file">템플릿 파일 매개변수</param>
        /// <param name="IsAutoOpen">저장 이후 파일 자동 열기 여부</param>
        public static bool MeterUnitFrozenBurst_ExcelExport(IEnumerable<FrozenHisExportData>? data, IEnumerable<FrozenHisExportData>? divisionData, IEnumerable<FrozenBurstSubCell>? before, IEnumerable<FrozenBurstSubCell>? current, ServerCode server, string path, FileStream? file, bool IsAutoOpen = false)
        {
            // Everything from reading the clock to the open prompt sits in this try. A template
            // missing a sheet the blocks write to, a null data or divisionData (dereferenced with
            // !), or an exception from the save therefore all end in the catch below instead of
            // reaching the caller.
            try
            {
                string betweenStr = string.Empty;
                // The season cutoff is midnight at the start of 15 November of the current year.
                // Any moment on or after that day counts as the new season. Every earlier day of
                // the year, including spring and summer, still belongs to the season that began
                // the previous November.
                DateTime frozenEndDat = new(DateTime.Now.Year, 11, 15);
                // Example with current year Y: in December betweenStr is yy(Y)~yy(Y+1), and in
                // February or August it is yy(Y-1)~yy(Y). Every label below repeats this
                // comparison, so they all switch together at the cutoff.
                if (frozenEndDat < DateTime.Now)
                {
                    // After the cutoff the season label runs from this year to next, with 년
                    // appended, and it titles the summary and detail sheets.
                    betweenStr = $"{DateTime.Now.ToString("yy")}~{DateTime.Now.AddYears(1).ToString("yy")}년";
                }
                else
                {
                    // Before the cutoff the season label runs from last year to this year.
                    betweenStr = $"{DateTime.Now.AddYears(-1).ToString("yy")}~{DateTime.Now.ToString("yy")}년";
                }

                using Workbook book = new();
                book.Worksheets.Add();
                book.DocumentSettings.R1C1ReferenceStyle = true;


                // The template stream supplies every sheet the site blocks index into. A block
                // writes to sheet 1, sheet 2 and one sheet from index 3 upward for each division
                // it routes, so the template must contain those sheets.
                book.LoadDocument(file, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
                // Start year of the previous season. Before the cutoff in year Y this is yy(Y-2);
                // after it, yy(Y-1).
                string betweenTxtAtFirst = frozenEndDat < DateTime.Now
                    ? DateTime.Now.AddYears(-1).ToString("yy")
                    : DateTime.Now.AddYears(-2).ToString("yy");
                // End year of the previous season. Together with betweenTxtAtFirst it forms the
                // 11.15 ~ 3.15 label for the season before the current one.
                string betweenTxtAtSecond = frozenEndDat < DateTime.Now
                    ? DateTime.Now.ToString("yy")
                    : DateTime.Now.AddYears(-1).ToString("yy");
                // Start year of the current season. It always equals betweenTxtAtSecond, because
                // the previous season ends in the year the current one starts. Example after the
                // cutoff in Y: First is yy(Y-1), Second and Third are yy(Y), Fifth is yy(Y+1).
                string betweenTxtAtThird = frozenEndDat < DateTime.Now
                    ? DateTime.Now.ToString("yy")
                    : DateTime.Now.AddYears(-1).ToString("yy");
                // End year of the current season. It labels January to March and ends each
                // current-period string.
                string betweenTxtAtFifth = frozenEndDat < DateTime.Now
                    ? DateTime.Now.AddYears(1).ToString("yy")
                    : DateTime.Now.ToString("yy");


                // The three site blocks are separate ifs on different literals, so for one display
                // name at most one of them fills the workbook. A name outside the three leaves
                // every cell as the template loaded it, and the file is still saved.
                if (server.GetDisplayAttributeInfo(DisplayAttrType.NAME) == "인천")
                {
                    // Sheet index 1 is the summary sheet in each site block, and no block writes
                    // to index 0. Cells are addressed as [row, column], both zero-based, so [1, 0]
                    // is the second row of the first column.
                    Worksheet? sheet = book.Sheets[0 + 1] as Worksheet;

                    // The summary title in row 1 carries the season label computed above.
                    sheet[0 + 1, 0].Value = $"{betweenStr} 수도미터 동파현황";
                    // Rows 12 to 16 of column 0 label November through March. November and
                    // December take the season's start year, and January to March take its end
                    // year. After the cutoff in Y this gives yy(Y)년 11월 through yy(Y+1)년 3월.
                    sheet[0 + 12, 0].Value = $"{betweenTxtAtThird}년 11월";
                    sheet[0 + 13, 0].Value = $"{betweenTxtAtThird}년 12월";
                    sheet[0 + 14, 0].Value = $"{betweenTxtAtFifth}년 1월";
                    sheet[0 + 15, 0].Value = $"{betweenTxtAtFifth}년 2월";
                    sheet[0 + 16, 0].Value = $"{betweenTxtAtFifth}년 3월";
                    // Rows 4 and 5 of column 21 hold the previous and the current season's period.
                    // Each runs from 11.15 of the start year to 3.15 of the end year.
                    sheet[0 + 4, 21].Value = $"{betweenTxtAtFirst}.11.15 ~ {betweenTxtAtSecond}.3.15";
                    sheet[0 + 5, 21].Value = $"{betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                    // Row 4, columns 24 to 29, gets one TotalCount per division in a fixed order.
                    // Each lookup takes the first divisionData entry with a matching DivisionName,
                    // so a missing division writes 0 and a duplicated name contributes only its
                    // first entry. "수도시설관리소" has a total here but no case in the switch below, so
                    // it gets no detail sheet.
                    sheet[0 + 4, 21 + 3].Value = divisionData!.Where(c => c.DivisionName == "수도시설관리소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "수도시설관리소").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 22 + 3].Value = divisionData!.Where(c => c.DivisionName == "중부수도사업소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "중부수도사업소").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 23 + 3].Value = divisionData!.Where(c => c.DivisionName == "남동부수도사업소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "남동부수도사업소").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 24 + 3].Value = divisionData!.Where(c => c.DivisionName == "북부수도사업소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "북부수도사업소").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 25 + 3].Value = divisionData!.Where(c => c.DivisionName == "서부수도사업소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "서부수도사업소").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 26 + 3].Value = divisionData!.Where(c => c.DivisionName == "강화수도사업소").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "강화수도사업소").FirstOrDefault()!.TotalCount;

                    // Daily rows start at row 17 and move down one per data element, in the order
                    // data enumerates them. No row limit is applied, so a long list just extends
                    // further down the sheet.
                    int i = 0 + 17;
                    int j = 0;

                    foreach (var row in data!)
                    {
                        j = 0 + 0;
                        // Column 0 gets the day as yyyy-MM-dd text, and a null BaseDt writes null
                        // instead of a date.
                        sheet[i, j].Value = row.BaseDt != null ? row.BaseDt?.ToString("yyyy-MM-dd") : null;
                        j = 0 + 2;
                        // Column 2 is passed over by reading it and incrementing j. The first
                        // district count therefore lands in column 3, and the ten district counts
                        // fill columns 3 to 12.
                        _ = sheet[i, j++];
                        // For each district, the first SubDataList entry with that exact name
                        // supplies the count, and an absent name writes 0. First() cannot throw
                        // here because it runs only after FirstOrDefault has found a match.
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "중구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "중구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "동구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "동구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "미추홀구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "미추홀구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "연수구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "연수구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "남동구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "남동구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "웅진구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "웅진구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "부평구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "부평구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "계양구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "계양구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "서부").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "서부").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "강화군").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "강화군").First().Count;
                        // These two advances move j past columns 13 and 14 without writing. j is
                        // reset at the top of the next row, so those two columns keep whatever the
                        // template holds.
                        _ = sheet[i, j++];
                        _ = sheet[i, j++];
                        i++;
                    }

                    // Sheet index 2 receives only the site title and the reporting period. No
                    // counts are written to it.
                    Worksheet? branchSheet1 = book.Sheets[0 + 2] as Worksheet;
                    branchSheet1[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(인천광역시)";
                    // Row 1, column 33 carries the current season's period, the same 11.15 ~ 3.15
                    // span as row 5 of the summary sheet.
                    branchSheet1[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                    // Each divisionData entry is routed by its DivisionName to a fixed detail
                    // sheet index. Two entries with the same name go to the same sheet and both
                    // start at row 8, so the later one overwrites the earlier wherever their rows
                    // overlap.
                    foreach (FrozenHisExportData row in divisionData!)
                    {
                        int sheetIndex = 0;

                        switch (row.DivisionName)
                        {
                            case "중부수도사업소":
                                sheetIndex = 0 + 3;
                                break;
                            case "남동부수도사업소":
                                sheetIndex = 0 + 4;
                                break;
                            case "북부수도사업소":
                                sheetIndex = 0 + 5;
                                break;
                            case "서부수도사업소":
                                sheetIndex = 0 + 6;
                                break;
                            case "강화수도사업소":
                                sheetIndex = 0 + 7;
                                break;
                            // Any name outside the five listed, including "수도시설관리소", skips the
                            // entry without writing anything.
                            default:
                                continue;
                        }

                        // This site's detail sheets are at indices 3 to 7. Each gets the same
                        // title and period as sheet 2 before its rows are filled.
                        Worksheet? branchSheet2 = book.Sheets[sheetIndex] as Worksheet;
                        branchSheet2[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(인천광역시)";
                        branchSheet2[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                        // a is the row cursor and starts at row 8. b is the column cursor; it is
                        // reset to 8 for every row, so each category block stays in the same
                        // columns on every day.
                        int a = 0 + 8;
                        int b = 0 + 8;

                        // One detail row is written per DataList element. A null DataList makes
                        // this foreach throw, which ends in the catch.
                        foreach (var cell in row.DataList!)
                        {
                            b = 0 + 8;
                            // The date goes to column 1 of the detail row, apart from the counts,
                            // which start at column 8.
                            branchSheet2[a, 0 + 1].Value = cell.BaseDt != null ? cell.BaseDt?.ToString("yyyy-MM-dd") : null;
                            // Before-meter types fill columns 8 to 10 in the order DRY, WET,
                            // ANTI_FREEZE. As elsewhere, the first entry with the name gives the
                            // count and a missing name writes 0.
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            // Skips column 11, so the building types B01 to B08 occupy columns 12
                            // to 19.
                            b++;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault()!.Count;
                            // Skips column 20, so the reason codes F01 to F05 go to columns 21 to
                            // 25.
                            b++;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault()!.Count;
                            // Skips column 26, so the lagging codes L01 to L06 go to columns 27 to
                            // 32.
                            b++;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault()!.Count;
                            // Skips column 33, so the after-meter block takes columns 34 to 37.
                            b++;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            // Column 37 takes an after-meter entry whose name is none of the three
                            // known types. Only the first such entry's Count is written, so counts
                            // from several other names are not added together.
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault()!.Count;
                            // Moves to the next day's row; b returns to 8 at the top of the loop.
                            a++;
                        }
                    }
                }

                // In this site's template, the period labels sit in column 14 and the three
                // district totals in columns 16 to 18. The totals are taken from divisionData,
                // and a district absent from it writes 0.
                if (server.GetDisplayAttributeInfo(DisplayAttrType.NAME) == "고양")
                {
                    // Writes the same summary sheet as the first site for the title, month labels
                    // and daily dates, but with three district columns instead of ten.
                    Worksheet? sheet = book.Sheets[0 + 1] as Worksheet;

                    sheet[0 + 1, 0].Value = $"{betweenStr} 수도미터 동파현황";
                    sheet[0 + 12, 0].Value = $"{betweenTxtAtThird}년 11월";
                    sheet[0 + 13, 0].Value = $"{betweenTxtAtThird}년 12월";
                    sheet[0 + 14, 0].Value = $"{betweenTxtAtFifth}년 1월";
                    sheet[0 + 15, 0].Value = $"{betweenTxtAtFifth}년 2월";
                    sheet[0 + 16, 0].Value = $"{betweenTxtAtFifth}년 3월";
                    sheet[0 + 4, 21 + -7].Value = $"{betweenTxtAtFirst}.11.15 ~ {betweenTxtAtSecond}.3.15";
                    sheet[0 + 5, 21 + -7].Value = $"{betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";
                    sheet[0 + 4, 21 + -5].Value = divisionData!.Where(c => c.DivisionName == "덕양구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "덕양구").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 22 + -5].Value = divisionData!.Where(c => c.DivisionName == "일산동구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "일산동구").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 23 + -5].Value = divisionData!.Where(c => c.DivisionName == "일산서구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "일산서구").FirstOrDefault()!.TotalCount;

                    // Daily rows start at row 17 as for the first site, one row per data element.
                    int i = 0 + 17;
                    int j = 0;

                    foreach (var row in data!)
                    {
                        j = 0 + 0;
                        sheet[i, j].Value = row.BaseDt != null ? row.BaseDt?.ToString("yyyy-MM-dd") : null;
                        j = 0 + 2;
                        // Column 2 is skipped, so the three district counts fill columns 3 to 5 in
                        // the same order as the totals in row 4.
                        _ = sheet[i, j++];
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "덕양구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "덕양구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "일산동구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "일산동구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "일산서구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "일산서구").First().Count;
                        // These advances write nothing, and j restarts at column 0 on the next
                        // row.
                        _ = sheet[i, j++];
                        _ = sheet[i, j++];
                        i++;
                    }

                    // Sheet 2 again receives only a title, which names this city, and the current
                    // period.
                    Worksheet? branchSheet1 = book.Sheets[0 + 2] as Worksheet;
                    branchSheet1[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(고양시)";
                    branchSheet1[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                    // Three divisions map to detail sheets 3 to 5, and the default case skips any
                    // other DivisionName.
                    foreach (FrozenHisExportData row in divisionData!)
                    {
                        int sheetIndex = 0;

                        switch (row.DivisionName)
                        {
                            case "덕양구":
                                sheetIndex = 0 + 3;
                                break;
                            case "일산동구":
                                sheetIndex = 0 + 4;
                                break;
                            case "일산서구":
                                sheetIndex = 0 + 5;
                                break;
                            default:
                                continue;
                        }

                        // The per-day layout matches the first site: date in column 1 and counts
                        // in columns 8 to 37, starting at row 8 and rewritten per division.
                        Worksheet? branchSheet2 = book.Sheets[sheetIndex] as Worksheet;
                        branchSheet2[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(고양시)";
                        branchSheet2[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                        int a = 0 + 8;
                        int b = 0 + 8;

                        // A null DataList throws here and ends in the catch, as in the first site.
                        foreach (var cell in row.DataList!)
                        {
                            b = 0 + 8;
                            branchSheet2[a, 0 + 1].Value = cell.BaseDt != null ? cell.BaseDt?.ToString("yyyy-MM-dd") : null;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            // As in the first site, only the first entry outside DRY, WET and
                            // ANTI_FREEZE is written to column 37.
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault()!.Count;
                            a++;
                        }
                    }
                }

                // This block matches the second site except for the district names and the city
                // name in the titles. The total cells are likewise taken from divisionData.
                if (server.GetDisplayAttributeInfo(DisplayAttrType.NAME) == "부천")
                {
                    Worksheet? sheet = book.Sheets[0 + 1] as Worksheet;

                    sheet[0 + 1, 0].Value = $"{betweenStr} 수도미터 동파현황";
                    sheet[0 + 12, 0].Value = $"{betweenTxtAtThird}년 11월";
                    sheet[0 + 13, 0].Value = $"{betweenTxtAtThird}년 12월";
                    sheet[0 + 14, 0].Value = $"{betweenTxtAtFifth}년 1월";
                    sheet[0 + 15, 0].Value = $"{betweenTxtAtFifth}년 2월";
                    sheet[0 + 16, 0].Value = $"{betweenTxtAtFifth}년 3월";
                    sheet[0 + 4, 21 + -7].Value = $"{betweenTxtAtFirst}.11.15 ~ {betweenTxtAtSecond}.3.15";
                    sheet[0 + 5, 21 + -7].Value = $"{betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";
                    // The three totals fill columns 16, 17 and 18 in the order "소사구", "오정구",
                    // "원미구".
                    sheet[0 + 4, 21 + -5].Value = divisionData!.Where(c => c.DivisionName == "소사구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "소사구").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 22 + -5].Value = divisionData!.Where(c => c.DivisionName == "오정구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "오정구").FirstOrDefault()!.TotalCount;
                    sheet[0 + 4, 23 + -5].Value = divisionData!.Where(c => c.DivisionName == "원미구").FirstOrDefault() == null ? 0 : divisionData!.Where(c => c.DivisionName == "원미구").FirstOrDefault()!.TotalCount;

                    int i = 0 + 17;
                    int j = 0;

                    foreach (var row in data!)
                    {
                        j = 0 + 0;
                        sheet[i, j].Value = row.BaseDt != null ? row.BaseDt?.ToString("yyyy-MM-dd") : null;
                        j = 0 + 2;
                        _ = sheet[i, j++];
                        // The same three names pick the daily counts out of SubDataList into
                        // columns 3 to 5, so the daily columns line up with the totals above them.
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "소사구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "소사구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "오정구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "오정구").First().Count;
                        sheet[i, j++].Value = row.SubDataList.Where(c => c.Name == "원미구").FirstOrDefault() == null ? 0 : row.SubDataList.Where(c => c.Name == "원미구").First().Count;
                        _ = sheet[i, j++];
                        _ = sheet[i, j++];
                        i++;
                    }

                    Worksheet? branchSheet1 = book.Sheets[0 + 2] as Worksheet;
                    branchSheet1[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(부천시)";
                    branchSheet1[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                    // Detail sheets 3 to 5 follow the same district order as the total columns,
                    // and other names are skipped.
                    foreach (FrozenHisExportData row in divisionData!)
                    {
                        int sheetIndex = 0;

                        switch (row.DivisionName)
                        {
                            case "소사구":
                                sheetIndex = 0 + 3;
                                break;
                            case "오정구":
                                sheetIndex = 0 + 4;
                                break;
                            case "원미구":
                                sheetIndex = 0 + 5;
                                break;
                            default:
                                continue;
                        }

                        Worksheet? branchSheet2 = book.Sheets[sheetIndex] as Worksheet;
                        branchSheet2[0, 0].Value = $"{betweenStr} 겨울철 수도시설 동파 발생현황(부천시)";
                        branchSheet2[0 + 1, 33].Value = $"작성 대상기간 : {betweenTxtAtThird}.11.15 ~ {betweenTxtAtFifth}.3.15";

                        int a = 0 + 8;
                        int b = 0 + 8;

                        // Rows fill downward from 8, one per DataList element, with the same
                        // column blocks as the other sites.
                        foreach (var cell in row.DataList!)
                        {
                            b = 0 + 8;
                            branchSheet2[a, 0 + 1].Value = cell.BaseDt != null ? cell.BaseDt?.ToString("yyyy-MM-dd") : null;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubBeforeMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B06").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B07").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault() == null ? 0 : cell.SubBuildTypeDataList.Where(c => c.Name == "B08").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault() == null ? 0 : cell.SubFrozenReasonTypeDataList.Where(c => c.Name == "F05").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L01").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L02").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L03").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L04").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L05").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault() == null ? 0 : cell.SubLaggingTypeDataList.Where(c => c.Name == "L06").FirstOrDefault()!.Count;
                            b++;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "DRY").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "WET").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name == "ANTI_FREEZE").FirstOrDefault()!.Count;
                            branchSheet2[a, b++].Value = cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault() == null ? 0 : cell.SubAfterMeterTypeDataList.Where(c => c.Name != "DRY" && c.Name != "WET" && c.Name != "ANTI_FREEZE").FirstOrDefault()!.Count;
                            a++;
                        }
                    }
                }

                // The save runs after whichever site block ran, or after none, so a file is
                // written for any display name. An exception from it skips the open prompt and
                // reaches the catch.
                WorkbookSave(book, path, false);

                // The open prompt appears only when the caller asks for it. Declining still
                // returns true, because the file is already saved.
                if (IsAutoOpen)
                {
                    if (DialogManager.Confirm($"{Res.doc_ExcelSaveComplete}\r\n{Res.doc_FileOpenAsk}", null) == DialogReturnType.YES)
                    {
                        // The saved path is passed to Util.ExecuteProcess only after a YES answer.
                        Util.ExecuteProcess(path);
                    }
                }

                // true means the workbook was filled and saved without an exception, not that the
                // user opened it.
                return true;
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace go to the log as one entry separated
                // by CRLF, before the user sees anything.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // The alert shows only the exception message, joined to two localized error texts;
                // the stack trace stays in the log.
                DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n{Res.doc_ExcelFileGenerationError}\r\n{ex.Message}", null);
                // The workbook is still disposed on this path, because its using declaration ends
                // with the try block before the catch runs.
                return false;
            }
        }
    }
}
