using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// 설치취소(회수)대상재확인 화면 ViewModel
    /// </summary>
    public class RemoteUnitInstallCancelTargetConfirmViewModel : CommonTextContentsInputViewModel
    {
        #region << 멤버변수 >>

        /// <summary>
        /// Main Window ViewModel
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 고객사가 사용자에게 부여한 현재 고객사지정 요청한 CustomerCode (DB명)
        /// </summary>
        private ServerCode _customerSite;

        /// <summary>
        /// 고객사가 사용자에게 부여한 현재 고객사지정 요청한 CustomerCode (in Korean)
        /// </summary>
        private string _customerSiteName;

        /// <summary>
        /// 현황지표의 전개계량기 라벨에 실시간 검침률 데이터 보여줄 때 사용할 계기종별 이름
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode; //수도개폐기

        /// <summary>
        /// 계량기 스마트 기준 사용자 요청 UI 표출용 타이틀
        /// </summary>
        private string _meterUnitTypeTitle = Res.common_MeterUnitType; //계량기 단말기 유형

        /// <summary>
        /// DB에 저장하기 위한 설치취소(회수) 요청 사유 등록방식(직접등록/선택추가)에 대한 열거체 리스트이다.
        /// ex) "직접등록" | "선택추가"
        /// </summary>
        private IEnumerable<IsRmUnitRecall> _isRmUnitRecallType;

        /// <summary>
        /// DB에 저장하기 위한 설치취소(회수) 요청 사유 등록방식(직접등록/선택추가)에 대한 열거체 아이템이다.
        /// </summary>
        private IsRmUnitRecall _selectedIsRmUnitRecall;

        /// <summary>
        /// 설치취소(회수) 요청 사유 코드성 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByInstallCancelReasonList;

        /// <summary>
        /// 설치취소(회수) 요청 사유를 직접입력해야하는지 여부를 확인하기 위한 값
        /// </summary>
        private bool _isReasonInsertMode;

        /// <summary>
        /// 사용자가 설치 취소 요청 사유로 선택한 항목
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByInstallCancelReason;

        /// <summary>
        /// 사용자가 입력한 설치 취소 요청 사유
        /// </summary>
        private string _installCancelReason = "";

        /// <summary>
        /// 설치취소(회수) 완료 위치 코드성 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByRmUnitRecallLocationList;

        /// <summary>
        /// 설치취소(회수) 완료 위치가 기타인 경우에 위치를 직접입력해야하는지 여부를 확인하기 위한 값
        /// </summary>
        private bool _isLocationInserMode;

        /// <summary>
        /// 사용자가 설치취소(회수) 완료 위치로 선택한 항목
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByRmUnitRecallLocation;

        /// <summary>
        /// 사용자가 입력한 설치취소(회수) 완료 위치
        /// </summary>
        private string _recallLocation = "";

        /// <summary>
        /// 라벨 토글용 리스트
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetSuyonggaList;

        /// <summary>
        /// 엑셀로 템플릿에 붙여넣기 용도 리스트
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _exportTargetSuyonggaList;

        /// <summary>
        /// 리스트 라벨 선택수량
        /// </summary>
        private int _selectedItemCount;

        /// <summary>
        /// 설치대기 수량
        /// </summary>
        private int _buildStatusInstallHoldCount;

        /// <summary>
        /// 설치대기 라벨
        /// </summary>
        private LabelValueChangedViewModel _buildStatusInstallHoldLabel;

        /// <summary>
        /// 설치완료 수량
        /// </summary>
        private int _buildStatusInstalledCount;

        /// <summary>
        /// 설치완료 라벨
        /// </summary>
        private LabelValueChangedViewModel _buildStatusInstalledLabel;

        /// <summary>
        /// 설치완료&확인 수량
        /// </summary>
        private int _buildStatusInstalledAndCheckCount;

        /// <summary>
        /// 설치완료&확인 라벨
        /// </summary>
        private LabelValueChangedViewModel _buildStatusInstalledAndCheckLabel;

        /// <summary>
        /// 대상지정 불가 수량
        /// </summary>
        private int _nonTargetCount;

        /// <summary>
        /// 대상지정 불가 라벨
        /// </summary>
        private LabelValueChangedViewModel _nonTargetCountLabel;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByCalibrationCodeOnInstallHoldLabel;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstallHoldCount;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstallHoldSelectedCount;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByCalibrationCodeOnInstallHoldLabelSelected;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByCalibrationCodeOnInstallHoldList;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstallHoldDetail;

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstallHoldDetailSummary;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByMeterUnitTypeOnInstallHoldLabel;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstallHoldCount;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstallHoldSelectedCount;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByMeterUnitTypeOnInstallHoldLabelSelected;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByMeterUnitTypeOnInstallHoldList;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstallHoldDetail;

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstallHoldDetailSummary;

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByEtcOnInstallHoldLabel;

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByEtcOnInstallHoldCount;

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByEtcOnInstallHoldSelectedCount;

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByEtcOnInstallHoldLabelSelected;

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByEtcOnInstallHoldDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByCalibrationCodeOnInstallDoneLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstallDoneCount;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstallDoneSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByCalibrationCodeOnInstallDoneLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByCalibrationCodeOnInstallDoneList;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstallDoneDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstallDoneDetailSummary;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByMeterUnitTypeOnInstallDoneLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstallDoneCount;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstallDoneSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByMeterUnitTypeOnInstallDoneLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByMeterUnitTypeOnInstallDoneList;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstallDoneDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstallDoneDetailSummary;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 계량기 단말기 유형)이 아닌 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByEtcOnInstallDoneLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByEtcOnInstallDoneCount;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByEtcOnInstallDoneSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByEtcOnInstallDoneLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByEtcOnInstallDoneDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByCalibrationCodeOnInstalledAndCheckLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstalledAndCheckCount;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByCalibrationCodeOnInstalledAndCheckSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByCalibrationCodeOnInstalledAndCheckList;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstalledAndCheckDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByCalibrationCodeOnInstalledAndCheckDetailSummary;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByMeterUnitTypeOnInstalledAndCheckLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstalledAndCheckCount;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택수량
        /// </summary>
        private int _abnormalByMeterUnitTypeOnInstalledAndCheckSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상리스트
        /// </summary>
        private IEnumerable<string> _abnormalByMeterUnitTypeOnInstalledAndCheckList;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstalledAndCheckDetail;

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        private string _abnormalByMeterUnitTypeOnInstalledAndCheckDetailSummary;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨
        /// </summary>
        private LabelValueChangedViewModel _abnormalByEtcOnInstalledAndCheckLabel;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        private int _abnormalByEtcOnInstalledAndCheckCount;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택수량
        /// </summary>
        private int _abnormalByEtcOnInstalledAndCheckSelectedCount;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 선택여부
        /// </summary>
        private bool _isAbnormalByEtcOnInstalledAndCheckLabelSelected;

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기 단말기 유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        private string _abnormalByEtcOnInstalledAndCheckDetail;

        /// <summary>
        /// 설치취소(회수) 처리 이후의 자산상태 코드 (WB_WATER_AMR.WB_ASSET_STATUS). 
        /// AssetStatus.Rourndupwait (유통중)
        /// or AssetStatus.Installed (설치)
        /// or AssetStatus.InstalledAndCheck (설치확인)
        /// </summary>
        private AssetStatus _assetStatusAfterInstallCancel;

        #endregion
        #region << 뷰모델 속성 >>

        /// <summary>
        /// 고객사가 사용자에게 부여한 현재 고객사지정 요청한 CustomerCode (DB명)
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set { SetProperty(ref _customerSite, value); }
        }

        /// <summary>
        /// 고객사가 사용자에게 부여한 현재 고객사지정 요청한 CustomerCode (in Korean)
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }

        /// <summary>
        /// 현황지표의 전개계량기 라벨에 실시간 검침률 데이터 보여줄 때 사용할 계기종별 이름
        /// Korean: 수도개폐기
        /// </summary>
        public string FaucetStatusTitle
        {
            get { return _faucetStatusTitle; }
            set { SetProperty(ref _faucetStatusTitle, value); }
        }

        /// <summary>
        /// 계량기 스마트 기준 사용자 요청 UI 표출용 타이틀
        /// Korean: 계량기 단말기 유형
        /// </summary>
        public string MeterUnitTypeTitle
        {
            get { return _meterUnitTypeTitle; }
            set { SetProperty(ref _meterUnitTypeTitle, value); }
        }

        /// <summary>
        /// DB에 저장하기 위한 설치취소(회수) 요청 사유 등록방식(직접등록/선택추가)에 대한 열거체 리스트이다.
        /// ex) "직접등록" | "선택추가"
        /// </summary>
        public IEnumerable<IsRmUnitRecall> IsRmUnitRecallType
        {
            get { return _isRmUnitRecallType; }
            set { SetProperty(ref _isRmUnitRecallType, value); }
        }

        /// <summary>
        /// DB에 저장하기 위한 설치취소(회수) 요청 사유 등록방식(직접등록/선택추가)에 대한 열거체 아이템이다.
        /// </summary>
        public IsRmUnitRecall SelectedIsRmUnitRecall
        {
            get { return _selectedIsRmUnitRecall; }
            set { SetProperty(ref _selectedIsRmUnitRecall, value); }
        }

        /// <summary>
        /// 사용자 선택용 설치 취소 요청 사유에 대한 코드성 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByInstallCancelReasonList
        {
            get { return _commonCodeByInstallCancelReasonList; }
            set { SetProperty(ref _commonCodeByInstallCancelReasonList, value); }
        }

        /// <summary>
        /// 사용자가 설치 취소 요청 사유로 선택한 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByInstallCancelReason
        {
            get { return _selectedCommonCodeByInstallCancelReason; }
            set 
            { 
                SetProperty(ref _selectedCommonCodeByInstallCancelReason, value);

                // The setter dereferences the new value, so assigning null throws
                // NullReferenceException. IsReasonInsertMode follows IsNeedNoteType, and a null
                // IsNeedNoteType counts as false.
                if (_selectedCommonCodeByInstallCancelReason.IsNeedNoteType == true)
                {
                    IsReasonInsertMode = true;
                }
                else
                {
                    IsReasonInsertMode = false;
                }
            }
        }

        /// <summary>
        /// 설치취소(회수) 요청 사유를 직접입력해야하는지 여부를 확인하기 위한 값
        /// </summary>
        public bool IsReasonInsertMode
        {
            get { return _isReasonInsertMode; }
            set { SetProperty(ref _isReasonInsertMode, value); }
        }

        /// <summary>
        /// 사용자가 입력한 설치 취소 요청 사유
        /// </summary>
        public string InstallCancelReason
        {
            get { return _installCancelReason; }
            set { SetProperty(ref _installCancelReason, value); }
        }

        /// <summary>
        /// 사용자 선택용 설치 취소 요청 사유에 대한 문자열 목록
        /// </summary>
        private ObservableCollection<string> _installCancelReasonList;

        /// <summary>
        /// 사용자 선택용 설치 취소 요청 사유에 대한 문자열 목록
        /// </summary>
        public ObservableCollection<string> InstallCancelReasonList
        {
            get { return _installCancelReasonList; }
            set { SetProperty(ref _installCancelReasonList, value); }
        }

        /// <summary>
        /// 사용자 선택용 설치취소(회수) 완료 위치에 대한 코드성 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRmUnitRecallLocationList
        {
            get { return _commonCodeByRmUnitRecallLocationList; }
            set { SetProperty(ref _commonCodeByRmUnitRecallLocationList, value); }
        }

        /// <summary>
        /// 사용자가 설치취소(회수) 완료 위치로 선택한 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByRmUnitRecallLocation
        {
            get { return _selectedCommonCodeByRmUnitRecallLocation; }
            set 
            { 
                SetProperty(ref _selectedCommonCodeByRmUnitRecallLocation, value);

                // Same rule as the reason setter: a null value throws. IsLocationInserMode follows
                // IsNeedNoteType of the chosen location.
                if (_selectedCommonCodeByRmUnitRecallLocation.IsNeedNoteType == true)
                {
                    IsLocationInserMode = true;
                }
                else
                {
                    IsLocationInserMode = false;
                }
            }
        }

        /// <summary>
        /// 설치취소(회수) 완료 위치가 기타인 경우에 위치를 직접입력해야하는지 여부를 확인하기 위한 값
        /// </summary>
        public bool IsLocationInserMode
        {
            get { return _isLocationInserMode; }
            set { SetProperty(ref _isLocationInserMode, value); }
        }

        /// <summary>
        /// 사용자가 입력한 설치취소(회수) 완료 위치
        /// </summary>
        public string RecallLocation
        {
            get { return _recallLocation; }
            set { SetProperty(ref _recallLocation, value); }
        }

        /// <summary>
        /// 라벨 토글용 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetSuyonggaList
        {
            get { return _importTargetSuyonggaList; }
            set 
            { 
                
                // The whole recount runs only when SetProperty reports a new reference. Assigning
                // the same list again changes nothing, and the labels keep their selection.
                if (SetProperty(ref _importTargetSuyonggaList, value))
                {

                    // All counts are reset first, so a null or empty list leaves every count at
                    // zero. The lists and detail strings below are not reset and keep the values
                    // from the previous list.
                    BuildStatusInstallHoldCount = 0;
                    BuildStatusInstalledCount = 0;
                    BuildStatusInstalledAndCheckCount = 0;
                    NonTargetCount = 0;

                    AbnormalByCalibrationCodeOnInstallHoldCount = 0;
                    AbnormalByMeterUnitTypeOnInstallHoldCount = 0;
                    AbnormalByEtcOnInstallHoldCount = 0;

                    AbnormalByCalibrationCodeOnInstallDoneCount = 0;
                    AbnormalByMeterUnitTypeOnInstallDoneCount = 0;
                    AbnormalByEtcOnInstallDoneCount = 0;

                    AbnormalByCalibrationCodeOnInstalledAndCheckCount = 0;
                    AbnormalByMeterUnitTypeOnInstalledAndCheckCount = 0;
                    AbnormalByEtcOnInstalledAndCheckCount = 0;

                    // IsNullOrEmpty covers both null and an empty sequence. The label rebuild
                    // after this block still runs in both cases, with zero counts.
                    if (!_importTargetSuyonggaList.IsNullOrEmpty())
                    {
                        // 통과시킨 대상 목록
                        var isTargetList = _importTargetSuyonggaList.Where(x => x.SuyonggaInfo != null);
                        // nonTargetList is never enumerated. The non-target figure is derived by
                        // subtraction below instead.
                        var nonTargetList = _importTargetSuyonggaList.Where(x => x.SuyonggaInfo == null);

                        // isTargetList is a lazy query. Every Count() and Select below enumerates
                        // _importTargetSuyonggaList again.
                        BuildStatusInstallHoldCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류).Count();
                        BuildStatusInstalledCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료).Count();
                        BuildStatusInstalledAndCheckCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검).Count();
                        // NonTargetCount is the whole list minus the three build-status counts, so
                        // it covers items with no SuyonggaInfo and items whose BuildStatus is none
                        // of the three. Example: 10 items, 2 with null SuyonggaInfo, 3
                        // InstallHold, 2 Installed, 1 InstalledAndCheck gives 10 - 3 - 2 - 1 = 4
                        // (the 2 nulls plus 2 in other states).
                        NonTargetCount = _importTargetSuyonggaList.Count() - BuildStatusInstallHoldCount - BuildStatusInstalledCount - BuildStatusInstalledAndCheckCount;

                        // 설치대기 분석
                        {
                            // 전개/설치대기 상태에서 이상값인 화목 목록
                            AbnormalByCalibrationCodeOnInstallHoldCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류 && x.IsCalibrationCodeByFaucetClosure == true).Count();
                            AbnormalByMeterUnitTypeOnInstallHoldCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류 && x.IsMeterTypeByAMR == false).Count();
                            // The "etc" count uses the same filter as the Ok() etc group:
                            // meter type true and calibration false.
                            AbnormalByEtcOnInstallHoldCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false).Count();
                        }

                        // 설치완료 분석
                        {
                            // 전개/설치완료 상태에서 이상값인 화목 목록
                            AbnormalByCalibrationCodeOnInstallDoneCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료 && x.IsCalibrationCodeByFaucetClosure == true).Count();
                            AbnormalByMeterUnitTypeOnInstallDoneCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료 && x.IsMeterTypeByAMR == false).Count();
                            // Same etc filter as the InstallHold group, applied to Installed
                            // items.
                            AbnormalByEtcOnInstallDoneCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false).Count();
                        }

                        // 설치확인 분석
                        {

                            // 전개/설치확인 상태에서 이상값인 화목 목록
                            AbnormalByCalibrationCodeOnInstalledAndCheckCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검 && x.IsCalibrationCodeByFaucetClosure == true).Count();
                            AbnormalByMeterUnitTypeOnInstalledAndCheckCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검 && x.IsMeterTypeByAMR == false).Count();
                            // Same etc filter as the InstallHold group, applied to
                            // InstalledAndCheck items.
                            AbnormalByEtcOnInstalledAndCheckCount = isTargetList.Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false).Count();
                        }

                        // 설치대기 사유별 아이템 리스트 조회
                        {
                            // This list holds the calibration codes of every InstallHold item, not
                            // only the abnormal ones. It is a deferred query over isTargetList, so
                            // it is re-evaluated each time it is enumerated.
                            AbnormalByCalibrationCodeOnInstallHoldList = isTargetList
                            .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류)
                            .Select(i => i.MeterUnitInfo.CalibrationCode);

                            // This list holds the meter types of every InstallHold item,
                            // regardless of the IsMeterTypeByAMR flag.
                            AbnormalByMeterUnitTypeOnInstallHoldList = isTargetList
                            .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류)
                            .Select(i => i.MeterUnitInfo.MeterType);

                            // The detail string is empty when no item is abnormal. Otherwise it
                            // joins the distinct codes with commas. Example: codes A, B, A give
                            // "A,B".
                            AbnormalByCalibrationCodeOnInstallHoldDetail = AbnormalByCalibrationCodeOnInstallHoldCount == 0 ? string.Empty : string.Join(",", AbnormalByCalibrationCodeOnInstallHoldList.Distinct().ToList());
                            // AggregatedPrint is reached only when the count is non-zero.
                            // Distinct() removes repeated codes before summarising.
                            AbnormalByCalibrationCodeOnInstallHoldDetailSummary = AbnormalByCalibrationCodeOnInstallHoldCount == 0 ? string.Empty : AbnormalByCalibrationCodeOnInstallHoldList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");
 
                            AbnormalByMeterUnitTypeOnInstallHoldDetail = AbnormalByMeterUnitTypeOnInstallHoldCount == 0 ? string.Empty : string.Join(",", AbnormalByMeterUnitTypeOnInstallHoldList.Distinct().ToList());
                            AbnormalByMeterUnitTypeOnInstallHoldDetailSummary = AbnormalByMeterUnitTypeOnInstallHoldCount == 0 ? string.Empty : AbnormalByMeterUnitTypeOnInstallHoldList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");
                        }

                        // 설치완료 사유별 아이템 리스트 조회
                        {

                            // Built like the InstallHold lists, but filtered to Installed items.
                            AbnormalByCalibrationCodeOnInstallDoneList = isTargetList
                                                                          .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료)
                                                                          .Select(i => i.MeterUnitInfo.CalibrationCode);

                            AbnormalByMeterUnitTypeOnInstallDoneList = isTargetList
                                                                          .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료)
                                                                          .Select(i => i.MeterUnitInfo.MeterType);

                            AbnormalByCalibrationCodeOnInstallDoneDetail = AbnormalByCalibrationCodeOnInstallDoneCount == 0 ? string.Empty : string.Join(",", AbnormalByCalibrationCodeOnInstallDoneList.Distinct().ToList());
                            AbnormalByCalibrationCodeOnInstallDoneDetailSummary = AbnormalByCalibrationCodeOnInstallDoneCount == 0 ? string.Empty : AbnormalByCalibrationCodeOnInstallDoneList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");

                            AbnormalByMeterUnitTypeOnInstallDoneDetail = AbnormalByMeterUnitTypeOnInstallDoneCount == 0 ? string.Empty : string.Join(",", AbnormalByMeterUnitTypeOnInstallDoneList.Distinct().ToList());
                            AbnormalByMeterUnitTypeOnInstallDoneDetailSummary = AbnormalByMeterUnitTypeOnInstallDoneCount == 0 ? string.Empty : AbnormalByMeterUnitTypeOnInstallDoneList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");
                        }

                        // 설치확인 사유별 아이템 리스트 조회
                        {
                            // Built like the InstallHold lists, but filtered to InstalledAndCheck
                            // items.
                            AbnormalByCalibrationCodeOnInstalledAndCheckList = isTargetList
                                                                          .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검)
                                                                          .Select(i => i.MeterUnitInfo.CalibrationCode);

                            AbnormalByMeterUnitTypeOnInstalledAndCheckList = isTargetList
                                                                          .Where(x => x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검)
                                                                          .Select(i => i.MeterUnitInfo.MeterType);

                            AbnormalByCalibrationCodeOnInstalledAndCheckDetail = AbnormalByCalibrationCodeOnInstalledAndCheckCount == 0 ? string.Empty : string.Join(",", AbnormalByCalibrationCodeOnInstalledAndCheckList.Distinct().ToList());
                            AbnormalByCalibrationCodeOnInstalledAndCheckDetailSummary = AbnormalByCalibrationCodeOnInstalledAndCheckCount == 0 ? string.Empty : AbnormalByCalibrationCodeOnInstalledAndCheckList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");

                            AbnormalByMeterUnitTypeOnInstalledAndCheckDetail = AbnormalByMeterUnitTypeOnInstalledAndCheckCount == 0 ? string.Empty : string.Join(",", AbnormalByMeterUnitTypeOnInstalledAndCheckList.Distinct().ToList());
                            AbnormalByMeterUnitTypeOnInstalledAndCheckDetailSummary = AbnormalByMeterUnitTypeOnInstalledAndCheckCount == 0 ? string.Empty : AbnormalByMeterUnitTypeOnInstalledAndCheckList.Distinct().ToList().AggregatedPrint(false, ",", 2, "항목");
                        }
                    }

                    // 라벨
                    BuildStatusInstallHoldLabel = new(Res.common_InstallHold, BuildStatusInstallHoldCount, 0)
                    { LabelWidth = 70, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = DataColorType.InstallHold };
                    BuildStatusInstalledLabel = new(Res.common_InstallDone, BuildStatusInstalledCount, 0) 
                    { LabelWidth = 70, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = DataColorType.InstallDone };
                    BuildStatusInstalledAndCheckLabel = new(Res.common_InstallDoneAndCheck, BuildStatusInstalledAndCheckCount, 0)
                    { LabelWidth = 70, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = DataColorType.InstallDoneAndCheck };
                    // The non-target label has no separator or change icon and is not part of
                    // SelectedItemCount.
                    NonTargetCountLabel = new("대상지정 불가", NonTargetCount, 0)
                    { LabelWidth = 100, IsValueNumericInteger = true, DataColorType = DataColorType.ProjectNonTarget };

                    // The fourth argument is three-state: null when the count is 0, true when it
                    // is positive.
                    AbnormalByCalibrationCodeOnInstallHoldLabel = new($"{FaucetStatusTitle} {Res.common_Abnormal}", AbnormalByCalibrationCodeOnInstallHoldCount, 222d, AbnormalByCalibrationCodeOnInstallHoldCount == 0 ? null : AbnormalByCalibrationCodeOnInstallHoldCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    AbnormalByMeterUnitTypeOnInstallHoldLabel = new($"{MeterUnitTypeTitle} {Res.common_Abnormal}", AbnormalByMeterUnitTypeOnInstallHoldCount, 222d, AbnormalByMeterUnitTypeOnInstallHoldCount == 0 ?  null : AbnormalByMeterUnitTypeOnInstallHoldCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    // The etc label takes the etc count computed above.
                    AbnormalByEtcOnInstallHoldLabel = new($"{Res.common_ReasonByEtc}", AbnormalByEtcOnInstallHoldCount, 222d, AbnormalByEtcOnInstallHoldCount == 0 ? null : AbnormalByEtcOnInstallHoldCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };

                    AbnormalByCalibrationCodeOnInstallDoneLabel = new($"{FaucetStatusTitle} {Res.common_Abnormal}", AbnormalByCalibrationCodeOnInstallDoneCount, 222d, AbnormalByCalibrationCodeOnInstallDoneCount == 0 ? null : AbnormalByCalibrationCodeOnInstallDoneCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    AbnormalByMeterUnitTypeOnInstallDoneLabel = new($"{MeterUnitTypeTitle} {Res.common_Abnormal}", AbnormalByMeterUnitTypeOnInstallDoneCount, 222d, AbnormalByMeterUnitTypeOnInstallDoneCount == 0 ? null : AbnormalByMeterUnitTypeOnInstallDoneCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    AbnormalByEtcOnInstallDoneLabel = new($"{Res.common_ReasonByEtc}", AbnormalByEtcOnInstallDoneCount, 222d, AbnormalByEtcOnInstallDoneCount == 0 ? null : AbnormalByEtcOnInstallDoneCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };

                    AbnormalByCalibrationCodeOnInstalledAndCheckLabel = new($"{FaucetStatusTitle} {Res.common_Abnormal}", AbnormalByCalibrationCodeOnInstalledAndCheckCount, 222d, AbnormalByCalibrationCodeOnInstalledAndCheckCount == 0 ? null : AbnormalByCalibrationCodeOnInstalledAndCheckCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    AbnormalByMeterUnitTypeOnInstalledAndCheckLabel = new($"{MeterUnitTypeTitle} {Res.common_Abnormal}", AbnormalByMeterUnitTypeOnInstalledAndCheckCount, 222d, AbnormalByMeterUnitTypeOnInstalledAndCheckCount == 0 ? null : AbnormalByMeterUnitTypeOnInstalledAndCheckCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };
                    AbnormalByEtcOnInstalledAndCheckLabel = new($"{Res.common_ReasonByEtc}", AbnormalByEtcOnInstalledAndCheckCount, 222d, AbnormalByEtcOnInstalledAndCheckCount == 0 ? null : AbnormalByEtcOnInstalledAndCheckCount > 0, true, "건", "건")
                    { LabelWidth = 100, IsValueNumericInteger = true, IsValueChangedDiffInteger = true, IsIncDecIconVisible = true, HasSeparator = true, SeparatorString = "▶️", DataColorType = default };

                }
            }
        }

        /// <summary>
        /// 엑셀로 템플릿에 붙여넣기 용도 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportTargetSuyonggaList
        {
            get { return _exportTargetSuyonggaList; }
            set { SetProperty(ref _exportTargetSuyonggaList, value); }
        }

        /// <summary>
        /// 리스트 라벨 선택수량
        /// </summary>
        public int SelectedItemCount
        {
            // The getter recomputes the sum of the nine selected counts on every read and
            // overwrites the backing field. The setter's notification is therefore not what keeps
            // the value current. OnItemToggleNoti raises the change so the UI reads it again.
            get => _selectedItemCount = AbnormalByCalibrationCodeOnInstallHoldSelectedCount + AbnormalByMeterUnitTypeOnInstallHoldSelectedCount + AbnormalByEtcOnInstallHoldSelectedCount +
                                        AbnormalByCalibrationCodeOnInstallDoneSelectedCount + AbnormalByMeterUnitTypeOnInstallDoneSelectedCount + AbnormalByEtcOnInstallDoneSelectedCount +
                                        AbnormalByCalibrationCodeOnInstalledAndCheckSelectedCount + AbnormalByMeterUnitTypeOnInstalledAndCheckSelectedCount + AbnormalByEtcOnInstalledAndCheckSelectedCount;
            set => SetProperty(ref _selectedItemCount, value);
        }

        /// <summary>
        /// 설치대기 수량
        /// </summary>
        public int BuildStatusInstallHoldCount
        {
            get { return _buildStatusInstallHoldCount; }
            set { SetProperty(ref _buildStatusInstallHoldCount, value); }
        }

        /// <summary>
        /// 설치대기 라벨
        /// </summary>
        public LabelValueChangedViewModel BuildStatusInstallHoldLabel
        {
            get { return _buildStatusInstallHoldLabel; }
            set { SetProperty(ref _buildStatusInstallHoldLabel, value); }
        }

        /// <summary>
        /// 설치완료 수량
        /// </summary>
        public int BuildStatusInstalledCount
        {
            get { return _buildStatusInstalledCount; }
            set { SetProperty(ref _buildStatusInstalledCount, value); }
        }

        /// <summary>
        /// 설치완료 라벨
        /// </summary>
        public LabelValueChangedViewModel BuildStatusInstalledLabel
        {
            get { return _buildStatusInstalledLabel; }
            set { SetProperty(ref _buildStatusInstalledLabel, value); }
        }

        /// <summary>
        /// 설치완료&확인 수량
        /// </summary>
        public int BuildStatusInstalledAndCheckCount
        {
            get { return _buildStatusInstalledAndCheckCount; }
            set { SetProperty(ref _buildStatusInstalledAndCheckCount, value); }
        }

        /// <summary>
        /// 설치완료&확인 라벨
        /// </summary>
        public LabelValueChangedViewModel BuildStatusInstalledAndCheckLabel
        {
            get { return _buildStatusInstalledAndCheckLabel; }
            set { SetProperty(ref _buildStatusInstalledAndCheckLabel, value); }
        }

        /// <summary>
        /// 대상지정 불가 수량
        /// </summary>
        public int NonTargetCount
        {
            get { return _nonTargetCount; }
            set { SetProperty(ref _nonTargetCount, value); }
        }


        /// <summary>
        /// 대상지정 불가 라벨
        /// </summary>
        public LabelValueChangedViewModel NonTargetCountLabel
        {
            get { return _nonTargetCountLabel; }
            set { SetProperty(ref _nonTargetCountLabel, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByCalibrationCodeOnInstallHoldLabel
        {
            get { return _abnormalByCalibrationCodeOnInstallHoldLabel; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldLabel, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstallHoldCount
        {
            get { return _abnormalByCalibrationCodeOnInstallHoldCount; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldCount, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstallHoldSelectedCount
        {
            // The selected count is 0 when the label is missing or not selected. Otherwise it is
            // the label's ValueNumeric cast to int. ValueNumeric.Value throws
            // InvalidOperationException if a selected label has no numeric value.
            get => _abnormalByCalibrationCodeOnInstallHoldSelectedCount = AbnormalByCalibrationCodeOnInstallHoldLabel is null ? 0 : AbnormalByCalibrationCodeOnInstallHoldLabel.IsSelected == true ? (int)AbnormalByCalibrationCodeOnInstallHoldLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldSelectedCount, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByCalibrationCodeOnInstallHoldLabelSelected
        {
            // The getter reads the label's IsSelected live, so Ok() and Cancel() always see the
            // current UI selection. A null label or a null IsSelected counts as not selected.
            get => _isAbnormalByCalibrationCodeOnInstallHoldLabelSelected = AbnormalByCalibrationCodeOnInstallHoldLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByCalibrationCodeOnInstallHoldLabelSelected, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByCalibrationCodeOnInstallHoldList
        {
            get { return _abnormalByCalibrationCodeOnInstallHoldList; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldList, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstallHoldDetail
        {
            get { return _abnormalByCalibrationCodeOnInstallHoldDetail; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldDetail, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstallHoldDetailSummary
        {
            get { return _abnormalByCalibrationCodeOnInstallHoldDetailSummary; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallHoldDetailSummary, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByMeterUnitTypeOnInstallHoldLabel
        {
            get { return _abnormalByMeterUnitTypeOnInstallHoldLabel; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldLabel, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstallHoldCount
        {
            get { return _abnormalByMeterUnitTypeOnInstallHoldCount; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldCount, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstallHoldSelectedCount
        {
            get => _abnormalByMeterUnitTypeOnInstallHoldSelectedCount = AbnormalByMeterUnitTypeOnInstallHoldLabel is null ? 0 : AbnormalByMeterUnitTypeOnInstallHoldLabel.IsSelected == true ? (int)AbnormalByMeterUnitTypeOnInstallHoldLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldSelectedCount, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByMeterUnitTypeOnInstallHoldLabelSelected
        {
            get => _isAbnormalByMeterUnitTypeOnInstallHoldLabelSelected = AbnormalByMeterUnitTypeOnInstallHoldLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByMeterUnitTypeOnInstallHoldLabelSelected, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByMeterUnitTypeOnInstallHoldList
        {
            get { return _abnormalByMeterUnitTypeOnInstallHoldList; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldList, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstallHoldDetail
        {
            get { return _abnormalByMeterUnitTypeOnInstallHoldDetail; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldDetail, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstallHoldDetailSummary
        {
            get { return _abnormalByMeterUnitTypeOnInstallHoldDetailSummary; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallHoldDetailSummary, value); }
        }
        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByEtcOnInstallHoldLabel
        {
            get { return _abnormalByEtcOnInstallHoldLabel; }
            set { SetProperty(ref _abnormalByEtcOnInstallHoldLabel, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByEtcOnInstallHoldCount
        {
            get { return _abnormalByEtcOnInstallHoldCount; }
            set { SetProperty(ref _abnormalByEtcOnInstallHoldCount, value); }
        }

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByEtcOnInstallHoldSelectedCount
        {
            get => _abnormalByEtcOnInstallHoldSelectedCount = AbnormalByEtcOnInstallHoldLabel is null ? 0 : AbnormalByEtcOnInstallHoldLabel.IsSelected == true ? (int)AbnormalByEtcOnInstallHoldLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByEtcOnInstallHoldSelectedCount, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByEtcOnInstallHoldLabelSelected
        {
            get => _isAbnormalByEtcOnInstallHoldLabelSelected = AbnormalByEtcOnInstallHoldLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByEtcOnInstallHoldLabelSelected, value);
        }

        /// <summary>
        /// 설치 대기에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByEtcOnInstallHoldDetail
        {
            get { return _abnormalByEtcOnInstallHoldDetail; }
            set { SetProperty(ref _abnormalByEtcOnInstallHoldDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByCalibrationCodeOnInstallDoneLabel
        {
            get { return _abnormalByCalibrationCodeOnInstallDoneLabel; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstallDoneCount
        {
            get { return _abnormalByCalibrationCodeOnInstallDoneCount; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstallDoneSelectedCount
        {
            get => _abnormalByCalibrationCodeOnInstallDoneSelectedCount = AbnormalByCalibrationCodeOnInstallDoneLabel is null ? 0 : AbnormalByCalibrationCodeOnInstallDoneLabel.IsSelected == true ? (int)AbnormalByCalibrationCodeOnInstallDoneLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByCalibrationCodeOnInstallDoneLabelSelected
        {
            get => _isAbnormalByCalibrationCodeOnInstallDoneLabelSelected = AbnormalByCalibrationCodeOnInstallDoneLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByCalibrationCodeOnInstallDoneLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByCalibrationCodeOnInstallDoneList
        {
            get { return _abnormalByCalibrationCodeOnInstallDoneList; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneList, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstallDoneDetail
        {
            get { return _abnormalByCalibrationCodeOnInstallDoneDetail; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstallDoneDetailSummary
        {
            get { return _abnormalByCalibrationCodeOnInstallDoneDetailSummary; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstallDoneDetailSummary, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByMeterUnitTypeOnInstallDoneLabel
        {
            get { return _abnormalByMeterUnitTypeOnInstallDoneLabel; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstallDoneCount
        {
            get { return _abnormalByMeterUnitTypeOnInstallDoneCount; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstallDoneSelectedCount
        {
            get => _abnormalByMeterUnitTypeOnInstallDoneSelectedCount = AbnormalByMeterUnitTypeOnInstallDoneLabel is null ? 0 : AbnormalByMeterUnitTypeOnInstallDoneLabel.IsSelected == true ? (int)AbnormalByMeterUnitTypeOnInstallDoneLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByMeterUnitTypeOnInstallDoneLabelSelected
        {
            get => _isAbnormalByMeterUnitTypeOnInstallDoneLabelSelected = AbnormalByMeterUnitTypeOnInstallDoneLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByMeterUnitTypeOnInstallDoneLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByMeterUnitTypeOnInstallDoneList
        {
            get { return _abnormalByMeterUnitTypeOnInstallDoneList; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneList, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstallDoneDetail
        {
            get { return _abnormalByMeterUnitTypeOnInstallDoneDetail; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstallDoneDetailSummary
        {
            get { return _abnormalByMeterUnitTypeOnInstallDoneDetailSummary; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstallDoneDetailSummary, value); }
        }
        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByEtcOnInstallDoneLabel
        {
            get { return _abnormalByEtcOnInstallDoneLabel; }
            set { SetProperty(ref _abnormalByEtcOnInstallDoneLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByEtcOnInstallDoneCount
        {
            get { return _abnormalByEtcOnInstallDoneCount; }
            set { SetProperty(ref _abnormalByEtcOnInstallDoneCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByEtcOnInstallDoneSelectedCount
        {
            get => _abnormalByEtcOnInstallDoneSelectedCount = AbnormalByEtcOnInstallDoneLabel is null ? 0 : AbnormalByEtcOnInstallDoneLabel.IsSelected == true ? (int)AbnormalByEtcOnInstallDoneLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByEtcOnInstallDoneSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByEtcOnInstallDoneLabelSelected
        {
            get => _isAbnormalByEtcOnInstallDoneLabelSelected = AbnormalByEtcOnInstallDoneLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByEtcOnInstallDoneLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByEtcOnInstallDoneDetail
        {
            get { return _abnormalByEtcOnInstallDoneDetail; }
            set { SetProperty(ref _abnormalByEtcOnInstallDoneDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByCalibrationCodeOnInstalledAndCheckLabel
        {
            get { return _abnormalByCalibrationCodeOnInstalledAndCheckLabel; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstalledAndCheckCount
        {
            get { return _abnormalByCalibrationCodeOnInstalledAndCheckCount; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByCalibrationCodeOnInstalledAndCheckSelectedCount
        {
            get => _abnormalByCalibrationCodeOnInstalledAndCheckSelectedCount = AbnormalByCalibrationCodeOnInstalledAndCheckLabel is null ? 0 : AbnormalByCalibrationCodeOnInstalledAndCheckLabel.IsSelected == true ? (int)AbnormalByCalibrationCodeOnInstalledAndCheckLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected
        {
            get => _isAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected = AbnormalByCalibrationCodeOnInstalledAndCheckLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByCalibrationCodeOnInstalledAndCheckList
        {
            get { return _abnormalByCalibrationCodeOnInstalledAndCheckList; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckList, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstalledAndCheckDetail
        {
            get { return _abnormalByCalibrationCodeOnInstalledAndCheckDetail; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 조정코드 기반에서 이상갑이인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByCalibrationCodeOnInstalledAndCheckDetailSummary
        {
            get { return _abnormalByCalibrationCodeOnInstalledAndCheckDetailSummary; }
            set { SetProperty(ref _abnormalByCalibrationCodeOnInstalledAndCheckDetailSummary, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByMeterUnitTypeOnInstalledAndCheckLabel
        {
            get { return _abnormalByMeterUnitTypeOnInstalledAndCheckLabel; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstalledAndCheckCount
        {
            get { return _abnormalByMeterUnitTypeOnInstalledAndCheckCount; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 수량
        /// </summary>
        public int AbnormalByMeterUnitTypeOnInstalledAndCheckSelectedCount
        {
            get => _abnormalByMeterUnitTypeOnInstalledAndCheckSelectedCount = AbnormalByMeterUnitTypeOnInstalledAndCheckLabel is null ? 0 : AbnormalByMeterUnitTypeOnInstalledAndCheckLabel.IsSelected == true ? (int)AbnormalByMeterUnitTypeOnInstalledAndCheckLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected
        {
            get => _isAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected = AbnormalByMeterUnitTypeOnInstalledAndCheckLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 단말기 유형에 따른 이상값인 라벨 대상 목록
        /// </summary>
        public IEnumerable<string> AbnormalByMeterUnitTypeOnInstalledAndCheckList
        {
            get { return _abnormalByMeterUnitTypeOnInstalledAndCheckList; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckList, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstalledAndCheckDetail
        {
            get { return _abnormalByMeterUnitTypeOnInstalledAndCheckDetail; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckDetail, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 계량기 계량기 단말기 유형 기반에서 이상값인 라벨 대상 상세내역 (요약, 컴마 구분)
        /// </summary>
        public string AbnormalByMeterUnitTypeOnInstalledAndCheckDetailSummary
        {
            get { return _abnormalByMeterUnitTypeOnInstalledAndCheckDetailSummary; }
            set { SetProperty(ref _abnormalByMeterUnitTypeOnInstalledAndCheckDetailSummary, value); }
        }
        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨
        /// </summary>
        public LabelValueChangedViewModel AbnormalByEtcOnInstalledAndCheckLabel
        {
            get { return _abnormalByEtcOnInstalledAndCheckLabel; }
            set { SetProperty(ref _abnormalByEtcOnInstalledAndCheckLabel, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 수량
        /// </summary>
        public int AbnormalByEtcOnInstalledAndCheckCount
        {
            get { return _abnormalByEtcOnInstalledAndCheckCount; }
            set { SetProperty(ref _abnormalByEtcOnInstalledAndCheckCount, value); }
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 수량
        /// </summary>
        public int AbnormalByEtcOnInstalledAndCheckSelectedCount
        {
            get => _abnormalByEtcOnInstalledAndCheckSelectedCount = AbnormalByEtcOnInstalledAndCheckLabel is null ? 0 : AbnormalByEtcOnInstalledAndCheckLabel.IsSelected == true ? (int)AbnormalByEtcOnInstalledAndCheckLabel.ValueNumeric.Value : 0;
            set => SetProperty(ref _abnormalByEtcOnInstalledAndCheckSelectedCount, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 선택 여부
        /// </summary>
        public bool IsAbnormalByEtcOnInstalledAndCheckLabelSelected
        {
            get => _isAbnormalByEtcOnInstalledAndCheckLabelSelected = AbnormalByEtcOnInstalledAndCheckLabel?.IsSelected ?? false;
            set => SetProperty(ref _isAbnormalByEtcOnInstalledAndCheckLabelSelected, value);
        }

        /// <summary>
        /// 설치*완료에 해당하지만 기타사유(조정코드 or 계량기유형)이 아닌 이상갑이인 라벨 대상 상세내역 (개행 구분)
        /// </summary>
        public string AbnormalByEtcOnInstalledAndCheckDetail
        {
            get { return _abnormalByEtcOnInstalledAndCheckDetail; }
            set { SetProperty(ref _abnormalByEtcOnInstalledAndCheckDetail, value); }
        }

        /// <summary>
        /// 설치취소(회수) 처리 이후의 자산상태 코드 (WB_WATER_AMR.WB_ASSET_STATUS). 
        /// AssetStatus.Rourndupwait (유통중)
        /// or AssetStatus.Installed (설치)
        /// or AssetStatus.InstalledAndCheck (설치확인)
        /// </summary>
        public AssetStatus AssetStatusAfterInstallCancel
        {
            get { return _assetStatusAfterInstallCancel; }
            set { SetProperty(ref _assetStatusAfterInstallCancel, value); }
        }

        /// <summary>
        /// 사용자가 입력한 사유 내용
        /// </summary>
        private string _reason;
        public string Reason
        {
            // Reason is read from ContentsVM.Contents on every get. The backing field only mirrors
            // the last value that was read.
            get { return _reason = ContentsVM.Contents; }
        }

        #endregion
        #region << 커맨드 속성 >>

        /// <summary>
        /// 아이템 토글 처리용 커맨드
        /// </summary>
        private RelayCommand<object> _itemToggleNotiCommand;

        /// <summary>
        /// 아이템 토글 처리용 커맨드
        /// </summary>
        public ICommand ItemToggleNotiCommand => _itemToggleNotiCommand ??= new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti);

        /// <summary>
        /// 아이템 토글 처리 커맨드 수행 가능여부를 반환
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanItemToggleNoti(object obj)
        {
            return true;
        }

        /// <summary>
        /// 아이템 토글 처리
        /// </summary>
        /// <param name="obj"></param>
        private async void OnItemToggleNoti(object obj)
        {
            try
            {
                // CanItemToggleNoti always returns true, so the notification always fires.
                if (CanItemToggleNoti(obj))
                {
                    LogUtil.AddLog($"아이템 토글: obj={obj}");

                    // Label toggles change IsSelected on the label objects, which this view model
                    // does not observe. Raising SelectedItemCount here makes bindings recompute
                    // the sum.
                    OnPropertiesChanged([nameof(SelectedItemCount)]);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }

            return;
        }
        #endregion

        /// <summary>
        /// Reads the user, site and titles from the main view model singleton. It also preselects
        /// the first reason, the first location and the first recall type, so an untouched form
        /// already has defaults.
        /// </summary>
        public RemoteUnitInstallCancelTargetConfirmViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치취소(회수)대상재확인 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;
            MeterUnitTypeTitle = MainVM.MeterUnitTypeTitle;
            FaucetStatusTitle = MainVM.FaucetStatusTitle;

            // Where() is deferred, so this list reflects MainVM.CommonCodeList each time it is
            // enumerated. Assigning the first entry goes through the setter and sets
            // IsReasonInsertMode.
            CommonCodeByInstallCancelReasonList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.InstallCancelReason);
            // With no matching codes, no reason is selected and
            // SelectedCommonCodeByInstallCancelReason stays null. Ok() dereferences it when it
            // builds the request.
            if (!CommonCodeByInstallCancelReasonList.IsNullOrEmpty())
            {
                SelectedCommonCodeByInstallCancelReason = CommonCodeByInstallCancelReasonList.FirstOrDefault();
            }

            // The selected location follows the same rule: the first code is picked, or it stays
            // null when no location code exists.
            CommonCodeByRmUnitRecallLocationList = MainVM.CommonCodeList.Where(i =>i.MstIndex == CommonIndex.RmUnitRecallLocation);
            if (!CommonCodeByRmUnitRecallLocationList.IsNullOrEmpty())
            {
                SelectedCommonCodeByRmUnitRecallLocation = CommonCodeByRmUnitRecallLocationList.FirstOrDefault();
            }

            // Enum.GetValues returns every IsRmUnitRecall value in declaration order. The first
            // declared value becomes the default selection.
            IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
            SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

            // This is a fixed display list and is not tied to the common-code reason list above.
            InstallCancelReasonList = new()
            {
                "운영불가(조정코드 폐전류)",
                "운영불가(단말기 분실)",
                "운영불가(스마트류 계량기 아님)",
                "운영불가(단말기 고장/파손)"
            };
        }

        /// <summary>
        /// Validates the selection and the inputs, asks for confirmation, collects the items of the
        /// selected label groups and sends one recall request. On success it asks three menus to
        /// reload and closes.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // Nothing can be submitted unless at least one selected label has a positive
                // count. Selecting a label whose count is 0 does not count.
                if (SelectedItemCount <= 0)
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
                    return;
                }

                // Free text is required only when the chosen reason code needs a note
                // (IsNeedNoteType).
                if (IsReasonInsertMode == true)
                {
                    if (string.IsNullOrWhiteSpace(InstallCancelReason))
                    {
                        DialogManager.Alert(Overlay, "설치 취소 요청 사유를 선택하세요");
                        return;
                    }
                }

                // Length limits apply only when ContentsVM reports that content exists. Both
                // bounds are inclusive: a length equal to the maximum or the minimum passes.
                if (ContentsVM.IsContentsExists == true) // 사유 입력 필수이다.
                {
                    if (ContentsVM.ContentsMaxLength < ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n" +
                                                     $"- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}");
                        return;
                    }

                    if (ContentsVM.ContentsMinLength > ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n" +
                                                     $"- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}");
                        return;
                    }
                }

                var messageBoxResult = DialogManager.Confirm(Overlay, Localization.Res.app_RemoteUnitInstallCancelExecutionConfirm);
                var strConfirmStr = $"확인메시지 결과={messageBoxResult}";
                Console.WriteLine(strConfirmStr);

                // Any answer other than Yes ends Ok() without a request. The finally block still
                // clears LogStr and IsBusy.
                if (messageBoxResult == DialogReturnType.YES)
                {
                    // The filters below mirror the counting in the ImportTargetSuyonggaList
                    // setter, with a null-conditional on SuyonggaInfo so that non-target items
                    // drop out. An item matching both the calibration and the meter-type filter is
                    // added twice when both labels are selected; duplicates are dropped before export.
                    List<SuyonggaTotalInfoDtoViewModel> importTargetSuyonggaListbyCondition = [];

                    if (IsAbnormalByCalibrationCodeOnInstallHoldLabelSelected == true)
                    {
                        var suyonggaListByCalibrationCodeOnInstallHold = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치보류 && x.IsCalibrationCodeByFaucetClosure == true);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByCalibrationCodeOnInstallHold);
                    }

                    if (IsAbnormalByMeterUnitTypeOnInstallHoldLabelSelected == true)
                    {
                        var suyonggaListByMeterUnitTypeOnInstallHold = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치보류 && x.IsMeterTypeByAMR == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByMeterUnitTypeOnInstallHold);
                    }

                    if (IsAbnormalByEtcOnInstallHoldLabelSelected == true)
                    {
                        // The etc filter selects explicitly: meter type by AMR true and
                        // calibration code false. The label count for this group uses the same
                        // filter.
                        var suyonggaListByEtcOnInstallHold = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치보류 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByEtcOnInstallHold);
                    }

                    if (IsAbnormalByCalibrationCodeOnInstallDoneLabelSelected == true)
                    {
                        var suyonggaListByCalibrationCodeOnInstallDone = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치완료 && x.IsCalibrationCodeByFaucetClosure == true);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByCalibrationCodeOnInstallDone);
                    }

                    if (IsAbnormalByMeterUnitTypeOnInstallDoneLabelSelected == true)
                    {
                        var suyonggaListByMeterUnitTypeOnInstallDone = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치완료 && x.IsMeterTypeByAMR == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByMeterUnitTypeOnInstallDone);
                    }

                    if (IsAbnormalByEtcOnInstallDoneLabelSelected == true)
                    {
                        var suyonggaListByEtcOnInstallDone = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.설치완료 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByEtcOnInstallDone);
                    }

                    if (IsAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected == true)
                    {
                        var suyonggaListByCalibrationCodeOnInstalledAndCheck = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.AS점검 && x.IsCalibrationCodeByFaucetClosure == true);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByCalibrationCodeOnInstalledAndCheck);
                    }

                    if (IsAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected == true)
                    {
                        var suyonggaListByMeterUnitTypeOnInstalledAndCheck = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.AS점검 && x.IsMeterTypeByAMR == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByMeterUnitTypeOnInstalledAndCheck);
                    }

                    if (IsAbnormalByEtcOnInstalledAndCheckLabelSelected == true)
                    {
                        var suyonggaListByEtcOnInstalledAndCheck = ImportTargetSuyonggaList.Where(x => x.SuyonggaInfo?.BuildStatus == BuildStatus.AS점검 && x.IsMeterTypeByAMR == true && x.IsCalibrationCodeByFaucetClosure == false);
                        importTargetSuyonggaListbyCondition.AddRange(suyonggaListByEtcOnInstalledAndCheck);
                    }

                    // 엑셀로 템플릿에 붙여넣기 용도 리스트
                    ExportTargetSuyonggaList = importTargetSuyonggaListbyCondition.Distinct().ToList();

                    // errorLog is set only inside the progress lambda. After the await it decides
                    // between the error alert and closing the screen.
                    string errorLog = null;

                    // errorLog2 is never assigned, so it only adds an empty string or an empty
                    // trailing line.
                    string errorLog2 = null;
                    // Set when the request succeeds but some items land in the fail list.
                    string failLog = null;
                    await RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");
                        progress?.Report("설치취소(회수) 처리 요청");

                        // Both selected code items are dereferenced here. Free-text memos are sent
                        // only when the matching insert mode is on; otherwise an empty string is
                        // sent.
                        var executeSetRequest = MainVM.DataQueryRemoteUnitInstallCancelRetrieveConfirm(
                            ExportTargetSuyonggaList
                            , SelectedCommonCodeByInstallCancelReason.MstCode
                            , SelectedIsRmUnitRecall
                            , SelectedCommonCodeByRmUnitRecallLocation.MstCode
                            , installCancelReasonNote: IsReasonInsertMode ? InstallCancelReason : string.Empty
                            , recallloaction: IsLocationInserMode ? RecallLocation : string.Empty
                            );

                        var result = await executeSetRequest;
                        var queryResult = result.QueryResult;
                        // On success the counts of successes and failures are logged.
                        // Individual failures set failLog, which is shown before the screen closes.
                        if (queryResult.IsSuccess == true)
                        {
                            var successList = result.ResultData.SuccessList;
                            var failList = result.ResultData.FailList;

                            //결과 해석
                            {
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Count() > 0)
                                {
                                    failLog = $"설치취소(회수) 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)";
                                }
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            // When the result has no error text, the text is built from the result
                            // code, the error code and the reason. It starts with a line break
                            // because the empty errorLog is interpolated first.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n" +
                                 $"- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n" +
                                 $"- {queryResult.Reason}";
                            }
                            else
                            {
                                // When error text exists, the existing text is repeated after the
                                // separator, so the final message contains it twice, followed by
                                // the code details.
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        // Merges in errorLog2. With errorLog2 null, a blank errorLog becomes ""
                        // and a non-blank one gains a trailing "\r\n".
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = errorLog2 ?? "";
                        }
                        else
                        {
                            errorLog = errorLog + "\r\n" + errorLog2;
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // A non-blank errorLog keeps the dialog open and shows the text. Only a blank
                    // errorLog triggers the reload message and closes the dialog.
                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(failLog) == false)
                        {
                            LogUtil.AddLog(failLog, logType: LogType.ERROR);
                            DialogManager.Alert(Overlay, failLog);
                        }

                        // 설치취소(회수) 요청검토 화면과 설치취소(회수) 확인/승인 화면의 데이터를 갱신하라고 요청하기
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                        {
                            MenuType.관리필요단말기현황_설치취소_회수_단말관리,
                            MenuType.설치관리_설치변경요청관리_설치취소,
                            MenuType.설치관리_설치변경요청관리_설치취소
                        }));

                        // SimpleOk closes the dialog only after the reload request has been sent
                        // to the other screens.
                        SimpleOk(obj);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed. Because Ok is async void, nothing
                // propagates to the caller, and finally resets the busy state again.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 취소("Cancel") 버튼 동작
        /// </summary>
        /// <param name="obj"></param>
        public override void Cancel(object obj)
        {
            // Leaving with any group selected asks for confirmation before discarding the
            // selection. With nothing selected, the base cancel runs without a prompt.
            if (IsAbnormalByCalibrationCodeOnInstallHoldLabelSelected == true || 
                IsAbnormalByMeterUnitTypeOnInstallHoldLabelSelected == true || 
                IsAbnormalByEtcOnInstallHoldLabelSelected == true || 
                IsAbnormalByCalibrationCodeOnInstallDoneLabelSelected == true ||
                IsAbnormalByMeterUnitTypeOnInstallDoneLabelSelected == true ||
                IsAbnormalByEtcOnInstallDoneLabelSelected == true ||
                IsAbnormalByCalibrationCodeOnInstalledAndCheckLabelSelected == true ||
                IsAbnormalByMeterUnitTypeOnInstalledAndCheckLabelSelected == true ||
                IsAbnormalByEtcOnInstalledAndCheckLabelSelected == true)
            {
                var messageBoxResult = DialogManager.Confirm(Overlay, Res.common_ExitDiscardAsk);
                var strConfirmStr = $"확인메시지 결과={messageBoxResult}";
                Console.WriteLine(strConfirmStr);

                // Any answer other than Yes keeps the dialog open.
                if (messageBoxResult == DialogReturnType.YES)
                {
                    SimpleCancel(obj);
                }
            }
            else
            {
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Loads the target list passed in from the previous screen and recomputes the counts
        /// through the ImportTargetSuyonggaList setter. Busy and log state are cleared in finally
        /// on every path.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                // 요청된 LoadParam이 설치취소(회수) 요청검토 화면에 넘겨진 대상 리스트인지 확인
                string errorLog = null;

                IsBusy = true;

                CancellationTokenSource cts = new();

                await MainVM.RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    // loadParam must be an IEnumerable<SuyonggaTotalInfoDtoViewModel>. Any other
                    // type, or null, goes to the error branch.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> importTargetSuyonggaList = loadParam as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

                    if (importTargetSuyonggaList != null)
                    {
                        // A list of the right type that is empty shows an alert and returns from
                        // the lambda, leaving ImportTargetSuyonggaList unchanged.
                        if (importTargetSuyonggaList.IsNullOrEmpty() == true)
                        {
                            DialogManager.Alert(Overlay, Res.common_EmptyValue);
                            return;
                        }

                        // Assigning the list runs the setter, which recomputes all counts and
                        // rebuilds the labels.
                        ImportTargetSuyonggaList = importTargetSuyonggaList;

                        // errorLog is never assigned in this method, so this branch does not run.
                        // LogStr may still hold text set elsewhere, which the next check shows.
                        if (string.IsNullOrWhiteSpace(errorLog) == false)
                        {
                            LogStr = errorLog ?? "";
                        }

                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }
                    }
                    else
                    {
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                        LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                        // The alert is queued with BeginInvoke instead of being shown inline from
                        // the progress lambda.
                        BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));
                    }

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr ends as null, not "", after every load, whether it succeeded or failed.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // MessagingService is replaced after base.InitMessaging runs. Ok() sends its reload
            // request through this instance.
            MessagingService = MessagingManager.Instance;
        }
    }
}
