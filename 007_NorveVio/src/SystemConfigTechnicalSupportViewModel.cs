namespace NorveVio;

/// <summary>
/// 환경설정-기술지원 VM: the page of SystemConfigTechnicalSupportView in the 환경설정 window, loaded
/// with no query parameter when its menu is picked.
/// </summary>
public class SystemConfigTechnicalSupportViewModel : DialogViewModel
{
    public SystemConfigTechnicalSupportViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "환경설정-기술지원 VM";
    }
}
