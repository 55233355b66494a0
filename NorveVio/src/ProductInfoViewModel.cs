using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;

namespace NorveVio;

/// <summary>
/// 제품 정보 ViewModel
/// </summary>
public class ProductInfoViewModel : ViewModelBase
{
    /// <summary>
    /// 제품 정보 ViewModel용 생성자
    /// </summary>
    /// <param name="parent"></param>
    public ProductInfoViewModel(ViewModelBase? parent = null) : base(parent) { }

    #region Property

    #region 고객사 정보

    private string _companyName = Res.common_Quarelix;

    /// <summary>
    /// 회사명(Footer에 표시 CopyRight 앞)
    /// </summary>
    public string CompanyName
    {
        get => _companyName;
        set => SetProperty(ref _companyName, value);
    }

    private string _copyRight = string.Format(Res.common_copyRight, DateTime.Now.Year);

    /// <summary>
    /// CopyRight(Footer 끝에 표시)
    /// </summary>
    public string CopyRight
    {
        get => _copyRight;
        set => SetProperty(ref _copyRight, value);
    }

    /// <summary>
    /// TrimEnd only strips a trailing slash from the literal; a value assigned later through
    /// HomePage is stored as given.
    /// </summary>
    private string _homePage = "www.meter-vendor.example".TrimEnd('/');

    /// <summary>
    /// 홈페이지(URL)
    /// </summary>
    public string HomePage
    {
        get => _homePage;
        set => SetProperty(ref _homePage, value);
    }

    private string _releaseNotePage = "https://vendor-wiki.example/wiki/external/release-notes";

    /// <summary>
    /// 릴리즈 노트(URL)
    /// </summary>
    public string ReleaseNotePage
    {
        get => _releaseNotePage;
        set => SetProperty(ref _releaseNotePage, value);
    }

    private string _customerCenterContact = "123-456-7890";

    /// <summary>
    /// 고객센터 연락처
    /// </summary>
    public string CustomerCenterContact
    {
        get => _customerCenterContact;
        set => SetProperty(ref _customerCenterContact, value);
    }

    /// <summary>
    /// Tech Support 패널을 사용할 것인지 여부
    /// </summary>
    public bool IsUseTechSupport
    {
        get => _isUseTechSupport;
        set => SetProperty(ref _isUseTechSupport, value);
    }

    /// <summary>
    /// Use Tech Support
    /// </summary>
    private bool _isUseTechSupport;

    /// <summary>
    /// Tech Support viewModel
    /// </summary>
    private CustomerSupportViewModel? _customerSupportInfo;

    /// <summary>
    /// Tech Support viewModel
    /// </summary>
    public CustomerSupportViewModel CustomerSupportInfo
    {
        get => _customerSupportInfo;
        set => SetProperty(ref _customerSupportInfo, value);
    }

    #endregion

    #region 제품 정보

    private string? _brandName;

    /// <summary>
    /// BrandName
    /// </summary>
    public string? BrandName
    {
        get => _brandName;
        set => SetProperty(ref _brandName, value);
    }

    private LanvoRix.ProductCode _productCode;

    /// <summary>
    /// 제품 코드(변경되면 속성과 관련된 속성 변경되도록 처리)
    /// </summary>
    public LanvoRix.ProductCode ProductCode
    {
        get => _productCode;
        set
        {
            // SetProperty returns false when the new code equals the current one, so the name and
            // description are only refreshed on a real change.
            if (SetProperty(ref _productCode, value))
            {
                // ProductName has a private setter; it is derived only from ProductCode, so
                // assigning a code is the one way to change it from outside.
                ProductName = _productCode.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                // ProductDescription stays publicly settable, so a value assigned after
                // ProductCode is overwritten the next time the code changes.
                ProductDescription = _productCode.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
            }
        }
    }

    private string? _productName;

    /// <summary>
    /// 원본 제품명(_productCode에 따라 결정되오 View에서 변경불가
    /// </summary>
    public string? ProductName
    {
        get => _productName;
        private set => SetProperty(ref _productName, value);
    }

    private bool _useCustomProductName;

    /// <summary>
    /// 고객이 입력한 제품명을 사용하는지 여부
    /// </summary>
    public bool UseCustomProductName
    {
        get => _useCustomProductName;
        set => SetProperty(ref _useCustomProductName, value);
    }

    private string? _customerProductName;

    /// <summary>
    /// 고객이 입력한 제품명
    /// </summary>
    public string? CustomerProductName
    {
        get => _customerProductName;
        set => SetProperty(ref _customerProductName, value);
    }

    private string? _productCategory;

    /// <summary>
    /// 제품 카테고리
    /// </summary>
    public string? ProductCategory
    {
        get => _productCategory;
        set => SetProperty(ref _productCategory, value);
    }

    private string? _productDescription;

    /// <summary>
    /// 제품 설명
    /// </summary>
    public string? ProductDescription
    {
        get => _productDescription;
        set => SetProperty(ref _productDescription, value);
    }

    private ImageSource? _productLogoImageSource;

    /// <summary>
    /// 제품 로고 이미지
    /// </summary>
    public ImageSource? ProductLogoImageSource
    {
        get => _productLogoImageSource;
        set => SetProperty(ref _productLogoImageSource, value);
    }

    private VersionInfo _productVersion;

    /// <summary>
    /// 제품 버전
    /// </summary>
    public VersionInfo ProductVersion
    {
        get => _productVersion;
        set => SetProperty(ref _productVersion, value);
    }

    #endregion

    #endregion

    #region RelayCommand

    #region ReleaseNoteLinkCommand

    private RelayCommand<object>? _releaseNoteLinkCommand;

    /// <summary>
    /// ReleaseNoteLinkCommand
    /// </summary>
    public ICommand ReleaseNoteLinkCommand => _releaseNoteLinkCommand ??= new RelayCommand<object>(OnReleaseNoteLink);

    /// <summary>
    /// 릴리즈 노트 링크 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnReleaseNoteLink(object obj)
    {
        try
        {
            // An empty or whitespace address does nothing and shows no message; only a failure
            // inside OpenUrl reaches the catch.
            if (string.IsNullOrWhiteSpace(ReleaseNotePage))
                return;
            Util.OpenUrl(ReleaseNotePage);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            // The same failure message is shared with the homepage link, so the user is not told
            // which link failed.
            _ = MessageBox.Show(Res.common_OpenHomepageFail, Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    #endregion

    #region HomepageLinkCommand

    private RelayCommand<object>? _homepageLinkCommand;

    /// <summary>
    /// HomepageLinkCommand
    /// </summary>
    public ICommand HomepageLinkCommand => _homepageLinkCommand ??= new RelayCommand<object>(OnHomepageLink);

    /// <summary>
    /// 홈페이지 링크 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnHomepageLink(object obj)
    {
        try
        {
            // An empty or whitespace address returns silently; the warning box appears only when
            // opening the link throws.
            if (string.IsNullOrWhiteSpace(HomePage))
                return;
            Util.OpenUrl(HomePage);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            _ = MessageBox.Show(Res.common_OpenHomepageFail, Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    #endregion

    #endregion
}
