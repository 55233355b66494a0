/*
 * Holds the IspType, CommType and IspCommType of one communication-type row, plus a unit price and
 * an expected price, as bindable properties on top of ProjectManagementOverallBaseDtoViewModel.
 * Each setter goes through SetProperty, and the two lifecycle overrides only forward to the base.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    public class ProjectManagementOverallByCommunicationTypeDtoViewModel : ProjectManagementOverallBaseDtoViewModel
    {
        public ProjectManagementOverallByCommunicationTypeDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) { }

        private IspType _ispType;
        public IspType IspType
        {
            get => _ispType;
            set => SetProperty(ref _ispType, value);
        }

        private CommType _commType;
        public CommType CommType
        {
            get => _commType;
            set => SetProperty(ref _commType, value);
        }

        private IspCommType _ispCommType;
        public IspCommType IspCommType
        {
            get => _ispCommType;
            set => SetProperty(ref _ispCommType, value);
        }

        /// <summary>
        /// Prices are plain doubles with no range check or rounding here, so any value, including a
        /// negative one, is stored as given.
        /// </summary>
        private double _unitPrice;
        public double UnitPrice
        {
            get => _unitPrice;
            set => SetProperty(ref _unitPrice, value);
        }

        private double _expectedPrice;
        public double ExpectedPrice
        {
            get => _expectedPrice;
            set => SetProperty(ref _expectedPrice, value);
        }

        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Passing caller on keeps the original caller's name; without it, CallerMemberName would
        /// hand the base this override's own name.
        /// </summary>
        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
