/*
 * Display record for one entry of a history list, shaped for data binding. It holds a title and
 * subtitle each paired with a label caption, a date with a visibility flag, the registering user
 * and the contents. It also carries attachment data with a selected item and index, and two
 * optional action buttons whose text, enabled state, command and parameter are set per entry.
 * OriginalData keeps the source object the entry was built from.
 */
using System.Windows.Input;

namespace LanvoRix
{
    public class HistoryDataItem
    {
        public object OriginalData { get; set; }

        public string TitleLabel { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string SubTitleLabel { get; set; }
        public bool IsDateItemVisible { get; set; }
        public DateTime DateItem { get; set; }
        /// <summary>
        /// The default captions are Korean text for the registration date-time and the registrant;
        /// callers can replace them per entry.
        /// </summary>
        public string DateLabel { get; set; } = "등록일시";
        public string RegisterUser { get; set; }
        public string RegisterUserLabel { get; set; } = "등록자";
        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }
        public string Contents { get; set; }

        public bool HasAttatchedData { get; set; }
        public int HasAttatchedDataCount { get; set; }
        public IEnumerable<object> AttatchedDataList { get; set; }
        public object AttatchedDataFileItemVM { get; set; }
        public object SelectedAttatchedDataItem { get; set; }
        public int SelectedAttatchedDataItemIndex { get; set; }

        public bool IsEditable { get; set; }

        public bool IsActionItem1Enabled { get; set; }
        public string ActionItem1Content { get; set; }
        public ICommand ActionItem1Command { get; set; }
        public object ActionItem1CommandParam { get; set; }

        public bool IsActionItem2Enabled { get; set; }
        public string ActionItem2Content { get; set; }
        public ICommand ActionItem2Command { get; set; }
        public object ActionItem2CommandParam { get; set; }
        public ICommand ShowAttatchedFilesCommand { get; set; }
        public object ShowAttatchedFilesParam { get; set; }

        public HistoryDataItem() { }

        /// <summary>
        /// Returns an empty string instead of null when Title is unset.
        /// </summary>
        public override string ToString() => Title ?? "";
    }
}
