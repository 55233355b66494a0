/*
 * Declares a flat list of screen identifiers, each except the first two tagged with a
 * DataAnnotations Display attribute. Name holds the label, GroupName the section it belongs to,
 * Prompt a slash-separated kind code and Description a path-like text. Most members sit in blocks
 * that open with a member whose Prompt starts with GROUP_MENU, followed by that section's entries.
 * The labels and codes are reachable only by reflecting over these attributes, since the enum
 * values themselves carry only their implicit numbers. Member order therefore fixes those numbers
 * and the order of a plain value enumeration.
 */
using System.Security.Cryptography;

namespace NorveVio
{
    /// <summary>
    /// Members take implicit values from zero in declaration order: ALL is 0, MAIN is 1, 사업관리 is 2,
    /// 사업추진종합정보 is 3 and 설치관리 is 14. Inserting, removing or moving a member renumbers everything
    /// after it, so any stored or transmitted integer form would then name a different screen,
    /// while the text from ToString stays the same. Adding members after 원격단말기검색결과 leaves all
    /// existing numbers unchanged. Enum.Parse and ToString round-trip the Korean identifiers with
    /// their exact spelling, underscores included.
    /// </summary>
    public enum DataGridColumnFilterTarget
    {
        /// <summary>
        /// ALL and MAIN are the only members without a Display attribute, so a DisplayAttribute
        /// lookup on them finds none and every property read through it needs a null check. A
        /// label, group or Prompt code for these two has to come from somewhere other than this
        /// enum.
        /// </summary>
        ALL,
        MAIN,

        /// <summary>
        /// Every Prompt except the two 공용화면 ones has three segments split by '/'. The first is a
        /// kind code: GROUP_MENU here, and TOTAL_MENU, NO_TOTAL_MENU, MENU or NO_MENU elsewhere.
        /// The second is either 고객사 or ALL, and the third is ALL in every entry. For example,
        /// "GROUP_MENU/고객사/ALL" splits into kind GROUP_MENU and second segment 고객사. Seven members
        /// use GROUP_MENU, and each one's GroupName equals its own identifier, so entries match a
        /// header by GroupName against that identifier, not against its Name, which may contain a
        /// space, as in "단말기 자산관리".
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사업관리", GroupName = "사업관리", Prompt = "GROUP_MENU/고객사/ALL", Description = "사업관리그룹")]
        사업관리,

        /// <summary>
        /// TOTAL_MENU appears on six members and NO_TOTAL_MENU on two. 사업관리 is the only section
        /// with two TOTAL_MENU entries, this one and 사업관리종합정보. Descriptions in this section start
        /// with "사업관리/", while most other sections write the group with "그룹", as in "설치관리그룹/", and
        /// 공용화면 uses neither form. GroupName cannot be derived from Description by one fixed rule.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사업추진 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업추진종합정보")]
        사업추진종합정보,

