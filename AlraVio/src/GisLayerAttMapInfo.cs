using LanvoRix;
using FensaTia;

namespace AlraVio
{
    /// <summary>
    /// One row mapping a GIS attribute domain and item to their descriptions, with a link key and
    /// the interface type it belongs to.
    /// </summary>
    public class GisLayerAttMapInfo:ViewModelBase
    {
        /// <summary>
        /// 인터페이스타입
        /// </summary>
        private GisAttIfType _ifType;
        /// <summary>
        /// 인터페이스타입
        /// </summary>
        public GisAttIfType IfType
        {
            get { return _ifType; }
            set { SetProperty(ref _ifType, value); }
        }
        /// <summary>
        /// 도메인
        /// </summary>
        private string _domain;
        /// <summary>
        /// 도메인
        /// </summary>
        public string Domain
        {
            get { return _domain; }
            set { SetProperty(ref _domain, value); }
        }
        /// <summary>
        /// 도메인 설명
        /// </summary>
        private string _domainDesc;
        /// <summary>
        /// 도메인 설명
        /// </summary>
        public string DomainDesc
        {
            get { return _domainDesc; }
            set { SetProperty(ref _domainDesc, value); }
        }
        /// <summary>
        /// 속성
        /// </summary>
        private string _item;
        /// <summary>
        /// 속성
        /// </summary>
        public string Item
        {
            get { return _item; }
            set { SetProperty(ref _item, value); }
        }
        /// <summary>
        /// 속성 설명
        /// </summary>
        private string _itemDesc;
        /// <summary>
        /// 속성 설명
        /// </summary>
        public string ItemDesc
        {
            get { return _itemDesc; }
            set { SetProperty(ref _itemDesc, value); }
        }
        /// <summary>
        /// 링크키
        /// </summary>
        private string _refIf;
        /// <summary>
        /// 링크키
        /// </summary>
        public string RefIf
        {
            get { return _refIf; }
            set { SetProperty(ref _refIf, value); }
        }
    }
}
