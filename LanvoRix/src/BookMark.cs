/*
 * BookMark keeps a few bookmark fields and prints them through ToString. BookMarkGroupObsolete is
 * a bookmark group with an ID, a name and descriptive text, holding an observable list of
 * IBookMark items. It derives its item count and its checked selection from that list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public class BookMark
    {
        public BookMark()
        {
            
        }

        // 단순 즐겨찾기보다 조금 더 세분화하여 CRUD 할 수 있도록 클래스화 한다.

        bool IsBookmarked { get; set; }
        /// <summary>
        /// These properties have no access modifier, so they are private, and ToString is the only
        /// shown code that reads them.
        /// </summary>
        BookMarkStatus BookMarkStat { get; set; }
        string BookmarkType { get; set; }
        string BookmarkDesc { get; set; }
        string BookmarkGroup { get; set; }

        public override string ToString()
        {
            return $"IsBookmarked: {IsBookmarked} / BookMarkStat: {BookMarkStat} / BookmarkGroup: {BookmarkGroup}";
        }
    }

    /// <summary>
    /// The Obsolete attribute makes every use of this class raise a compiler warning that points to
    /// BookMarkGroupViewModel.
    /// </summary>
    [Obsolete("Use BookMarkGroupViewModel Instead")]
    public class BookMarkGroupObsolete
    {
        private int _itemsCount;

        /// <summary>
        /// This default only lasts until the constructor, which always overwrites it with the
        /// bookmarkGroupName argument.
        /// </summary>
        public string BookmarkGroupName { get; set; } = "기본 북마크 그룹";


        public BookMarkGroupObsolete(string bookmarkGroupName, int bookmarkGroupId)
        {
            BookmarkGroupID = bookmarkGroupId;
            BookmarkGroupName = bookmarkGroupName;
        }

        public int UserSeqenceID { get; set; }
        public int BookmarkGroupID { get; set; }
        public string? BookmarkGroupCategory { get; set; }
        public string? BookmarkGroupDesc { get; set; }
        public string? BookmarkGroupMemo { get; set; }

        public ObservableCollection<IBookMark>? Items { get; set; }
        /// <summary>
        /// While Items is set, the getter returns Items.Count and ignores the stored value. For
        /// example, setting 5 with Items null reads back 5, but after a 3-item list is assigned it
        /// reads 3.
        /// </summary>
        public int ItemsCount { get
            {
                if (Items == null)
                {
                    return _itemsCount;
                }
                return Items.Count;
            }
            set
            {
                _itemsCount = value;
            }
        }
        
        /// <summary>
        /// Returns null when Items is null. Otherwise the filter is lazy, so it re-reads IsChecked
        /// each time it is enumerated.
        /// </summary>
        public IEnumerable<IBookMark>? SelectedItems { get
            {
                return Items?.Where(i => i.IsChecked);
            }
        }

        //1개 이상의 아이템을 체크한 상태
        //북마크 그룹 삭제 버튼의 활성화/비활성화를 조정하는 데 사용됩니다.
        public bool IsItemDeleteEnabled { get; set; }

        public override string ToString()
        {
            return $"BookmarkGroupId: {BookmarkGroupID} / BookmarkGroupName: {BookmarkGroupName} / ItemsCount: {ItemsCount}";
        }
    }
}
