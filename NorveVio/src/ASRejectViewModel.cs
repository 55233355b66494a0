/*
 * Runs the "AS승인 거절" dialog, in which the user enters a rejection reason for a set of targets. The
 * constructor reads the ViewModelMain singleton and its user info and sets the title, OK text and
 * the reason field's label and 3–200 character limits on the inherited ContentsVM. LoadAsync
 * records how many targets were passed in. Ok copies the entered text into Contents before the
 * base confirm runs.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class ASRejectViewModel : CommonTextContentsInputViewModel
    {
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        
        
        private int _targetCount;
        public int TargetCount { get => _targetCount; set => SetProperty(ref _targetCount, value); }

        private string _contents = "";
        public string Contents { get => _contents; set => SetProperty(ref _contents, value); }


        #region [Construtor]
        public ASRejectViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS승인거절 VM";
            
            // ViewModelMain.Instance and its AppConfig must already exist, since the next line
            // reads UserInfo from them during construction.
            this.MainVM            = ViewModelMain.Instance;
            this.UserInfo          = MainVM.AppConfig.UserInfo;

            this.TitleText         = "AS승인 거절";
            this.OkContents        = "거절";

            this.ContentsVM.ContentsLabel = Res.common_RejectReason;
            this.ContentsVM.ContentsMaxLength = 200;
            this.ContentsVM.ContentsMinLength = 3;
        }
        #endregion
        
        
        #region [S45ViewModelBase Method]
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // Opens the manual as a web menu at ManualLinkUrl after the base handler has run.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default(MenuType), this.ManualLinkUrl);
        }

        public override void Ok(object obj)
        {
            // Copies the text first so Contents already holds the reason when base.Ok completes
            // the dialog.
            this.Contents = this.ContentsVM.Contents;
            base.Ok(obj);
        }
        #endregion

        #region [IViewModelBase Method]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            // TargetCount is set only when the parameter is a sequence of
            // SuyonggaTotalInfoDtoViewModel; any other parameter leaves it unchanged.
            if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaViewModels)
            {
                this.TargetCount = suyonggaViewModels.Count();
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads with the stored LoadParam rather than the argument passed in.
            await base.ReLoadAsync(this.LoadParam, caller);

        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base call, so this VM ends up using the MessagingManager
            // singleton.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
        }
        #endregion
    }
}
