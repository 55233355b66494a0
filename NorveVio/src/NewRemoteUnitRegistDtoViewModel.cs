/*
 * Keeps the result of verifying an uploaded bulk registration of remote units: four counts, a
 * label view model built from each count, the verified rows, an upload key and a completion flag.
 * SaveData takes a snapshot of the selections made in a NewRemoteUnitRegistParameterDtoViewModel.
 * IsDataChange later compares that snapshot with the current parameter object and reports which
 * groups differ, both as a bool and as the text in ChangedCategory. SaveData must run before
 * IsDataChange. The comparison dereferences SelectedCompany, SelectedComtype, SelectedProtocolType
 * and SelectedCommCharge on both objects, so all of them must be set.
 */
using LanvoRix;
using PellaRen;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 신규 원격단말기 등록 검증정보 DTO VM
    /// </summary>
    public class NewRemoteUnitRegistDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        /// <summary>
        /// Each count has a label field beside it, but the label properties below build their value
        /// from the count rather than from these fields.
        /// </summary>
        private int _verificationSuccessCount;
        private LabelValueItemViewModel _verificationSuccessCountLabelVM;

        private int _overlapErrorCount;
        private LabelValueItemViewModel _overlapErrorCountLabelVM;

        private int _typeErrorCount;
        private LabelValueItemViewModel _typeErrorCountLabelVM;

        private int _registRequestCount;
        private LabelValueItemViewModel _registRequestCountLabelVM;

        private string _uploadKey;
        private bool _isVerification;

        /// <summary>
        /// Starts as an empty list, so a caller can enumerate the result before any verification
        /// has run.
        /// </summary>
        private List<RmUnitUploadRowInfo> _verificationResult = new List<RmUnitUploadRowInfo>();
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 신규 원격단말기 검증정보 ViewModel
        /// </summary>
        /// <param name="parentViewModel"></param>
        public NewRemoteUnitRegistDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "신규 원격단말기 검증정보 DTO VM";
            // Only MainVM is set here. UserInfo stays unset until a caller assigns it.
            MainVM = ViewModelMain.Instance;
        }
        #endregion

        #region "public 속성 영역"

        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 검증 성공 건수
        /// </summary>
        public int VerificationSuccessCount { get => _verificationSuccessCount; set => SetProperty(ref _verificationSuccessCount, value); }

        /// <summary>
        /// 검증 성공 건수 LabelVM
        /// </summary>
        public LabelValueItemViewModel VerificationSuccessCountLabelVM
        {
            // A new label view model is built on every read from the current count. For a count of
            // 12 it carries the title "검증성공", the text "12" and the value 12.
            get => new LabelValueItemViewModel("검증성공", $"{VerificationSuccessCount}", VerificationSuccessCount);
            set => SetProperty(ref _verificationSuccessCountLabelVM, value);
        }

        /// <summary>
        /// 중복 오류 건수
        /// </summary>
        public int OverlapErrorCount { get => _overlapErrorCount; set => SetProperty(ref _overlapErrorCount, value); }
        
        /// <summary>
        /// 중복 오류 건수 LabelVM
        /// </summary>
        public LabelValueItemViewModel OverlapErrorCountLabelVM
        {
            // Built fresh on each read from OverlapErrorCount, with the title "중복오류".
            get => new LabelValueItemViewModel("중복오류", $"{OverlapErrorCount}", OverlapErrorCount);
            set => SetProperty(ref _overlapErrorCountLabelVM, value);
        }

        /// <summary>
        /// 타입 오류 건수
        /// </summary>
        public int TypeErrorCount { get => _typeErrorCount; set => SetProperty(ref _typeErrorCount, value); }

        /// <summary>
        /// 타입 오류 건수 LabelVM
        /// </summary>
        public LabelValueItemViewModel TypeErrorCountLabelVM
        {
            // Built fresh on each read from TypeErrorCount, with the title "형식오류".
            get => new LabelValueItemViewModel("형식오류", $"{TypeErrorCount}", TypeErrorCount);
            set => SetProperty(ref _typeErrorCountLabelVM, value);
        }

        /// <summary>
        /// 등록 요청 건수
        /// </summary>
        public int RegistRequestCount { get => _registRequestCount; set => SetProperty(ref _registRequestCount, value); }

        /// <summary>
        /// 등록 요청 건수 LabelVM
        /// </summary>
        public LabelValueItemViewModel RegistRequestCountLabelVM
        {
            // Built fresh on each read from RegistRequestCount, with the title "등록요청".
            get => new LabelValueItemViewModel("등록요청", $"{RegistRequestCount}", RegistRequestCount);
            set => SetProperty(ref _registRequestCountLabelVM, value);
        }

        /// <summary>
        /// 검증결과
        /// </summary>
        public List<RmUnitUploadRowInfo> VerificationResult { get => _verificationResult; set => SetProperty(ref _verificationResult, value); }

        /// <summary>
        /// Upload키 (실제 DB 업로드시 사용)
        /// </summary>
        public string UploadKey { get => _uploadKey; set => SetProperty(ref _uploadKey, value); }
        /// <summary>
        /// 업로드 검증 완료 여부
        /// </summary>
        public bool IsVerification { get => _isVerification; set => SetProperty(ref _isVerification, value); }
        #endregion

        #region "public 변수 영역"
        /// <summary>
        /// 변경된 카테고리
        /// </summary>
        public string ChangedCategory = string.Empty;      
        #endregion

        #region "public 함수 영역"

        /// <summary>
        /// 정보 저장
        /// </summary>
        /// <param name="dto"></param>
        public void SaveData(NewRemoteUnitRegistParameterDtoViewModel dto)
        {
            // Copies thirteen values directly from the parameter object into plain
            // auto-properties. No SetProperty call is involved, so the copy raises no change
            // notification through it. The copy is the baseline that IsDataChange compares
            // against.
            SelectedCompany = dto.SelectedCompany;
            SelectedDeliveryType = dto.SelectedDeliveryType;
            SelectedDisplayType = dto.SelectedDisplayType;
            SelectedComtype = dto.SelectedComtype;
            SelectedProtocolType = dto.SelectedProtocolType;
            SelectedPeriod = dto.SelectedPeriod;
            SelectedCommCharge = dto.SelectedCommCharge;
            StartDate = dto.StartDate;
            EndDate = dto.EndDate;
            ExpiredDate = dto.ExpiredDate;
            IsUseDBfileUpload = dto.IsUseDBfileUpload;
            IsDBfileSelect = dto.IsDBfileSelect;
            UpLoadDBFileName = dto.UpLoadDBFileName;
        }

        /// <summary>
        /// 선택된 단말기업체 정보
        /// </summary>
        public TreeViewItemByCompanyInfoViewModel SelectedCompany { get; set; }

        /// <summary>
        /// 선택된 납품방식
        /// </summary>
        public DeliveryMethod SelectedDeliveryType { get; set; }

        /// <summary>
        /// 선택된 단말기 타입
        /// </summary>
        public DisplayType SelectedDisplayType { get; set; }

        /// <summary>
        /// 선택된 통신타입
        /// </summary>
        public TreeViewItemByIspCommTypeInfoViewModel SelectedComtype { get; set; }

        /// <summary>
        /// 선택된 프로토콜 타입
        /// </summary>
        public CompanyInfoDtoViewModel SelectedProtocolType { get; set; }

        /// <summary>
        /// 선택된 보고(통신)주기
        /// </summary>
        public int SelectedPeriod { get; set; }

        /// <summary>
        /// 단가품목명
        /// </summary>
        public CommChargeInfoDtoViewModel SelectedCommCharge { get; set; }

        /// <summary>
        /// 약정기간(시작일)
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 약정기간(종료일)
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 하자만료일
        /// </summary> 
        public DateTime ExpiredDate { get; set; }

        /// <summary>
        /// 업로드에 파일을 포함여부
        /// </summary>
        public bool IsUseDBfileUpload { get; set; }
       
        /// <summary>
        /// DB파일이 첨부되어있는지
        /// </summary>
        public bool IsDBfileSelect { get; set; }

        /// <summary>
        /// 업로드 DB파일명
        /// </summary>
        public string UpLoadDBFileName { get; set; }

        /// <summary>
        /// 신규 단말기 일괄등록 정보 변경감지
        /// </summary>
        /// <param name="registDto"></param>
        public bool IsDataChange(NewRemoteUnitRegistParameterDtoViewModel registDto)
        {
            // ChangedCategory is cleared first, so text from an earlier call never remains when
            // nothing differs now.
            bool isDataChange = false;
            ChangedCategory = string.Empty;

            List<string> changedGroup = new List<string>();
            // Companies are compared by the CompanyId in their Payload, not as objects. Two
            // different wrapper objects for the same company count as unchanged.
            if (SelectedCompany.Payload.CompanyId != registDto.SelectedCompany.Payload.CompanyId)
            {
                isDataChange = true;
                changedGroup.Add("단말기업체");
            }
            if (SelectedDeliveryType != registDto.SelectedDeliveryType)
            {
                isDataChange = true;
                changedGroup.Add( "납품방식");
            }
            if (SelectedDisplayType != registDto.SelectedDisplayType)
            {
                isDataChange = true;
                changedGroup.Add("단말기타입");
            }
            // Communication types are compared by Payload.IspCommType, not by object.
            if (SelectedComtype.Payload.IspCommType != registDto.SelectedComtype.Payload.IspCommType )
            {
                isDataChange = true;
                changedGroup.Add("통신타입");
            }
            // Protocols are compared only by their ProtocolType value.
            if(SelectedProtocolType.ProtocolType != registDto.SelectedProtocolType.ProtocolType )
            {
                isDataChange = true;
                changedGroup.Add("프로토콜");
            }
            if (SelectedPeriod != registDto.SelectedPeriod )
            {
                isDataChange = true;
                changedGroup.Add("보고(통신)주기");
            }
            // Charge items are compared by CommChargeId, not by object.
            if(SelectedCommCharge.CommChargeId != registDto.SelectedCommCharge.CommChargeId)
            {
                isDataChange = true;
                changedGroup.Add("단가품목명");
            }
            // A difference in either the start date or the end date adds the single group "약정기간",
            // so the group appears at most once.
            if(StartDate != registDto.StartDate || EndDate != registDto.EndDate)
            {
                isDataChange = true;
                changedGroup.Add("약정기간");
            }
            if(ExpiredDate != registDto.ExpiredDate)
            {
                isDataChange = true;
                changedGroup.Add("하자만료일");
            }

            // The group names are joined in check order. For example, if only the delivery method
            // and the defect expiry date differ, ChangedCategory becomes "납품방식, 하자만료일".
            if (changedGroup.Any())
            {
                ChangedCategory = string.Join(", ", changedGroup);
            }

            
            // The returned flag is true exactly when at least one group was added.
            return isDataChange;
        }
        #endregion
    }
}
