/*
 * Holds one SiGunGu code record as a bindable view model: its id, key, code, name, description and
 * a division id. Every property is a plain field set through SetProperty, with no derived values.
 * Initialization and loading are passed to ServiceBaseViewModel unchanged.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static LanvoRix.Util;

namespace NorveVio
{
    /// <summary>
    /// 시군구코드 정보  DTO VM
    /// </summary>
    public class SiGunGuCodeInfoDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        public SiGunGuCodeInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "시군구코드 정보  DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        /// <summary>
        /// Id and DivisionId default to 0. The string values default to null, since none of them
        /// has an initializer.
        /// </summary>
        private int _id;
        /// <summary> Id </summary>
        public int Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        /// <summary>
        /// The key is stored separately from Id and Code; nothing here keeps the three consistent
        /// with each other.
        /// </summary>
        private string _siGunGuKey;
        /// <summary> Key </summary>
        public string SiGunGuKey
        {
            get { return _siGunGuKey; }
            set { SetProperty(ref _siGunGuKey, value); }
        }

        private string _code;
        /// <summary> 코드 </summary>
        public string Code
        {
            get { return _code; }
            set { SetProperty(ref _code, value); }
        }

        private string _name;
        /// <summary> 시군구명</summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        private string _desc;
        /// <summary> 설명</summary>
        public string Desc
        {
            get { return _desc; }
            set { SetProperty(ref _desc, value); }
        }

        /// <summary>
        /// Stored as given; no lookup or check against a division happens in this class.
        /// </summary>
        private int _divisionId;
        /// <summary> DivisionId </summary>
        public int DivisionId
        {
            get { return _divisionId; }
            set { SetProperty(ref _divisionId, value); }
        }


        #endregion [Properties]

        #region [Methods]
        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // caller is forwarded explicitly so the base sees the name of the member that called
            // this override.
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task directly, so awaiting this awaits the base load.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion [Methods]
    }
}
