using LanvoRix;
using System.Xml.Serialization;

namespace FensaTia
{
    /// <summary>
    /// 메뉴 템플릿(메뉴모음) 정보 Dto ViewModel
    /// </summary>
    public class MenuTemplateInfoDtoViewModel : ServiceBaseViewModel
    {
        private int _templateId;
        private string _templateName = "";
        private string _templateDesc = "";
        /// <summary>
        /// Defaults to false, so a template is unused until set.
        /// </summary>
        private bool _isUse;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public MenuTemplateInfoDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// 메뉴 모음ID
        /// </summary>
        public int TemplateId
        {
            get => _templateId;
            set
            {
                SetProperty(ref _templateId, value);
            }
        }

        /// <summary>
        /// 메뉴모음명
        /// </summary>
        public string TemplateName
        {
            get => _templateName;
            set
            {
                SetProperty(ref _templateName, value);
            }
        }

        /// <summary>
        /// 메뉴모음설명
        /// </summary>
        public string TemplateDesc
        {
            get => _templateDesc;
            set
            {
                SetProperty(ref _templateDesc, value);
            }
        }

        /// <summary>
        /// 메뉴모음 사용여부 true=사용함, false=사용하지 않음
        /// </summary>
        public bool IsUse
        {
            get => _isUse;
            set
            {
                SetProperty(ref _isUse, value);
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
