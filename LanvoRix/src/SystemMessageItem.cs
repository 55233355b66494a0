/*
 * Notification message record for display and binding. It holds target server and product codes,
 * level, category, title and text, two keyword-and-link pairs, author, alarm and issue dates,
 * attachments, and per-user selection and read state.
 */
using System.Collections.ObjectModel;

namespace LanvoRix
{
    public class SystemMessageItem
    {
        /// <summary>
        /// Starts at -1 rather than 0 until a project ID is set.
        /// </summary>
        public int ProjectId { get; set; } = -1;

        public ObservableCollection<FileItemInfo> FilesAttached { get; set; } = new ObservableCollection<FileItemInfo>();

        public SystemMessageItem() { }
        public bool IsPussyMessage { get; set; } = false;

        public int MessageID { get; set; }

        public ServerCode TargetServerCode { get; set; }
        public ProductCode TargetProductCode { get; set; }
        public NotiLevel MessageLevel { get; set; }
        public NotiType Category { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string LinkKeyword { get; set; }
        public string LinkUrl { get; set; }

        public string LinkKeywordSub { get; set; }
        public string LinkUrlSub { get; set; }

        public string Author { get; set; }

        public DateTime AlarmDate { get; set; }
        /// <summary>
        /// IsFileAttached and FilesAttachedCount are plain settable values, not derived from
        /// FilesAttached, so they change only when set directly.
        /// </summary>
        public bool IsFileAttached { get; set; }
        public int FilesAttachedCount { get; set; }

        public DateTime IssueStartDate { get; set; }
        public DateTime IssueEndDate { get; set; }

        public int Number { get; set; }

        public bool IsSelected { get; set; }
        public bool IsRead { get; set; }
        public DateTime ReadTime { get; set; }

        public override string ToString()
        {
            return $"MessageLevel: {MessageLevel} / Category: {Category} / Title: {Title} / Message: {Message} / LinkKeyword: {LinkKeyword} / LinkUrl: {LinkUrl} / IsFileAttached: {IsFileAttached}";
        }
    }
}
