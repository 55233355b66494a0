/*
 * Drives a dialog that shows the validation result of a manual meter-reading Excel upload, exports
 * that result to an Excel file, and confirms the upload to the server. LoadAsync must run first
 * with a ManualMeterUploadResultInfoDtoViewModel; it stores that object, and both export and Ok
 * read it. Export starts in the command handler, which picks a save path through a dialog, then
 * passes to ExcelExportAsync, which fills a per-site template with one row per uploaded item. Ok
 * sends the stored result through the main view model and, on success, broadcasts a reload request
 * for the meter-reading history menu. LogStr and IsBusy are shared status fields that each public
 * method resets in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using Path = System.IO.Path;

namespace NorveVio
{
    public class ManualMeterUploadResultViewModel : DialogViewModel
    {
        /// <summary>
        /// Path of the uploaded source file; when set, the save dialog opens in its folder and
        /// proposes its name with a result suffix.
        /// </summary>
        private string _selectedExcelFilePath;
        /// <summary>
        /// Validation result handed in by LoadAsync; null until then, and Ok refuses to upload
        /// while it is null.
        /// </summary>
        private ManualMeterUploadResultInfoDtoViewModel _manualMeterUploadResultInfoDtoVM;
        private RelayCommand<object> _excelUploadResultExportCommand;

        /// <summary>
        /// Reads MainVM and the user info from the ViewModelMain singleton, so that singleton and
        /// its AppConfig must exist before this dialog is built.
        /// </summary>
        public ManualMeterUploadResultViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수기검침 업로드 검증결과 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "수기검침 업로드 검증결과";
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public string SelectedExcelFilePath
        {
            get => _selectedExcelFilePath;
            set => SetProperty(ref _selectedExcelFilePath, value);
        }

        public ManualMeterUploadResultInfoDtoViewModel ManualMeterUploadResultInfoDtoVM
        {
            get => _manualMeterUploadResultInfoDtoVM;
            set => SetProperty(ref _manualMeterUploadResultInfoDtoVM, value);
        }

        /// <summary>
        /// Created on first access and then cached; its CanExecute predicate returns true, so the
        /// command is always enabled.
        /// </summary>
        public ICommand ExcelUploadResultExportCommand => _excelUploadResultExportCommand ??= new RelayCommand<object>(OnExcelUploadResultExport, CanExcelUploadResultExport);

        private bool CanExcelUploadResultExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Command handlers are async void, so nothing awaits this method; every exception must be
        /// caught and logged here.
        /// </summary>
        private async void OnExcelUploadResultExport(object obj)
        {
            try
            {
                if (!CanExcelUploadResultExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수기검침 업로드 검증결과 출력: obj={obj}");

                // A 14-digit local timestamp to the second, used in the default file name.
                var today = DateTime.Now.ToString("yyyyMMddHHmmss");
                string title = $"수기검침 업로드 검증결과 @ {today}";
                string saveFilterExcel = "Excel Workbook (*.xlsx)|*.xlsx" + "|Excel 97-2003 (*.xls)|*.xls";

                string initPath;
                string saveFilePath;
                // Example: with SelectedExcelFilePath "D:\data\meters.xlsx", the dialog opens in
                // "D:\data" and proposes "meters", then the result suffix, then ".xlsx"; with no
                // path it opens on the desktop with a timestamped name.
                if (string.IsNullOrWhiteSpace(SelectedExcelFilePath))
                {
                    initPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFilePath = "수기검침 업로드 검증결과 " + today;

                }
                else
                {
                    initPath = Path.GetDirectoryName(SelectedExcelFilePath);
                    saveFilePath = Path.GetFileNameWithoutExtension(SelectedExcelFilePath);
                    saveFilePath += "-검증결과";
                    saveFilePath += Path.GetExtension(SelectedExcelFilePath) ?? ".xlsx";
                }

                var saveFileResult = UtilUI.SaveFileDialog(Res.common_SelectFile, initPath, saveFilterExcel, saveFilePath);
                // A null or empty result means no path came back from the dialog; the user is
                // alerted and nothing is exported.
                if (UtilExtensions.IsNullOrEmpty(saveFileResult))
                {
                    DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                    return;
                }

                await ExcelExportAsync(saveFileResult);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Writes into a copy of a site-specific template rather than a blank workbook. Validation
        /// failures go into LogStr, which is logged and alerted after the branches.
        /// </summary>
        public async Task ExcelExportAsync(string filePath)
        {
            try
            {
                if (IsBusy)
                {
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                }
                else
                {
                    var resultFileName = $"수기검침일괄업로드.xlsx";
                    // The template path is relative to the working directory, and its folder is
                    // chosen by the customer site's group-name display attribute; a site with no
                    // matching template ends at the alert below.
                    var sourceFilePath = Path.Combine("Data\\서식\\수기검침일괄업로드\\", MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), resultFileName);

                    if (string.IsNullOrWhiteSpace(sourceFilePath) || !File.Exists(sourceFilePath))
                    {
                        DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.");
                        return;
                    }

                    var resultList = new List<Dictionary<string, string>>();

                    // Reads the backing field directly, so LoadAsync must have stored a result
                    // first; any exception here is caught and logged below.
                    foreach (var item in this._manualMeterUploadResultInfoDtoVM.UpLoadDataList)
                    {
                        var rowMap = new Dictionary<string, string>();
                        // Each item becomes a column-to-value map built from the layout for the
                        // validation-result menu type, so all rows share one key set and the
                        // DataTable gets a single column set.
                        ExcelConvertManager.FixColumnAdd(MenuType.수기검침_일괄업로드_검증결과확인, rowMap, item);
                        resultList.Add(rowMap);
                    }
                    DataTable table = UtilExcel.ConvertToDataTable(resultList);
                    {
                        // The template is opened read-only, and FileShare.ReadWrite still allows
                        // the open if another process holds the file.
                        using (FileStream fs = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // 데이터 테이블 값을 원하는 엑셀 결과값 row index 입력 하여 엑셀 파일 다운로드(xls,xlsx)
                            UtilExcel.MeterDeviceExportResultDown(filePath, fs, 1, table, overwrite: true, table);
                        }
                    }
                }

                // A message set by the busy or empty-path checks is logged and shown to the user.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // Resetting here keeps status from carrying into the next call, whether the export
                // succeeded, returned early or threw.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks for a stored result with at least one successful row before calling the server;
        /// base.Ok runs only when the query succeeds, and on failure a toast shows the error code
        /// instead.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                if (ManualMeterUploadResultInfoDtoVM is null)
                {
                    this.Overlay.ToastAsync($"검증결과가 없습니다.", NotiLevel.NORMAL);
                    return;
                }
                // Refuses an upload in which no row passed validation, for example a file where
                // every row failed.
                if (this.ManualMeterUploadResultInfoDtoVM?.UploadSuccessCount == 0)
                {
                    this.Overlay.ToastAsync($"확인 성공 수용가 건수가 0 입니다.", NotiLevel.NORMAL);
                    return;
                }

                var ret = await this.MainVM.DataQueryMeterByManualMeterExcelUpload(this.ManualMeterUploadResultInfoDtoVM, false);
                if (ret.QueryResult.IsSuccess)
                {
                    this.Overlay.ToastAsync($"업로드 성공", NotiLevel.NORMAL);

                    // Distinct on a one-element list leaves it unchanged; the message targets the
                    // history menu so it reloads the readings just uploaded.
                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>() { MenuType.수기검침내역관리 }.Distinct().ToList(),
                        MenuType.수기검침내역관리);

                    MessagingService.SendMessage(msg);
                    base.Ok(obj);
                }
                else
                {
                    this.Overlay.ToastAsync($"업로드 실패 -- {ret.QueryResult.ResultErrorCode}", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.LogStr = "";
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                // Any other load parameter, null included, leaves the previous result in place and
                // records a type-mismatch message that is logged and alerted.
                if (loadParam is ManualMeterUploadResultInfoDtoViewModel item)
                {
                    this.ManualMeterUploadResultInfoDtoVM = item;

                    // A reload request for the history menu is also sent as soon as a result
                    // arrives.
                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>() { MenuType.수기검침내역관리 }.Distinct().ToList(),
                        MenuType.수기검침내역관리);
                    MessagingService.SendMessage(msg);
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
                // LogStr ends as null rather than empty; the IsNullOrWhiteSpace checks elsewhere
                // treat both the same.
                this.LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The service is assigned after base setup, so SendMessage in LoadAsync and Ok goes
            // through the MessagingManager singleton.
            base.InitMessaging(caller);
            this.MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            // Dispose runs before base teardown, so disposal happens while the base state is still
            // intact.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
            }
            base.Dispose(disposing);
        }
    }
}
