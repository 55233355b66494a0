/*
 * Gathers four sequences of row view models, grouped by project, company, communication type and
 * protocol type, into one bindable object. Unlike the rows, it derives from ServiceBaseViewModel.
 * Nothing in this class fills the sequences; they change only when a caller assigns them, and
 * LoadAsync just forwards to the base.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public class ProjectManagementOverallDtoViewModel : ServiceBaseViewModel
    {
        public ProjectManagementOverallDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) { }

        /// <summary>
        /// Each sequence starts as null until assigned, so bindings and callers must handle a
        /// missing collection as well as an empty one.
        /// </summary>
        private IEnumerable<ProjectManagementOverallByProjectDtoViewModel> _dataByProject;
        public IEnumerable<ProjectManagementOverallByProjectDtoViewModel> DataByProject
        {
            get => _dataByProject;
            set => SetProperty(ref _dataByProject, value);
        }

        /// <summary>
        /// Despite the property name, the elements are the general company row type, carrying both
        /// a build and a manufacturer company id.
        /// </summary>
        private IEnumerable<ProjectManagementOverallByCompanyDtoViewModel> _dataByRemoteUnitCompany;
        public IEnumerable<ProjectManagementOverallByCompanyDtoViewModel> DataByRemoteUnitCompany
        {
            get => _dataByRemoteUnitCompany;
            set => SetProperty(ref _dataByRemoteUnitCompany, value);
        }

        private IEnumerable<ProjectManagementOverallByCommunicationTypeDtoViewModel> _dataByCommunicationType;
        public IEnumerable<ProjectManagementOverallByCommunicationTypeDtoViewModel> DataByCommunicationType
        {
            get => _dataByCommunicationType;
            set => SetProperty(ref _dataByCommunicationType, value);
        }

        private IEnumerable<ProjectManagementOverallByProtocolDtoViewModel> _dataByProtocolType;
        public IEnumerable<ProjectManagementOverallByProtocolDtoViewModel> DataByProtocolType
        {
            get => _dataByProtocolType;
            set => SetProperty(ref _dataByProtocolType, value);
        }


        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// caller is passed on so the base records the member that started the load, not this
        /// override.
        /// </summary>
        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
