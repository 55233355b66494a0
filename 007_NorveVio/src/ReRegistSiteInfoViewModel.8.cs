using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// 계량기현장정보 재등록 등록/수정 VM
    /// </summary>
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        #region 멤버 함수 정의부

        /// <summary>
        /// 수용가 찾기(팝업)
        /// </summary>
        private async void OnShowSuyonggaList(object obj)
        {
            // Guard first so a call that bypasses the command's CanExecute check still does
            // nothing when the popup cannot be shown.
            if (!CanShowSuyonggaList(obj : obj))
                return;
            
            LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            try
            {
                LogStr = null;
                IsBusy = true;
                
                // The parameter must be a sequence of customer view models; any other type, or
                // null, falls to the no-selection warning below.
                var selectedSiteInfoViewModel = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (selectedSiteInfoViewModel != null)
                {
                    // Every extra action in the customer list is turned off, so this popup only
                    // lists and selects the customers passed in.
                    var suyonggaListVM = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this)
                    {
                        Title = Res.common_SuyonggaList,
                        OkContents = Res.common_Select,
                        CancelContents = Res.common_Exit,
                        OkButtonWidth = 140d,
                        CancelButtonWidth = 140d,
                        IsShowMemoEnabled = false,
                        IsRegisterMemoEnabled = false,
                        IsRegisterASEnabled = false,
                        IsInstallDoneManagementEnabled = false,
                        IsInstallChangeManagementEnabled = false,
                        IsRemoteUnitDumpAsNotAvailableEnabled = false,
                        IsRemoteUnitDumpAsLostEnabled = false,
                        IsRemoteUnitInstallCancelRetrieveEnabled = false,
                        IsOkButtonVisible = false
                    };
                    // Load the selected customers before requesting the dialog so the popup opens
                    // with its list already filled.
                    suyonggaListVM.SuyonggaTotalInfoListVM.LoadData(selectedSiteInfoViewModel);

                    // The dialog is requested through the main view model; this method does not
                    // wait for it to close.
                    MainVM.RequestMenu(MenuType.수용가검색결과, suyonggaListVM, false);
                }
                else
                {
                    // Keep the message in LogStr as well as the log so the screen can show why
                    // nothing opened.
                    LogStr = Res.common_NoSelectedSuyongga;
                    LogUtil.AddLog(LogStr, LogType.Error);
                    DialogManager.Alert(Overlay, LogStr);
                }

                // IsBusy is reset on both branches and in the catch, so the busy state never
                // sticks after this method ends.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // This is an async void handler, so an exception is logged here instead of being
                // thrown to the caller.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.Error);
                IsBusy = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// 계량기현장정보 재등록 DTO에 대한 상세조회 VM
    /// </summary>
    public class DetailViewReRegistSiteInfoDtoViewModel : ServiceBaseViewModel
    {
        #region 필드(Fields)

        private ReRegistSiteInfoItemDtoViewModel _reRegistSiteInfoItem;               //계량기현장정보 재등록 항목 DTO에 대한 상세조회 VM
        private IEnumerable<FileInfoViewModel> _imgList;                              //현장 이미지 목록
        
        #endregion

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public DetailViewReRegistSiteInfoDtoViewModel(ViewModelBase parentViewModel = default)
            : base(parentViewModel)
        {
            WhoAmI = "계량기현장정보 재등록 상세조회 정보 DTO VM";
        }
        #endregion
        
        #region 프로퍼티 정의부
        /// <summary>
        /// 계량기현장정보 재등록 항목 DTO에 대한 상세조회 VM
        /// </summary>
        public ReRegistSiteInfoItemDtoViewModel ReRegistSiteInfoItem
        {
            get => _reRegistSiteInfoItem;
            set => SetProperty(ref _reRegistSiteInfoItem, value);
        }
        
        /// <summary>
        /// 현장 이미지 목록
        /// </summary>
        public IEnumerable<FileInfoViewModel> ImgList
        {
            get => _imgList; 
            set => SetProperty(ref _imgList, value);
        } 
        #endregion
        
        #region 멤버 함수 정의부
        
        /// <summary>
        /// 계량기현장정보 재등록 DTO에 대한 상세조회 VM의 초기화
        /// (데이터 로드 전에 VM 데이터의 초기화 작업을 진행하는 method)
        /// </summary>
        /// <param name="caller">caller method 명</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 상세조회에 대한 정보를 조회하여 Display VM의 각 프로퍼티들을 채우는 멤버 함수
        /// </summary>
        /// <param name="loadParam">상세조회에 대한 파라미터 (Optional)</param>
        /// <param name="caller">caller method 명</param>
        /// <returns><see cref="Task"/></returns>
        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        
        /// <summary>
        /// 계량기현장정보 재등록 DTO에 대한 상세조회 VM 소멸자
        /// </summary>
        public override void Destroyed()
        {
            // Release resources before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스 정리
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // This override frees no resources of its own; disposal is left to the base class.
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
