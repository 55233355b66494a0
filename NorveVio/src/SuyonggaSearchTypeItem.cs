/*
 * Pairs one search-type value with the text shown for it; both values are stored through
 * SetProperty so views bound to this item can track them.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 설명 : 수용가 검색 타입 항목
    /// 비고 없음
    /// </summary>
    public class SuyonggaSearchTypeItem : ViewModelBase
    {
        #region 필드
        private SuyonggaSearchType _suyonggaSearchType;
        private string _displayName;
        #endregion

        #region 생성자
        /// <summary>
        /// The base constructor receives null rather than a parent view model.
        /// </summary>
        public SuyonggaSearchTypeItem(SuyonggaSearchType type, string name) : base(null)
        {
            // Assigning through the properties instead of the fields routes the initial values
            // through SetProperty as well.
            SuyonggaSearchType = type;
            DisplayName = name;
        }
        #endregion

        #region 프로퍼티
        /// <summary>
        /// 수용가 검색 타입
        /// </summary>
        public SuyonggaSearchType SuyonggaSearchType
        {
            get => _suyonggaSearchType;
            set => SetProperty(ref _suyonggaSearchType, value);
        }

        /// <summary>
        /// 표시 이름
        /// </summary>
        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }
        #endregion
    }
}
