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

        // OnShowSuyonggaList(object): the copy built is in ReRegistSiteInfoViewModel.LocationAndCommands.cs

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
