/*
 * Builds the query-filter panel for the remote unit registration management screen and keeps its
 * query and Excel commands in sync. The constructor creates a QueryFilterViewModel with one filter
 * item titled 등록기간, turns off the extra filters and makes that item current. The command setters
 * forward each newly assigned command to QueryFilterVM.
 */
using LanvoRix;
using FensaTia;
using JalbeNex;
using System.Windows.Input;

namespace NorveVio
{
    //∴ 원격단말기 등록 관리 ☆ STx_CF_BDT ☆
    public class RemoteUnitRegistManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 필터조회 VM
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 엑셀 버튼 커맨드
        /// </summary>
        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarding happens only when SetProperty reports a change and QueryFilterVM
                // exists; assigning the same command again does nothing.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null) QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        /// <summary>
        /// 조회버튼 커맨드
        /// </summary>
        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null) QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public RemoteUnitRegistManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 등록관리 조회 파라미터 필터  DTO VM";

            QueryFilterVM = new QueryFilterViewModel(this);
            QueryFilterByRemoteUnitRegistManagementDtoViewModel queryFilterByEtc = new QueryFilterByRemoteUnitRegistManagementDtoViewModel(this);
            queryFilterByEtc.DateTitle = "등록기간"; //날짜범위 레이블


            // 하단 조회,엑셀버튼 Binding
            QueryFilterVM.QueryCommand = QueryCommand;
            // Both commands are still null at this point, so the panel gets usable commands only
            // when they are later assigned through the setters above.
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
            //상세 검색 비활성
            QueryFilterVM.HasMoreFilters = false;

            QueryFilterVM.QueryFilterItems.Add(queryFilterByEtc);

            // 초기 조정자
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByEtc;
        }
        #region 필수 생성 멤버 (신규 서비스별 개별 생성)
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        #endregion
    }
}
