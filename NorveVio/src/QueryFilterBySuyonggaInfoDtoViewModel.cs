/*
 * Builds the customer-information query filter for one site. The constructor rejects a null
 * customerInfo and copies the site code and name. It sets the keyword-field titles shared by every
 * site. It then uses the site's ServerCode to choose a QueryFilterGroup and the management-number
 * title, plus the customer-number title for some sites. The site mapping matches
 * QueryFilterByMeterUnitDtoViewModel for the demo, development and porting servers.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using NorveVio;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;

namespace NorveVio
{
    /// <summary>
    /// <br>
    /// 수용가 정보조회 필터 DTO ViewModel
    /// </br>
    /// 
    /// 수용가 정보조회 필요 필터조건
    /// (1) 키워드 필터링
    ///     (1-1) 관심그룹(관심지역(시도군구, 구분없음), 관심대상(행정구역, 블록정보)
    ///     (1-2) 시도, 시군구
    ///     (1-3) 키워드 필터(수용가명, 수용가번호(대량수용가번호), 관리번호, 주소, 메모, 계량기사)
    ///     (1-4) 행정구역 관련 필터
    ///     (1-5) 블록정보 관련 필터
    /// (2) 계량기 정보조회 필터
    ///     (2-1) 계량구경 O
    ///     (2-2) 계량종별(계량종별) O
    ///     (2-3) 계량기 형식(계량기 품종)
    ///     (2-4) 유효기간
    ///     (2-5) 계량기 제조사
    ///     (2-6) 밸브상태 O
    ///     (2-7) 교체시기 O
    ///     (2-10) 계량기 업종
    /// (3) 검침정보 조회필터 : 정보조회의 경우 조회기준일을 볼 때, 검침정보 리스트와 동일한 조회필터가 필요함
    ///     (2-1) 기간 start ~ end
    ///     (2-2) 통신방식(상세용도로 변경되도록 함) 
    ///     (2-3) 사용량, 사용금액
    /// (4) 미사용 : 수집일, 발송일
    ///
    /// </summary>
    public class QueryFilterBySuyonggaInfoDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region 생성자
        /// <summary>
        /// <para>생성자</para>
        /// </summary>
        /// <param name="customerInfo"></param>
        /// <param name="parentViewModel"></param>
        /// <exception cite="ArgumentNullException"></exception>
        public   QueryFilterBySuyonggaInfoDtoViewModel(CustomerInfoViewModel customerInfo, ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "수용가 정보 조회필터 DTO  VM";            
            this.QueryFilterGroup = QueryFilterGroupType.수용가;
            DateTime today = DateTime.Now.StartOfDay();

            // The check comes before customerInfo is read on the following lines, so a null
            // argument throws ArgumentNullException instead of NullReferenceException.
            if (customerInfo == null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }
            this.CustomerSite = customerInfo.CustomerSite;
            this.CustomerSiteName = customerInfo.CustomerSiteName;
            // These titles are shared by every site. In the switch below, only the customer-number
            // and management-number titles vary.
            this.InterestGroupTitle = Res.common_InterestGroup;
            this.SiGunGuTitle = Res.common_SiGunGu;
            this.SuyonggaNameTitle = Res.common_SuyonggaName;
            this.AddressTitle = Res.common_Address;
            this.MemoTitle = Res.common_Memo;
            this.MeterManTitle = Res.common_MeterMan;

            // Switches on the site just copied from customerInfo, and each branch replaces the 수용가
            // group set above. SuyonggaCustomerNumberTitle is set only in the 인천 and default
            // branches; the other sites do not set it here.
            switch (this.CustomerSite)
            {
                // 인천 gets both number titles: the customer-number resource, and the
                // Suyongga-number resource on the management-number field.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_인천;
                    this.SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;

                // Sites split between two management-number titles. 충주, 고양, 구리, 안성 and the
                // development/porting servers use the management-number resource. 부천, 시흥, 담양 and
                // the demo server use the Suyongga-number resource.
                case ServerCode.충주:
                case ServerCode.충주_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_충주;                    
                    this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_부천;                    
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_시흥;                    
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_고양;
                    this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_구리;
                    this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    break;

                // Development and porting servers share the 고양 group, as they do in the meter-unit
                // filter.
                case ServerCode.개발서버:
                case ServerCode.포팅서버:                   
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_고양;
                    this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_안성;
                    this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_담양;
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;

                // The demo server uses the 부천 group, as it does in the meter-unit filter.
                case ServerCode.시연:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가정보_부천;
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;

                // Unlisted sites fall back to the generic 수용가 group with the same two titles as
                // 인천.
                default:
                    this.QueryFilterGroup = QueryFilterGroupType.수용가;
                    this.SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    break;
            }

        }
        #endregion 생성자

        #region 페이지 로딩 override

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passes caller on explicitly, so the base class sees the original caller's name
            // rather than "InitiaizeVM".
            base.InitiaizeVM(caller); // 오버라이드 함수 호출
            
        }
        /// <summary>
        /// ViewModel 시작 (필터VM로딩은 상위인 QueryIFilterVM에서 맡으면 됨)
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds no loading of its own and returns the base task unchanged, so awaiting callers
            // see its completion and exceptions.
            return base.LoadAsync(loadParam, caller);
        }

        #endregion 페이지 로딩 override



    } // end of public class QueryFilterBySuyonggaInfoDtoViewModel : QueryFilterBaseDtoViewModel
} // end of namespace NorveVio
