/*
 * Holds the receive-detail rows shown for an unverifiable server-received unit, together with the
 * row currently selected. DataList starts empty and is replaced as a whole. DataList and
 * SelectedRow both notify through SetProperty. The constructor sets only WhoAmI, so MainVM and
 * UserInfo stay unset unless a caller supplies them.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 관리필요 단말기현황 - 확인불가 서버수신 단말관리 - 수신 상세이력 DTO VM
    /// </summary>
    public class UnverifiableServerReceivedDataDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        /// <summary>
        /// SelectedRow is not checked against DataList. Replacing the list leaves the previous
        /// selection in place.
        /// </summary>
        private UnidentifiedReceiveDetailDtoViewModel _selectedRow;
        /// <summary>
        /// An empty sequence lets a bound grid read the list before any data arrives, without
        /// needing a null check.
        /// </summary>
        private IEnumerable<UnidentifiedReceiveDetailDtoViewModel> _dataList = Enumerable.Empty<UnidentifiedReceiveDetailDtoViewModel>();
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 관리필요 단말기현황 - 확인불가 서버수신 단말관리 - 수신 상세이력 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public UnverifiableServerReceivedDataDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "관리필요 단말기현황 - 확인불가 서버수신 단말관리 - 수신 상세이력 DTO VM";
        }
        #endregion

        #region "public 속성 영역"

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public IEnumerable<UnidentifiedReceiveDetailDtoViewModel> DataList { get => _dataList; set => SetProperty(ref _dataList, value); }
        public UnidentifiedReceiveDetailDtoViewModel SelectedRow { get => _selectedRow; set =>   SetProperty(ref _selectedRow, value); }
        #endregion

        #region "public 함수 영역"
        #endregion
    }
}
