/*
 * Holds command handlers and their enable checks for the step-based meter unit work dialog. Most
 * Can methods return true, so their handlers re-check them and then stop early on missing
 * selections. Each async void handler catches and logs its own exceptions, because no caller can
 * observe them. The communication test, the received-data views and the photo example go through
 * the overlay's menu and progress helpers. The photo viewer gets its own file list built from
 * copies of the attached files, and it is disposed once the overlay request completes.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using FensaTia.Localization;
using PellaRen;
using static LanvoRix.UtilExtensions;

namespace NorveVio;

public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
{
    #region ErrorViewCopyStep1
    private bool CanErrorViewCopyStep1(object obj)
    {
        return true;
    }
    #endregion;

    #region ConfirmAndProceedStep2
    private bool CanConfirmAndProceedStep2(object obj)
    {
        return true;
    }
    #endregion

    #region InitStep2
    private bool CanInitStep2(object obj)
    {
        return true;
    }
    #endregion

    #region ErrorViewCopyStep2
    private bool CanErrorViewCopyStep2(object obj)
    {
        // The step-two error copy is enabled only while a receive failure or another step-two
        // error is flagged; with neither set, the command stays disabled.
        return HasErrorByCommTestReceiveFailed || HasErrorByEtcAsStep2;
    }
    #endregion;
    
    
    /// <summary>
    /// Call CS remote command
    /// </summary>
    private bool CanCommTest(object obj)
    {
        return true;
    }

    /// <summary>
    /// async void lets this run as a command handler, so the surrounding try/catch is the only
    /// place its exceptions are handled; they are logged and not rethrown.
    /// </summary>
    private async void OnCommTest(object? obj)
    {
        try
        {
            if ( !CanCommTest(obj) ) return;
            
            LogUtil.AddLog($"통신시험: 2단계: obj={obj}");
            
            string? errorLog = null;
            // The key is read through null-conditional access, so a missing selected customer, a
            // missing unit info or a blank key all land in the same warning path.
            var remoteUnitKey = this.SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey;
            if ( string.IsNullOrWhiteSpace(remoteUnitKey) )
            {
                errorLog = "단말기 정보가 없습니다!";
                LogUtil.AddLog(errorLog, LogType.WARN);
                // The toast is not awaited, so the handler returns right away without waiting for
                // the notice.
                this.Overlay.ToastAsync(errorLog, NotiLevel.URGENT);
                return;
            }
            
            
            
            // The test goes through the program's communication-test API
            // (OnCommTest(progress, remoteUnitKey) in .12.cs), which alerts its own failures.
            await this.RunActionInProgressAsync(async inprogress =>
            {
                await OnCommTest(inprogress, remoteUnitKey);
            }, "통신시험");
            
            if ( !string.IsNullOrWhiteSpace(errorLog) )
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                var result = DialogManager.Alert(this.Overlay, errorLog);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    


    /// <summary>
    /// show received data analysis viewmodel.
    /// </summary>
    private bool CanViewReceiveData(object? obj)
    {
        return true;
    }

    private async void OnViewReceiveData(object? obj)
    {
        try
        {
            if ( !CanViewReceiveData(obj) ) return;
        
            LogUtil.AddLog($"수신 내역보기(분석/원본): 2단계: obj={obj}");
            
            // The menu opened below loads data for a specific unit, so a blank key stops here with
            // an urgent toast before any menu request.
            if ( string.IsNullOrWhiteSpace(this.SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey) )
            {
                var noti = "선택한 단말기가 없습니다! 먼저 단말기를 선택하세요!";
                LogUtil.AddLog(noti, LogType.WARN);
                this.Overlay.ToastAsync(noti, NotiLevel.URGENT);
                return;
            }
            
            
            var suyongga = SelectedSuyongga;
            // The selected customer is passed as the load parameter, so the analysis menu opens
            // for the currently selected unit.
            await this.Overlay.RequestMenu(MenuType.통신원본분석, loadParam: suyongga);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    
    private bool CanViewReceiveDataAsRaw(object obj)
    {
        return true;
    }
    
    private async void OnViewReceiveDataAsRaw(object? obj)
    {
        try
        {
            if ( !CanViewReceiveDataAsRaw(obj) ) return;

            LogUtil.AddLog($"수신정보원본보기: 2단계: obj={obj}");

            // Unlike the analysis view, this opens the same menu with no load parameter and no
            // unit key check.
            await this.Overlay.RequestMenu(MenuType.통신원본분석);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    
    private bool CanSavePosition(object obj)
    {
        return true;
    }

    private bool CanSearchAddress(object obj)
    {
        return true;
    }
    
    
    private bool CanShowPhotoExample(object obj)
    {
        return true;
    }

    private async void OnShowPhotoExample(object? obj)
    {
        try
        {
            if ( !CanShowPhotoExample(obj) ) return;

            LogUtil.AddLog($"예시사진보기: 4단계: obj={obj}");

            // Only a true value selects the closure example; any other value falls back to the
            // replacement-installation example, which becomes the menu's load parameter.
            var class_type = IsWorkReasonClose == true
                ? MngTypeResult.계량기_폐전_완료
                : MngTypeResult.계량기_교체설치_설치완료;
            await this.Overlay.RequestMenu(MenuType.유지관리_작업사진촬영예시, loadParam: class_type);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    #region PhotoShow

    public bool CanPhotoShow(object? obj)
    {
        return true;
    }

    public async Task OnPhotoShow(object? obj)
    {
        try
        {
            if ( !CanPhotoShow(obj) ) return;            
            
            var fileRawDataList = this.AttatchedFilesVM.FileRawDataList;
            var selectedFileItem = this.AttatchedFilesVM.SelectedFileItem;
            // An empty file list ends the command with a toast; a non-empty list with no selected
            // item ends it silently at the null check below.
            if ( fileRawDataList.IsNullOrEmpty() )
            {
                this.Overlay?.ToastAsync("파일 목록이 없습니다!");
                return;
            }

            if ( selectedFileItem != null )
            {
                var fileKey = selectedFileItem.FileKey;
                var customKey = selectedFileItem.CustomKey;

                // The viewer copies the parent's file-size shrink setting and falls back to false
                // when MainVM is null.
                bool errorClass = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // The viewer is read-only for files: deletion and constraint guides are off, while
                // checking and downloading stay on, and the OK button is labelled for download.
                var attachedFilesVM = new FileItemsViewModel(isFileSizeShrinkDisabled: errorClass, parent: this)
                {
                    TitleText = "이미지보기",
                    Title = "",

                    MainItemTitle = "사진설명",

                    IsConstraintGuideEnabled = false,
                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,
                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,

                    OkContents = Res.common_Download,
                    CancelContents = Res.common_Exit,
                };
                // The list is cleared before the copies are added, so the viewer shows only the
                // copied entries.
                attachedFilesVM.FileRawDataList.Clear();
                var list = new List<FileInfoViewModel>();
                foreach (var item in fileRawDataList)
                {
                    // Each entry is added as its DeepCopy result, not the attached-files view
                    // model's own item instances.
                    list.Add(item.DeepCopy());
                }

                attachedFilesVM.FileRawDataList.AddRange(list);

                // Re-resolves the selected item by FileKey from the copied list so the viewer
                // receives an entry that is in the list it shows; FirstOrDefault yields null when
                // no entry has that key.
                selectedFileItem = attachedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == fileKey);

                // The awaited request returns only when the image view closes, and the viewer is
                // disposed after that.
                await this.Overlay.RequestMenu(MenuType.IMAGE_VIEW, attachedFilesVM, loadParam: selectedFileItem);

                // Disposing and nulling the local releases the temporary viewer built for this
                // request.
                attachedFilesVM?.Dispose();
                attachedFilesVM = null;
            }

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion    
    #region 새로운 검침정보를 등록하는 메서드

    /// <summary>
    /// 계량기작업정보 등록을 활성화할 수 있는지 여부를 확인합니다.
    /// </summary>
    /// <param name="obj">검증에 사용할 객체 (현재 사용되지 않음)</param>
    /// <returns>계량기작업정보 등록을 활성화할 수 있으면 true, 그렇지 않으면 false</returns>
    private bool CanSave(object? obj)
    {
        // Saving is always allowed here, so validation has to happen in the save handler itself.
        return true;
    }
    #endregion
}
