using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// AS업체 대상관리 - 사업 정보  DTO VM
/// 시설물호기관리 > 사업 대상 관리 AS 업체 추가
/// </summary>
public class ASCompanyProjectCompanyInfoDtoViewModel : ServiceBaseViewModel
{
    #region || Field 필드 ||

    // 사업 정보
    private ProjectInfoDtoViewModel _projectInfo;

    // 클라이언트 업체 사업 정보
    private ProjectCompanyInfoDtoViewModel _projectCompanyInfo;

    // v0.3.33.0 as완료건 수
    // AS업체 대상관리 > AS완료건 수
    private int _completeCount;
    #endregion

    #region || Constructor && Finalizer 생성자 && 소멸자 ||

    /// <summary>
    /// AS업체 대상관리 - 사업 정보  DTO VM 생성자
    /// </summary>
    /// <param name="parentViewModel">부모 ViewModel</param>
    public ASCompanyProjectCompanyInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        WhoAmI = "AS업체 대상관리 - 사업 정보  DTO VM";
    }
    #endregion

    #region || Properties 속성 ||

    /// <summary>
    /// 사업 정보
    /// </summary>
    public ProjectInfoDtoViewModel? ProjectInfo
    {
        get => _projectInfo;
        set => SetProperty(ref _projectInfo, value); // set property
    }

    /// <summary>
    /// 클라이언트 업체 사업 정보
    /// </summary>
    public ProjectCompanyInfoDtoViewModel? ProjectCompanyInfo
    {
        get => _projectCompanyInfo;
        set => SetProperty(ref _projectCompanyInfo, value); // set property
    }

    /// <summary>
    /// as완료건 수
    /// </summary>
    public int CompleteCount
    {
        get => _completeCount;
        set => SetProperty(ref _completeCount, value); // set property
    }
    #endregion

    #region || Method 메소드 ||

    /// <summary>
    /// 부모화면으로부터 받은 파라미터로 VM 초기화
    /// </summary>
    /// <param name="caller">호출자</param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 비동기로 데이터 로드
    /// </summary>
    /// <param name="loadParam">로드할 파라미터</param>
    /// <param name="caller">호출자</param>
    /// <returns>부동 작업</returns>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// ViewModel 파기
    /// </summary>
    public override void Destroyed()
    {
        // This calls the public IDisposable Dispose, which leads to Dispose(true), before the base
        // class's Destroyed logic runs.
        Dispose(); // IDisposable means ViewModelBase.Dispose(), not base.Dispose(false)
        base.Destroyed();
    }

    /// <summary>
    /// VM 을 Dispose 하는 역할을 담당함
    /// </summary>
    /// <param name="disposing">Dispose 실행 유무</param>
    protected override void Dispose(bool disposing)
    {
        // The project view models are disposed only the first time. Unlike the other view model,
        // the references are not set to null afterwards.
        if (!disposedValue)
        {
            if (disposing) // When it is disposing
            {
                // This instance owns both referenced view models. Any other holder of the same
                // instances is left with disposed objects.
                ProjectInfo?.Dispose();
                ProjectCompanyInfo?.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// 회사 정보 DTO에서 클라이언트 업체 사업 정보 DTO를 복제
    /// </summary>
    /// <param name="companyInfoDto">회사 정보 DTO</param>
    public static ProjectCompanyInfoDtoViewModel From(CompanyInfoDtoViewModel companyInfoDto)
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        return new ProjectCompanyInfoDtoViewModel(false, null)
        {
            // 저장/수정 일시
            SaveTime = companyInfoDto.SaveTime,
            SaveUserID = companyInfoDto.SaveUserID,
            ModifyTime = companyInfoDto.ModifyTime,
            ModifyUserID = companyInfoDto.ModifyUserID,
            SaveUserInfo = companyInfoDto.SaveUserInfo,
            ModifyUserInfo = companyInfoDto.ModifyUserInfo,

            // 회사 기본 정보
            CompanyId = companyInfoDto.CompanyId,               // 회사 아이디
            CompanyName = companyInfoDto.CompanyName,           // 회사 이름
            CompanyDesc = companyInfoDto.CompanyDesc,           // 회사 설명
            DeviceType = companyInfoDto.DeviceType,              // 장비 유형
            Memo = companyInfoDto.Memo,                          // 비고

            // 회사 유형 정보
            CompanyTypeId = companyInfoDto.CompanyTypeId,       // 회사 유형 아이디
            CompanyTypeMemo = companyInfoDto.CompanyTypeMemo,   // 회사 유형 설명

            // 회선 및 프로토콜 정보
            IspType = companyInfoDto.IspType,                    // 회선 유형 코드
            CommType = companyInfoDto.CommType,                  // 통신 방식 코드
            IspCommType = companyInfoDto.IspCommType,            // 통신 방식 코드
            ProtocolType = companyInfoDto.ProtocolType,           // 프로토콜 코드

            ManufacturerCompanyName = companyInfoDto.CompanyName,
            BuildCompanyName = companyInfoDto.CompanyName,
        };
    }
    #endregion
}
