/*
 * Gathers customer search criteria from a QueryFilterBySuyonggaInfoDtoViewModel into one object:
 * interest group ids, five key parts plus a full key, name, address, note and meter-man ids. From
 * copies the name, address, memo and selected meter-man ids for every site. It then uses the
 * source's CustomerSite value to decide which key fields receive the customer number, the
 * management number or the selected SiGunGu code. Key fields that a branch does not assign keep
 * their previous values, which are empty strings on a fresh instance. InitiaizeVM and LoadAsync
 * only forward to the base class.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 필터 공통클래스2
    /// WINFORM FilterSuyonggaInfoDto 파일 참조
    /// </summary>
    public class FilterSuyonggaInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; From does not change it.
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;
        /// <summary>
        /// 관심그룹함
        /// </summary>
        private IEnumerable<int> _interestGroupIdList = Enumerable.Empty<int>();

        // 수용가 정보
        private string _suyPk1 = "";
        private string _suyPk2 = "";
        private string _suyPk3 = "";
        private string _suyPk4 = "";
        private string _suyPk5 = "";
        /// <summary>
        /// SuyPkFull receives the management number in the 인천, 부천, 시연 and default branches of From,
        /// and is left untouched by the other branches.
        /// </summary>
        private string _suyPkFull = "";
        /// <summary>
        /// _note has no initializer, so it starts null, unlike the other string fields here, which
        /// start empty.
        /// </summary>
        private string _note;
        private string _suyName = "";
        /// <summary>
        /// Backs the SuyAddr property; the field and property names differ.
        /// </summary>
        private string _suyAdd1 = "";

        /// <summary>
        /// An empty sequence by default; From replaces it with a projection of the source's
        /// selected meter men.
        /// </summary>
        private IEnumerable<int> _meterManIdList = Enumerable.Empty<int>();

        /// <summary>
        /// parentViewModel goes straight to the base constructor and may be null.
        /// </summary>
        public FilterSuyonggaInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가 정보  필터 DTO VM";
            QueryFilterGroup = QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가;
        }

        //////////////////////////////////////////////////////////////////////
        // QueryFilterGroup
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set
            {
                SetProperty(ref _queryFilterGroup, value);
            }
        }

        /// <summary>
        /// 관심그룹함
        /// </summary>
        public IEnumerable<int> InterestGroupIdList
        {
            get => _interestGroupIdList;
            set => SetProperty(ref _interestGroupIdList, value);
        }

        // 수용가 65 연계 수용가 정보
        /// <summary>
        /// 수용가 65 연계 수용가 정보
        /// 시군구   항목
        /// </summary>
        public string SuyPk1
        {
            get => _suyPk1;
            set => SetProperty(ref _suyPk1, value);
        }
        /// <summary>
        /// 동리 항목
        /// </summary>
        public string SuyPk2
        {
            get => _suyPk2;
            set => SetProperty(ref _suyPk2, value);
        }
        /// <summary>
        /// PK3 항목
        /// </summary>
        public string SuyPk3
        {
            get => _suyPk3;
            set => SetProperty(ref _suyPk3, value);
        }
        /// <summary>
        /// PK4 항목
        /// </summary>
        public string SuyPk4
        {
            get => _suyPk4;
            set => SetProperty(ref _suyPk4, value);
        }
        /// <summary>
        /// pk5 항목
        /// </summary>
        public string SuyPk5
        {
            get => _suyPk5;
            set => SetProperty(ref _suyPk5, value);
        }

        /// <summary>
        /// 수용가번호    수용가 코드(17자리), PK FULL (17자리)
        /// </summary>
        public string SuyPkFull
        {
            get => _suyPkFull;
            set => SetProperty(ref _suyPkFull, value);
        }

        public string SuyName
        {
            get => _suyName;
            set => SetProperty(ref _suyName, value);
        }
        /// <summary>
        /// 수용가주소 항목
        /// </summary>
        public string SuyAddr
        {
            get => _suyAdd1;
            set => SetProperty(ref _suyAdd1, value);
        }
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        /// <summary>
        /// 검침자 선택
        /// </summary>
        public IEnumerable<int> MeterManIdList
        {
            get => _meterManIdList;
            set => SetProperty(ref _meterManIdList, value);
        }

        /// <summary>
        /// Both lifecycle overrides only forward to the base implementation along with the caller
        /// name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public void From(QueryFilterBySuyonggaInfoDtoViewModel queryFilterBySuyonggaInfoDtoVM)
        {
            // Name, address, memo and meter-man ids are copied the same way for every
            // CustomerSite, before the switch picks the key fields.
            SuyName = queryFilterBySuyonggaInfoDtoVM.SuyonggaName;

            SuyAddr = queryFilterBySuyonggaInfoDtoVM.Address;
            Note = queryFilterBySuyonggaInfoDtoVM.Memo;

            // Select is deferred, so the ids are read from SelectedMeterManList each time
            // MeterManIdList is enumerated, not at this call.
            MeterManIdList = queryFilterBySuyonggaInfoDtoVM.SelectedMeterManList.Select(i => i.MeterManId);

            var customerSite = queryFilterBySuyonggaInfoDtoVM.CustomerSite;
            // The cases follow four patterns: customer number to SuyPk2 plus management number to
            // SuyPkFull; management number to SuyPkFull only; SiGunGu MstCode to SuyPk1 plus
            // management number to SuyPk2; and management number to SuyPk2 only. For example,
            // CustomerSite 고양_DMZ sets SuyPk1 and SuyPk2 and leaves SuyPkFull as it was.
            switch (customerSite)
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaCustomerNumber;
                    SuyPkFull = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    SuyPkFull = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    // In every branch that reads SelectedSiGunGu.MstCode, SelectedSiGunGu must be
                    // non-null, or a NullReferenceException is thrown before any key field is set.
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    // 담양 sets only SuyPk2 from the management number and does not read
                    // SelectedSiGunGu.
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                // 금융리스
                case ServerCode.시연:
                    // Same assignment as the 부천 cases: only SuyPkFull is set.
                    SuyPkFull = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    SuyPk1 = queryFilterBySuyonggaInfoDtoVM.SelectedSiGunGu.MstCode;
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;

                default:
                    // Any unlisted CustomerSite is handled like 인천: the customer number goes to
                    // SuyPk2 and the management number to SuyPkFull.
                    SuyPk2 = queryFilterBySuyonggaInfoDtoVM.SuyonggaCustomerNumber;
                    SuyPkFull = queryFilterBySuyonggaInfoDtoVM.SuyonggaManagementNumber;
                    break;
            }
        }
    }



}
