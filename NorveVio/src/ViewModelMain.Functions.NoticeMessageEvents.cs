/*
 * Handles events from the notice message list and the data grid column filter list, keeping the
 * main view model's selected notice, status text and column visibility in step. A load of notices
 * selects the first message, a selection change follows the first selected item, and a check
 * change lists the levels of every checked message. The column filter predicate matches the search
 * keyword against column names. A check change in the column list rebuilds the checked column
 * types and applies them to the MAIN entry of the shared column configuration in AppConfig. Two
 * async void routines open overlay menus and dialogs one after another.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        // <summary>
        /// NoticeMessagesVM 객체의 ItemsLoaded 이벤트 핸들러
        /// </summary>
        private void OnNoticeMessagesItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {NoticeMessagesVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG, LogSrcType.PC, true);

            if (NoticeMessagesVM != null)
            {
                int itemsCount = NoticeMessagesVM.ItemsCount;

                // With zero items NoticeMessageSelected is left untouched, so the previous
                // selection stays in place.
                if (itemsCount > 0)
                {
                    NoticeMessageSelected = NoticeMessagesVM.Items.FirstOrDefault()?.Payload;
                }

                // For 5 items with AttachedData set this shows "신규 데이터 로드: 5항목 / AttachedData ";
                // without it the null interpolates as an empty string.
                NoticeMessagesVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(NoticeMessagesVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        // <summary>
        /// NoticeMessagesVM 객체의 ItemSelectionChanged 이벤트 핸들러
        /// </summary>
        private void OnNoticeMessagesItemSelectionChanged(object sender, ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {NoticeMessagesVM.SelectionMode} / {e.Items.Count()}", LogType.DEBUG, LogSrcType.PC, true);

            // Only the first item of the event is used, even when several are selected at once.
            var selectedItem = e.Items.FirstOrDefault();

            // An empty event leaves both the status text and the current selection unchanged.
            if (selectedItem != null)
            {
                NoticeMessagesVM.PaginationInfo = selectedItem.Payload.DisplayName;
                NoticeMessageSelected = selectedItem.Payload;
            }
        }
        // <summary>
        /// NoticeMessagesVM 객체의 ItemCheckedChanged 이벤트 핸들러
        /// </summary>
        private void OnNoticeMessagesItemCheckedChanged(object sender, ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}", LogType.DEBUG, LogSrcType.PC, true);

            // Uses every checked item, not only those in the event, so the text always reflects
            // the full checked set joined by AggregatedPrint; the event's own count is only
            // logged.
            NoticeMessagesVM.PaginationInfo = NoticeMessagesVM.CheckedItems.Select(i => i.Payload.MessageItem.MessageLevel.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint();
        }
        // <summary>
        /// NoticeMessagesVM 객체의 SelectedCellCollectionChanged 이벤트 핸들러
        /// </summary>
        private void OnNoticeMessagesSelectedCellCollectionChanged(object sender, ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel>.CellSelectionChangedEventArgs e)
        {
            // Only logs; cell selection changes do not alter any state.
            LogUtil.AddLog($"SelectedCellCollectionChanged / {NoticeMessagesVM.SelectionMode} / {e.Cells.Count()}", LogType.DEBUG, LogSrcType.PC, true);
        }

        // DataGrid 컬럼 필터 출력용 함수
        bool FilterDataGridColumn(DataColumnItem obj)
        {
            // Anything that is not a DataColumnItem, including null, falls through and is kept
            // visible.
            if (obj is DataColumnItem item)
            {
                string keyword = DataGridColumnFilterListVM.SearchKeyword;
                if (string.IsNullOrWhiteSpace(keyword))
                {
                    return true;
                }

                // Both sides are lowered so the match ignores case: keyword "Name" keeps a column
                // named "UserName", since "username" contains "name".
                keyword = keyword.ToLower();
                string columnName = item.ColumnName.ToLower();
                string columnDescription = item.ColumnGroup.ToLower();

                // ColumnName에 키워드가 포함되어 있는지 검색
                return columnName.Contains(keyword);
            }
            return true;
        }
        // <summary>
        /// DataGridColumnFilterListVM 객체의 ItemCheckedChanged 이벤트 핸들러
        /// </summary>
        private void OnDataGridColumnFilterItemCheckedChanged(object sender, ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs e)
        {
            // 1- CheckedDataGridColumnTypeList 값 초기화
            CheckedDataGridColumnTypeList = DataGridColumnFilterListVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

            // 2- 모델 DataColumnItem의 IsSeleced 속성 초기화
            List<DataColumnItem> arr = AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.MAIN];

            // Fixed columns are selected regardless of their check state; other columns are
            // selected exactly when their ColumnType is in the checked list.
            foreach (DataColumnItem item1 in arr)
            {
                if (item1.IsFixedSelected)
                {
                    item1.IsSelected = true;
                }
                else
                {
                    // If a checked type is unchecked, any column sharing that type is deselected
                    // here on the next change.
                    if (CheckedDataGridColumnTypeList.Contains(item1.ColumnType))
                    {
                        item1.IsSelected = true;
                    }
                    else
                    {
                        item1.IsSelected = false;
                    }
                }
            }

            // These counts are computed over the list view model's items and are used only for the
            // debug log below.
            var selItemsCount = DataGridColumnFilterListVM.Items.Where(i => i.IsSelected).Count();
            var notSelItemsCount = DataGridColumnFilterListVM.Items.Where(i => !i.IsSelected).Count();

            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.DEBUG, LogSrcType.PC, true);

            // Shows the display names of all checked columns as the list's status text.
            DataGridColumnFilterListVM.PaginationInfo = DataGridColumnFilterListVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
        }

        /// <summary>
        /// Each call's result is discarded, so a new menu request starts every second without
        /// waiting for the previous one to close; the whole run takes about eight seconds before
        /// the last dialog.
        /// </summary>
        async void TestA()
        {
            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.MESSAGEBOX, loadParam: "TestACommand");

            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.MESSAGEBOX, loadParam: "TestACommand");

            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.MESSAGEBOX, loadParam: "TestACommand");

            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.MESSAGEBOX, loadParam: "TestACommand");

            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.MESSAGEBOX, loadParam: "TestACommand");

            await Task.Delay(1000);

            // After five message boxes, the DEBUG and then TEST2 menus are requested with the same
            // load parameter.
            _ = Overlay.RequestMenu(MenuType.DEBUG, loadParam: "TestACommand");

            await Task.Delay(1000);

            _ = Overlay.RequestMenu(MenuType.TEST2, loadParam: "TestACommand");

            await Task.Delay(1000);

            // The single-line input allows 1023 characters and shows the current length.
            _ = DialogManager.TextInput(Overlay, "싱글라인", "텍스트입력 시험 ABCD 1234", "싱글 플레이스 홀더", maxLength: 1023, isTextLengthVisible: true);

            await Task.Delay(1000);

            // The multi-line input counts its 500000000 limit with maxLengthAsByte set.
            _ = DialogManager.TextInputMultiLine(Overlay, "멀티라인",
               "텍스트입력 시험 ABCD 1234",
               "멀티 플레이스 홀더",
               maxLength: 500000000, maxLengthAsByte: true, isTextLengthVisible: true);
        }


        async void TestB()
        {
            // 자동 종료 테스트
            DialogManager.DisplayMessage(Overlay, "자동 종료 테스트");

            await Task.Delay(1000);

            // None of these dialog calls are awaited, so each result printed is whatever the call
            // returns immediately.
            var cc1 = DialogManager.Confirm(Overlay, "확인메시지");
            Console.WriteLine($"확인메시지 결과={cc1}");

            var cc2 = DialogManager.Alert(Overlay, "경고메시지임");
            Console.WriteLine($"경고메시지임 결과={cc2}");

            var cc3 = DialogManager.ConfirmSave(Overlay, "저장 메시지임");

            Console.WriteLine($"저장 결과={cc3}");

            var cc4 = DialogManager.ConfirmExcel(Overlay, "엑셀 메시지임");
            Console.WriteLine($"엑셀 결과={cc4}");

            var cc5 = DialogManager.DisplayMessage(Overlay, "일반 메시지임");
            Console.WriteLine($"일반 결과={cc5}");

            await Task.Delay(1000);

            // Unlike the menu requests in TestA, this one is awaited, and it passes DebugWindow as
            // the window type to close.
            var window = await Overlay.RequestMenu(MenuType.DEBUG, closeTargetWindowType: typeof(DebugWindow), loadParam: "TestCommand2");

            await Task.Delay(1000);

            // Byte counting is switched on before the mixed ASCII and Korean text is assigned.
            TextInputVM.MaxLengthAsByte = true;
            TextInputVM.Text = "AB12가나다";
        }
    }
}
