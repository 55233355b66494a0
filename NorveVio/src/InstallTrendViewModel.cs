using LanvoRix;
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 설치완료수량트렌드 메뉴 ViewModel.
    /// </summary>
    public class InstallTrendViewModel : DialogViewModel
    {
        /// <summary>
        /// 좌측 범주 사이드 패널 ViewModel.
        /// </summary>
        private ManagementCategorySidePanelViewModel _sidePanelVM;
        /// <summary>
        /// 좌측 범주 사이드 패널 (ManagementCategorySidePanelViewModel).
        /// </summary>
        public ManagementCategorySidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            // Changing the side panel raises a property change only. It does not alter
            // SelectedCategory, which is driven by the messaging handler.
            set => SetProperty(ref _sidePanelVM, value);
        }

        /// <summary>
        /// 선택된 ManagementCategorySidePanelViewModel ViewModel.
        /// </summary>
        private ManagementCategoryFilterViewModel _selectedCategory;
        /// <summary>
        /// 선택된 ManagementCategorySidePanelViewModel (ManagementCategoryFilterViewModel).
        /// </summary>
        public ManagementCategoryFilterViewModel SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                // SetProperty compares by reference. A new filter instance with the same Category
                // still counts as a change and re-runs the switch. The result is the same, since
                // the switch reads only Category.
                if (SetProperty(ref _selectedCategory, value))
                {
                    // The summary shown follows the selected category, and each case returns one
                    // of the four instances built in the constructor. A null category, or any
                    // category outside these four, sets OverallSelected to null, and the summary
                    // area is then left without content. This runs only when SetProperty reports a
                    // change, so selecting the same filter instance again does not reset
                    // OverallSelected.
                    OverallSelected = _selectedCategory?.Category switch
                    {
                        ManagementCategoryFillter.ByProject => OverallByProject,
                        ManagementCategoryFillter.ByCompany => OverallByCompany,
                        ManagementCategoryFillter.ByCommunicationType => OverallByCommunicationType,
                        ManagementCategoryFillter.ByProtocol => OverallByProtocol,
                        _ => null
                    };
                }
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 선택된 카테고리
        /// </summary>
        private ProjectManagementOverallBaseDtoViewModel _overallSelected;
        /// <summary>
        /// 설치완료수량트렌드 선택된 카테고리
        /// </summary>
        public ProjectManagementOverallBaseDtoViewModel OverallSelected
        {
            get => _overallSelected;
            set => SetProperty(ref _overallSelected, value);
        }

        /// <summary>
        /// 설치완료수량트렌드 단말기 범주별 리스트
        /// </summary>
        private ProjectManagementOverallByProjectDtoViewModel _overallByProject;
        /// <summary>
        /// 설치완료수량트렌드 단말기 범주별 리스트
        /// </summary>
        public ProjectManagementOverallByProjectDtoViewModel OverallByProject
        {
            get => _overallByProject;
            set
            {
                // The empty block means a new by-project summary only notifies its own property.
                // If this summary is currently selected, OverallSelected still points to the old
                // instance until the category changes again. The same applies to the other three
                // summaries below.
                if (SetProperty(ref _overallByProject, value))
                {
                }
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 단말기 업체별 리스트
        /// </summary>
        private ProjectManagementOverallByCompanyDtoViewModel _overallByCompany;
        /// <summary>
        /// 설치완료수량트렌드 단말기 업체별 리스트
        /// </summary>
        public ProjectManagementOverallByCompanyDtoViewModel OverallByCompany
        {
            get => _overallByCompany;
            set
            {
                if (SetProperty(ref _overallByCompany, value))
                {
                }
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 단말기 통신유형별 리스트
        /// </summary>
        private ProjectManagementOverallByCommunicationTypeDtoViewModel _overallByCommunicationType;
        /// <summary>
        /// 설치완료수량트렌드 단말기 통신유형별 리스트
        /// </summary>
        public ProjectManagementOverallByCommunicationTypeDtoViewModel OverallByCommunicationType
        {
            get => _overallByCommunicationType;
            set
            {
                if (SetProperty(ref _overallByCommunicationType, value))
                {
                }
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 통신프로토콜별 리스트
        /// </summary>
        private ProjectManagementOverallByProtocolDtoViewModel _overallByProtocol;
        /// <summary>
        /// 설치완료수량트렌드 통신프로토콜별 리스트
        /// </summary>
        public ProjectManagementOverallByProtocolDtoViewModel OverallByProtocol
        {
            get => _overallByProtocol;
            set
            {
                if (SetProperty(ref _overallByProtocol, value))
                {
                }
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 선택된 목록 선택 아이템
        /// </summary>
        private SelectableItemViewModel _selectedItem;
        /// <summary>
        /// 설치완료수량트렌드 선택된 목록 선택 아이템
        /// </summary>
        public SelectableItemViewModel SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        /// <summary>
        /// 설치완료수량트렌드 선택된 목록의 상세 선택 아이템
        /// </summary>
        private IEnumerable<SelectableItemViewModel> _selectedItemList;
        /// <summary>
        /// 설치완료수량트렌드 선택된 목록의 상세 선택 아이템
        /// </summary>
        public IEnumerable<SelectableItemViewModel> SelectedItemList
        {
            get => _selectedItemList;
            set => SetProperty(ref _selectedItemList, value);
        }

        /// <summary>
        /// 설치완료수량트렌드 차트 아이템 목록
        /// </summary>
        private IEnumerable<BelraRia.ChartItemPanelViewModel> _chartItemList;
        /// <summary>
        /// 설치완료수량트렌드 차트 아이템 목록
        /// </summary>
        public IEnumerable<BelraRia.ChartItemPanelViewModel> ChartItemList { get => _chartItemList; set => SetProperty(ref _chartItemList, value); }

        /// <summary>
        /// 설치완료수량트렌드 전체 선택
        /// </summary>
        private bool _isSelectedAll;
        /// <summary>
        /// 설치완료수량트렌드 전체 선택
        /// </summary>
        public bool IsSelectedAll
        {
            get => _isSelectedAll;
            // This holds the select-all flag for binding only. Nothing in this class applies it to
            // the item lists.
            set => SetProperty(ref _isSelectedAll, value);
        }

        /// <summary>
        /// 설치완료수량트렌드 목록 항목 체크 명령
        /// </summary>
        private RelayCommand<IEnumerable<object>> _listItemCheckedCommand;
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 체크 명령
        /// </summary>
        public ICommand ListItemCheckedCommand => _listItemCheckedCommand ??= new RelayCommand<IEnumerable<object>>(OnListItemChecked, CanListItemChecked);
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 체크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanListItemChecked(IEnumerable<object> obj)
        {
            // This always returns true, so the command is always enabled. The check inside
            // OnListItemChecked therefore never returns early.
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 체크 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnListItemChecked(IEnumerable<object> obj)
        {
            // Any exception from logging is caught and logged as ERROR, so a failure here never
            // reaches the binding or the command source.
            try
            {
                if (!CanListItemChecked(obj)) return;
                // The sequence is interpolated with its ToString, so the log shows the collection
                // type rather than the checked items.
                LogUtil.AddLog($"목록 항목 체크: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 목록 항목 선택 명령
        /// </summary>
        private RelayCommand<object> _listItemSelectedCommand;
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 선택 명령
        /// </summary>
        public ICommand ListItemSelectedCommand => _listItemSelectedCommand ??= new RelayCommand<object>(OnListItemSelected, CanListItemSelected);
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 선택 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanListItemSelected(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 목록 항목 선택 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnListItemSelected(object obj)
        {
            try
            {
                if (!CanListItemSelected(obj)) return;
                LogUtil.AddLog($"목록 항목 선택: obj={obj}");
                // The selected row's overview is the one shown.
                if (obj is SelectableItemViewModel<ProjectManagementOverallBaseDtoViewModel> item) OverallSelected = item.Payload;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }


        /// <summary>
        /// 설치완료수량트렌드 엑셀 내보내기 명령
        /// </summary>
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// 설치완료수량트렌드 엑셀 내보내기 명령
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        /// <summary>
        /// 설치완료수량트렌드 엑셀 내보내기 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 엑셀 내보내기 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                // The listed rows' overviews go to the project status overview's Excel sheet.
                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");
                ProjectManagementOverallRows.ExcelExport(SelectedCategory?.Category, SelectedItemList);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 설치 현황 링크 명령
        /// </summary>
        private RelayCommand<object> _installStatusLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 설치 현황 링크 명령
        /// </summary>
        public ICommand InstallStatusLinkCommand => _installStatusLinkCommand ??= new RelayCommand<object>(OnInstallStatusLink, CanInstallStatusLink);
        /// <summary>
        /// 설치완료수량트렌드 설치 현황 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallStatusLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 설치 현황 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallStatusLink(object obj)
        {
            try
            {
                if (!CanInstallStatusLink(obj)) return;
                // Like the other link handlers below, this opens for the selected row's overview the screen that the
                // project status overview's same-named link opens for a row of its category (the company status link
                // has none and only logs).
                LogUtil.AddLog($"설치 현황 링크: obj={obj}");
                await ProjectManagementOverallRows.InstallStatusLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }


        /// <summary>
        /// 설치완료수량트렌드 업무게시판 링크 명령
        /// </summary>
        private RelayCommand<object> _workBoardLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 업무게시판 링크 명령
        /// </summary>
        public ICommand WorkBoardLinkCommand => _workBoardLinkCommand ??= new RelayCommand<object>(OnWorkBoardLink, CanWorkBoardLink);
        /// <summary>
        /// 설치완료수량트렌드 업무게시판 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanWorkBoardLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 업무게시판 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnWorkBoardLink(object obj)
        {
            try
            {
                if (!CanWorkBoardLink(obj)) return;
                LogUtil.AddLog($"업무게시판 링크: obj={obj}");
                await ProjectManagementOverallRows.WorkBoardLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 업체별 현황 링크 명령
        /// </summary>
        private RelayCommand<object> _companyStatusLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 업체별 현황 링크 명령
        /// </summary>
        public ICommand CompanyStatusLinkCommand => _companyStatusLinkCommand ??= new RelayCommand<object>(OnCompanyStatusLink, CanCompanyStatusLink);
        /// <summary>
        /// 설치완료수량트렌드 업체별 현황 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCompanyStatusLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 업체별 현황 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnCompanyStatusLink(object obj)
        {
            try
            {
                if (!CanCompanyStatusLink(obj)) return;
                LogUtil.AddLog($"업체별 현황 링크: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 단말기 자산 관리 링크 명령
        /// </summary>
        private RelayCommand<object> _assetManagementLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 단말기 자산 관리 링크 명령
        /// </summary>
        public ICommand AssetManagementLinkCommand => _assetManagementLinkCommand ??= new RelayCommand<object>(OnAssetManagementLink, CanAssetManagementLink);
        /// <summary>
        /// 설치완료수량트렌드 단말기 자산 관리 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanAssetManagementLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 단말기 자산 관리 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnAssetManagementLink(object obj)
        {
            try
            {
                if (!CanAssetManagementLink(obj)) return;
                LogUtil.AddLog($"단말기 자산 관리 링크: obj={obj}");
                await ProjectManagementOverallRows.AssetManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }


        /// <summary>
        /// 설치완료수량트렌드 단가 관리 링크 명령
        /// </summary>
        private RelayCommand<object> _unitCostManagementLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 단가 관리 링크 명령
        /// </summary>
        public ICommand UnitCostManagementLinkCommand => _unitCostManagementLinkCommand ??= new RelayCommand<object>(OnUnitCostManagementLink, CanUnitCostManagementLink);
        /// <summary>
        /// 설치완료수량트렌드 단가 관리 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanUnitCostManagementLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 단가 관리 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnUnitCostManagementLink(object obj)
        {
            try
            {
                if (!CanUnitCostManagementLink(obj)) return;
                LogUtil.AddLog($"단가 관리 링크: obj={obj}");
                await ProjectManagementOverallRows.UnitCostManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 해지관리 링크 명령
        /// </summary>
        private RelayCommand<object> _unsubscribeManagementLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 해지관리 링크 명령
        /// </summary>
        public ICommand UnsubscribeManagementLinkCommand => _unsubscribeManagementLinkCommand ??= new RelayCommand<object>(OnUnsubscribeManagementLink, CanUnsubscribeManagementLink);
        /// <summary>
        /// 설치완료수량트렌드 해지관리 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanUnsubscribeManagementLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 해지관리 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnUnsubscribeManagementLink(object obj)
        {
            try
            {
                if (!CanUnsubscribeManagementLink(obj)) return;
                LogUtil.AddLog($"해지관리 링크: obj={obj}");
                await ProjectManagementOverallRows.UnsubscribeManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 파싱 유틸 링크 명령
        /// </summary>
        private RelayCommand<object> _parsingUtilLinkCommand;
        /// <summary>
        /// 설치완료수량트렌드 파싱 유틸 링크 명령
        /// </summary>
        public ICommand ParsingUtilLinkCommand => _parsingUtilLinkCommand ??= new RelayCommand<object>(OnParsingUtilLink, CanParsingUtilLink);
        /// <summary>
        /// 설치완료수량트렌드 파싱 유틸 링크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanParsingUtilLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 파싱 유틸 링크 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnParsingUtilLink(object obj)
        {
            try
            {
                if (!CanParsingUtilLink(obj)) return;
                LogUtil.AddLog($"파싱 유틸 링크: obj={obj}");
                await ProjectManagementOverallRows.ParsingUtilLinkAsync(Overlay, this, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }


        /// <summary>
        /// 설치완료수량트렌드 프로젝트 체크 명령
        /// </summary>
        private RelayCommand<IEnumerable<object>> _projectCheckedCommand;
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 체크 명령
        /// </summary>
        public ICommand ProjectCheckedCommand => _projectCheckedCommand ??= new RelayCommand<IEnumerable<object>>(OnProjectChecked, CanProjectChecked);
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 체크 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectChecked(IEnumerable<object> obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 체크 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnProjectChecked(IEnumerable<object> obj)
        {
            try
            {
                if (!CanProjectChecked(obj)) return;
                // The checked projects arrive as a sequence and are logged by the sequence's
                // ToString, not item by item.
                LogUtil.AddLog($"프로젝트 체크: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치완료수량트렌드 프로젝트 선택 명령
        /// </summary>
        private RelayCommand<object> _projectSelectedCommand;
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 선택 명령
        /// </summary>
        public ICommand ProjectSelectedCommand => _projectSelectedCommand ??= new RelayCommand<object>(OnProjectSelected, CanProjectSelected);
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 선택 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectSelected(object obj)
        {
            return true;
        }
        /// <summary>
        /// 설치완료수량트렌드 프로젝트 선택 처리
        /// </summary>
        /// <param name="obj"></param>
        private void OnProjectSelected(object obj)
        {
            try
            {
                if (!CanProjectSelected(obj)) return;
                // Logging only; the selected project does not change OverallSelected or the
                // charts.
                LogUtil.AddLog($"프로젝트 선택: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }



        /// <summary>
        /// 설치완료수량트렌드 (Constructor)
        /// </summary>
        /// <param name="parentViewModel"></param>
        public InstallTrendViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // 설치완료수량트렌드 클래스명 및 모니터링 로그에 표시할 ViewModel 이름 처리
            WhoAmI = "설치완료수량트렌드 VM";

            // All four category summaries are created once, here, with this view model as their
            // parent. The SelectedCategory switch only chooses among these instances, so switching
            // categories never builds a new summary.
            OverallByProject = new ProjectManagementOverallByProjectDtoViewModel(this);
            // OverallSelected is set directly here because SelectedCategory is still null, so its
            // setter has not run yet. Only OverallByProject exists at this point, which makes the
            // by-project summary the initial view until a category message arrives.
            OverallSelected = OverallByProject;
            OverallByCompany = new ProjectManagementOverallByCompanyDtoViewModel(this);
            OverallByCommunicationType = new ProjectManagementOverallByCommunicationTypeDtoViewModel(this);
            OverallByProtocol = new ProjectManagementOverallByProtocolDtoViewModel(this);

            // There are five chart panels, each constructed with false and a numbered title and
            // subtitle. The panel view binds to this sequence, and it is replaced as a whole
            // rather than changed in place, so assigning a new list is what raises the change
            // notification.
            ChartItemList = new List<BelraRia.ChartItemPanelViewModel>
            {
                new (false) { Title = "차트1", SubTitle = "서브1" },
                new (false) { Title = "차트2", SubTitle = "서브2" },
                new (false) { Title = "차트3", SubTitle = "서브3" },
                new (false) { Title = "차트4", SubTitle = "서브4" },
                new (false) { Title = "차트5", SubTitle = "서브5" },
            };


        }
        /// <summary>
        /// 설치완료수량트렌드 (인스턴스를 초기화 (생성 시 한번만, 메뉴 루트 1회성, 시스템 성능 최적화 수행))
        /// </summary>
        /// <param name="caller">설치완료수량트렌드 호출자 </param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Only the base initialization runs, since this screen has no one-time setup of its
            // own.
            base.InitiaizeVM(caller);

        }
        /// <summary>
        /// 설치완료수량트렌드 (데이터를 로드/재로드 (파라미터 있는 로드, 탭마다 다른 로드))
        /// </summary>
        /// <param name="loadParam">설치완료수량트렌드 로드 파라미터</param>
        /// <param name="caller">설치완료수량트렌드 호출자 </param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // The chosen category's rows of the project status overview, each with its install count.
            SelectedItemList = await ProjectManagementOverallRows.QueryAsync(SelectedCategory?.Category, i => i.InstallCount);
        }
        /// <summary>
        /// 설치완료수량트렌드 (데이터를 재로드 (파라미터 없는 로드, 탭마다 다른 로드))
        /// </summary>
        /// <param name="loadParam">설치완료수량트렌드 재로드 파라미터</param>
        /// <param name="caller">설치완료수량트렌드 호출자 </param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base reload is awaited, so this method's task completes with the reload and
            // carries its exceptions. The caller's loadParam is forwarded; when none is given,
            // the stored LoadParam is used.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);


        }
        /// <summary>
        /// 설치완료수량트렌드 (상태 초기화, 필드 초기화, UI 초기화)
        /// </summary>
        /// <param name="caller">설치완료수량트렌드 호출자 </param>
        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Reset is left entirely to the base. The category summaries, chart list and
            // selections held here are not cleared by it.
            base.ResetVM(caller);
        }
        /// <summary>
        /// 설치완료수량트렌드 (메신저를 등록 (메시지 수신용))
        /// </summary>
        /// <param name="caller">설치완료수량트렌드 호출자 </param>
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base registration runs first. MessagingService is then assigned before
            // RegisterMessage is called on it, so moving the registration above the assignment
            // would call into whatever service the base left behind.
            base.InitMessaging(caller);
            // 서비스 인스턴스 주입 (필수)
            MessagingService = MessagingManager.Instance;

            #region Messaging

            // FROM FilterViewModel
            MessagingService.RegisterMessage<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this, (recipient, message) =>
            {
                // 로그
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG, LogSrcType.PC);
                // 상단 메뉴에서 범주 선택이 변경될 때 처리
                if (message is not null && !message.TargetList.IsNullOrEmpty() && message.TargetList.Contains(MenuType.설치완료수량트렌드))
                {
                    // If the payload is not a ManagementCategoryFilterViewModel, the cast yields
                    // null, and SelectedCategory then clears OverallSelected. The filter is
                    // accepted only when the target list names MenuType.설치완료수량트렌드. A
                    // message that does not list that menu is ignored, even if it carries a
                    // category.
                    SelectedCategory = message.Payload;
                }
            });

            #endregion





        }
        /// <summary>
        /// 설치완료수량트렌드 (메신저를 등록 해제)
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();

            // This unregisters the same message type registered in InitMessaging. If a new message
            // type is added there, it must also be removed here, or this instance stays a
            // recipient after it is destroyed. MessagingService is assigned only in InitMessaging,
            // so Destroyed depends on InitMessaging having run first.
            MessagingService.UnregisterAllMessages<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this);
        }
    }
}
