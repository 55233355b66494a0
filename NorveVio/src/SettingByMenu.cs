/*
 * Plain data holder for one menu's settings: its type, a load parameter, the target filter type
 * and keyword, the selected tree node, target ids and query parameter view model.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;

namespace NorveVio
{

    public class SettingByMenu
    {
        public SettingByMenu() { }

        public MenuType MenuType { get; set; }
        public object LoadParam { get; set; }
        public TargetFilterType SelectedTargetFilterType { get; set; }

        public string SelectedTargetFilterKeyword { get; set; }

        public TreeViewItemViewModel SelectedTreeViewItem { get; set; }
        public IEnumerable<int> SelectedTargetIdList { get; set; }
        public ServiceBaseViewModel SelectedQueryParameterVM { get; set; }
        public override string ToString() => base.ToString();
    }

}
