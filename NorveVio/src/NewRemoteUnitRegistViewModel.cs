/*
 * View model for a dialog that registers new remote units from an Excel upload in two steps:
 * verification, then registration. OnFormUpload checks the selected company, comm type, protocol,
 * charge and date range. It then checks the chosen workbook's headers against the list
 * HeaderInfoInit builds, maps each parsed row into an RmUnitUploadRow and awaits UploadAsync,
 * which stores the server's verification result. OnSeccessListRegist passes the verified data to
 * RegistAsync once the user confirms. IsStepSuccess is the state shared by these steps: it keeps a
 * finished registration from being sent again until a new upload. The other commands download
 * forms or results, copy text and load an optional DB file.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// IsStepSuccess is set by OnFormUpload, UploadAsync and RegistAsync, and it gates
    /// OnSeccessListRegist. NewRemoteUnitRegistDtoVM and NewRemoteUnitRegistResultDtoVM are
    /// replaced wholesale as each step completes, so a view bound to them must follow the property
    /// change rather than hold the old instance.
    /// </summary>
    public class NewRemoteUnitRegistViewModel : DialogViewModel
    {
        public NewRemoteUnitRegistViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "신규 원격단말기 등록 VM";
            // MainVM comes from the ViewModelMain singleton, and UserInfo is read from its
            // AppConfig here. The singleton must therefore be set up before this dialog is built,
            // or the next line throws.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = (this.MainVM.AppConfig.UserInfo);
            // The three child view models get this instance as their parent. OnFormUpload and
            // UploadAsync replace the two DTO view models later, and RegistAsync replaces the
            // result view model.
            this.RegistParameter = new NewRemoteUnitRegistParameterDtoViewModel(this);
            this.NewRemoteUnitRegistDtoVM = new NewRemoteUnitRegistDtoViewModel(this);
            this.NewRemoteUnitRegistResultDtoVM = new NewRemoteUnitRegistResultDtoViewModel(this);
        }

        private NewRemoteUnitRegistParameterDtoViewModel _registParameter;
        private NewRemoteUnitRegistDtoViewModel _newRemoteUnitRegistDtoVM;
        private NewRemoteUnitRegistResultDtoViewModel _newRemoteUnitRegistResultDtoVM;
        private string _resultMessage;
        /// <summary>
        /// Starts empty. HeaderInfoInit swaps in a new list that matches the selected comm type
        /// before each upload's header check.
        /// </summary>
        private List<RmUnitExcelUploadHeader> _istTypeFileHeaders = new List<RmUnitExcelUploadHeader>();

        /// <summary>
        /// 단계별 실행 되었는지 체크.
        /// </summary>
        private bool _isStepSuccess = true;

        #region 속성

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 단말기 등록조건 항목
        /// </summary>
        public NewRemoteUnitRegistParameterDtoViewModel RegistParameter
        {
            get { return _registParameter; }
            set { SetProperty(ref _registParameter, value); }
        }

        /// <summary>
        /// The same list is passed to the header check, to the row parse and, through its Count, to
        /// the result-column position in OnResultListDown. All three therefore depend on the last
        /// HeaderInfoInit call.
        /// </summary>
        public List<RmUnitExcelUploadHeader> IstTypeFileHeaders
        {
            get { return _istTypeFileHeaders; }
            set { SetProperty(ref _istTypeFileHeaders, value); }
        }

        /// <summary>
        /// 신규 원격단말기 VM
        /// </summary>
        public NewRemoteUnitRegistDtoViewModel NewRemoteUnitRegistDtoVM
        {
            get { return _newRemoteUnitRegistDtoVM; }
            set { SetProperty(ref _newRemoteUnitRegistDtoVM, value); }
        }

        /// <summary>
        /// 신규 원격단말기 등록결과 VM
        /// </summary>
        public NewRemoteUnitRegistResultDtoViewModel NewRemoteUnitRegistResultDtoVM
        {
            get { return _newRemoteUnitRegistResultDtoVM; }
            set { SetProperty(ref _newRemoteUnitRegistResultDtoVM, value); }
        }

        /// <summary>
        /// 결과메세지
        /// </summary>
        public string ResultMessage
        {
            get { return _resultMessage; }
            set { SetProperty(ref _resultMessage, value); }
        }

        /// <summary>
        /// step별 진행 성공여부.
        /// </summary>
        public bool IsStepSuccess
        {
            get { return _isStepSuccess; }
            set { SetProperty(ref _isStepSuccess, value); }
        }

        #endregion 속성

        #region 명령

        private RelayCommand<object> _formDownloadCommand;
        public ICommand FormDownloadCommand
        {
            get
            {
                // The command is created on first read and cached in the field, so every later
                // read of the property returns the same RelayCommand instance.
                return _formDownloadCommand
                    ?? (_formDownloadCommand = new RelayCommand<object>(OnFormDownload, CanFormDownload)
                    );
            }
        }

        private RelayCommand<object> _formUploadCommand;
        public ICommand FormUploadCommand
        {
            get
            {
                return _formUploadCommand
                    ?? (_formUploadCommand = new RelayCommand<object>(OnFormUpload, CanFormUpload)
                    );
            }
        }

        private RelayCommand<object> _seccessListRegistCommand;
        public ICommand SeccessListRegistCommand
        {
            get
            {
                return _seccessListRegistCommand
                    ?? (_seccessListRegistCommand = new RelayCommand<object>(OnSeccessListRegist, CanSeccessListRegist)
                    );
            }
        }

        private RelayCommand<object> _resultListDownCommand;
        public ICommand ResultListDownCommand
        {
            get
            {
                return _resultListDownCommand
                    ?? (_resultListDownCommand = new RelayCommand<object>(OnResultListDown, CanResultListDown)
                    );
            }
        }

        private RelayCommand<object> _resultCopyCommand;
        public ICommand ResultCopyCommand
        {
            get
            {
                return _resultCopyCommand
                    ?? (_resultCopyCommand = new RelayCommand<object>(OnResultCopy, CanResultCopy)
                    );
            }
        }

        private RelayCommand<object> _dbFileSelectedCommand;
        public ICommand DBFileSelectedCommand
        {
            get
            {
                return _dbFileSelectedCommand
                    ?? (_dbFileSelectedCommand = new RelayCommand<object>(OnDBFileSelected, CanDBFileSelected)
                    );
            }
        }

        /// <summary>
        /// 신규 원격단말기 등록 > 서식 다운로드
        /// </summary>
        private bool CanFormDownload(object obj)
        {
            // Every Can* method in this class returns true, so the guard at the top of each On*
            // handler never stops it, and the bound commands are always enabled.
            return true;
        }

        /// <summary>
        /// 신규 원격단말기 등록 > 서식 다운로드
        /// </summary>
        private async void OnFormDownload(object obj)
        {
            try
            {
                if (!CanFormDownload(obj))
                {
                    return;
                }

                LogUtil.AddLog($"서식 다운로드: obj={obj}");

                // The parameter is expected to be the selected IspCommType. With no selection, the
                // handler logs, alerts and returns without downloading anything.
                if (obj == null)
                {
                    LogUtil.AddLog("obj Type NULL, Selected Commtype Null", LogType.ERROR);
                    DialogManager.Alert("선택한 통신타입 정보가 없습니다.", null, false, false);
                    return;
                }

                // A non-null parameter of any other type matches no branch, so the handler
                // finishes silently without a download or an alert.
                if(obj.GetType() == typeof(IspCommType))
                {
                    // All three LoRa carriers share one sample form. The two non-KT NB-IoT
                    // carriers share another, while KT NB-IoT gets its own form below.
                    if((IspCommType)obj == IspCommType.SKT_LoRa || (IspCommType)obj == IspCommType.LGU_LoRa || (IspCommType)obj == IspCommType.KT_LoRa)
                    {
                        DocManager.DeviceImportSampleDown_LoRa();
                    }
                    else if((IspCommType)obj == IspCommType.SKT_NB_IoT || (IspCommType)obj == IspCommType.LGU_NB_IoT)
                    {
                        DocManager.DeviceImportSampleDown_NB_IoT();
                    }
                    else if((IspCommType)obj == IspCommType.KT_NB_IoT)
                    {
                        // KT NB-IoT has a separate form, matching the separate header list and row
                        // mapping used for it in HeaderInfoInit and UploadDataByNBIot_KT.
                        DocManager.DeviceImportSampleDown_NB_IoT_KT();
                    }
                    else if((IspCommType)obj == IspCommType.LGU_CAT_M1 || (IspCommType)obj == IspCommType.SKT_CAT_M1 || (IspCommType)obj == IspCommType.KT_CAT_M1)
                    {
                        DocManager.DeviceImportSampleDown_LTE_CAT_M1();
                    }
                    else
                    {
                        DialogManager.Alert("해당하는 통신타입의 양식이 없습니다.", null, false, false);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 원격단말기 등록 > 서식 업로드
        /// </summary>
        private bool CanFormUpload(object obj)
        {
            return true;
        }

        /// <summary>
        /// 원격단말기 등록 > 서식 업로드
        /// </summary>
        private async void OnFormUpload(object obj)
        {
            try
            {
                if (!CanFormUpload(obj))
                {
                    return;
                }

                LogUtil.AddLog($"서식 업로드: obj={obj}");

                ResultMessage = "";
                // IsStepSuccess is cleared before any check runs, so even an upload that aborts on
                // a missing selection leaves it false. OnSeccessListRegist still refuses, because
                // NewRemoteUnitRegistDtoVM is not verified.
                IsStepSuccess = false;

                if (RegistParameter.SelectedCompany is null)
                {
                    DialogManager.Alert("단말기업체가 선택되지 않았습니다.", null, false, false);
                    return;
                }

                if(RegistParameter.SelectedComtype is null || RegistParameter.SelectedProtocolType is null )
                {
                    DialogManager.Alert("통신정보가 선택되지 않았습니다.", null, false, false);
                    return;
                }

                // A charge must be chosen and DateTimeRangeCheck must be true. A false range check
                // alone blocks the upload, even with a charge selected.
                if (RegistParameter.SelectedCommCharge is null || RegistParameter.DateTimeRangeCheck == false)
                {
                    DialogManager.Alert("단가/약정기간 선택이 잘못되었습니다.", null, false, false);
                    return;
                }

                // This prompt appears only when the protocol uses a DB file and none has been
                // loaded. Any answer other than YES cancels the upload, while YES continues
                // without the file.
                if (RegistParameter.IsUseDBfileUpload && RegistParameter.IsDBfileSelect == false)
                {
                    string msg = "암호화 프로토콜을 선택 하셨습니다.\n추가적인 복호화 DB파일 없이 등록 하시겠습니까?";
                    var dialogRst = DialogManager.Confirm(Overlay, msg, null, false, false, false, MessageBoxIconType.INFO);
                    if (dialogRst != DialogReturnType.YES)
                    {
                        return;
                    }
                }

                var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Only .xlsx and .xls files are offered. An empty result, which includes a
                // cancelled dialog, shows the no-files alert and leaves the earlier verification
                // state untouched.
                var filesForUpload = UtilUI.OpenFileDialog(Res.common_SelectFile, initialDirectory, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls");

                if (filesForUpload.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedFiles, null, false, false);
                }
                else
                    {
                    // Once a file is chosen, both DTO view models are rebuilt first. Any earlier
                    // verification or registration result is discarded even if the header check
                    // below then fails.
                    NewRemoteUnitRegistDtoVM = new NewRemoteUnitRegistDtoViewModel(this);
                    NewRemoteUnitRegistResultDtoVM = new NewRemoteUnitRegistResultDtoViewModel(this);

                    RegistParameter.UpLoadFilePath = filesForUpload.First();
                    RegistParameter.UpLoadFileName = filesForUpload.First().Split('\\').Last();

                    // The expected header list is rebuilt from the selected comm type's Payload
                    // before the header check, so it always reflects the current selection.
                    HeaderInfoInit(RegistParameter.SelectedComtype.Payload);

                    // The header check runs on the chosen path before the blank-path and
                    // file-exists checks below. Those checks still run before the data parse.
                    if (UtilExcel.RmUnitUploadExcelFileHeaderCheck(RegistParameter.UpLoadFilePath, IstTypeFileHeaders) != true)
                    {
                        DialogManager.Alert("업로드 양식파일이 올바르지 않습니다. \n *통신타입에 맞는 양식을 업로드해주세요. \n *업로드파일을 확인해주세요." , null, false, false);
                        return;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(RegistParameter.UpLoadFilePath))
                        {
                            LogStr = Res.common_NullOrEmptyValue ?? "";
                            DialogManager.Alert(LogStr, null, false, false);
                            return;
                        }
                        else if (File.Exists(RegistParameter.UpLoadFilePath) == false)
                        {
                            LogStr = Res.common_FileNotExists ?? "";
                            DialogManager.Alert(LogStr, null, false, false);
                            return;
                        }

                        var result = UtilExcel.RmUnitUploadExcelFileDataParse(RegistParameter.UpLoadFilePath, IstTypeFileHeaders, RegistParameter.SelectedComtype.Payload.CommType, RegistParameter.SelectedComtype.Payload.IspType);

                        // The check is strictly greater-than, so exactly MaxUploadLimit rows are
                        // accepted. If the limit were 100, a 100-row file passes and a 101-row
                        // file is refused before any mapping or server call.
                        if (result.Count() > RegistParameter.MaxUploadLimit)
                        {
                            LogStr = $"최대 {RegistParameter.MaxUploadLimit}ea 단위로 업로드 가능합니다.";

                            DialogManager.Alert(LogStr, null, false, false);
                            return;
                        }

                        // Select is deferred, so the mapping method runs each time UpLoadDataList
                        // is enumerated, not here. A comm type outside LoRa, NB-IoT and LTE CAT-M1
                        // alerts and stops before UploadAsync.
                        if (RegistParameter.SelectedComtype.Payload.CommType == CommType.LoRa)
                        {
                            RegistParameter.UpLoadDataList = result.Select(c => UploadDataByLora(c));
                        }
                        else if (RegistParameter.SelectedComtype.Payload.CommType == CommType.NB_IoT)
                        {
                            // The KT split here uses Payload.IspType. HeaderInfoInit chooses its
                            // KT header list from the payload's IspCommType instead.
                            if (RegistParameter.SelectedComtype.Payload.IspType == IspType.KT)
                            {
                                RegistParameter.UpLoadDataList = result.Select(c => UploadDataByNBIot_KT(c));
                            }
                            else
                            {
                                RegistParameter.UpLoadDataList = result.Select(c => UploadDataByNBIot(c));
                            }
                        }
                        else if (RegistParameter.SelectedComtype.Payload.CommType == CommType.LTE_CAT_M1)
                        {
                            RegistParameter.UpLoadDataList = result.Select(c => UploadDataByCatM1(c));
                        }
                        else
                        {
                            DialogManager.Alert("해당하는 통신타입이 없습니다.", null, false, false);
                            return;
                        }

                        // The await runs inside the try, so an exception from verification is
                        // caught by this handler's catch as well as by UploadAsync's own handler.
                        await UploadAsync(RegistParameter);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// LoRa rows put the UUID into both ImeiUuid and DeviceLoggerKey. AppID becomes the company
        /// code and Ukey becomes CommResKey1.
        /// </summary>
        private RmUnitUploadRow UploadDataByLora(RmUnitUploadData info)
        {
            var row = new RmUnitUploadRow()
            {
                SerialNo = info.SerialNo,
                DeviceCompanyCode = info.AppID,
                ImeiUuid = info.UUID,
                CommResKey1 = info.Ukey,
                DeviceLoggerKey = info.UUID,
            };

            return row;
        }

        /// <summary>
        /// NB-IoT rows map IMEI, entity IDs, service code, token and keys onto the shared
        /// RmUnitUploadRow fields. UploadDataByCatM1 uses exactly the same field mapping.
        /// </summary>
        private RmUnitUploadRow UploadDataByNBIot(RmUnitUploadData info)
        {
            var row = new RmUnitUploadRow()
            {
                SerialNo = info.SerialNo,
                ImeiUuid = info.IMEI,
                DeviceLoggerKey = info.EntityID,
                DeviceCompanyCode = info.ServiceCode,
                CommResId1 = info.ServerEntityID,
                CommResKey2 = info.EnrmtKey,
                CommResKey1 = info.Token,
                CommResId2 = info.EkId,
                Ctn = info.CTN
            };
            return row;
        }

        /// <summary>
        /// Identical field for field to UploadDataByNBIot. It is a separate method, so the CAT-M1
        /// mapping can change without affecting NB-IoT.
        /// </summary>
        private RmUnitUploadRow UploadDataByCatM1(RmUnitUploadData info)
        {
            var row = new RmUnitUploadRow()
            {
                SerialNo = info.SerialNo,
                ImeiUuid = info.IMEI,
                DeviceLoggerKey = info.EntityID,
                DeviceCompanyCode = info.ServiceCode,
                CommResId1 = info.ServerEntityID,
                CommResKey2 = info.EnrmtKey,
                CommResKey1 = info.Token,
                CommResId2 = info.EkId,
                Ctn = info.CTN
            };

            return row;
        }

        /// <summary>
        /// KT NB-IoT rows carry IoTMaker credentials. The ID and PW go to CommResId1 and
        /// CommResPw1, the target sequence becomes the company code, and the device IoTMaker ID
        /// becomes the logger key.
        /// </summary>
        private RmUnitUploadRow UploadDataByNBIot_KT(RmUnitUploadData info)
        {
            var row = new RmUnitUploadRow()
            {
                SerialNo = info.SerialNo,
                CommResId1 = info.IoTMakerID,
                CommResPw1 = info.IoTMakerPW,
                DeviceCompanyCode = info.TargetSequence,
                CommResKey1 = info.Basic,
                DeviceLoggerKey = info.DeviceIoTMakerID,
                ImeiUuid = info.IMEI,
                Ctn = info.CTN
            };

            return row;
        }



        /// <summary>
        /// 신규 원격단말기 등록 > 검증성공 등록요청
        /// </summary>
        private bool CanSeccessListRegist(object obj)
        {
            return true;
        }

        /// <summary>
        /// 신규 원격단말기 등록 > 검증성공 등록요청
        /// </summary>
        private async void OnSeccessListRegist(object obj)
        {
            try
            {
                if (!CanSeccessListRegist(obj))
                {
                    return;
                }

                LogUtil.AddLog($"검증성공 등록요청: obj={obj}");

                // Registration needs three things in order: a completed verification, at least one
                // row that passed it, and IsStepSuccess still false.
                if (NewRemoteUnitRegistDtoVM.IsVerification == false)
                {
                    LogStr = "검증이 완료되지 않았습니다.";
                    DialogManager.Alert(LogStr, null, false, false);
                    return;
                }

                if (NewRemoteUnitRegistDtoVM.VerificationSuccessCount == 0)
                {
                    LogStr = "검증성공 건수가 '0'이라 등록할 수 없습니다.";
                    DialogManager.Alert(LogStr, null, false, false);
                    return;
                }

                // IsStepSuccess starts true and only RegistAsync's success path sets it back to
                // true. This check therefore blocks a second registration of the same verified
                // data until OnFormUpload clears the flag.
                if (IsStepSuccess)
                {
                    LogStr = "이미 업로드가 끝났습니다. \n파일을 재업로드 후 진행해주세요";
                    DialogManager.Alert(LogStr, null, false, false);
                    return;
                }
                // 작업진행 확인
                NewRemoteUnitRegistConfirmDialogViewModel vm = new NewRemoteUnitRegistConfirmDialogViewModel(null)
                {
                    OkContents = Res.common_Check ?? "",
                };
                // The confirm view model is initialised before being shown. ShowWindow loads it
                // with this instance through LoadAsync.
                vm.InitiaizeVM();
                NewWindow.ShowWindow<NewRemoteUnitRegistConfirmDialog, NewRemoteUnitRegistConfirmDialogViewModel>(() => vm, (dialogVm) => dialogVm.LoadAsync(this), null);
                // Registration runs only when PopupRst reads OK after ShowWindow returns. Any
                // other result leaves the verified data unregistered.
                if (vm.PopupRst == MessageBoxResult.OK)
                {
                    await RegistAsync(NewRemoteUnitRegistDtoVM);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 검증결과 다운
        /// </summary>
        private bool CanResultListDown(object obj)
        {
            return true;
        }

        /// <summary>
        /// 검증결과 다운
        /// </summary>
        private async void OnResultListDown(object obj)
        {
            try
            {
                if (!CanResultListDown(obj))
                {
                    return;
                }

                LogUtil.AddLog($"검증결과 다운: obj={obj}");

                // Results can be saved only after a successful verification. This includes the
                // case where UploadAsync replaced NewRemoteUnitRegistDtoVM with a verified result.
                if (NewRemoteUnitRegistDtoVM is null || NewRemoteUnitRegistDtoVM.IsVerification is false)
                {
                    LogStr = "검증을 진행할 파일이 업로드 되지 않았습니다.";
                    DialogManager.Alert(LogStr, null, false, false);
                    return;
                }

                // A blank path from the save dialog means the user cancelled, so nothing is
                // written.
                var xlFilePath = UtilExcel.OpenExcelSaveDialog("단말기업로드 검증결과");

                if (string.IsNullOrWhiteSpace(xlFilePath))
                {
                    return;
                }

                // The source workbook, the target path, the header count plus one and each
                // verification row's ValidStatusMemo are passed on. With LoRa's four headers, the
                // value passed is 5.
                UtilExcel.ResultExcelDown(RegistParameter.UpLoadFilePath, xlFilePath, IstTypeFileHeaders.Count + 1, NewRemoteUnitRegistDtoVM.VerificationResult.Select(c => c.ValidStatusMemo));
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 결과메세지 복사
        /// </summary>
        private bool CanResultCopy(object obj)
        {
            return true;
        }

        /// <summary>
        /// 결과메세지 복사
        /// </summary>
        private async void OnResultCopy(object obj)
        {
            try
            {
                if (!CanResultCopy(obj))
                {
                    return;
                }

                LogUtil.AddLog($"결과메세지 복사: obj={obj}");

                // The text to copy comes from the command parameter. A null parameter throws on
                // ToString, and the catch below logs it without touching the clipboard.
                UtilUI.SetClipboardText(obj.ToString());
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// DB파일 선택
        /// </summary>
        private bool CanDBFileSelected(object obj)
        {
            return true;
        }

        /// <summary>
        /// DB파일 선택
        /// </summary>
        private async void OnDBFileSelected(object obj)
        {
            try
            {
                if (!CanDBFileSelected(obj))
                {
                    return;
                }

                LogUtil.AddLog($"DB파일 선택 : obj={obj}");

                // DB files are accepted only for ProtocolType.레오테크_암호화_v1_5; other protocols stop
                // before a file dialog opens.
                if (RegistParameter.SelectedProtocolType.ProtocolType != ProtocolType.레오테크_암호화_v1_5)
                {
                    // If no protocol is selected, the property access above throws, and the catch
                    // logs it instead of showing this alert.
                    DialogManager.Alert("프로토콜이 올바르지 않습니다.", null, false, false);
                    return;
                }

                var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Only *.db files are offered. Cancelling returns silently and leaves
                // IsDBfileSelect as it was.
                var filesForUpload = UtilUI.OpenFileDialog(Res.common_SelectFile, initialDirectory, "db|*.db");

                if (filesForUpload.IsNullOrEmpty())
                {
                    return;
                }

                // Only the first selected file is used. A blank or missing path clears
                // IsDBfileSelect, so OnFormUpload will ask again about uploading without a DB
                // file.
                var loadedFile = filesForUpload.FirstOrDefault();

                if (string.IsNullOrWhiteSpace(loadedFile))
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                    DialogManager.Alert(LogStr, null, false, false);
                    RegistParameter.IsDBfileSelect = false;
                    return;
                }
                else if (File.Exists(loadedFile) == false)
                {
                    LogStr = Res.common_FileNotExists ?? "";
                    DialogManager.Alert(LogStr, null, false, false);
                    RegistParameter.IsDBfileSelect = false;
                    return;
                }

                // The whole file is read into DBFileData before the path, name and IsDBfileSelect
                // are set. If the read throws, none of them change.
                var fileData = UtilExcel.FileToByteArray(loadedFile);
                RegistParameter.DBFileData = fileData;
                RegistParameter.UpLoadDBFilePath = filesForUpload.First();
                RegistParameter.UpLoadDBFileName = filesForUpload.First().Split('\\').Last();
                RegistParameter.IsDBfileSelect = true;

                // 원격단말기 등록 Dto초기화
                if (NewRemoteUnitRegistDtoVM.IsVerification is true)
                {
                    // Loading a DB file after a verification invalidates it. The upload path, the
                    // verification view model and the result message are cleared, and the result's
                    // IsSuccess goes back to null, so the file must be uploaded and verified
                    // again.
                    DialogManager.Alert(Overlay, "이전 검증정보가 초기화됩니다.\n파일을 재업로드/검증 해주세요.", null, false, false);
                    RegistParameter.UpLoadFilePath = string.Empty;
                    NewRemoteUnitRegistDtoVM = new NewRemoteUnitRegistDtoViewModel(null);
                    ResultMessage = "";
                    NewRemoteUnitRegistResultDtoVM.IsSuccess = null;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 명령

        #region DerivedViewModelBase, ViewModelBase, ViewableViewModel

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the manual opens as a web menu through Overlay, with
            // ManualLinkUrl as its load parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // RegistAsync's success path sends its reload message through the MessagingService
            // assigned here.
            this.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// 업로드 데이터 검증 요청.
        /// </summary>
        /// <param name="loadParam">NewRemoteUnitRegistParameterDtoViewModel</param>
        public async Task UploadAsync(object loadParam)
        {
            try
            {
                string errorLog = null;
                // Any other parameter type skips the query entirely. Execution goes straight to
                // the LogStr check and the finally block.
                if (loadParam is NewRemoteUnitRegistParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        var result = await MainVM.DataQueryNewRemoteUnitRegist(queryParam, false);
                        var runResult = result.QueryResult;

                        if (runResult.IsSuccess)
                        {
                            // On success, the server's verification result replaces the DTO view
                            // model. The DB-file flags from the parameter are copied onto it, and
                            // SaveData receives the same parameter.
                            NewRemoteUnitRegistDtoVM = result.ResultData;
                            NewRemoteUnitRegistDtoVM.IsUseDBfileUpload = queryParam.IsUseDBfileUpload;
                            NewRemoteUnitRegistDtoVM.IsDBfileSelect = queryParam.IsDBfileSelect;
                            NewRemoteUnitRegistDtoVM.SaveData(queryParam);

                            // IsStepSuccess is not changed on success. It stays false from
                            // OnFormUpload, which is what lets OnSeccessListRegist proceed.
                            ResultMessage = "검증완료";
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            ResultMessage = "검증실패 " + errorLog;
                            IsStepSuccess = false;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                // With a blank server log, errorLog becomes a line break, then the
                                // result code with its error-code display, then the reason, each
                                // on its own "- " line. Otherwise the composed text starts with
                                // the server log, then a dashed separator, the same log again,
                                // then the code and reason lines.
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        //ErrorLog에러메세지 출력
                        LogStr = errorLog;

                        progress?.Report(Res.common_End ?? "");
                    }
                    , Res.common_OnQuery, true, false, false, true);
                    //이 작업을 수행하는 동안 버튼 비활성화.
                }

                // On success, errorLog stays null and so does LogStr, so no error alert appears.
                // Only a failed query leaves text here to log and show.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared in every case. A message left over from this call can then
                // never trigger an alert in the next one.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sends verified data for registration. The success and failure reporting follows the same
        /// pattern as UploadAsync, but here success also sets IsStepSuccess and asks other views to
        /// reload.
        /// </summary>
        public async Task RegistAsync(object loadParam)
        {
            try
            {
                string errorLog = null;
                if (loadParam is NewRemoteUnitRegistDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        var result = await MainVM.DataQueryNewRemoteUnitRegisResult(queryParam, false);
                        var runResult = result.QueryResult;

                        if (runResult.IsSuccess)
                        {
                            // The server's result replaces the result view model, and its
                            // ResultMessage is shown. IsStepSuccess becomes true, which blocks a
                            // repeat registration until the next upload.
                            NewRemoteUnitRegistResultDtoVM = result.ResultData;
                            ResultMessage = this.NewRemoteUnitRegistResultDtoVM.ResultMessage;
                            IsStepSuccess = true;
                            DialogManager.Alert(this.Overlay, "원격단말기가 등록되었습니다.", null, false, false);
                            // A reload request targeted at the remote-unit asset management menu
                            // is sent, so that view can pick up the newly registered units.
                            this.MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.원격단말기자산관리 }));
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            ResultMessage = "원격단말기 등록실패 " + errorLog;
                            // runResult.IsSuccess is false in this branch, so IsStepSuccess and
                            // the result view model's IsSuccess are both set to false.
                            // Registration can then be attempted again.
                            IsStepSuccess = runResult.IsSuccess;
                            NewRemoteUnitRegistResultDtoVM.IsSuccess = runResult.IsSuccess;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        //ErrorLog에러메세지 출력
                        LogStr = errorLog;

                        progress?.Report(Res.common_End ?? "");
                    }
                    , Res.common_OnQuery, true, false, false, true);
                    //이 작업을 수행하는 동안 버튼 비활성화.
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion DerivedViewModelBase, ViewModelBase, ViewableViewModel

        #region 뷰관련
        /// <summary>
        /// Builds the ordered list of headers an upload must contain for the selected comm type. A
        /// parameter that is not a CompanyInfoDtoViewModel leaves the previous list in place.
        /// </summary>
        public void HeaderInfoInit(object obj)
        {
            try
            {
                if (obj is CompanyInfoDtoViewModel info)
                {
                    // A new list on each call means that switching comm types never carries
                    // headers over from the previous selection.
                    IstTypeFileHeaders = new List<RmUnitExcelUploadHeader>();

                    switch (info.CommType)
                    {
                        case CommType.LoRa:
                            {
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기일련번호);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.AppID);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.UUID);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.Ukey);
                                break;
                            }
                        case CommType.NB_IoT:
                            {
                                // KT NB-IoT expects nine IoTMaker-style headers. Every other
                                // NB-IoT carrier expects the nine entity/token headers also used
                                // for LTE CAT-M1.
                                if(info.IspCommType == IspCommType.KT_NB_IoT)
                                {
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기일련번호);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.TokenIoTMakerID);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.TokenIoTMakerPW);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.IMEI);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.basic);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기IoTMakerID);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.deviceSequence);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.targetSequence);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.CTN);
                                }
                                else
                                {
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기일련번호);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.IMEI);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기EntitiyID);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.서비스CODE);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.서버EntId);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.enrmtKey);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.Token);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.EkId);
                                    IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.CTN);
                                }

                                break;
                            }
                        // CAT-M1 uses the same nine headers in the same order as non-KT NB-IoT,
                        // matching their identical row mappings.
                        case CommType.LTE_CAT_M1:
                            {
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기일련번호);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.IMEI);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.단말기EntitiyID);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.서비스CODE);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.서버EntId);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.enrmtKey);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.Token);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.EkId);
                                IstTypeFileHeaders.Add(RmUnitExcelUploadHeader.CTN);
                                break;
                            }
                        // Any other comm type leaves the new list empty.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        #endregion 뷰관련
    }
}
