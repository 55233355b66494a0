/*
 * Display-only view model for period-based communication status analysis by project and terminal
 * company. It exposes a collection of CommunicationTrendByProjectCompany records and a list of
 * per-item CommunicationTrendByProjectCompanyViewModel objects, each set from outside with change
 * notification. Initialization and loading defer entirely to the base class.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;
using PellaRen;

namespace NorveVio;

public class AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel : ServiceBaseViewModel
{
    #region 멤버변수-ViewModels

    #endregion

    #region 멤버변수-Properties
    /// <summary>
    /// Raw trend records. Nothing here derives CommTrendByProjectCompanyVMList from them, so the
    /// two are kept in step by whoever sets them.
    /// </summary>
    private IEnumerable<CommunicationTrendByProjectCompany> _communicationTrendByProjectCompany;
    private List<CommunicationTrendByProjectCompanyViewModel> _commTrendByProjectCompanyVMList;
    #endregion
        
    #region 생성자

    public AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Identifies this view model through the base class's WhoAmI.
        WhoAmI = @"통신관리 통신현황 기간별 분석 - 사업/단말기업체 DTO VM";
        MainVM = ViewModelMain.Instance;
    }

    #endregion

    #region 프로퍼티

    public ViewModelMain MainVM { get; init; }

    #region DB 스키마

    public LanvoRix.UserItemInfo UserInfo { get; set; }

    #endregion
    
    public IEnumerable<CommunicationTrendByProjectCompany> CommunicationTrendByProjectCompany
    {
        get => _communicationTrendByProjectCompany;
        set => SetProperty(ref _communicationTrendByProjectCompany, value);
    }

    /// <summary>
    /// Replacing the list raises change notification, but adding to or removing from the same List
    /// instance does not.
    /// </summary>
    public List<CommunicationTrendByProjectCompanyViewModel> CommTrendByProjectCompanyVMList
    {
        get => _commTrendByProjectCompanyVMList;
        set => SetProperty(ref _commTrendByProjectCompanyVMList, value);
    }
    #endregion

    #region 메서드

    #region 초기화

    /// <inheritdoc />
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller: caller);
    }

    #endregion

    #region 로딩

    /// <inheritdoc />
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Loading is left wholly to the base class; loadParam is passed through unchanged.
        return base.LoadAsync(loadParam: loadParam, caller: caller);
    }

    #endregion

    #endregion
}
