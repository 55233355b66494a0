/*
 * Holds one company row as bindable properties on top of ProjectManagementOverallBaseDtoViewModel:
 * two company ids and a company name. Each setter goes through SetProperty, and the lifecycle
 * overrides only forward to the base.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    public class ProjectManagementOverallByCompanyDtoViewModel : ProjectManagementOverallBaseDtoViewModel
    {
        public ProjectManagementOverallByCompanyDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) { }

        /// <summary>
        /// Both ids are plain ints that start at 0 until assigned, so 0 here means not yet set
        /// rather than a looked-up company.
        /// </summary>
        private int _buildCompanyId;
        public int BuildCompanyId
        {
            get => _buildCompanyId;
            set => SetProperty(ref _buildCompanyId, value);
        }

        private int _manufacturerCompanyId;
        public int ManufacturerCompanyId
        {
            get => _manufacturerCompanyId;
            set => SetProperty(ref _manufacturerCompanyId, value);
        }

        private string _companyName;
        public string CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }



        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// caller is forwarded so the base still sees the name of the member that started the load.
        /// </summary>
        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
