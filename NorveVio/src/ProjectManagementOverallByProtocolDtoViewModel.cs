/*
 * Holds one protocol row on top of ProjectManagementOverallBaseDtoViewModel: its ProtocolType, the
 * IspCommType values tied to it and a spec download address string. Setters go through
 * SetProperty, and the lifecycle overrides only forward to the base.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorveVio
{
    public class ProjectManagementOverallByProtocolDtoViewModel : ProjectManagementOverallBaseDtoViewModel
    {
        public ProjectManagementOverallByProtocolDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) { }

        private ProtocolType _protocolType;
        public ProtocolType ProtocolType
        {
            get => _protocolType;
            set => SetProperty(ref _protocolType, value);
        }

        /// <summary>
        /// Only assigning a new sequence goes through the setter; changing the contents of a
        /// sequence already assigned raises nothing here.
        /// </summary>
        private IEnumerable<IspCommType> _ispCommTypeList;
        public IEnumerable<IspCommType> IspCommTypeList
        {
            get => _ispCommTypeList;
            set => SetProperty(ref _ispCommTypeList, value);
        }

        /// <summary>
        /// The address is stored as a plain string with no validation or parsing in this class.
        /// </summary>
        private string _protocolSpecDownloadUrl;
        public string ProtocolSpecDownloadUrl
        {
            get => _protocolSpecDownloadUrl;
            set => SetProperty(ref _protocolSpecDownloadUrl, value);
        }

        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
