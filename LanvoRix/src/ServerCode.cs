/*
 * Gives each server site a numeric code, with a Display attribute on every member whose GroupName
 * ties related codes together. Numbered sites sit on multiples of 10 from 10 to 130 with variants
 * at +1 or +2, so code / 10 * 10 finds the base site: 52 gives 50 (고양). Codes 901 to 931 follow,
 * then ALL at 999 and a gap-free block from 10000 to 10030. default(ServerCode) is NONE (0).
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public enum ServerCode
    {
        /// <summary>
        /// NONE has GroupName 없음, which no other member uses, so grouping by GroupName never puts
        /// it with a site.
        /// </summary>
        [Display(Name = "-----", GroupName = "없음", Prompt = "", Description = "없음")]
        NONE = 0,

        /// <summary>
        /// Display Name uses parentheses, such as 인천(외부), while the member is 인천_외부, so ToString
        /// and the label differ for every variant; read labels through the attribute. A site and
        /// its variants share one GroupName, so grouping collects 10 and 11 together.
        /// </summary>
        [Display(Name = "인천", GroupName = "인천", Prompt = "", Description = "인천")]
        인천 = 10,
        [Display(Name = "인천(외부)", GroupName = "인천", Prompt = "", Description = "인천(외부)")]
        인천_외부 = 11,

        [Display(Name = "부천", GroupName = "부천", Prompt = "", Description = "부천")]
        부천 = 20,
        [Display(Name = "부천(외부)", GroupName = "부천", Prompt = "", Description = "부천(외부)")]
        부천_외부 = 21,
        /// <summary>
        /// 부천 is the only site whose +2 variant is 운영; 고양 and 구리 use +2 for DMZ (52, 62).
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
        /// 시연 has a GroupName of its own, so grouping by GroupName keeps 901 apart from the 인천
        /// codes. No member value links the two.
        /// </summary>
        [Display(Name = "시연", GroupName = "시연", Prompt = "", Description = "시연(기본 속성은 인천과 동일하게 처리)")]
        시연 = 901,

        [Display(Name = "로컬", GroupName = "로컬", Prompt = "", Description = "로컬")]
        로컬 = 902,

        /// <summary>
        /// 개발서버, 포팅서버 and 테스트서버 (920, 921, 931) all have GroupName 개발서버, so that group returns
        /// three members; 로컬 (902) stands alone.
        /// </summary>
        [Display(Name = "개발서버", GroupName = "개발서버", Prompt = "", Description = "개발서버")]
        개발서버 = 920,
        [Display(Name = "포팅서버", GroupName = "개발서버", Prompt = "", Description = "포팅서버")]
        포팅서버 = 921,
        [Display(Name = "테스트서버", GroupName = "개발서버", Prompt = "", Description = "테스트서버")]
        테스트서버 = 931,

        /// <summary>
        /// ALL = 999 sorts after every site and development code and before the 10000 block, so a
        /// test such as code &lt; 999 selects 0 to 931 and excludes ALL and every 10000-range
        /// member.
        /// </summary>
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
        /// <summary>
        /// From here the values run to 10030 without gaps, and each Display Name equals the member
        /// name, so ToString matches the label. GroupName gathers members by prefix: S_광주 covers
        /// the seven codes 10015 to 10021, and S_부산 covers the three from 10023 to 10025.
        /// </summary>
        [Display(Name = "DAEGU_CITY", GroupName = "DAEGU_CITY", Prompt = "", Description = "DAEGU_CITY")]
        DAEGU_CITY = 10000,
        [Display(Name = "KEPCO_NIS_UNKNOWN", GroupName = "KEPCO", Prompt = "", Description = "KEPCO_NIS_UNKNOWN")]
        KEPCO_NIS_UNKNOWN = 10001,
        [Display(Name = "KHW_WP", GroupName = "KHW", Prompt = "", Description = "KHW_WP")]
        KHW_WP = 10002,
        [Display(Name = "KHW_XM", GroupName = "KHW", Prompt = "", Description = "KHW_XM")]
        KHW_XM = 10003,
        [Display(Name = "KOS_DC", GroupName = "KOS", Prompt = "", Description = "KOS_DC")]
        KOS_DC = 10004,
        [Display(Name = "KOS_NEWBIZ", GroupName = "KOS", Prompt = "", Description = "KOS_NEWBIZ")]
        KOS_NEWBIZ = 10005,
        [Display(Name = "KOS_PDC", GroupName = "KOS", Prompt = "", Description = "KOS_PDC")]
        KOS_PDC = 10006,
        [Display(Name = "KOS_SDC", GroupName = "KOS", Prompt = "", Description = "KOS_SDC")]
        KOS_SDC = 10007,
        [Display(Name = "KOS_SWC", GroupName = "KOS", Prompt = "", Description = "KOS_SWC")]
        KOS_SWC = 10008,
        [Display(Name = "KOS_UDC", GroupName = "KOS", Prompt = "", Description = "KOS_UDC")]
        KOS_UDC = 10009,
        [Display(Name = "KOS_WC", GroupName = "KOS", Prompt = "", Description = "KOS_WC")]
        KOS_WC = 10010,
        [Display(Name = "KOS_YDC", GroupName = "KOS", Prompt = "", Description = "KOS_YDC")]
        KOS_YDC = 10011,
        [Display(Name = "KOS_YGC", GroupName = "KOS", Prompt = "", Description = "KOS_YGC")]
        KOS_YGC = 10012,
        [Display(Name = "SEOUL_CITY", GroupName = "SEOUL_CITY", Prompt = "", Description = "SEOUL_CITY")]
        SEOUL_CITY = 10013,
        [Display(Name = "S_경남통합", GroupName = "S_경남통합", Prompt = "", Description = "S_경남통합")]
        S_경남통합 = 10014,
        [Display(Name = "S_광주5개구", GroupName = "S_광주", Prompt = "", Description = "S_광주5개구")]
        S_광주5개구 = 10015,
        [Display(Name = "S_광주광산구", GroupName = "S_광주", Prompt = "", Description = "S_광주광산구")]
        S_광주광산구 = 10016,
        [Display(Name = "S_광주광역시", GroupName = "S_광주", Prompt = "", Description = "S_광주광역시")]
        S_광주광역시 = 10017,
        [Display(Name = "S_광주남구", GroupName = "S_광주", Prompt = "", Description = "S_광주남구")]
        S_광주남구 = 10018,
        [Display(Name = "S_광주동구", GroupName = "S_광주", Prompt = "", Description = "S_광주동구")]
        S_광주동구 = 10019,
        [Display(Name = "S_광주북구", GroupName = "S_광주", Prompt = "", Description = "S_광주북구")]
        S_광주북구 = 10020,
        [Display(Name = "S_광주서구", GroupName = "S_광주", Prompt = "", Description = "S_광주서구")]
        S_광주서구 = 10021,
        [Display(Name = "S_밀양시", GroupName = "S_밀양시", Prompt = "", Description = "S_밀양시")]
        S_밀양시 = 10022,
        [Display(Name = "S_부산광역시", GroupName = "S_부산", Prompt = "", Description = "S_부산광역시")]
        S_부산광역시 = 10023,
        [Display(Name = "S_부산동구", GroupName = "S_부산", Prompt = "", Description = "S_부산동구")]
        S_부산동구 = 10024,
        [Display(Name = "S_부산서구", GroupName = "S_부산", Prompt = "", Description = "S_부산서구")]
        S_부산서구 = 10025,
        [Display(Name = "Syvevo", GroupName = "Syvevo", Prompt = "", Description = "Syvevo")]
        Syvevo = 10026,
        [Display(Name = "TELRATRO", GroupName = "TELRATRO", Prompt = "", Description = "TELRATRO")]
        TELRATRO = 10027,
        [Display(Name = "TELRATRO_DEV", GroupName = "TELRATRO", Prompt = "", Description = "TELRATRO_DEV")]
        TELRATRO_DEV = 10028,
        [Display(Name = "ULSAN_CITY", GroupName = "ULSAN_CITY", Prompt = "", Description = "ULSAN_CITY")]
        ULSAN_CITY = 10029,
        [Display(Name = "Zenvovia", GroupName = "Zenvovia", Prompt = "", Description = "Zenvovia")]
        Zenvovia = 10030,
    }
}
