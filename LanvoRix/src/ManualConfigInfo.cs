namespace LanvoRix
{
    /// <summary>
    /// Settings for a per-menu manual link.
    /// </summary>
    public class ManualConfigInfo
    {
        public ManualConfigInfo() { }

        /// <summary>
        /// 매뉴얼 타겟 메뉴
        /// </summary>
        public MenuType ManualTargetMenuType { get; set; }

        /// <summary>
        /// 매뉴얼 링크 활성 여부
        /// </summary>
        public bool IsManualLinkEnabled { get; set; }

        /// <summary>
        /// 매뉴얼 링크 URL
        /// </summary>
        public string ManualLinkUrl { get; set; }

        /// <summary>
        /// 매뉴얼 기타 설명
        /// </summary>
        public string ManualDesc { get; set; }
    }
}