        [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보")]
        사업관리종합정보,

         /// <summary>
         /// The four 사업관리종합정보_ members extend their parent's identifier with an underscore suffix
         /// and are all NO_MENU, while the parent is TOTAL_MENU. Underscore suffixes often mark
         /// sub-screens but not always: some, such as AS요청게시판_접수 further down, have no member whose
         /// identifier is the bare prefix. Every member of the 사업관리 section, header included, has
         /// 고객사 as its second Prompt segment.
         /// </summary>
         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 종합정보 사업", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/사업구분")]
         사업관리종합정보_사업구분,

         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 종합정보 업체", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/업체구분")]
         사업관리종합정보_업체구분,

        
         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 종합정보 통신타입", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/통신타입구분")]
         사업관리종합정보_통신타입구분,

         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리종합정보 프로토콜", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/프로토콜구분")]
         사업관리종합정보_프로토콜구분,

        /// <summary>
        /// Unlike the summaries above, this board and both of its underscore sub-screens are
        /// NO_MENU. 사업정보등록관리 below is the only MENU member of the 사업관리 section.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 업무게시판", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판")]
        사업관리업무게시판,

         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 업무게시판 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판상세보기")]
         사업관리업무게시판_상세보기,

         [System.ComponentModel.DataAnnotations.Display(Name = "사업관리 업무게시판 추가수정", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판추가수정")]
         사업관리업무게시판_추가수정,

        /// <summary>
        /// This Description holds "(등록/수정)" inside the path, so splitting Description on '/' cuts
        /// that parenthesis in two. Several later Descriptions and Names do the same, for example
        /// the Name "일/시단위 통합조회". Only Prompt splits on '/' into a fixed number of parts.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사업정보 등록관리", GroupName = "사업관리", Prompt = "MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(등록/수정)")]
        사업정보등록관리,

         [System.ComponentModel.DataAnnotations.Display(Name = "사업정보 등록관리 - 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(상세보기)")]
        사업정보등록관리_상세보기,

        /// <summary>
        /// The 설치관리 header has ALL as its second segment, unlike 사업관리 above. The second segment is
        /// set per member and is not inherited from the header, as the mixed 고객사 and ALL values in
        /// this section show.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "설치관리", GroupName = "설치관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "설치관리그룹")]
        설치관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "설치현황 종합정보", GroupName = "설치관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "설치관리그룹/설치현황종합정보")]
        설치현황종합정보,

        /// <summary>
        /// 설치현황상세내역 is ALL, while its neighbours 설치현황종합정보 and 작업진행트렌드 are 고객사. Code filtering on
        /// the second segment treats them differently even though all three share GroupName 설치관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "설치현황 상세내역", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치현황상세내역")]
        설치현황상세내역,

        [System.ComponentModel.DataAnnotations.Display(Name = "작업진행 트렌드", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/작업진행현황트렌드")]
        작업진행트렌드,

        /// <summary>
        /// The 신규등록 and 등록취소 variants are both MENU with distinct Names. The two 재확인 members near
        /// the end of this section share the same prefix but are NO_MENU. No member is named
        /// 사업별수용가등록관리 on its own.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사업별 수용가 등록관리", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-신규등록,")]
        사업별수용가등록관리_신규등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "사업별 수용가 등록관리(등록취소)", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-등록취소,")]
        사업별수용가등록관리_등록취소,

        [System.ComponentModel.DataAnnotations.Display(Name = "설치완료 정보관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치완료정보관리")]
        설치완료정보관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 교체목록 업로드이력", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/단말기교체목록업로드이력")]
        단말기교체목록업로드이력,



        [System.ComponentModel.DataAnnotations.Display(Name = "사업별 준공관리", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별준공관리")]
        사업별준공관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "기간별 사진저장", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/준공사진저장(기간별)")]
        준공사진저장_기간별,

        [System.ComponentModel.DataAnnotations.Display(Name = "준공현황 보고서", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/준공현황보고서(출력)")]
        준공현황보고서,

        [System.ComponentModel.DataAnnotations.Display(Name = "작업진행 GIS상황판", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/단말기작업진행GIS상황판")]
        단말기작업진행GIS상황판,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 작업자별 등록관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별등록관리")]
        원격단말기작업자별등록관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 작업자간 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리")]
        원격단말기작업자간대상관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 작업자간 대상관리(작업자간대상관리)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자간대상관리)")]
        원격단말기작업자간대상관리_작업자간대상관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 작업자간 대상관리(작업자대상초기화)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자대상초기화)")]
        원격단말기작업자간대상관리_작업자대상초기화,


        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 작업자별 작업현황 조회", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별작업현황조회")]
        원격단말기작업자별작업현황조회,

        [System.ComponentModel.DataAnnotations.Display(Name = "설치완료 수량 트렌드", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치완료 수량 트렌드")]
        설치완료수량트렌드,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 통신해지 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/원격단말기 통신해지 대상관리")]
        원격단말기통신해지대상관리,


        /// <summary>
        /// These four 설치관리_설치변경요청관리_ members all share the Name "설치변경 요청관리", and only the first is
        /// MENU. Name is therefore not a unique key: a lookup by Name returns four candidates, and
        /// only the identifier or Description tells them apart. The same repetition occurs with
        /// 이상사용량감지예외등록, the 계량기 작업등록 entries and the 계량기 설치변경 entries.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "설치변경 요청관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(설치이전)")]
        설치관리_설치변경요청관리_설치이전,
        [System.ComponentModel.DataAnnotations.Display(Name = "설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(설치맞교환)")]
        설치관리_설치변경요청관리_설치맞교환,
        [System.ComponentModel.DataAnnotations.Display(Name = "설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경 요청관리(설치취소")]
        설치관리_설치변경요청관리_설치취소,

        [System.ComponentModel.DataAnnotations.Display(Name = "설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록)")]
        설치관리_설치변경요청관리_교체목록일괄등록,
        /// <summary>
        /// This upload-history entry, 거절사유등록 and the two 재확인 members below carry their own Names
        /// and 고객사 as second segment, while the four entries above are ALL.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력)", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력: 단말기)")]
        설치관리_설치변경요청관리_교체목록일괄등록_업로드이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "거절사유등록", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리_설치변경요청관리_거절사유등록")]
        설치관리_설치변경요청관리_거절사유등록,
        [System.ComponentModel.DataAnnotations.Display(Name = "사업별수용가등록관리_등록대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록대상재확인")]
        사업별수용가등록관리_등록대상재확인,
        [System.ComponentModel.DataAnnotations.Display(Name = "사업별수용가등록관리_등록해지대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록해지대상재확인")]
        사업별수용가등록관리_등록해지대상재확인,



        /// <summary>
        /// The 검침관리 section runs from here to 구역사용량조회_과금, and every member in that range has
        /// GroupName 검침관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "검침관리", GroupName = "검침관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "검침관리그룹")]
        검침관리,

        /// <summary>
        /// 검침관리종합정보 is NO_TOTAL_MENU, while the seven 검침관리종합정보_ members after it are MENU, so here
        /// the MENU kind sits on the sub-screens rather than on the summary member. 유지관리종합정보
        /// repeats this arrangement.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "검침관리종합정보", GroupName = "검침관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(사용안함:탭별 서브 메뉴 사용)")]
        검침관리종합정보,

        /// <summary>
        /// Identifiers cannot contain '/', so the slash in this Name shows up as an underscore in
        /// 검침관리종합정보_일_시단위통합조회. Splitting identifiers on '_' does not recover the Name's parts
        /// either.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "일/시단위 통합조회", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일/시단위 통합조회)")]
        검침관리종합정보_일_시단위통합조회,

        [System.ComponentModel.DataAnnotations.Display(Name = "일단위 이력조회", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일단위 이력조회)")]
        검침관리종합정보_일단위이력조회,

        [System.ComponentModel.DataAnnotations.Display(Name = "시단위 이력조회", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(시단위 이력조회)")]
        검침관리종합정보_시단위이력조회,

        [System.ComponentModel.DataAnnotations.Display(Name = "실시간 검침조회", GroupName = "검침관리", Prompt = "MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(실시간 검침조회)")]
        검침관리종합정보_실시간검침조회,

        [System.ComponentModel.DataAnnotations.Display(Name = "기간별 사용량비교", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(기간별사용량비교)")]
        검침관리종합정보_기간별사용량비교,

        [System.ComponentModel.DataAnnotations.Display(Name = "월과금 사용량분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(월과금사용량분석)")]
        검침관리종합정보_월과금사용량분석,

        /// <summary>
        /// This Name contains two '/' characters, so splitting it on '/' gives three pieces, "경보",
        /// "이상" and "알람 분석현황", none of which is a path segment.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "경보/이상/알람 분석현황", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(경보/이상/알람 분석현황)")]
        검침관리종합정보_경보이상알람분석현황,

        [System.ComponentModel.DataAnnotations.Display(Name = "월과금 사용량 연계이력", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/월과금사용량연계이력")]
        월과금사용량연계이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "수기검침 내역관리", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역관리")]
        수기검침내역관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "수기검침 내역등록", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역등록")]
        수기검침내역등록,

        /// <summary>
        /// The notification entry is MENU, and its two underscore sub-screens, 대상관리 and 전송이력, are
        /// NO_MENU. The sub-screens' Names drop the spaces that the parent's Name keeps.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "검침값 SNS 알림관리", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/검침값 SNS 알림관리")]
        검침값SNS알림관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "검침값SNS알림관리 대상관리", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/검침값SNS알림관리 알림설정 및 대상등록")]
        검침값SNS알림관리_대상관리,
        [System.ComponentModel.DataAnnotations.Display(Name = "검침값SNS알림관리 전송이력", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/검침값SNS알림관리 전송이력")]
        검침값SNS알림관리_전송이력,


        [System.ComponentModel.DataAnnotations.Display(Name = "유수율 연계분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/유수율_연계분석")]
        유수율연계분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "GIS 분포분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/GIS분포분석")]
        GIS분포분석,

         /// <summary>
         /// The three 구역사용량조회 members differ only by their 일, 시 and 과금 suffixes. All are NO_MENU
         /// with 고객사, and no bare 구역사용량조회 member exists.
         /// </summary>
         [System.ComponentModel.DataAnnotations.Display(Name = "구역사용량조회(일)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(일)")]
         구역사용량조회_일,

         [System.ComponentModel.DataAnnotations.Display(Name = "구역사용량조회(시)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(시)")]
         구역사용량조회_시,

         [System.ComponentModel.DataAnnotations.Display(Name = "구역사용량조회(과금)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(과금)")]
         구역사용량조회_과금,

        /// <summary>
        /// The 유지관리 section runs from here to AS업체_유지관리이력_계량기. Its header and summary both use ALL
        /// as second segment.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "유지관리", GroupName = "유지관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "유지관리그룹")]
        유지관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "유지관리 종합정보", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보")]
        유지관리종합정보,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격대상 변동현황 게시판", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(원격대상 변동현황게시판)")]
        유지관리종합정보_원격대상변동현황게시판,

        [System.ComponentModel.DataAnnotations.Display(Name = "수용가 메모관리 게시판", GroupName = "유지관리", Prompt = "MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(수용가 메모관리게시판)")]
        유지관리종합정보_수용가메모관리게시판,

        [System.ComponentModel.DataAnnotations.Display(Name = "유지관리 게시판", GroupName = "유지관리", Prompt = "MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(유지관리 게시판)")]
        유지관리종합정보_유지관리게시판,


        [System.ComponentModel.DataAnnotations.Display(Name = "AS요청 게시판", GroupName = "유지관리", Prompt = "MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS요청 게시판)")]
        유지관리종합정보_AS요청게시판,

        [System.ComponentModel.DataAnnotations.Display(Name = "업무관리 게시판", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(업무관리 게시판)")]
        유지관리종합정보_업무관리게시판,

        [System.ComponentModel.DataAnnotations.Display(Name = "민원관리 게시판", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(민원관리 게시판)")]
        유지관리종합정보_민원관리게시판,


        /// <summary>
        /// 수용가별종합정보 and its eight suffixed members are all NO_MENU, so none of this block has the
        /// MENU kind. All of them are ALL except 수용가별종합정보_월과금연계이력, which is 고객사, as is the separate
        /// 월과금사용량연계이력 entry in 검침관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "수용가별종합정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보")]
        수용가별종합정보,

        [System.ComponentModel.DataAnnotations.Display(Name = "수용가정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(수용가정보)")]
        수용가별종합정보_수용가정보,

        [System.ComponentModel.DataAnnotations.Display(Name = "단말기정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(단말기정보)")]
        수용가별종합정보_단말기정보,

        [System.ComponentModel.DataAnnotations.Display(Name = "검침이력(일)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_일)")]
        수용가별종합정보_검침이력_일,

        [System.ComponentModel.DataAnnotations.Display(Name = "검침이력(시)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_시)")]
        수용가별종합정보_검침이력_시,

        [System.ComponentModel.DataAnnotations.Display(Name = "월과금연계이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별종합정보(월과금연계이력)")]
        수용가별종합정보_월과금연계이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "경보/이상/알람", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(경보_이상_알람)")]
        수용가별종합정보_경보_이상_알람,

        [System.ComponentModel.DataAnnotations.Display(Name = "AS요청현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(AS요청현황)")]
        수용가별종합정보_AS요청현황,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(통신현황)")]
        수용가별종합정보_통신현황,

        [System.ComponentModel.DataAnnotations.Display(Name = "수용가별유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별유지관리이력")]
        수용가별유지관리이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "사용량/지침 이상 감지기준 설정관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지기준 설정관리")]
        이상사용량감지기준설정관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "사용량/지침 이상 감지 예외관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외관리")]
        이상사용량감지예외관리,

        /// <summary>
        /// Three members share the Name "사용량/지침 이상 감지 예외등록". The two suffixed ones carry only a
        /// short Description with no group path, such as "수용가별 설정". Code that takes the section
        /// from the first '/' segment of Description gets that whole text instead of 유지관리그룹, while
        /// GroupName still says 유지관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외등록")]
        이상사용량감지예외등록,
        [System.ComponentModel.DataAnnotations.Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "수용가별 설정")]
        이상사용량감지예외등록_수용가별,
        [System.ComponentModel.DataAnnotations.Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "업종/구경별 설정")]
        이상사용량감지예외등록_업종_구경별,
      

        [System.ComponentModel.DataAnnotations.Display(Name = "경보감지 제외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 제외등록")]
        경보감지_제외등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "경보감지 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 대상관리")]
        경보감지_대상관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "유지관리게시판 - 상세보기", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리게시판 - 상세보기 - 사용안함")]
        유지관리게시판_상세보기,

        


        /// <summary>
        /// The AS요청게시판_ sub-screens have no member with the bare prefix, and neither do the
        /// 업무관리게시판_, 수용가메모게시판_ and 민원관리게시판_ ones below. The similarly named boards are the
        /// 유지관리종합정보_ members above, such as 유지관리종합정보_AS요청게시판, so trimming the suffix from a
        /// sub-screen does not yield a member identifier.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "AS요청게시판(접수)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(접수)")]
        AS요청게시판_접수,

        [System.ComponentModel.DataAnnotations.Display(Name = "AS요청게시판(결과등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(결과등록)")]
        AS요청게시판_결과등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "AS요청게시판(상세)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(상세)")]
        AS요청게시판_상세,


       [System.ComponentModel.DataAnnotations.Display(Name = "AS요청게시판(이력등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(이력등록)")]
        AS요청게시판_이력등록,


        /// <summary>
        /// Second segments differ by board. The AS요청게시판_ and 수용가메모게시판_ entries are ALL, and the
        /// 업무관리게시판_ and 민원관리게시판_ entries are 고객사, the same values their similarly named 유지관리종합정보_
        /// boards carry.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "업무관리게시판(문의/요청등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(문의/요청등록)")]
        업무관리게시판_문의_요청등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "업무관리게시판(처리등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(처리등록)")]
        업무관리게시판_처리등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "업무관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(상세보기)")]
        업무관리게시판_상세보기,

        [System.ComponentModel.DataAnnotations.Display(Name = "수용가메모게시판(등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(등록)")]
        수용가메모게시판_등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "수용가메모게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(상세보기)")]
        수용가메모게시판_상세보기,


        [System.ComponentModel.DataAnnotations.Display(Name = "민원관리게시판(민원처리)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(민원처리)")]
        민원관리게시판_민원처리,

        [System.ComponentModel.DataAnnotations.Display(Name = "민원관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(상세보기)")]
        민원관리게시판_상세보기,




        [System.ComponentModel.DataAnnotations.Display(Name = "수용가 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가 변동이력")]
        수용가_변동이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/원격단말기 변동이력")]
        원격단말기_변동이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "작업사진 촬영예시", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/작업사진촬영예시")]
        유지관리_작업사진촬영예시,
        
        /// <summary>
        /// Of the six AS업체_ members, only AS업체_대상관리_단말기 is MENU. The 계량기 counterparts mirror the
        /// 단말기 ones in identifier and Name but are all NO_MENU, and all six are 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 AS업체 대상관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리")]
        AS업체_대상관리_단말기,

        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_단말기_등록수정,
        
        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 유지관리이력")]
        AS업체_유지관리이력_단말기,
        
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 AS업체 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리")]
        AS업체_대상관리_계량기,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_계량기_등록수정,
        
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 유지관리이력")]
        AS업체_유지관리이력_계량기,



        /// <summary>
        /// The 통신관리 section runs to 통신원본검증유틸. Its header is ALL and its TOTAL_MENU summary is 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "통신관리", GroupName = "통신관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "통신관리그룹")]
        통신관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신관리 종합정보", GroupName = "통신관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "통신관리그룹/통신관리종합정보")]
        통신관리종합정보,


        



        /// <summary>
        /// 통신현황분석 is NO_MENU, while its _일 and _시 members are MENU. The _표보기 variants add a further
        /// suffix after the period part, so 통신현황분석_일_표보기 pairs with 통신현황분석_일. By contrast, the
        /// period analysis below has a single table view, 통신현황기간별분석_표보기, with no period part.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석")]
        통신현황분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 분석(일)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(일)")]
        통신현황분석_일,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 분석(시)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(시)")]
        통신현황분석_시,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황분석 표보기(일)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(일)")]
        통신현황분석_일_표보기,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황분석 표보기(시)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(시)")]
        통신현황분석_시_표보기,



        /// <summary>
        /// 통신시험 and its two sub-screens are all NO_MENU with ALL, so nothing in this test block has
        /// the MENU kind.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "통신시험", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험")]
        통신시험,


        [System.ComponentModel.DataAnnotations.Display(Name = "통신시험(지정기기 서버수신 데이터검증)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 서버수신 데이터검증)")]
        통신시험_지정기기서버수신데이터검증,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신시험(지정기기 수신로그 조회)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 수신로그 조회)")]
        통신시험_지정기기수신로그조회,

        /// <summary>
        /// 통신현황기간별분석 is MENU with 고객사. Its four suffixed members, three breakdowns and one table
        /// view, are NO_MENU with 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 기간별분석", GroupName = "통신관리", Prompt = "MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석")]
        통신현황기간별분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 기간별분석(통신타입별)", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(통신타입별)")]
        통신현황기간별분석_통신타입별,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 기간별분석(단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(단말기업체(제조사별))")]
        통신현황기간별분석_단말기업체제조사별,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 기간별분석(사업/단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(사업/단말기업체(제조사별))")]
        통신현황기간별분석_사업_단말기업체제조사별,


        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 기간별분석-표보기", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(표보기)")]
        통신현황기간별분석_표보기,


        [System.ComponentModel.DataAnnotations.Display(Name = "통신현황 수용가별 분석", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황수용가별현황분석")]
        통신현황수용가별현황분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신원본 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본분석")]
        통신원본분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신원본 검증유틸", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본검증유틸")]
        통신원본검증유틸,



        /// <summary>
        /// The 단말기자산관리 section starts here, but not every member declared after it belongs to it:
        /// the four 대상재확인 entries further down carry GroupName 설치관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 자산관리", GroupName = "단말기자산관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "단말기자산관리그룹")]
        단말기자산관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 종합정보", GroupName = "단말기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기종합정보")]
        원격단말기종합정보,


        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 자산관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기자산관리")]
        원격단말기자산관리,

        
        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 해지관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기해지관리")]
        원격단말기해지관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 자산통계", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기자산통계")]
        원격단말기자산통계,


        [System.ComponentModel.DataAnnotations.Display(Name = "현장회수 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/현장회수대상분석")]
        현장회수대상분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "폐기처리 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리대상분석")]
        폐기처리대상분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신해지 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지대상분석")]
        통신해지대상분석,



        /// <summary>
        /// 통신비트렌드분석 is MENU, and its three breakdown sub-screens are NO_MENU, all with 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "통신비 트랜드 분석", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석")]
        통신비트렌드분석,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신비 트랜드 분석(통신타입별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(통신타입별)")]
        통신비트렌드분석_통신타입별,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신비 트랜드 분석(단기품목별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(단기품목별)")]
        통신비트렌드분석_단기품목별,

        [System.ComponentModel.DataAnnotations.Display(Name = "통신비 트랜드 분석(기기상태별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(기기상태별)")]
        통신비트렌드분석_기기상태별,


        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 등록관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기등록관리")]
        원격단말기등록관리,



        [System.ComponentModel.DataAnnotations.Display(Name = "통신비 단가관리", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비단가관리")]
        통신비단가관리,


        /// <summary>
        /// These four 대상재확인 members are declared inside the 단말기자산관리 block, and their Descriptions
        /// start with 단말기자산관리그룹, yet GroupName says 설치관리. Grouping by GroupName places them under
        /// 설치관리, while grouping by Description or declaration order places them here. Changing
        /// either value moves them only for code that reads that value. Their second segments also
        /// differ: 자산취소_등록취소_대상재확인 is ALL and the other three are 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "설치취소(회수) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/설치취소_회수_대상재확인")]
        설치취소_회수_대상재확인,

        [System.ComponentModel.DataAnnotations.Display(Name = "자산취소(등록취소) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/자산취소_등록취소_대상재확인")]
        자산취소_등록취소_대상재확인,

        [System.ComponentModel.DataAnnotations.Display(Name = " 폐기처리(불용) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_불용_대상재확인")]
        폐기처리_불용_대상재확인,

        [System.ComponentModel.DataAnnotations.Display(Name = " 폐기처리(분실) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_분실_대상재확인")]
        폐기처리_분실_대상재확인,

        [System.ComponentModel.DataAnnotations.Display(Name = "신규원격단말기등록및검증", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/신규원격단말기등록및검증")]
        신규원격단말기등록및검증,


        /// <summary>
        /// 관리필요단말기현황 is MENU with ALL, and its five underscore sub-screens are NO_MENU. Only the
        /// 설치취소_회수 and 재전송_과다 sub-screens share the parent's ALL; the other three are 고객사.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "관리필요 단말기현황", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황")]
        관리필요단말기현황,

        [System.ComponentModel.DataAnnotations.Display(Name = "설치취소/회수 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_설치취소_회수_단말관리")]
        관리필요단말기현황_설치취소_회수_단말관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "폐기처리/통신해지 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_폐기처리_통신해지_단말관리")]
        관리필요단말기현황_폐기처리_통신해지_단말관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "재약정필요 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재약정필요_단말관리")]
        관리필요단말기현황_재약정필요_단말관리,
        
        [System.ComponentModel.DataAnnotations.Display(Name = "확인불가/서버수신 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_확인불가_서버수신_단말관리")]
        관리필요단말기현황_확인불가_서버수신_단말관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "재전송 과다 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재전송_과다_단말관리")]
        관리필요단말기현황_재전송_과다_단말관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "통신해지 목록 출력이력", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지_목록_출력이력")]
        통신해지_목록_출력이력,


        [System.ComponentModel.DataAnnotations.Display(Name = "단말기 회수등록", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기_회수등록")]
        단말기_회수등록,

        [System.ComponentModel.DataAnnotations.Display(Name = "해지신청 출력방식 재확인", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/해지신청_출력방식_재확인")]
        해지신청_출력방식_재확인,



        /// <summary>
        /// Every member with GroupName 계량기자산관리 has 고객사 as second segment except 계량기수용가연결관리, which
        /// is ALL. This header is one of only two GROUP_MENU entries with 고객사, the other being
        /// 사업관리.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 자산관리", GroupName = "계량기자산관리", Prompt = "GROUP_MENU/고객사/ALL", Description = "계량기자산관리그룹")]
        계량기자산관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업 종합정보", GroupName = "계량기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기종합정보")]
        계량기종합정보,

        /// <summary>
        /// 계량기사업등록관리 shares the Name "계량기 작업등록 관리" with 계량기작업등록관리 and 계량기작업등록관리_신규등록 below. The
        /// three are told apart only by identifier and Description, and two of them are MENU.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리")]
        계량기사업등록관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 사업등록관리_상세보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리_상세보기")]
        계량기사업등록관리_상세보기,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 자산통계", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기자산통계")]
        계량기자산통계,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 등록/반출 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기등록반출관리")]
        계량기등록반출관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리")]
        계량기작업등록관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_신규등록")]
        계량기작업등록관리_신규등록,

       
        [System.ComponentModel.DataAnnotations.Display(Name = "사업별 작업등록 관리(작업취소관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_작업취소관리")]
        계량기작업등록관리_작업취소관리,


        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업등록 재확인", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록재확인")]
        계량기작업등록재확인,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업결과 이력", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업결과이력")]
        계량기작업결과이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자 등록관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록관리")]
        계량기작업자등록관리,

        
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자 등록현황", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록현황")]
        계량기작업자등록현황,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업진행 GIS상황판", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행GIS상황판")]
        계량기작업진행GIS상황판,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업진행 트랜드", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행트랜드")]
        계량기작업진행트랜드,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업 동파이력", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업동파이력")]
        계량기작업동파이력,


        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자간 대상관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리")]
        계량기작업자간대상관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자간 대상관리(작업자간대상관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자간대상관리)")]
        계량기작업자간대상관리_작업자간대상관리,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자간 대상관리(작업자대상초기화)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자대상초기화)")]
        계량기작업자간대상관리_작업자대상초기화,


        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 작업자별 작업현황 조회", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자별작업현황조회")]
        계량기작업자별작업현황조회,



        /// <summary>
        /// These five 계량기_설치변경요청관리_ members mirror the 설치관리_설치변경요청관리_ set without its 설치맞교환 entry.
        /// Like that set, they carry GroupName 설치관리, while their Descriptions begin with 계량기자산관리그룹.
        /// The first three share the Name "계량기 설치변경 요청관리", and only the first is MENU.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 설치변경 요청관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(설치이전)")]
        계량기_설치변경요청관리_설치이전,
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경 요청관리(설치취소")]
        계량기_설치변경요청관리_설치취소,
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(교체목록 일괄등록)")]
        계량기_설치변경요청관리_교체목록일괄등록,
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력)", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력: 단말기)")]
        계량기_설치변경요청관리_교체목록일괄등록_업로드이력,

        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 거절사유등록", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기 설치관리_설치변경요청관리_거절사유등록")]
        계량기_설치변경요청관리_거절사유등록,


         /// <summary>
         /// 계량기수용가연결관리 returns to GroupName 계량기자산관리 after the 설치관리 run above, so that section's
         /// members are not contiguous in declaration order.
         /// </summary>
         [System.ComponentModel.DataAnnotations.Display(Name = "계량기 수용가연결관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 수용가연결관리(임시수용가할당관리)")]
        계량기수용가연결관리,
       
        [System.ComponentModel.DataAnnotations.Display(Name = "계량기 설비작업 이력", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기설비작업이력")]
        계량기_설비작업_이력,


        /// <summary>
        /// The last two members form the 공용화면 group, which has no GROUP_MENU header. Their Prompt
        /// is empty rather than three slash-separated segments, so any code that reads the kind
        /// code or the second segment must handle these two separately.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "수용가 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/수용가검색결과 화면")]
        수용가검색결과,

        [System.ComponentModel.DataAnnotations.Display(Name = "원격단말기 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/원격단말기검색결과 화면")]
        원격단말기검색결과,
    }
}
