using LanvoRix;
using System.Collections.ObjectModel;

namespace FensaTia
{
    /// <summary>
    /// 테스트 ViewModel
    /// </summary>
    public class CommonTestViewModel : ViewModelBase
    {
        private DateTime _testValueDateTime;
        private bool _testValueBool;
        private int _testValueInt;
        private double _testValueDouble;
        private string _testValueString = "";
        /// <summary>
        /// Starts as an empty collection so bindings never see null until it is replaced.
        /// </summary>
        private ObservableCollection<double> _testValueListDouble = new ObservableCollection<double>();

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public CommonTestViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// DateTime 테스트 값
        /// </summary>
        public DateTime TestValueDateTime
        {
            get => _testValueDateTime;
            set
            {
                SetProperty(ref _testValueDateTime, value);
            }
        }

        /// <summary>
        /// bool 테스트 값
        /// </summary>
        public bool TestValueBool
        {
            get => _testValueBool;
            set
            {
                SetProperty(ref _testValueBool, value);
            }
        }

        /// <summary>
        /// int 테스트 값
        /// </summary>
        public int TestValueInt
        {
            get => _testValueInt;
            set
            {
                SetProperty(ref _testValueInt, value);
            }
        }

        /// <summary>
        /// Double 테스트 값
        /// </summary>
        public double TestValueDouble
        {
            get => _testValueDouble;
            set
            {
                SetProperty(ref _testValueDouble, value);
            }
        }

        /// <summary>
        /// String 테스트 값
        /// </summary>
        public string TestValueString
        {
            get => _testValueString;
            set
            {
                // The third argument is passed on to this base class's SetProperty overload and
                // differs from the other setters here.
                SetProperty(ref _testValueString, value, true);
            }
        }

        /// <summary>
        /// Double Collection 테스트 값
        /// </summary>
        public ObservableCollection<double> TestValueListDouble
        {
            get => _testValueListDouble;
            set
            {
                SetProperty(ref _testValueListDouble, value);
            }
        }

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }
}
