/*
 * Query filter for the abnormal-usage exception management screen, built on the shared query
 * filter base. The constructor sets the filter group, the suyongga number search and the reason
 * label, and picks a setting mode. The SettingType setter ties the mode to the filter inputs:
 * switching modes resets the inputs that belong to the newly chosen mode. Each instance also
 * carries its own exception key.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DevExpress.Xpf.Map;

namespace NorveVio
{
    public class QueryFilterByAbnormalUsageExceptionManagementDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region REGION - Construcotr
        public QueryFilterByAbnormalUsageExceptionManagementDtoViewModel(/* [Not Include AutoGen 설정] */ ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "이상 사용량 감지 예외관리  조회필터 DTO VM";

            QueryFilterGroup = QueryFilterGroupType.이상사용량감지예외관리;


            //---------------------------------------------------------------------------------------
            DateTime dtNow = DateTime.Now;
            _ = dtNow; //CS0219 warming prevent

            // Only these two modes are offered, and the SettingType setter handles exactly these
            // two cases.
            SettingTypeList = new List<SettingType>() { SettingType.PerUpjongMetergu, SettingType.PerSuyongga };
            SettingType = SettingType.PerUpjongMetergu;

            //---------------------------------------------------------------------------------------
            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
            // The suyongga number input is labelled as a suyongga number and searched with the
            // SUY_PK_2 search type.
            SuyonggaSearchType = SuyonggaSearchType.SUY_PK_2;


            //---------------------------------------------------------------------------------------
            IEnumerable<CommonCodeInfoDtoViewModel> _siGunGuList = SiGunGuList;
            IEnumerable<MeterCaliberInfoDtoViewModel> _caliberTypeList = CaliberTypeList;
            IEnumerable<CommonCodeInfoDtoViewModel> _businessSectorList = BusinessSectorList;

            ReasonTitle = "예외사유";
        }
        #endregion // END REGION - Construcotr

        #region REGION - Public Property 모음
        public IEnumerable<SettingType> SettingTypeList
        {
            get => _settingTypeList;
            set => SetProperty(ref _settingTypeList, value);
        }
        private IEnumerable<SettingType> _settingTypeList;


        public SettingType SettingType
        {
            get => _settingType;
            set
            {
                // The resets run only when SetProperty returns true. Assigning the mode that is
                // already current leaves the user's inputs untouched.
                if(SetProperty(ref _settingType, value))
                {
                    // Entering PerUpjongMetergu mode sets caliber and business sector back to the
                    // first entry of their lists (null if a list is empty) and clears Reason, so
                    // values typed earlier are not carried into the query.
                    if(_settingType == SettingType.PerUpjongMetergu)
                    {
                        SelectedCaliberType = CaliberTypeList.FirstOrDefault();
                        SelectedBusinessSector = BusinessSectorList.FirstOrDefault();
                        Reason = null;
                    }
                    else if (_settingType == SettingType.PerSuyongga)
                    {
                        // Entering PerSuyongga mode sets the sigungu choice back to the first
                        // entry and clears both suyongga number inputs.
                        SelectedSiGunGu = SiGunGuList.FirstOrDefault();
                        SuyonggaCustomerNumber = null;
                        SuyonggaManagementNumber = null;
                    }
                }
            }
        }
        private SettingType _settingType = SettingType.PerUpjongMetergu;

        public string AbnormalThresSettingExceptKey
        {
            get => _abnormalThresSettingExceptKey;
            set => SetProperty(ref _abnormalThresSettingExceptKey, value);
        }
        /// <summary>
        /// Each instance starts with its own key from Util.CreateUniqueKeyOnUUID, so two filter
        /// instances never share a key unless one is assigned explicitly.
        /// </summary>
        private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();

        #endregion

        #region REGION - ViewModel 메서드 모음
        /// <summary>
        /// Passes caller through explicitly. Without it, the base would see this override's name
        /// instead of the original caller's.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Adds no loading of its own. All loading happens in the base with the original caller
        /// name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion

    }//end of QueryFilterByAbnormalUsageExceptionManagementDtoViewModel
}
