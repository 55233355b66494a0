/*
 * Holds an optional UserItemInfo in UserInfo, next to the ViewModelMain singleton that the
 * constructor stores once in the init-only MainVM.
 */
using FensaTia;
using LanvoRix;
using FenteTro;
using System.Runtime.CompilerServices;


namespace NorveVio
{
    /// <summary>
    /// 현장정보 재등록이력 DTO VM
    /// </summary>
    public class SiteInfoReRegistHistoryDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="parentViewModel">Parent ViewModel</param>
        public SiteInfoReRegistHistoryDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "현장정보 재등록이력 DTO VM";


            MainVM = ViewModelMain.Instance;
        }

        #region ViewModel 관련 - MainVM
        public ViewModelMain MainVM { get; init; }
        #endregion

        /// <summary>
        /// UserInfo starts null and has a public setter; nothing in this class assigns it.
        /// </summary>
        public UserItemInfo? UserInfo { get; set; }


    }

}
