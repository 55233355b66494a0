using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// Each region owns a block of ten. The tens value is the base site, 1 is the external site,
    /// and 2 is the operation or DMZ site. For example, 고양 is 50, 고양_외부 is 51 and 고양_DMZ is 52. All
    /// members of a block share a GroupName, so grouping by GroupName collects a region's sites.
    /// </summary>
    public enum ServerCode
    {
        [Display(Name = "-----", GroupName = "없음", Prompt = "", Description = "없음")]
        NONE = 0,

        [Display(Name = "인천", GroupName = "인천", Prompt = "", Description = "인천")]
        인천 = 10,
        [Display(Name = "인천(외부)", GroupName = "인천", Prompt = "", Description = "인천(외부)")]
        인천_외부 = 11,

        [Display(Name = "부천", GroupName = "부천", Prompt = "", Description = "부천")]
        부천 = 20,
        [Display(Name = "부천(외부)", GroupName = "부천", Prompt = "", Description = "부천(외부)")]
        부천_외부 = 21,
        /// <summary>
        /// The units value 2 means operation here but DMZ for 고양 and 구리, so it cannot be read as
        /// one fixed kind of site.
        /// </summary>
        [Display(Name = "부천(운영)", GroupName = "부천", Prompt = "", Description = "부천(운영)")]
        부천_운영 = 22,

        [Display(Name = "강릉", GroupName = "강릉", Prompt = "", Description = "강릉")]
        강릉 = 30,
        [Display(Name = "강릉(외부)", GroupName = "강릉", Prompt = "", Description = "강릉(외부)")]
        강릉_외부 = 31,

        [Display(Name = "담양", GroupName = "담양", Prompt = "", Description = "담양")]
        담양 = 40,
        [Display(Name = "담양(외부)", GroupName = "담양", Prompt = "", Description = "담양(외부)")]
        담양_외부 = 41,

        [Display(Name = "고양", GroupName = "고양", Prompt = "", Description = "고양")]
        고양 = 50,
        [Display(Name = "고양(외부)", GroupName = "고양", Prompt = "", Description = "고양(외부)")]
        고양_외부 = 51,
        [Display(Name = "고양(DMZ)", GroupName = "고양", Prompt = "", Description = "고양(DMZ)")]
        고양_DMZ = 52,

        [Display(Name = "구리", GroupName = "구리", Prompt = "", Description = "구리")]
        구리 = 60,
        [Display(Name = "구리(외부)", GroupName = "구리", Prompt = "", Description = "구리(외부)")]
        구리_외부 = 61,
        [Display(Name = "구리(DMZ)", GroupName = "구리", Prompt = "", Description = "구리(DMZ)")]
        구리_DMZ = 62,

        [Display(Name = "시흥", GroupName = "시흥", Prompt = "", Description = "시흥")]
        시흥 = 70,
        [Display(Name = "시흥(외부)", GroupName = "시흥", Prompt = "", Description = "시흥(외부)")]
        시흥_외부 = 71,

        [Display(Name = "아산", GroupName = "아산", Prompt = "", Description = "아산")]
        아산 = 80,
        [Display(Name = "아산(외부)", GroupName = "아산", Prompt = "", Description = "아산(외부)")]
        아산_외부 = 81,

        [Display(Name = "이천", GroupName = "이천", Prompt = "", Description = "이천")]
        이천 = 90,
        [Display(Name = "이천(외부)", GroupName = "이천", Prompt = "", Description = "이천(외부)")]
        이천_외부 = 91,

        [Display(Name = "군포", GroupName = "군포", Prompt = "", Description = "군포")]
        군포 = 100,
        [Display(Name = "군포(외부)", GroupName = "군포", Prompt = "", Description = "군포(외부)")]
        군포_외부 = 101,

        [Display(Name = "군산", GroupName = "군산", Prompt = "", Description = "군산")]
        군산 = 110,
        [Display(Name = "군산(외부)", GroupName = "군산", Prompt = "", Description = "군산(외부)")]
        군산_외부 = 111,

        [Display(Name = "충주", GroupName = "충주", Prompt = "", Description = "충주")]
        충주 = 120,
        [Display(Name = "충주(외부)", GroupName = "충주", Prompt = "", Description = "충주(외부)")]
        충주_외부 = 121,

        [Display(Name = "안성", GroupName = "안성", Prompt = "", Description = "안성")]
        안성 = 130,
        [Display(Name = "안성(외부)", GroupName = "안성", Prompt = "", Description = "안성(외부)")]
        안성_외부 = 131,

        /// <summary>
        /// The 900 range holds non-regional sites. Its Description says 시연 takes the same base
        /// properties as 인천.
        /// </summary>
        [Display(Name = "시연", GroupName = "시연", Prompt = "", Description = "시연(기본 속성은 인천과 동일하게 처리)")]
        시연 = 901,

        [Display(Name = "로컬", GroupName = "로컬", Prompt = "", Description = "로컬")]
        로컬 = 902,

        /// <summary>
        /// 포팅서버 and 테스트서버 share GroupName 개발서버, so they group with the development server even
        /// though their values are not in 920's block of ten.
        /// </summary>
        [Display(Name = "개발서버", GroupName = "개발서버", Prompt = "", Description = "개발서버")]
        개발서버 = 920,
        [Display(Name = "포팅서버", GroupName = "개발서버", Prompt = "", Description = "포팅서버")]
        포팅서버 = 921,
        [Display(Name = "테스트서버", GroupName = "개발서버", Prompt = "", Description = "테스트서버")]
        테스트서버 = 931,

        /// <summary>
        /// 999 is the "all" entry. It shares the sentinel value with ResultErrorCode.ALL and
        /// RmProhibitFlag.전체.
        /// </summary>
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999
    }
}
