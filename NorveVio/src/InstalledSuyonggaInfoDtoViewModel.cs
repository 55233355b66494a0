/*
 * Holds, as bindable properties, the suyongga record a remote unit is already installed against: a
 * nested suyongga view model, a nullable replacement date and nullable worker info. Every setter
 * goes through the base SetProperty. The lifecycle overrides do nothing beyond passing the caller
 * name on to the base.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 이미 설치된 수용가 정보 DTO ViewModel
    /// </summary>
    public class InstalledSuyonggaInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 수용가 정보
        /// </summary>
        private SuyonggaInfoDtoViewModel _suyonggaInfo;
        /// <summary>
        /// 수용가 정보
        /// </summary>
        public SuyonggaInfoDtoViewModel SuyonggaInfo
        {
            get => _suyonggaInfo;
            set => SetProperty(ref _suyonggaInfo, value); 
        }
        

        /// <summary>
        /// 원격단말기 교체일
        /// </summary>
        private DateTime? _rmUnitInstallDateTime;
        /// <summary>
        /// 원격단말기 교체일
        /// </summary>
        public DateTime? RmUnitInstallDateTime
        {
            get => _rmUnitInstallDateTime;
            // The field starts as null, so null here means no replacement date has been assigned
            // yet.
            set => SetProperty(ref _rmUnitInstallDateTime, value);
        }

        /// <summary>
        /// 원격단말기 교체자
        /// </summary>
        private UserItemInfo? _rmUnitWorkerInfo;
        /// <summary>
        /// 원격단말기 교체자
        /// </summary>
        public UserItemInfo? RmUnitWorkerInfo
        {
            get => _rmUnitWorkerInfo;
            // The field also starts as null until a worker is assigned.
            set => SetProperty(ref _rmUnitWorkerInfo , value);
        }

        public InstalledSuyonggaInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Only the WhoAmI label is set; all three properties keep their defaults.
            WhoAmI = "이미 설치된 수용가 정보 DTO VM";

          
        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task itself, so awaiting callers wait on the base load.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
