/*
 * Wraps a single ManagementCategoryFillter value as a bindable item with a display name, a
 * description and an enabled flag.
 */
using LanvoRix;
using System.ComponentModel;

namespace FensaTia
{
    /// <summary>
    /// 관리 범주 필터 DTO 전용 VM 타입
    /// </summary>
    public class ManagementCategoryFilterViewModel : ViewModelBase
    {
        private ManagementCategoryFillter _category;
        private string _name;
        private string _description;
        private bool _isEnabled = true;

        /// <summary>
        /// Name and Description are filled once here from the category's display attribute info.
        /// Assigning Category later does not refresh them.
        /// </summary>
        public ManagementCategoryFilterViewModel(ManagementCategoryFillter category, bool isEnabled = true, ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            Category = category;
            Name = category.GetDisplayAttributeInfo<ManagementCategoryFillter>(DisplayAttrType.NAME);
            Description = category.GetDisplayAttributeInfo<ManagementCategoryFillter>(DisplayAttrType.DESCRIPTION);
            IsEnabled = isEnabled;
        }

        public ManagementCategoryFillter Category
        {
            get => _category;
            set => SetProperty(ref _category, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public override string ToString()
        {
            return $"Category: {Category} / Name: {Name} / Description: {Description} / IsEnabled: {IsEnabled} / ";
        }

    }
}
