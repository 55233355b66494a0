/*
 * Carries the outcome of an other-error check for binding: HasIssue records whether a problem was
 * found, with a short and a detailed message beside it. The properties go through the inherited
 * SetProperty, and the life-cycle overrides only forward to the base class.
 */
using FensaTia;
using System.Runtime.CompilerServices; // [CallerMemberName]

namespace NorveVio;

/// <summary>
/// 기타오류 확인 이상여부 DTO ViewModel
/// </summary>
public class OtherErrorIssueInfoDtoViewModel : ServiceBaseViewModel
{
    private bool _hasIssue;
    public bool HasIssue { get => _hasIssue; set => SetProperty(ref _hasIssue, value); }

    private string _summaryMessage;
    public string SummaryMessage { get => _summaryMessage; set => SetProperty(ref _summaryMessage, value); }

    private string _detailedMessage;
    public string DetailedMessage { get => _detailedMessage; set => SetProperty(ref _detailedMessage, value); }


    // Life Cycle
    public OtherErrorIssueInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Names this view model for the base; parentViewModel defaults to null and goes straight
        // to the base constructor.
        WhoAmI = "기타오류 확인 이상여부 DTO VM";
    }
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
