/*
 * Holds the dialog state for the upload history view, taking the shared main view model and the
 * current user from its singleton when built, and opening the web manual in the overlay when the
 * manual command fires.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using NumberSequencing = System.UInt32;

namespace NorveVio
{
    public class AllRegistUploadHistoryViewModel : DialogViewModel
    {
        public AllRegistUploadHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "업로드이력 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public override bool CanManualView(object obj) => base.CanManualView(obj);
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Runs after the base handling, so the manual page opens with this dialog's
            // ManualLinkUrl.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
    }
}
