/*
 * Holds the main view model singleton and a settable user info for the communication status
 * analysis, and the constructor only names the instance and captures the singleton.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 통신현황 분석 DTO VM
    /// </summary>
    public class AnalysisByCommunicationStatusSuyonggaDtoViewModel : ServiceBaseViewModel
    {
        public AnalysisByCommunicationStatusSuyonggaDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신관리 수용가별 현황분석 DTO VM";

            this.MainVM = ViewModelMain.Instance;
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }
    }
}
