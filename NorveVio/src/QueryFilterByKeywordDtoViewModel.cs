using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;


namespace NorveVio
{
    /// <summary>
    /// 키워드 조회필터 DTO VM
    /// </summary>
    ///
    public class QueryFilterByKeywordDtoViewModel : QueryFilterBaseDtoViewModel
    {

        #region 생성자
        /// <summary>
        /// 생성자 
        /// </summary>
        /// <param name="parentViewModel"></param>
        public QueryFilterByKeywordDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            // Only the name and filter group are set; dates and titles stay as the base
            // constructor sets them.
            this.WhoAmI = "키워드 조회필터 DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.KEYWORD;

            DateTime today = DateTime.Now.StartOfDay();
         
        }
        #endregion 생성자 끝

        #region 페이지 로딩 override

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller); // 오버라이드 함수 호출
            
        }
        /// <summary>
        /// ViewModel 시작 (필터VM로딩은 상위인 QueryIFilterVM에서 맡으면 됨)
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion 페이지 로딩 override
    }
} // end of namespace NorveVio
