using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using MelvaNex;
using PellaRen;
using DorleZo;

using NorveVio.Views;

using CommunityToolkit.Mvvm.Input;

using DevExpress.Xpf.Map;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{
    /// <summary>
    /// AS접수 자동승인설정 조회  파라미터 필터  DTO VM
    /// </summary>
    public class ASGranAutoSetQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 질의 - 대상 필터 속성
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;

        /// <summary>
        /// 대상 목록(원격단말기 아이디 목록|프로젝트 아이디 목록|모델분류 아이디 목록|법정동 코드 목록 등)
        ///  - 미지정(ALL): 빈 목록 
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();

        /// <summary>
        /// 조회 - 필터 뷰모델
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;

        /// <summary>
        /// 질의- 프로젝트 검색모드: 기본 - 승강기, "고객사-검침기" 페이지 오픈 시 - 프로젝트 
        /// </summary>
        private ProjectSearchType _projectSearchTypeSelected;

        /// <summary>
        /// 질의- 프로젝트 선택 아이디: 프로젝트 모드 일 때의 파라미터 역할
        /// </summary>
        private int _projectSelectedId;

        /// <summary>
        /// 질의 - 승인 여부
        /// </summary>
        private ApprovalStatus _grantSelected = ApprovalStatus.ALL;

        /// <summary>
        /// 생성자
        /// </summary>
        public ASGranAutoSetQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS접수 자동승인설정 조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            // 조회 필터 VM
            QueryFilterVM = new QueryFilterViewModel(this);

            DateTime.Now.StartOfDay();
        }

        /// <summary>
        /// 메인 뷰 모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 질의 - 대상 필터
        /// </summary>
        public TargetFilterType TargetFilter
        {
            // The target filter decides how TargetIdList is read: project ids, remote unit ids,
            // model class ids or legal-dong codes.
            get => _targetFilter;
            set
            {
                SetProperty(ref _targetFilter, value);
            }
        }

        /// <summary>
        /// 대상 목록(원격단말기 아이디 목록|프로젝트 아이디 목록|모델분류 아이디 목록|법정동 코드 목록)
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            // An empty list means no restriction, which is the ALL case. Assign an empty sequence
            // rather than null to express ALL.
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        /// <summary>
        /// 조회 필터 VM
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 질의- 프로젝트 검색모드: 기본 - 승강기, "고객사-검침기" 페이지 오픈 시 - 프로젝트 
        /// </summary>
        public ProjectSearchType ProjectSearchTypeSelected
        {
            get => _projectSearchTypeSelected;
            set => SetProperty(ref _projectSearchTypeSelected, value);
        }

        /// <summary>
        /// 프로젝트 선택 아이디
        /// </summary>
        public int ProjectSelectedId
        {
            // This value only acts as a parameter when the project search mode is the project
            // mode.
            get => _projectSelectedId;
            set => SetProperty(ref _projectSelectedId, value);
        }

        /// <summary>
        /// 승인 상태 여부
        /// </summary>
        public ApprovalStatus GrantSelected
        {
            get => _grantSelected;
            set => SetProperty(ref _grantSelected, value);
        }

        /// <summary>
        /// 엑셀 내보내기 Command
        /// </summary>
        private ICommand _excelExportCommand;

        /// <summary>
        /// 조회 커맨드
        /// </summary>
        private ICommand _queryCommand;

        /// <summary>
        /// 엑셀 내보내기 Command
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                if (SetProperty(ref _excelExportCommand, value))
                {
                    // Dispose sets QueryFilterVM to null, so this check keeps a late command
                    // assignment after disposal from throwing.
                    if (null != QueryFilterVM)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        /// <summary>
        /// 조회 Command
        /// </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    // This is the same guard as for the export command. After disposal the command
                    // is stored here but reaches no filter.
                    if (null != QueryFilterVM)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 뷰모델 로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Destroyed()
        {
            // 조회 필터 dispose 
            base.Dispose();

            // 뷰모델 해제
            base.Destroyed();
        }

        /// <summary>
        /// The child query filter is disposed and detached before the base class disposes. The
        /// disposedValue check stops a second call from disposing the child again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // 조회 필터 VM 
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }

            // The base Dispose runs on every call, including repeated ones and ones where
            // disposing is false. The base class has to tolerate that.
            base.Dispose(disposing);
        }
    }
}
