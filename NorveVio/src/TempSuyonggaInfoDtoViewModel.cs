using LanvoRix;
using FensaTia;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 임시 수용가 정보 DTO ViewModel
    /// </summary>
    public class TempSuyonggaInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        #region ■■■■■■■■■■ Private Members ■■■■■■■■■■

        /// <summary>
        /// False by default, so a new instance shows raw numbers until masking is switched on.
        /// </summary>
        private bool _isPrivateInfoMasked;              /// <summary> 개인정보 마스킹 여부 </summary>
        private string _suyAddr1;                       /// <summary> 수용가 주소1 </summary>
        private string _suyTelNoMasked;                 /// <summary> 수용가 전화번호 마스킹 </summary>
        private string _suyTelNoDisplay;                /// <summary> 수용가 전화번호 출력용 </summary>
        private string _suyPhoneNoMasked;               /// <summary> 수용가 휴대전화번호 마스킹 </summary>
        private string _suyPhoneNoDisplay;              /// <summary> 수용가 휴대전화번호 출력용 </summary>
        private string _meterManCode;                   /// <summary> 검침자 코드 </summary>
        private string _meterManContact;                /// <summary> 검침자 연락처 </summary>

        #endregion ■■■■■■■■■■ Private Members ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public TempSuyonggaInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"임시 수용가 정보 DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 개인정보 마스킹 여부 </summary>
        public bool IsPrivateInfoMasked
        {
            // Switching the flag swaps both Display values to either the masked or the raw number;
            // Display should be bound, never the raw fields.
            get => _isPrivateInfoMasked;
            set
            {
                // Display values are refreshed only on a real change, so setting the same flag
                // twice does nothing.
                if (SetProperty(ref _isPrivateInfoMasked, value))
                {
                    if (_isPrivateInfoMasked)
                    {
                        SuyTelNoDisplay = SuyTelNoMasked;
                        SuyPhoneNoDisplay = SuyPhoneNoMasked;
                    }
                    else
                    {
                        SuyTelNoDisplay = SuyTelNo;
                        SuyPhoneNoDisplay = SuyPhoneNo;
                    }
                }
            }
        }

        /// <summary> 수용가 번호 </summary>
        public string SuyonggaNumber { get => _suyonggaNumber; set => SetProperty(ref _suyonggaNumber, value); }
        private string _suyonggaNumber = "";

        /// <summary> 고객 번호 </summary>
        public string CustomerNumber { get => _customerNumber; set => SetProperty(ref _customerNumber, value); }
        private string _customerNumber = "";

        /// <summary> 수용가 표준관리 ID(숫자 12자리) </summary>
        public string SuyPkFull { get => _suyPkFull; set => SetProperty(ref _suyPkFull, value); }
        private string _suyPkFull = "";

        /// <summary> 수용가 표준관리 ID를 뺀 나머지(숫자 5자리) </summary>
        public string SuyPk2 { get => _suyPk2; set => SetProperty(ref _suyPk2, value); }
        private string _suyPk2 = "";

        /// <summary> 수용가 성명 </summary>
        public string SuyName { get => _suyName; set => SetProperty(ref _suyName, value); }
        private string _suyName = "";

        /// <summary> 수용가 주소1 </summary>
        public string SuyAddr1 { get => _suyAddr1; set => SetProperty(ref _suyAddr1, value); }

        /// <summary> 수용가 주소2 </summary>
        public string SuyAddr2 { get => _suyAddr2; set => SetProperty(ref _suyAddr2, value); }
        private string _suyAddr2 = "";

        /// <summary> 수용가 전화번호 </summary>
        public string SuyTelNo
        {
            get => _suyTelNo;
            set
            {
                if (SetProperty(ref _suyTelNo, value))
                {
                    // The masked form is recomputed on every change, so it never lags the raw
                    // number; null passed in goes straight to ToMaskedPhoneNumber.
                    SuyTelNoMasked = _suyTelNo.ToMaskedPhoneNumber(3, 6);

                    // Display follows the current masking flag, so order of setting the number and
                    // the flag does not matter.
                    if (this.IsPrivateInfoMasked)
                    {
                        SuyTelNoDisplay = SuyTelNoMasked;
                    }
                    else
                    {
                        SuyTelNoDisplay = _suyTelNo;
                    }
                }
            }
        }
        private string _suyTelNo = "";

        /// <summary> 수용가 전화번호 마스킹 </summary>
        public string SuyTelNoMasked { get => _suyTelNoMasked; set => SetProperty(ref _suyTelNoMasked, value); }

        /// <summary> 수용가 전화번호 출력용 </summary>
        public string SuyTelNoDisplay { get => _suyTelNoDisplay; set => SetProperty(ref _suyTelNoDisplay, value); }

        /// <summary> 수용가 휴대전화번호 </summary>
        public string SuyPhoneNo
        {
            get => _suyPhoneNo;
            set
            {
                if (SetProperty(ref _suyPhoneNo, value))
                {
                    // Same rule as the telephone number: masked and display copies are rebuilt on
                    // every change.
                    SuyPhoneNoMasked = _suyPhoneNo.ToMaskedPhoneNumber(3, 6);

                    if (this.IsPrivateInfoMasked)
                    {
                        SuyPhoneNoDisplay = SuyPhoneNoMasked;
                    }
                    else
                    {
                        SuyPhoneNoDisplay = _suyPhoneNo;
                    }
                }
            }
        }
        private string _suyPhoneNo = "";

        /// <summary> 수용가 휴대전화번호 마스킹 </summary>
        public string SuyPhoneNoMasked { get => _suyPhoneNoMasked; set => SetProperty(ref _suyPhoneNoMasked, value); }

        /// <summary> 수용가 휴대전화번호 출력용 </summary>
        public string SuyPhoneNoDisplay { get => _suyPhoneNoDisplay; set => SetProperty(ref _suyPhoneNoDisplay, value); }

        /// <summary> 업종 코드 </summary>
        public string BusinessSectorCode { get => _businessSectorCode; set => SetProperty(ref _businessSectorCode, value); }
        private string _businessSectorCode = "";

        /// <summary> 검침자 코드 </summary>
        public string MeterManCode { get => _meterManCode; set => SetProperty(ref _meterManCode, value); }

        /// <summary> 검침자 연락처 </summary>
        public string MeterManContact { get => _meterManContact; set => SetProperty(ref _meterManContact, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        // ※ ICloneable 이라는 것은 "사실상" ViewModel 자신을 복사해주는
        //    Clone 메소드를 제공한다는 의미이다.

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        #endregion ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        /// <summary>
        /// Protected IDisposable 구현
        /// </summary>
        /// <param name="disposing">매니지드 상태(managed state)를 삭제합니다.</param>
        protected override void Dispose(bool disposing)
        {
            #region << IDisposable >>

            if (!this.disposedValue)
            {
            }

            #endregion << IDisposable >>

            base.Dispose(disposing);
        }

        /// <summary>
        /// A plain member-wise copy: reference fields such as user info stay shared with the
        /// source.
        /// </summary>
        protected virtual TempSuyonggaInfoDtoViewModel ShallowCopy()
        {
            return (TempSuyonggaInfoDtoViewModel)this.MemberwiseClone();
        }

        public virtual TempSuyonggaInfoDtoViewModel DeepCopy()
        {
            // MemberwiseClone already copies every field, including phone, masked and display
            // values; the lines below only swap nulls for empty strings and replace the user info.
            TempSuyonggaInfoDtoViewModel newViewModel = (TempSuyonggaInfoDtoViewModel)this.MemberwiseClone();
            // The clone's state is reset before its properties are reassigned, so change tracking
            // copied from the source does not carry over.
            newViewModel.ResetCloneState();
            // User info is copied separately so editing the clone's user info cannot change the
            // source.
            newViewModel.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            newViewModel.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            // Null values become empty strings in the clone; phone numbers are not normalised this
            // way.
            newViewModel.SuyPkFull = SuyPkFull ?? ""
            ;
            newViewModel.SuyPk2 = SuyPk2 ?? ""
            ;
            newViewModel.SuyName = SuyName ?? ""
            ;
            newViewModel.SuyAddr1 = SuyAddr1 ?? ""
            ;
            newViewModel.SuyAddr2 = SuyAddr2 ?? ""
            ;
            newViewModel.BusinessSectorCode = BusinessSectorCode ?? ""
            ;
            newViewModel.MeterManCode = MeterManCode ?? ""
            ;
            newViewModel.MeterManContact = MeterManContact ?? ""
            ;

            return newViewModel;
        }

        /// <summary>
        /// 깊은 복사를 통해 이 인스턴스의 복제본을 만듭니다.
        /// </summary>
        /// <returns>복사된 인스턴스</returns>
        public object Clone()
        {
            // ICloneable returns the deep copy, so callers must cast the object back.
            return DeepCopy();
        }
    }
}
