/*
 * Handles the events of the meter-unit list and builds per-page HTML for photo output, with
 * SuyonggaTotalInfoListVM as the shared state. Check changes rebuild the pagination text from the
 * checked items. Cell selection in Cell unit sets SelectedSuyongga from the current cell's row. A
 * double-click sends the clicked row to PhotoViewCommand. Bookmark changes recompute IsDirty, the
 * pending add/remove queries and a summary message, then refresh the apply-interest command.
 * Static helpers cut a page block out of an HTML document, escape text and normalize paths, and
 * BuildPageHtml fills one page's {{...}} markers from an item.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using AlraVio;
using DorleZo;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Runtime.ExceptionServices;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        #region REGION: COMMAND EVEVT HANDLER

        // 아이템 체크박스로 항목을 선택하는 경우 체크박스의 체크 상태 변경
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            // Rebuilt from the whole CheckedItems set on every change, not from e.Items, so it
            // always matches the current checks; e.Items is only counted for the log.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }

        // Row의 특정 Cell을 선택하는 경우 선택된 RowItem 변경
        // 참고: ItemsControl의 ctrl 및 shift 키 사용에 의한 다중선택은 CanExecute에서 다중선택을 금지해놓았으므로 고려되지 않음.
        //      SelectionUnit=CellOrRowHeader인 경우 Cell을 포함한 row를 선택하거나 row만 선택할 수 있으며 단일선택 모양으로 선택이 변경됨
        //      Cell을 선택하는 경우 CurrentCellspecified로 들어옴. Row만 선택하는 경우 CurrentCell=([-1,-1] [False])으로 들어옴
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            // These defaults stay in place when the current cell is invalid, e.g. when only a row
            // header is selected.
            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;

            var currentCell = SuyonggaTotalInfoListVM.CurrentCell;

            if (currentCell.IsValid == true)
            {
                var col = currentCell.Column;
                // The 'as' cast yields null if the cell's item is not a SelectableItemViewModel of
                // this payload type, so rowItem can be null even for a valid cell.
                rowItem = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                // An untitled (template) column is logged as "TemplateCol"; these column values
                // are used only for logging.
                displanName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // cell 단위 선택
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = rowItem?.Payload;
            }
        }

        // CellDoubleClick 테스트
        private async void CellDoubleClick(object sender, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            // Only the first cell of the double-click is used, for its column details in the log.
            var column = e.Cells.FirstOrDefault();

            var col = column.Column;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var displanName = col.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");
            }

            // The clicked row is wrapped as a one-item list, the argument shape PhotoViewCommand
            // takes; the ?. skips execution when no command is set.
            List<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaInfoList = new List<SuyonggaTotalInfoDtoViewModel>() { rowItem };

            PhotoViewCommand?.Execute(selectedSuyonggaInfoList);
        }

        // BookMark 상태가 바뀌면 SelectedItem의 상태를 BookMarkGroupViewModel에 연결시킴
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // Read only for the log line below; it is null when no row is selected.
            var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var isAssignToSelectedBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={isAssignToSelectedBookmarkGroup} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            // 이미 BookmarkGroup에 할당된 할당된 항목 × (추가 or 삭제한 경우에 한하여 작동)
            // 추가된 즐겨찾기가 있으면 IsDirty 상태로 변경
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // IsDirty 메시지 작성
            if (IsDirty == true)
            {
                // 즐겨찾기할 항목 수/삭제할 항목 수/총 저장해야할 항목 수 ("즐겨찾기 그룹(~/~/~))
                var allCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // Where is deferred, so these properties hold queries over RawItems that are
                // re-evaluated whenever enumerated, not a snapshot of this moment.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int addCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> isDirtyMessageList = new List<string>();

                string interestText = $"- {Res.common_InterestGroup}";

                string allChangeText = $"{Res.common_All}: {allCount}";
                string addText = null;
                string deleteText = null;

                if (addCount > 0)
                {
                    addText = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    deleteText = $" / {Res.common_Delete}: {removeCount}";
                }

                // Example: 3 pending adds and 0 removes give "- {group}({All}: 3 / {Add}: 3)"; a
                // zero count drops its part.
                interestText += $"({allChangeText}{addText}{deleteText})";

                isDirtyMessageList.Add(interestText);

                IsDirtyMessageList = isDirtyMessageList;
            }
            else
            {
                // Replaces any earlier message, so a list that is no longer dirty shows none.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // 닫기 시도에 의한 저장 형태 결정에 쓰이는 즐겨찾기 저장 명령 CanExecute 상태 갱신
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion "REGION: COMMAND EVEVT HANDLER"

        #region REGION: METHOD

        /// <summary>
        /// Returns the first page block: from the first &lt;div class="paper" (case-insensitive) up
        /// to the next such div, or up to &lt;/body&gt; for a single page. Whitespace-only input
        /// also throws ArgumentNullException.
        /// </summary>
        internal static string ExtractPaperTemplate(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                throw new ArgumentNullException(nameof(html));

            int paperStart = html.IndexOf("<div class=\"paper\"", StringComparison.OrdinalIgnoreCase);
            if (paperStart < 0)
                throw new Exception("페이지 템플릿을 찾을 수 없습니다.");

            // The search starts past the first marker so the same div is not found again.
            int nextPaperStart = html.IndexOf(
                "<div class=\"paper\"",
                paperStart + "<div class=\"paper\"".Length,
                StringComparison.OrdinalIgnoreCase);

            if (nextPaperStart < 0)
            {
                // 마지막 페이지 템플릿인 경우 footer/script 직전까지 사용
                nextPaperStart = html.IndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            }

            // Example: first paper div at 100 and the next at 500 give the 400 characters of the
            // first page, excluding the second div.
            return html.Substring(paperStart, nextPaperStart - paperStart);
        }

        /// <summary>
        /// Turns Windows separators into URL-style ones, e.g. "a\b\c.png" becomes "a/b/c.png";
        /// nothing else is changed.
        /// </summary>
        internal static string ToWebPath(string path)
        {
            // 일반 상대/절대 경로는 Replace만 적용한다.
            return path.Replace("\\", "/");
        }

        internal static string Encode(string text)
        {
            // Null becomes empty before encoding; e.g. "<b>&" becomes "&lt;b&gt;&amp;", so item
            // text cannot inject markup into a page.
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }

        /// <summary>
        /// Returns everything up to and including the opening body tag, i.e. the document head to
        /// be reused ahead of page blocks.
        /// </summary>
        internal static string ExtractHtmlHead(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                throw new ArgumentNullException(nameof(html));

            // Only matches a bare "<body>" tag; a body tag with attributes does not match.
            int bodyStart = html.IndexOf("<body>", StringComparison.OrdinalIgnoreCase);

            return html.Substring(0, bodyStart + "<body>".Length);
        }

        /// <summary>
        /// Fills one page template with one item's values; each Replace swaps every occurrence of
        /// its marker, and text fields pass through Encode.
        /// </summary>
        private string BuildPageHtml(
            string template,
            PhotoOutputListItemDtoViewModel item)
        {
            // A blank template throws the same exception as null.
            if (string.IsNullOrWhiteSpace(template))
                throw new ArgumentNullException(nameof(template));

            // The photo paths are not HTML-encoded, only slash-normalized; e.g. file name "A01"
            // gives "사진폴더/A01_Pic1.png" and "사진폴더/A01_Pic2.png" for the second entry.
            ArgumentNullException.ThrowIfNull(item);

            // Order matters: {{SUYONGGA_NO_TITLE}} is replaced before {{SUYONGGA_NO}}, though the
            // two markers differ after "NO", so either order gives the same text. The title list
            // must hold at least two entries or indexing throws; an empty file name list (no name
            // column checked) gives an empty name. The photo title and path are taken from
            // matching positions.
            return template
                .Replace("{{TITLE}}", Encode(item.Title ?? ""))
                .Replace("{{SUYONGGA_NO_TITLE}}", Encode(this.SuyonggaManagementNumberTitle ?? ""))
                .Replace("{{SUYONGGA_NO}}", Encode(item.SuyonggaManagementNumber ?? ""))
                .Replace("{{ADDRESS}}", Encode(item.SuyAddr1 ?? ""))
                .Replace("{{MEMO}}", Encode(item.Note ?? ""))
                .Replace("{{PHOTO1_TITLE}}", Encode(item.AttatchedPhotoFileTitleList[0] ?? ""))
                .Replace("{{PHOTO2_TITLE}}", Encode(item.AttatchedPhotoFileTitleList[1] ?? ""))
                .Replace("{{PHOTO1_PATH}}", ToWebPath("사진폴더/" + item.AttatchedPhotoFileNameList.ElementAtOrDefault(0) + "_Pic1.png"))
                .Replace("{{PHOTO2_PATH}}", ToWebPath("사진폴더/" + item.AttatchedPhotoFileNameList.ElementAtOrDefault(1) + "_Pic2.png"));
        }
        #endregion "REGION: METHOD"
    }
}
