using FensaTia;

namespace NorveVio;

/// <summary>
/// A customer's attached file, as RequestMenu(파일다운로드) takes it for the download: the path or
/// address the file is fetched from.
/// </summary>
public class SuyonggaFileItemViewModel : ViewModelBase
{
    private string _originFilePath;

    public SuyonggaFileItemViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
    }

    /// <summary>
    /// Where the file is fetched from (pack resource, http(s) address or local path).
    /// </summary>
    public string OriginFilePath { get => _originFilePath; set => SetProperty(ref _originFilePath, value); }
}
