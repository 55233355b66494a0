/*
 * Builds a lookup from menu type to a ManualConfigInfo holding a link flag and a manual link
 * string. It creates one object per labelled screen and stores it in MenuTypeManualConfigDict
 * under that object's own ManualTargetMenuType. The method returns nothing; its only effect is on
 * that member of the partial ViewModelMain class. 105 of the 110 objects use MenuType.NONE, so
 * those stores all land on one key, and the block order decides which object stays there: the last
 * one written. The other five blocks each use a distinct menu type, so one call leaves six
 * distinct keys written.
 */
using LanvoRix;
using DorleZo;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel    
    {

        /// <summary>
        /// Takes no arguments and returns nothing. MenuTypeManualConfigDict must be non-null before
        /// the call, or the first store throws. Nothing in the body reads the table, so within one
        /// call only the last object stored under each key matters. A second call builds 110 new
        /// objects and writes the same six keys again: the key set stays the same and only the
        /// instances change.
        /// </summary>
        public void CreateManualConfigInfo()
        {
            // The null start value is never read, because each block assigns a new object before
            // its store. All 110 blocks reuse this one local, so each store must stay directly
            // after its own initializer. If a store moved above the initializer, it would write
            // the previous block's object under the previous block's key.
            ManualConfigInfo manualConfigInfo = null;
            //대시보드
            //집합부하 제어
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NmM0MTA1M2EwODdmNDgyOWE1Mzc4MTg2MTc5ODEwNDA",
            };
            // The key is read back from the object just built, so every written entry keeps the
            // rule that its key equals the value's ManualTargetMenuType. Here that key is NONE.
            // This is the 1st of 105 NONE writes, and the object stored here is replaced by the
            // next block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //개별 부하 제어
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZjVjMWI2ZTQ0NWQ2NGNlMThhZmU0ZWMzZjZjMjM0YTA",
            };
            // This is the 2nd NONE write. An indexer store under a key that is already present
            // replaces the earlier value. The object from the block above therefore leaves the
            // table, and this one takes its place.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //통신 제어
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Yzc5NmIzNDE1OTljNGZmYzhkMWFkY2NkODc2YWYzMzA",
            };
            // This is the 3rd NONE write. Removing any NONE block except the last one leaves the
            // final table unchanged, because whatever it stores is replaced before the method
            // ends.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //현황관리
            //지역
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MDZiZDYwZWYzMmNjNDNlZGFiMDQ1YWRmNGJlMjI5NjY",
            };
            // This is the 4th NONE write. Heading comments without a block of their own store
            // nothing; only a block that builds an object and reaches its store line changes the
            // table.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //법정동
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTFkNWRlYTEzNjdkNGI3MWEwOWRjYTE5YmYwZDE3MTE",
            };
            // This is the 5th NONE write. NONE now holds the 5th object, and the four built before
            // it are no longer reachable through the table.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //단지
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDRlZDMxMGM5ODU4NGJhZmEwYWQzZjM3ZTM4MzlmZWI",
            };
            // This is the 6th NONE write. A block keeps its object under its key only if no later
            // block stores under the same MenuType, and 99 later blocks still use NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //동
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YjU2ZjMxZTNhMGIwNDQ4YWI2OTQ4YzYxZmYxNjk0ZWQ",
            };
            // This is the 7th NONE write. IsManualLinkEnabled is set to true in each of the 110
            // blocks, so no object built in this method carries a disabled link.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //건물
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Y2QyZDdjODdhMTYxNDZlNmE1OTFkYmUyNzIxYjIxNGU",
            };
            // This is the 8th NONE write. As with every NONE block before the last, the link
            // string set here does not reach the final table.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //상가
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MzUwZDNiMzlmMGM5NDA0MjhlNmQxNzYwNjA4NzU2YmI",
            };
            // This is the 9th NONE write. Each block builds a fresh instance with new, so no two
            // stored values share an object, and replacing one leaves the others untouched.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //세대
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OTVjYTFhM2ZlMTQxNDcxYTgwMjUzZjNlMTI1MWU3YmM",
            };
            // This is the 10th NONE write, replacing the 9th. Ten objects have now been built, but
            // only one is reachable under NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //계량기
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTJlODg5M2QwN2U3NGEyMmEwODM2YzVhZTk0MjliMDA",
            };
            // This is the 11th NONE write. The object initializer runs after the parameterless
            // constructor and assigns properties in the order written. The ManualTargetMenuType
            // read by this store is therefore the value set above, not a constructor default.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //검침 및 인프라 기기
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ODk3YjRmYzk0OTViNGY4Zjg4MjJmYzRiZDI5ZTlmNmU",
            };
            // This is the 12th NONE write. Changing this block's flag or link has no lasting
            // effect unless the block becomes the final NONE block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //신청/결과
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MmVjOWM2NjgyYWRmNDViMmJkYjg2ZTdmMTk1NDU4MDY",
            };
            // This is the 13th NONE write. After it, 13 NONE objects have been built and 12
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //관리자가 보기
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZDBiN2YyZjQzMTIyNGM5MGE4MzNkZmY5ZDg4ZmUzOWE",
            };
            // This is the 14th NONE write. Adding another NONE block anywhere before the last NONE
            // block would not change what the table ends with.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //데이터
            //개편중.AMI 데이터 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MjMwZTljM2E4NTM1NDgzY2IwZmI1YTU0OTE2Y2VjOGM",
            };
            // This is the 15th NONE write, the first under the next heading group. The heading
            // comments only group the blocks; they do not change how or where an object is stored.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //개편중.AMI 데이터 이력
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Mjg1MjI5OTA5OGY1NGU3MDkwYmM1MmQ3N2E3NDIzNTc",
            };
            // This is the 16th NONE write. It replaces the object stored by the block just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;

            //Entso-E 조회
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTAyMjYwMDNmMDQ4NDJhMWIwODkwYzNhZDk3MDQ4OTM",
            };
            // This is the 17th NONE write. If this block moved below the final NONE block, its
            // link would become the NONE key's final value instead.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Entso-E 이력
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTNiNDEyYmRjZDViNGU3NjlhZTU2NzliYzg0MmU4NzY",
            };
            // This is the 18th NONE write. The NONE value changes again, but nothing reads it
            // inside this method.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;


            //네트워크
            //개편중.GW
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/N2Q2ZGY2NDRiYWM2NGM5ZmExZjk5NTI1MGQzNGE5Yjg",
            };
            // This is the 19th NONE write. The store goes through the indexer, so a repeated key
            // causes no exception here.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //개편중.DCU
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NzEyNTFhZTE4OGNlNDM2OWIwZGQzOGVhZjgzYzAwMTA",
            };
            // This is the 20th NONE write. This object stays under NONE while the next two blocks,
            // which use other menu types, run.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //공지사항 및 이벤트
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.공지사항,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZTBiNGVjOWRiYjU0NDY0OTk3ODRmODNjYjYyNzU1NTA",
            };
            // This is the only write under MenuType.공지사항, so this object is still under that key
            // when the method returns. The NONE key is not touched by this store.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;

            //관리
            //공통코드
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.환경설정_공통코드관리,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MzhlMWYzZTQwYWRkNDE3Yzg0NDZkYTQ0YTZmNGFiYWU",
            };
            // This is the only block using MenuType.환경설정_공통코드관리, so its object is the final value
            // for that key. NONE still holds the 20th NONE object at this point.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //RELAY
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZDlkODllNjRmMTQwNDM0ZTg1NmRhOGIyNTBiZTE5YjY",
            };
            // This is the 21st NONE write. It replaces the 20th NONE object, which stayed in place
            // across the two differently keyed stores above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;   
            //시스템설정
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.환경설정,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YjMzY2NiNGQyYWZkNGRjYTk3MmM4MTc5ODZhNWU4MmM",
            };
            // This is the only write under MenuType.환경설정, so this object is final for that key.
            // With this store, three of the five non-NONE keys have been written.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //지역별 AMI 구성현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Njc2NDI2M2E5ZTNkNGFlMmJhOTI4NDNjMjUyN2ZkMGU",
            };
            // This is the 22nd NONE write. The 35 blocks from here through the one just before the
            // user-management block all use NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DCU 별 통신 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/N2M5MzI0MDBjMTYwNDZkMDg5MmExZGQyNzlmMTBlODQ",
            };
            // This is the 23rd NONE write. If this block's type changed to MenuType.환경설정, it would
            // replace the object stored above, since that key was written earlier.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Meter 별 통신 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OTUzNGRmMGFjOWZiNDE0Y2IxYzBhMDA2MWI0M2MwOWQ",
            };
            // This is the 24th NONE write. After it, 24 NONE objects have been built and 23
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //지역별 CT 이상 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTdiYjQ1MTA5NzZkNDRmMGFjMGFjZDljMTFiZWQ5MTI",
            };
            // This is the 25th NONE write. It replaces the object stored by the previous block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //집합 부하 제어 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ODRjZjk4MWJhMTA4NDRjM2FmMjRhNGI1ZTg1OWIyYjA",
            };
            // This is the 26th NONE write. If this block's type changed to MenuType.환경설정_사용자관리,
            // this object would be the one replaced, because that key is written later.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //개별 부하 제어 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MDIzMGYwYmZkZDJmNDAzMmEyOTdlMzdlOGYyYmNmZDA",
            };
            // This is the 27th NONE write. The link string is only assigned here; this method
            // neither checks nor opens it.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //통신 제어 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDQ3MDE5MWMxOTkzNDc1N2FiN2MzZGU5NDQxNjhmZGE",
            };
            // This is the 28th NONE write. It closes this heading group; the next group continues
            // on the same NONE key.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;

            //AM
            //Overview
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NWEyNWQ4NTdmY2M0NDY4MmJiZDE0NTcyMzE5YjYxYzU",
            };
            // This is the 29th NONE write. It replaces the 28th, and the group change does not
            // affect which key is written.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Session
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTQ1MDBhMWIwYTkyNDIxNzk1OTM3MzBjMDU1OGFjNDQ",
            };
            // This is the 30th NONE write. Thirty objects have now gone to NONE, with one left in
            // place.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Periodic
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YzUwNDk1ODRhYjVkNGI5ZDg2NWIyM2M5YjJjNmVkZmU",
            };
            // This is the 31st NONE write. Giving this block a MenuType value unused by the five
            // keyed blocks would add a seventh key to the table.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Daily Profile
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YWY4MWE4YWYzNzk5NGQ4YmI4OTkwNjcyMzZhNGQ4MTA",
            };
            // This is the 32nd NONE write. The next block carries the same link value and also
            // uses NONE, so it replaces this object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DailyBillingProfile
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YWY4MWE4YWYzNzk5NGQ4YmI4OTkwNjcyMzZhNGQ4MTA",
            };
            // This is the 33rd NONE write. The link repeats the one above, so the NONE value's
            // link is unchanged after this store, but the instance is new.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Maximum demand day
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NzJjYWM2ODZkNDUwNGM5ZGI1YWU5MGZlNTdhYWI5MzM",
            };
            // This is the 34th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Energy Status Register
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YWFhMmQyM2UxNmQ1NGFmOWJlNzQzMmVlYThiZTIzMTM",
            };
            // This is the 35th NONE write. After it, 35 NONE objects have been built and 34
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Current Billing
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDhhMmI5N2M1ZDdlNGRiMjg1ZWExMWRiNjEzNjg5NzA",
            };
            // This is the 36th NONE write. The previous NONE object is dropped from the table
            // here.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Tou Billing
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OTdmYTBjYTg3YWU0NDdiYzhiZjYzZDYyY2ViYzdkNzg",
            };
            // This is the 37th NONE write. Its flag and link last only until the next store.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Instantaneous
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZmQ4MThlNTVjYjExNDgzMDg4MjYyZTBhYjg0MjZmNWY",
            };
            // This is the 38th NONE write. The NONE key holds the 38th object after this line.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MomentaryVoltageDip
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MTU5ZmJkZDg2OTI2NDFkOGEzYWYzM2IzODFkODI0MWM",
            };
            // This is the 39th NONE write. It replaces the 38th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Voltage Unbalance
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ODYzYjg0MDFmZDdjNGY4Yzg5MmNiNmJiYzNiN2M0NjU",
            };
            // This is the 40th NONE write. Forty of the 105 NONE writes are now done.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Over Voltage
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MDYzZmNlODdjNDAzNGUxNTkzOWQwMmE1YTMzYTJlZjA",
            };
            // This is the 41st NONE write. Reordering blocks before the final NONE block does not
            // change the result.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Under Voltage
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZGZkZGE4Y2RjMTM1NDk0YTliYTE0NmVjZDAxZTUwNzE",
            };
            // This is the 42nd NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Over Current
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NWY2ZWI2YTgzZDE5NDVkMTkwYTc1YjYzNjgxOWQxNDQ",
            };
            // This is the 43rd NONE write. The NONE key now holds the 43rd object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Power Line Communication
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZDFmOTczYTNlOTU1NGFlNWFkYWJiOGZmNmE5MzVlYjM",
            };
            // This is the 44th NONE write. After it, 44 NONE objects have been built and 43
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Lcd Display
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NzQ4Yjc4ZmQxMDMyNDZhMWI5ZGIxYmQ5OTQyMmE4ZDk",
            };
            // This is the 45th NONE write. It replaces the 44th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Channels
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NzY5OTFjMTVkMTI5NGRkNThiNDFlODliZDVjZDQ1NjY",
            };
            // This is the 46th NONE write. Nothing between the stores reads the table, so no
            // earlier NONE value is observed in this method.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Transformer Ct Ratio
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZDQ4OTZmNWQyNTFmNGQ2ZGE5YWM4Yzg3YzZkNWYxOTA",
            };
            // This is the 47th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Bidirectional line
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZmJmOWFhOWM4ZGIyNGE0YmEzNDg5ZTcwNWU2N2JkZDA",
            };
            // This is the 48th NONE write. The NONE key now holds the 48th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Bidirectional pulse
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTQxODU5YzZiYTVlNDZkMTk4Zjg0Njc5MTE2ZWI1MTE",
            };
            // This is the 49th NONE write. It closes this run of blocks before the next group,
            // which also uses NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;

            //Meter Control Demand Limit
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MjA2Njk5NzNiOTIwNDZkZTlhNzc1Y2ZhYThmMzMwMjk",
            };
            // This is the 50th NONE write. Fifty NONE objects have been built; 49 have been
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Meter Control Communication
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZmViMGY1YmZjZjViNDY3Y2E4NDBiYzM4ZmFkZDFjODA",
            };
            // This is the 51st NONE write. It replaces the 50th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Meter Control Installation
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OWExZmViMjE4N2RkNDQ1Njg3MGYyMWMxZGMyMjgyNjg",
            };
            // This is the 52nd NONE write. The NONE key now holds the 52nd object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Meter Control Key Change
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTkyYjc1ODlhZDhlNGE5ZmFjODNmNWM5M2U2YjYwNzQ",
            };
            // This is the 53rd NONE write. It ends this group; the next group starts another NONE
            // run.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;

            //Modbus Device
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NGI3MGExNDg0MjBjNGMxNjk5OTMyZTM4NzYwY2RmNDY",
            };
            // This is the 54th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Modbus Status Register
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTliOTAwY2E3MjA3NDE0ZmI2NjhhYTZjODZmYmFjNDg",
            };
            // This is the 55th NONE write. After it, 55 NONE objects have been built and 54
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Modbus Event Log
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MWZhOGNkZGFjODIxNDMyZWFlNWYxZTRkMzQwNjlkM2U",
            };
            // This is the 56th NONE write. The next two blocks use other menu types, so this
            // object stays under NONE while they run.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //System Manage User
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.환경설정_사용자관리,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external",
            };
            // This is the only write under MenuType.환경설정_사용자관리, so its object is final for that
            // key. Its link value is the same as the one in the next block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //System Manage Group
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.환경설정_권한관리,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external",
            };
            // This is the only write under MenuType.환경설정_권한관리. It shares its link value with the
            // block above, but the two go under different keys, so both stay in the table. With
            // this store, all five non-NONE keys have been written.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //CHINUS장비이미지
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MzZjNmIzMDYwOWZiNGVkYTg1Y2NhMjdmMTA2ZWFlNmE",
            };
            // This is the 57th NONE write. It replaces the object held since before the two keyed
            // blocks above. From here to the end of the method, every block uses NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //사용자변경이력
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MGE0YWZjODI3NjgzNDExMTk2MGJjMzBmNTJlOTAxMjg",
            };
            // This is the 58th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DCU 상태
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OGZkZGI0MTQ3MTQ3NGZjNDg1ZmRmMTVhYjgyNmJiMjk",
            };
            // This is the 59th NONE write. The NONE key now holds the 59th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DCU Setting
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDM3ZGYzNjdmNDllNDBhZGFiNzY0ODRjYTdkNzQ5Y2U",
            };
            // This is the 60th NONE write. Sixty NONE objects have been built; 59 have been
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //AMR COLLECTOR PERIODIC WORK
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZWM3ZGJmZDk4MzA4NDA1OGIyYmYzMTU5MTY0N2YyNWU",
            };
            // This is the 61st NONE write. It replaces the 60th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //SubCommand
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZjYyM2Y3ZjY5MmYxNGFhOGFkNTZhNTY1OTdkODJkMTk",
            };
            // This is the 62nd NONE write. The five keyed entries are not touched by this or any
            // later store.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //CMS - CMS_FIRMWARE_UPDATE
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OGE0OTFlMGJiYzM4NDZhYjg2MGIwZjMxYjIwZTY4YzE",
            };
            // This is the 63rd NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //CMS - CMS_FIRMWARE_UPDATE_STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZTJmYzRjM2NlZmI2NDAxZWI0NDU4ZDkyMDFiYjZhZDE",
            };
            // This is the 64th NONE write. The NONE key now holds the 64th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //AP CONFIG
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZGYxMGI4NWE5MGQ3NDhhYmExYzI2ODJmYzg5ZDgyM2U",
            };
            // This is the 65th NONE write. After it, 65 NONE objects have been built and 64
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT SUBMIT BY DATE
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MTM0YWEyNjQ3ZmI1NDM0YWFmNjRhZmQ5MWE1NWFjODQ",
            };
            // This is the 66th NONE write. It replaces the 65th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MB COMMUNICATION
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NGRmYTUxOTdlY2VlNDM5NTkxOWM4ZTBhMmU1MWVkYmY",
            };
            // This is the 67th NONE write. The NONE key now holds the 67th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MB TASK
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YWY3M2NmNDRhMzE2NDg5YmFmYzhjZmJkZGFlZWEzZWU",
            };
            // This is the 68th NONE write. The next block repeats this link value and replaces
            // this object under NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //PERSONAL
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YWY3M2NmNDRhMzE2NDg5YmFmYzhjZmJkZGFlZWEzZWU",
            };
            // This is the 69th NONE write. Its link matches the block above, so the NONE value's
            // link is unchanged after this store, but the instance is new.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //SCHEDULE
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MzhhNGE2ZGVlY2Q5NGYxMGFmNmM0ZTU2ZjQ3YTRjMzI",
            };
            // This is the 70th NONE write. Seventy NONE objects have been built; 69 have been
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //USER_SETTING
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MmNlOGQzMWYwZmM4NDc1Zjg1ZDk2OTkyODkwN2E3MWI",
            };
            // This is the 71st NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DM 1/2/3 NO COMM
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ODhlZDU3MzU3NDczNDI5YTliN2JjZjFkYzE5ODdlNjI",
            };
            // This is the 72nd NONE write. The NONE key now holds the 72nd object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //SC RFSS DATA SUMMARY
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NmVlMTkxZjA5NzEyNDM0YTkzMDg0ZGIxNDNhYjYyMGQ",
            };
            // This is the 73rd NONE write. It replaces the 72nd.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //DM NO COMM 사용자화면 (DISTRIBUTION MONITORING NO COMM)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/M2RiNmE0M2Q2NTAwNDMyMWE0OTU5ODdiY2M5ZjJjNjc",
            };
            // This is the 74th NONE write. After it, 74 NONE objects have been built and 73
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EM DATA COLLECTION STATUS_B
            //마이펄스 증감 비교 사용자화면 (EM DATA COLLECTION STATUS_B)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OGU5M2MxNGQ0NmE3NDU5YWEwNDdkZDM0MTcyMzg3NTM",
            };
            // This is the 75th NONE write. The two heading comments above it belong to this one
            // block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EM AMI MNG STATUS B
            // Profile '측정값 수집 증감' 사용자화면 (EM AMI MNG STATUS B)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NzQ1NzU4OTY4NDRiNGIzZGIwOTQzNTg4YjI1NWZhYjc",
            };
            // This is the 76th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EM METER MNG STATUS B
            // 계량기 정보 증감비교 사용자화면
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZTQ3M2YzZDE1NzdhNGU3MGI3NzEwZWNjNGRmMjJkYWE",
            };
            // This is the 77th NONE write. The NONE key now holds the 77th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //FIRMWARE STATUS
            //firmware 업데이트 최신화 도표 (FIRMWARE STATUS)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MzZhZmIwMmNjOTJhNDgyYWEzOWQ5YjM0YTU5NDU1YTc",
            };
            // This is the 78th NONE write. It replaces the 77th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MDMS VEE STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YjBhOWZlYjM5MWE1NDhiYzk2ZTJlMWNiNDY0MTVkM2I",
            };
            // This is the 79th NONE write. After it, 79 NONE objects have been built and 78
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //SYSTEM SUBCOMMAND
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YzNjZDNmYjI0ZWQ3NGY4ZDllNTkzMWU0ODY4ZWZmNGE",
            };
            // This is the 80th NONE write. Eighty of the 105 NONE writes are now done.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //Event Data Count
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTMzZmY5MDg2MTA3NDkwMTliZGMyMzM1NmQ1MmNlMDk",
            };
            // This is the 81st NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT COUNT STATUS B
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZTQxZTdiYmI1NTk2NDk1YWEwZjIwMTE0OTFkNGEzYWI",
            };
            // This is the 82nd NONE write. The NONE key now holds the 82nd object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //RESIDU STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTc4NDdmNjU1Yzc1NDZmZjhkYzA0YTBjYzExNTlmOWI",
            };
            // This is the 83rd NONE write. It replaces the 82nd.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //PAIR EUI STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NWVlMTUzZjMxMGQ2NGRmN2I1OTZjNWY0OWFjNWQ5MTI",
            };
            // This is the 84th NONE write. After it, 84 NONE objects have been built and 83
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //AUTO CHANGE NETWORK STATUS B
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZGUyNTQ2M2FjNzdiNGVmNmI2NmNmODYwMzQzZDk0YTI",
            };
            // This is the 85th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //KEYING STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YjcxNjE5OGIxYzA2NDJjNGJiN2YzZjBmMmUyNzUzZjU",
            };
            // This is the 86th NONE write. The NONE key now holds the 86th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //CROSS CMS INTERFACE
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDFhODYwZWJhZGQxNDM4ZDgxNjA1MmFlNDBmNTM5Mzg",
            };
            // This is the 87th NONE write. It replaces the 86th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MIGRATE STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YmJkMTZmNjFkYWI1NDk3ZDg1MjVmNzUwMWRkMTQwZTM",
            };
            // This is the 88th NONE write. After it, 88 NONE objects have been built and 87
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //ICC INFO
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NTZhNGQ1N2FiMWYxNGE2M2I5ZTM0ZjRlOTRhYmUwNjU",
            };
            // This is the 89th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //FAILED EVENTS SUMMARY
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YTM3YmIyMmVhMmI1NDdlNjkyMjBmMmY2MTRkZThhZDM",
            };
            // This is the 90th NONE write. Ninety of the 105 NONE writes are now done.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //UPLOAD WORK COMMAND
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDMzNzA4NTM5MmUzNGE4OWJlOTRjZTVkN2M5ZmY4YjI",
            };
            // This is the 91st NONE write. The NONE key now holds the 91st object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //METERING DATA COUNT (04286-MMFF-00400)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/ZGNhMjcwMzljMmFiNDQxMDg5NWUyNGU1OTM5ZGY5YmY",
            };
            // This is the 92nd NONE write. The code in the heading comment is not used by the
            // store, which keys only on the menu type.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT DAILY RECEIVE TOTAL (00445-VSSD-01500)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NDZlNzhiMWMzYzU4NDcyNjk3OWFiMzI4ZWVlZTQ4ZjY",
            };
            // This is the 93rd NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //SELECTED METER_CHECK
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MmM4MWI3MTk1YTRiNDc2YWJjYjkxZWIxNjY2YzFkMzY",
            };
            // This is the 94th NONE write. After it, 94 NONE objects have been built and 93
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //TOP COMM ERROR EVENTS (04242-MMBF-35400)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/MjM5NWIxZWI5ZGNlNGQxM2E2Y2Q0YTQxYzUwZjZlYzc",
            };
            // This is the 95th NONE write. It replaces the 94th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //MDMS LAST COLLECTION TIMEDATE (01470-VSCL-19600)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YzM2NjkwOGNjOTBhNDhhZmI3NDViZDQ5MGYwMjNiOTk",
            };
            // This is the 96th NONE write. The NONE key now holds the 96th object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT HISTORY STATUS
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Mzk0NjM1OGFhOTUzNDNhNDk1NzFiYTc3NWM5OWYxODU",
            };
            // This is the 97th NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT HISTORY SUMMARY
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YjIxNDM4M2VkYjBjNDExZWI5ZjVkMTE4Y2U5YzVmYWM",
            };
            // This is the 98th NONE write. After it, 98 NONE objects have been built and 97
            // replaced.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //ERROR EVENT (04240-MMFF-00400)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/YzFkZTExYTNhZDEyNGJiZmFjOGI3MjJkZWNkNWM2NjM",
            };
            // This is the 99th NONE write. It replaces the 98th.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT HISTORY PULSE (04244-MMFF-00400)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/Yzk1ODdhNGYzM2RlNDE4ZTg3MzE0ODY4OWZmNThlMWU",
            };
            // This is the 100th NONE write. Five NONE writes remain after it.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //EVENT HISTORY VOLTAGE (04244-MMFF-06600)
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/M2Q4MTIyOThmZDQyNDA3NTk5YTgzM2U3Nzk4ZjQzMTk",
            };
            // This is the 101st NONE write. It replaces the object stored just above.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            // 당일계량현황 (04240-DASH-01350) [사용자] Meter별 검침 데이터 전체 수집 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/NGNlOGY0ZTU2ZDEzNGE4NWExYTgxNzViOWRkM2NjNTc",
            };
            // This is the 102nd NONE write. The NONE key now holds the 102nd object.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //당일계량현황 상세(1) Meter별 검침 데이터 전체 수집 현황
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OWI2ODE3MzU3MDY0NDBhYjhlOTNjYjEyYTZlYTQyMzI",
            };
            // This is the 103rd NONE write. The next block carries the same link value and
            // replaces this object under NONE.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //당일계량현황 상세(2) 수집 실패 Meter 정보
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/OWI2ODE3MzU3MDY0NDBhYjhlOTNjYjEyYTZlYTQyMzI",
            };
            // This is the 104th NONE write, the last before the final one. Its link matches the
            // block above, so the NONE value's link does not change here.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
            //당일계량현황 상세(3) Meter별 검침 데이터 수집 이력 전체
            manualConfigInfo = new ManualConfigInfo()
            {
                ManualTargetMenuType = MenuType.NONE,

                IsManualLinkEnabled = true,
                ManualLinkUrl = "https://manuals.example/wiki/external/M2QzNTBkMjgzNzUzNGU4ZDg3Y2IyMmIyN2JkYjg1OGI",
            };
            // This is the 105th and last NONE write. This object is what the NONE key holds when
            // the method returns, so the flag and link set in this block are the NONE key's final
            // values. Adding a NONE block after it would shift that outcome to the new block.
            MenuTypeManualConfigDict[manualConfigInfo.ManualTargetMenuType] = manualConfigInfo;
        }
    }
}
