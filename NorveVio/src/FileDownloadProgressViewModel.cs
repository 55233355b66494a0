using Path = System.IO.Path;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using DorleZo;
using FensaTia;
using LanvoRix;

namespace NorveVio;

/// <summary>
/// 파일다운로드 진행 VM: saves a file (pack resource, http(s) address or local path) to a place the
/// user picks, with the progress shown in FileDownloadProgressDialog, then closes the dialog.
/// </summary>
public class FileDownloadProgressViewModel : DialogViewModel
{
    private static readonly HttpClient httpClient = new();

    private string _message = "";
    private double _progressValue;

    public FileDownloadProgressViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "파일다운로드 진행 VM";
        TitleText = "파일 다운로드";
    }

    /// <summary>
    /// Current step shown in the dialog.
    /// </summary>
    public string Message { get => _message; set => SetProperty(ref _message, value); }

    /// <summary>
    /// Progress of the file being saved, 0 to 100.
    /// </summary>
    public double ProgressValue { get => _progressValue; set => SetProperty(ref _progressValue, value); }

    /// <summary>
    /// Saves originFilePath under a name the user confirms (filePath's name part is offered); the
    /// FileItemInfo entries of fileItemsJson (FileName = their source) are saved beside it. The
    /// dialog closes when done: IsOk tells whether everything was saved.
    /// </summary>
    public async Task DownloadFileAsync(string originFilePath, string filePath, string fileItemsJson)
    {
        bool isAllSaved = false;
        try
        {
            if (string.IsNullOrWhiteSpace(originFilePath))
            {
                LogStr = "다운로드할 파일이 없습니다!";
                return;
            }

            string nameSource = string.IsNullOrWhiteSpace(filePath) ? originFilePath : filePath;
            string fileName = Uri.TryCreate(nameSource, UriKind.Absolute, out var nameUri)
                ? Path.GetFileName(Uri.UnescapeDataString(nameUri.AbsolutePath))
                : Path.GetFileName(nameSource);

            string savePath = UtilUI.SaveFileDialog(fileName: fileName);
            if (string.IsNullOrWhiteSpace(savePath))
            {
                return;
            }

            var sources = new List<string> { originFilePath };
            if (!string.IsNullOrWhiteSpace(fileItemsJson))
            {
                var items = JsonSerializer.Deserialize<List<FileItemInfo>>(fileItemsJson);
                sources.AddRange(items?.Select(i => i.FileName).Where(i => !string.IsNullOrWhiteSpace(i)) ?? []);
            }

            string saveFolder = Path.GetDirectoryName(savePath);
            isAllSaved = true;
            for (int i = 0; i < sources.Count; i++)
            {
                string target = i == 0 ? savePath : Path.Combine(saveFolder, Path.GetFileName(sources[i]));
                Message = $"{i + 1}/{sources.Count}: {Path.GetFileName(target)}";
                ProgressValue = 0;
                isAllSaved &= await SaveAsync(sources[i], target);
            }
        }
        catch (Exception ex)
        {
            isAllSaved = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        }
        finally
        {
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }

            if (isAllSaved) Ok(null); else Cancel(null);
        }
    }

    /// <summary>
    /// Copies one source to target, reporting ProgressValue as it goes; false (logged) on failure.
    /// </summary>
    private async Task<bool> SaveAsync(string source, string target)
    {
        try
        {
            Stream input;
            long? length = null;
            HttpResponseMessage response = null;
            if (source.StartsWith("pack://", StringComparison.OrdinalIgnoreCase))
            {
                var resource = Application.GetResourceStream(new Uri(source));
                input = resource?.Stream ?? throw new FileNotFoundException(source);
                length = input.CanSeek ? input.Length : null;
            }
            else if (source.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || source.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                response = await httpClient.GetAsync(source, HttpCompletionOption.ResponseHeadersRead);
                response.EnsureSuccessStatusCode();
                length = response.Content.Headers.ContentLength;
                input = await response.Content.ReadAsStreamAsync();
            }
            else
            {
                input = File.OpenRead(source);
                length = input.Length;
            }

            using (response)
            using (input)
            using (var output = File.Create(target))
            {
                var buffer = new byte[81920];
                long done = 0;
                int read;
                while ((read = await input.ReadAsync(buffer)) > 0)
                {
                    await output.WriteAsync(buffer.AsMemory(0, read));
                    done += read;
                    if (length > 0) ProgressValue = done * 100d / length.Value;
                }
            }

            ProgressValue = 100;
            return true;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"파일 저장 실패: {source} -> {target}\r\n{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
            return false;
        }
    }

    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
