/*
 * Models selectable data columns and the groups that hold them. A DataColumnItem wraps a
 * DataColumnType and reads its name and group caption from that type's display attributes on each
 * access. A fixed selection forces the item selected and disabled. DataColumnItemGroup gathers
 * items in an observable collection under a numeric ID and a name, so bound views see additions
 * and removals.
 */
using System.Collections.ObjectModel;

namespace LanvoRix
{
    public class DataColumnItem : ISelectable, ICloneable
    {
        public DataColumnItem(DataColumnType columnType, bool isSelected = false, bool isFixedSelected = false)
        {
            ColumnType = columnType;
            IsSelected = isSelected;
            IsFixedSelected = isFixedSelected;
            IsEnabled = true;

            // Fixed selection overrides the isSelected argument and disables the item; otherwise
            // IsEnabled stays true.
            if (IsFixedSelected)
            {
                IsSelected = IsFixedSelected;
                IsEnabled = !IsFixedSelected;
            }
        }

        public DataColumnType ColumnType { get; set; }

        /// <summary>
        /// ColumnName and ColumnGroup are recomputed on every read through GetDisplayAttributeInfo,
        /// and nothing is cached, so changing ColumnType changes both at once.
        /// </summary>
        public string ColumnName => ColumnType.GetDisplayAttributeInfo(DisplayAttrType.NAME);

        public string ColumnGroup => ColumnType.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);

        public bool IsFixedSelected { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsSelected { get; set; }

        public override string ToString()
        {
            return $"ColumnType: {ColumnType} / ColumnName: {ColumnName} / ColumnGroup: {ColumnGroup} / IsSelected: {IsSelected} / IsFixedSelected: {IsFixedSelected}";
        }

        protected virtual DataColumnItem ShallowCopy()
        {
            return (DataColumnItem)MemberwiseClone();
        }

        /// <summary>
        /// Returns a MemberwiseClone, the same copy ShallowCopy makes. Clone goes through this
        /// method, so an override here also changes what Clone returns.
        /// </summary>
        public virtual DataColumnItem DeepCopy()
        {
            return (DataColumnItem)MemberwiseClone();
        }

        public object Clone()
        {
            return DeepCopy();
        }
    }

    public class DataColumnItemGroup
    {
        public DataColumnItemGroup(int columnGroupID, string columnGroupName, bool isSelected = false)
        {
            ColumnGroupID = columnGroupID;
            ColumnGroupName = columnGroupName;
            IsSelected = isSelected;

            if (Items == null)
            {
                Items = new ObservableCollection<DataColumnItem>();
            }
        }

        public bool IsSelected { get; set; }

        public int ColumnGroupID { get; set; }
        public string ColumnGroupName { get; set; }

        public ObservableCollection<DataColumnItem> Items { get; set; }

        /// <summary>
        /// Reports 0 rather than throwing if Items is later set to null.
        /// </summary>
        public int ItemsCount => Items?.Count ?? 0;

        public override string ToString()
        {
            return $"ColumnGroupID: {ColumnGroupID} / ColumnGroupName: {ColumnGroupName} / ItemsCount: {ItemsCount} / IsSelected: {IsSelected}";
        }
    }
}
