/*
 * Gathers the program's shared literals in one static class: display strings, unit labels, file
 * dialog filters, date format patterns, folder and file names, service endpoints, Win32 message
 * values, length limits and number masks. Nearly all of them are const, so the compiler copies
 * each value into every place that uses it. After one changes, every assembly that reads it must
 * be rebuilt, or it keeps the old value. Some paths are built from others by compile-time
 * concatenation, so editing a base folder moves every path derived from it.
 */
namespace LanvoRix
{

    public static class Const
    {


        //-- QUARELIX App ID(For Mutex Id) ----------------------------------------
        public const string kQuarelixAppIdTest = "kQuarelixAppTest_{589BB04E-9E9C-4284-A9F8-C2AFE1C2D834}";
        public const string kQuarelixAppIdSmartMetering = "kQuarelixAppIdSmartMetering_{5A067838-6BFD-4CE2-8ED5-95D0ADF9AA3E}";
        public const string kQuarelixAppIdPortalService = "kQuarelixAppIdPortalService_{5A067838-6BFD-4CE2-8ED5-95D0ADF9AA3E}";
        public const string kQuarelixAppIdSmartWMS = "kQuarelixAppIdSmartWMS_{F0C41160-F797-44D0-8EF4-1BEAE3649CF3}";

        public const string kQuarelixAppDefaultSeed = "CHANGE_ME_SEED";

        //-- STRING ------------------------------------
        public const string kEmptyString = "";
        /// <summary>
        /// Four space characters, not a tab character, so it indents by a fixed width in any
        /// output.
        /// </summary>
        public const string kSpaceString = " ";
        public const string kTabSpaceString = "    ";

        /// <summary>
        /// Same text as kUnknownValue, so a shown dash does not tell a default from an unknown
        /// value.
        /// </summary>
        public const string kDefaultStringValue = "-";
        public const string kUnknownValue = "-";
        public const string kNA = "N/A";
        /// <summary>
        /// Same text as kNoneKor.
        /// </summary>
        public const string kNAKor = "없음";
        public const string kDefaultLogMessage = "---";
        public const string kNone = "NONE";
        public const string kNoneKor = "없음";

        /// <summary>
        /// Display texts that make a null value, an empty value, or either case visible in output
        /// instead of leaving a blank cell.
        /// </summary>
        public const string kNullDisplayString = "NULL";
        public const string kEmptyDisplayString = "EMPTY";
        public const string kNullOrEmptyString = "NULL/EMPTY";

        /// <summary>
        /// Five dashes, distinct from the single-dash kDefaultStringValue, so a none-or-unselected
        /// entry can be told apart from a defaulted value.
        /// </summary>
        public const string kNoneOrSelectNone = "-----";
        public const string kSelectAll = "전체";

        public const string kSuccess = "SUCCESS";
        public const string kSuccessKor = "성공";
        public const string kFail = "FAIL";
        public const string kFailKor = "실패";

        public const string kSensitiveMaskingString = "*";


        public const string kFileSave = "파일 저장";
        public const string kFileOpen = "파일 열기";

        public const string kLabelPlaceholder = "제목 영역";
        public const string kValuePlaceholder = "값 영역";


        /// <summary>
        /// Its value equals its own name, like the kPipeCmd* values.
        /// </summary>
        public const string kDefaultQueryGroupKey = "kDefaultQueryGroupKey";


        //-- 단위관련 ----------------------------------
        public const string kUnitNone = "";
        public const string kUnitEA = "EA";
        public const string kUnitEAKor = "개";
        public const string kUnitPercent = "%";
        public const string kUnitPercentAsKor = "퍼센트";
        public const string kUnitCurrencyKor = "원";
        public const string kUnitThousandKor = "천";
        public const string kUnitCurrencyKor1_000 = "천원";
        public const string kUnitTenThousandKor = "만";
        /// <summary>
        /// Each numeric suffix in these names matches the Korean scale word in the value (천
        /// thousand, 만 ten thousand, 백만 million, 천만 ten million, 억 hundred million). For example,
        /// 25,000,000 divided by 10,000 is 2,500, shown with this constant as 2,500만원.
        /// </summary>
        public const string kUnitCurrencyKorT10_000 = "만원";
        public const string kUnitMillionKor = "백만";
        public const string kUnitCurrencyKorT1_000_000 = "백만원";
        public const string kUnitTenMillionKor = "천만";
        public const string kUnitCurrencyKorT10_000_000 = "천만원";
        public const string kUnitHundredMillionKor = "억";
        public const string kUnitCurrencyKorT100_000_000 = "억원";
        
        public const string kUnitYear = "Y";
        public const string kUnitYearAsKor = "년";
        /// <summary>
        /// Month is upper-case M and minute is lower-case m, so comparisons on these must stay
        /// case-sensitive. kUnitM for metres is also m.
        /// </summary>
        public const string kUnitMonth = "M";
        public const string kUnitMonthAsKor = "월";
        public const string kUnitDay = "D";
        public const string kUnitDayAsKor = "일";
        public const string kUnitHour = "H";
        public const string kUnitHourAsKor = "시";
        public const string kUnitMinute = "m";
        public const string kUnitMinuteAsKor = "분";
        public const string kUnitSecond = "S";
        public const string kUnitSecondAsKor = "초";
        public const string kUnitWeekAsKor = "주";
        public const string kUnitMM = "mm";
        public const string kUnitM = "m";
        /// <summary>
        /// These use the superscript characters ² and ³, not the digits 2 and 3.
        /// </summary>
        public const string kUnitM2 = "m²";
        public const string kUnitM3 = "m³";
        public const string kUnitTon = "톤";
        public const string kUnitFaucet = "전";
        public const string kUnitCases = "건";
        public const string kUnitPersons = "명";
        public const string kUnitCharCount = "자";
        /// <summary>
        /// From bytes up, each label is 1024 times the one before, matching kOneKilo. Because
        /// kOneKilo is a double, 1536 / kOneKilo gives 1.5 KB, where the integer division 1536 /
        /// 1024 would give 1.
        /// </summary>
        public const string kUnitBytes = "Bytes";
        public const string kUnitBytesAsKor = "바이트";
        public const string kUnitKB = "KB";
        public const string kUnitKBAsKor = "킬로 바이트";
        public const string kUnitMB = "MB";
        public const string kUnitMBAsKor = "메가 바이트";
        public const string kUnitGB = "GB";
        public const string kUnitGBAsKor = "기가 바이트";
        public const string kUnitTB = "TB";
        public const string kUnitTBAsKor = "테라 바이트";
        public const string kUnitPB = "PB";
        public const string kUnitPBAsKor = "페타 바이트";
        public const string kUnitEB = "EB";
        public const string kUnitEBAsKor = "엑사 바이트";
        public const string kUnitZB = "ZB";
        public const string kUnitZBAsKor = "제타 바이트";
        public const string kUnitYB = "YB";
        public const string kUnitYBAsKor = "요타 바이트";

        /// <summary>
        /// Each arrow is followed by U+FE0F, the variation selector that asks for emoji
        /// presentation, so its look varies with the font. The string is two chars long, not one.
        /// </summary>
        public const string kUnitUp = "⬆\uFE0F";
        public const string kUnitDown = "⬇\uFE0F";


        public const string kUnitM3PerDay = "m³/d";
        public const string kUnitM3PerHour = "m³/h";
        public const string kUnitDegree = "°";




        //-- File ----------------------------------
        public const string kAllFilesFilter = "All files|*.*";
        /// <summary>
        /// File dialog filter strings take description|pattern pairs, and the text before the bar
        /// is what the user sees. Filters join with another bar, so kTxtFileFilter + "|" +
        /// kAllFilesFilter offers two choices.
        /// </summary>
        public const string kExeFileFilter = "exe|*.exe";
        public const string kTxtFileFilter = "txt|*.txt";
        public const string kJsonFileFilter = "json|*.json";
        public const string kXmlFileFilter = "xml|*.xml";
        /// <summary>
        /// Holds two pairs, so it alone offers two entries: .xlsx first, .xls second.
        /// </summary>
        public const string kExcelFileFilter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls";
        public const string kPdfFileFilter = "pdf|*.pdf";
        public const string kCsvFileFilter = "csv|*.csv";
        /// <summary>
        /// Semicolons list several patterns under one entry.
        /// </summary>
        public const string kImageFileFilter = "images|*.bmp;*.jpg;*.jpeg;*.png;*.tiff;*.gif";
        public const string kJpegImageFileFilter = "images|*.jpg;*.jpeg;*.jpe";
        public const string kDBFileFilter = "db|*.db";


        public const string kAll = "ALL";
        public const string kNum1 = "1";
        public const string kNum2 = "2";
        public const string kNum3 = "3";
        public const string kNum4 = "4";


        /// <summary>
        /// Command texts equal their own constant names. A receiver comparing them must match
        /// exactly, case included.
        /// </summary>
        public const string kPipeCmdActivateWnd = "kPipeCmdActivateWnd";
        public const string kPipeCmdShowWnd = "kPipeCmdShowWnd";
        public const string kPipeCmdHideWnd = "kPipeCmdHideWnd";
        public const string kPipeCmdMinWnd = "kPipeCmdMinWnd";
        public const string kPipeCmdCloseWnd = "kPipeCmdCloseWnd";


        //-- DateTime Format ----------------------------------
        public const string kDateFormatY = "yyyy";
        /// <summary>
        /// These are .NET custom date format patterns: yyyy year, MM month, dd day, HH 24-hour
        /// clock, mm minutes, ss seconds, fff milliseconds. The Korean characters are not format
        /// specifiers and are copied literally, so kDateFormatHMKor prints 09시05분 for five past
        /// nine in the morning.
        /// </summary>
        public const string kDateFormatYKor = "yyyy년";
        public const string kDateFormatM = "MM";
        public const string kDateFormatMKor = "MM월";
        public const string kDateFormatD = "dd";
        public const string kDateFormatDKor = "dd일";
        /// <summary>
        /// The slash is the culture's date separator, not a literal slash, so the printed separator
        /// follows the formatting culture.
        /// </summary>
        public const string kDateFormatDH = "dd일/HH시";

        public const string kDateFormatH = "HH";
        public const string kDateFormatHKor = "HH시";

        /// <summary>
        /// The colon is the culture's time separator, so the output follows the formatting culture.
        /// </summary>
        public const string kDateFormatHM = "HH:mm";
        public const string kDateFormatHMKor = "HH시mm분";

        public const string kDateFormatHMS = "HH:mm:ss";
        public const string kDateFormatHMSKor = "HH시mm분ss초";

        /// <summary>
        /// fff gives three millisecond digits, zero-padded.
        /// </summary>
        public const string kDateFormatHMSF = "HH:mm:ss.fff";


        public const string kDateFormatMD = "MM-dd";
        public const string kDateFormatMDKor = "MM월dd일";

        public const string kDateFormatYM = "yyyy-MM";
        public const string kDateFormatYM2 = "yyyyMM";
        public const string kDateFormatYMKor = "yyyy년MM월";

        public const string kDateFormatYMD = "yyyy-MM-dd";
        public const string kDateFormatYMD2 = "yyyyMMdd";
        public const string kDateFormatYMDKor = "yyyy년MM월dd일";

        public const string kDateFormatYMDH = "yyyy-MM-dd HH";
        public const string kDateFormatYMDH2 = "yyyyMMddHH";
        public const string kDateFormatYMDHKor = "yyyy년MM월dd일HH시";

        public const string kDateFormatYMDHM = "yyyy-MM-dd HH:mm";
        public const string kDateFormatYMDHM2 = "yyyyMMddHHmm";
        public const string kDateFormatYMDHMKor = "yyyy년MM월dd일HH시mm분";

        public const string kDateFormatYMDHMS = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// The compact forms are fixed width and zero-padded, so they sort in time order as plain
        /// strings. yyyyMMddHHmmss is 14 characters, and kDateFormatYMDHMSF2 is 17.
        /// </summary>
        public const string kDateFormatYMDHMS2 = "yyyyMMddHHmmss";
        public const string kDateFormatYMDHMSKor = "yyyy년MM월dd일HH시mm분ss초";

        public const string kDateFormatYMDHMSF = "yyyy-MM-dd HH:mm:ss.fff";
        public const string kDateFormatYMDHMSF2 = "yyyyMMddHHmmssfff";



        /// <summary>
        /// kYes has the same text as kUnitYear, so a bare Y does not say by itself which was meant.
        /// </summary>
        public const string kYes = "Y";
        public const string kNo = "N";









        //-- Common Define -------------------------------

        public const string kQuarelixUriScheme = "quarelix-app";
        /// <summary>
        /// These are URI scheme names. RFC 3986 allows letters, digits, plus, hyphen and dot in a
        /// scheme and compares schemes case-insensitively, so these hyphenated lower-case forms are
        /// valid as written.
        /// </summary>
        public const string kQuarelixUriSchemeByMeter = "quarelix-app-meter";
        public const string kQuarelixUriSchemeByWMS = "quarelix-app-wms";
        public const string kQuarelixUriSchemeBySMS = "quarelix-app-sms";




        //-- Application Root Folder ----------------------
        public const string kRootPath = @"C:\QUARELIX\";
        /// <summary>
        /// Absolute folders end in a backslash so names append directly. kUpdateDownloadPath adds
        /// UPDATE and another backslash to this one at compile time, giving
        /// C:\QUARELIX\DATA\UPDATE\.
        /// </summary>
        public const string kRootDataPath = @"C:\QUARELIX\DATA\";
        //------------------------------------------------------------------------------


        //-- Application Sub Folder -----------------------
        public const string kAppCategoryClientFolder = @"CLIENT";
        /// <summary>
        /// Bare folder names with no separators; joining them to a path needs a backslash or
        /// Path.Combine.
        /// </summary>
        public const string kAppCategoryServerFolder = @"SERVER";
        public const string kAppCategoryPortalFolder = @"PORTAL";
        public const string kAppCategoryWebFolder = @"WEB";

        public const string kAppTypeMainFolder = @"MAIN";
        public const string kAppTypeSubFolder = @"SUB";
        public const string kAppTypeDemoFolder = @"DEMO";
        public const string kAppTypeTestFolder = @"TEST";

        public const string kAppFolder = @"APP";
        public const string kConfigFolder = @"CONFIG";
        public const string kLogFolder = @"LOG";
        public const string kDownloadFolder = @"DOWNLOAD";
        public const string kBackupFolder = @"BACKUP";
        public const string kTempFolder = @"TEMP";
        public const string kUpdateFolder = @"UPDATE";
        public const string kRunningFolder = @"RUNNING";
        public const string kEtcFolder = @"ETC";
        public const string kExtractFolder = @"EXTRACT";
        public const string kCaptureFolder = @"CAPTURE";
        public const string kUtilFolder = @"UTIL";
        public const string kKmlFileFolder = @"KML";

        public const string kDownloadImagesFolder = @"ImagesDownload";
        public const string kAssetsFolder = @"Assets";
        public const string kAppInnerDataFolder = @"Data";

        //------------------------------------------------------------------------------


        //-- Application Config ---------------------------
        public const string kConfigFileName = @"AppConfigInfo.json";
        /// <summary>
        /// Sits beside the JSON config name; the two differ only in extension.
        /// </summary>
        public const string kConfigDbFileName = @"AppConfigInfo.db";
        //------------------------------------------------------------------------------



        //-- App Download Assets(Logo Image) File ---------
        public const string kBrandLogoFileName = "LogoBrand.png";
        public const string kProductLogoFileName = "LogoProduct.png";
        public const string kCustomerLogoFileName = "LogoCustomer.png";
        public const string kCustomerProductLogoFileName = "LogoProductCustomer.png";
        //------------------------------------------------------------------------------


        //-- App Auto Update -------------------------------
        public const string kUpdateDownloadPath = kRootDataPath + kUpdateFolder + @"\";
        //------------------------------------------------------------------------------





        //-- UI 다국어 ---------------------------------
        public const string kUiLangRootPath = @".\Localization";
        /// <summary>
        /// Relative paths such as kUiLangRootPath, kManualFilePath and kFactoryResetRootPath
        /// resolve against the process's current directory. That directory can differ from the
        /// executable's folder when another process starts the program.
        /// </summary>
        public const string kUiLangFile = @"UiText.xml";
        /// <summary>
        /// IETF culture names, accepted by CultureInfo as written.
        /// </summary>
        public const string kLangSetKOR = @"ko-KR";
        public const string kLangSetENG = @"en-US";
        //------------------------------------------------------------------------------


        //-- Manual ---------------------
        public const string kManualFilePath = @".\Assets\Manuals\manual.xps";

        /// <summary>
        /// Must match the last segment of kManualFilePath. Nothing ties the two together, so rename
        /// both.
        /// </summary>
        public const string kManualFileName = @"manual.xps";
        //------------------------------------------------------------------------------

        public const string kAccountFile = @"account.xml";





        //-- Data 서식 경로 -------------------
        public const string kAppDataFormBasePath = @"Data\서식\";
        /// <summary>
        /// Relative form folders are built by appending a subfolder and a backslash to
        /// kAppDataFormBasePath. Combined with its file name, this one yields
        /// Data\서식\수용가등록\수용가등록.xlsx.
        /// </summary>
        public const string kAppDataFormBySuyonggaRegisterBasePath = kAppDataFormBasePath + @"수용가등록\";
        public const string kAppDataFormBySuyonggaFileName = @"수용가등록.xlsx";

        public const string kAppDataFormByRemoteUnitRegisterBasePath = kAppDataFormBasePath + @"단말기등록\";
        public const string kAppDataFormByRemoteUnitFileName = @"단말기등록.xlsx";

        public const string kAppDataFormByRemoteUnitReplaceBasePath = kAppDataFormBasePath + @"단말기교체\";
        public const string kAppDataFormByMeterUnitReplaceBasePath = kAppDataFormBasePath + @"계량기교체\";

        /// <summary>
        /// These file names contain spaces, so any path built from them needs quoting wherever
        /// spaces split arguments.
        /// </summary>
        public const string kAppDataFormByRemoteUnitReplaceFileName = @"단말기 교체목록 일괄 업로드.xlsx";
        public const string kAppDataFormByMeterUnitReplaceFileName = @"계량기 교체목록 일괄 업로드.xlsx";

        public const string kAppDataFormByFrozenBurstBasePath = kAppDataFormBasePath + @"동파발생통계자료\";
        public const string kAppDataFormByFrozenBurstFileName = @"동파발생통계자료.xlsx";

        public const string kAppDataFormByWorkResultExportExcelBasePath = kAppDataFormBasePath + @"반영결과출력\";
        public const string kAppDataFormByNewWorkResultExportExcelBasePath = kAppDataFormBasePath + @"신설반영결과출력\";

        public const string kAppDataFormByWorkResultExportExcelFileName = @"작업결과반영요청자료.xlsx";
        public const string kAppDataFormByWorkResultByTaxExportExcelFileName = @"작업결과반영요청자료(요금).xlsx";
        public const string kAppDataFormByNewWorkResultByTaxExportExcelFileName = @"(신설)작업결과반영요청자료(요금).xlsx";
        public const string kAppDataFormByWorkResultBySpaceInfoExportExcelFileName = @"작업결과반영요청자료(공간정보).xlsx";

        public const string kAppDataFormByMeterUnitWorkPhotoListBasePath = kAppDataFormBasePath + @"계량기작업사진대지\";
        /// <summary>
        /// The template and its stylesheet share one folder; moving or renaming one alone separates
        /// them.
        /// </summary>
        public const string kAppDataFormByMeterUnitWorkPhotoListHtmlTemplateFileName = @"계량기작업사진대지_TEMPLATE.html";
        public const string kAppDataFormByMeterUnitWorkPhotoListCssTemplateFileName = @"계량기작업사진대지_style.css";

        public const string kAppDataFormByMeterUnitFacilityWorkPhotoListBasePath = kAppDataFormBasePath + @"계량기설비작업사진대지\";
        public const string kAppDataFormByMeterUnitFacilityWorkPhotoListHtmlTemplateFileName = @"계량기설비작업사진대지_TEMPLATE.html";
        public const string kAppDataFormByMeterUnitFacilityWorkPhotoListCssTemplateFileName = @"계량기설비작업사진대지_style.css";

        public const string kAppDataFormByMeterUnitSiteInfoReRegistExportExcelBasePath = kAppDataFormBasePath + @"계량기현장정보재등록출력\";
        public const string kAppDataFormByMeterUnitSiteInfoReRegistExcelFileName = @"재등록반영요청자료.xlsx";

        public const string kAppDataFormByBlueWaterMonthTaxExportExcelFileName = @"푸른물반영서식.xlsx";

        public const string kAppDataFormByMeterUnitMenualGumchimRegistExportExcelBasePath = kAppDataFormBasePath + @"수기검침일괄업로드\";
        public const string kAppDataFormByMeterUnitMenualGumchimRegistExcelFileName = @"수기검침일괄업로드.xlsx";

        //-----------------------------------



        //-- 공장초기화 리소스 ---------------------------

        public const string kFactoryResetRootPath = @".\Data\FactoryDefault";
        /// <summary>
        /// Repeats the kFactoryResetRootPath text in full instead of building on it, so a change to
        /// the root needs the same edit here.
        /// </summary>
        public const string kFactoryResetSettingPath = @".\Data\FactoryDefault\SETTING";
        public const string kUiEnableConfigFile = @"UIEnableInfoConfig.json";


        //-----------------------------------------------------------------





        public const string kCompanyHompage = "www.vendor.example";
        /// <summary>
        /// Ends with a slash, so relative paths resolved against it with Uri land beneath it
        /// instead of replacing its last segment.
        /// </summary>
        public const string kReleaseInfoBaseAddress = "https://release.vendor.example/";
        public const string kRemoteSupportUrl = "http://988.co.kr/vendor";
        public const string kSupportNumber = "000-0000-0000";



        //-- Use Software Auto Update ------------------------

        public const string kUpdateExtractPath = @"./update";

        public const string kUpdateServerBaseAddress = @"http://www.vendor.example:5120/appUpdate";
        public const string kUpdateInfoFile = @"UpdateInfo.xml";

        public const string kUpdateInfoFileDebug = @"UpdateInfo.Debug.xml";
        public const string kUpdateInfAppCastFile = @"AppCast.xml";

        public const string kUpdateUserAgent = "QuarelixAutoUpdateAgent";

        //----------------------------------------------------


        //-- QUARELIX Service REST API ----------------------------------------
        public const string kQuarelixPortalServiceAddress = @"https://publish.vendor.example:5111";

        public const string kQuarelixMainServiceAddressSmartMetering = @"https://192.168.14.112:5011";
        public const string kQuarelixConnectionServiceAddressSmartMetering = @"https://192.168.14.112:5011";

        public const string kQuarelixMainServiceAddressSmartWMS = @"https://192.168.14.112:5011";
        public const string kQuarelixConnectionServiceAddressSmartWMS = @"https://192.168.14.112:5011";


        //-------------------------------------------------------------------


        public const string kQuarelixChatBotBySmartMeteringAddress = "http://www.vendor.example:8501";
        public const string kQuarelixChatBotByManualAddress = "http://www.vendor.example:8502";
        public const string kQuarelixChatBotByWMSAddress = "http://www.vendor.example:8503";



        /// <summary>
        /// Same one-character text as kSensitiveMaskingString.
        /// </summary>
        public const string kPhoneNumberMaskingChar = "*";


        //-- Application Reboot --------------------
        public const string kAppRestartParam = "APP_RESTART";



        //-- 오류처리 / 로그관련 ---------------
        public const string kError = "ERROR";
        public const string kException = "EXCEPTION";
        public const string kNotDefError = "_Not_Define_Error_";


        //-- Packet Define --------------------------
        public const byte STX = 0xAA;
        /// <summary>
        /// STX and ETX are the start and end frame bytes; sender and receiver must use the same
        /// pair.
        /// </summary>
        public const byte ETX = 0xBB;

        // 인코딩 코드페이지
        // EUC-KR (한글 EUC)
        public const int kEncodingCodePageEucKr = 51949;
        // KSC5601 (한글 KSC5601)
        public const int kEncodingCodePageKsc5601 = 949;





        /// <summary>
        /// These are the same values as the C runtime limits. _MAX_PATH counts the terminating
        /// null, leaving 259 usable characters.
        /// </summary>
        public const int _MAX_PATH = 260;   /* max. length of full pathname */
        public const int _MAX_DRIVE = 3;    /* max. length of drive component */
        public const int _MAX_DIR = 256;    /* max. length of path component */
        public const int _MAX_FNAME = 256;  /* max. length of file name component */
        public const int _MAX_EXT = 256;    /* max. length of extension component */




        //-- Const 변수 --------------------------------
        public const double kOneKilo = 1024d;

        public const int kEnumItemTypeUserInput = 900;
        public const int kEnumItemTypeAll = 999;
        public const int kBuildStatusLabelWidth = 64;
        public const int kEnumItemTypeUnknown = 900;

        public const int kDefaultItemsPerPage = 100;

        /// <summary>
        /// The default of 5 lies inside the allowed range of 3 to 100; keep it there when editing
        /// either bound.
        /// </summary>
        public const int kAuthenticationRetryChanceDefault = 5;
        public const int kAuthenticationRetryChanceMin = 3;
        public const int kAuthenticationRetryChanceMax = 100;

        public const int kKeyLockCheckTimePeriodInMinutes = 5;

        /// <summary>
        /// Length bounds for user IDs and passwords. For example, a three-character password falls
        /// below kPasswordMinLength of 4.
        /// </summary>
        public const int kUserIdMinLength = 2;
        public const int kUserIdMaxLength = 80;
        public const int kPasswordMinLength = 4;
        public const int kPasswordMaxLength = 80;

        public const double kDataGridSubRowItemHeight = 20;



        //-- QR Code -------------------------
        public const double kQRCodeMinSize = 40;




        /// <summary>
        /// static readonly, not const, so the value is read at run time and callers in other
        /// assemblies see a changed value without being rebuilt.
        /// </summary>
        public static readonly int DEFAULT_SCREEN_WIDTH = 1920;
        public static readonly int DEFAULT_SCREEN_HEIGHT = 1080;




        //-- WndProc -----------------------------
        public const int WM_LBUTTONDOWN = 0x0201;  //513
        /// <summary>
        /// Win32 mouse messages for left and right button down.
        /// </summary>
        public const int WM_RBUTTONDOWN = 0x0204;  //516

        /// <summary>
        /// RID_INPUT asks GetRawInputData for the raw input data itself rather than its header.
        /// </summary>
        public const int RID_INPUT = unchecked(0x10000003);
        /// <summary>
        /// RIDEV_INPUTSINK is the Raw Input registration flag that lets a window receive input
        /// while it is not in the foreground.
        /// </summary>
        public const int RIDEV_INPUTSINK = 0x0000100;
        /// <summary>
        /// WM_INPUT is the raw input message. Its wParam carries RIM_INPUT when the input arrived
        /// in the foreground and RIM_INPUTSINK when it arrived in the background.
        /// </summary>
        public const int WM_INPUT = 0x00FF;

        public const int RIM_INPUT = 0x00;
        public const int RIM_INPUTSINK = 0x01;



        public const int kMaxPhoneNumber = 14;

        /// <summary>
        /// Each count is the number of digits in the matching 12-12345 format, which is eight
        /// characters long with its hyphen.
        /// </summary>
        public const int kRemoteUnitImeiUuidCount = 7;
        public const int kRemoteUnitSerialNumberCount = 7;
        public const int kRemoteUnitCdnCount = 7;
        public const int kRemoteUnitEntityIdTargetSeqCount = 7;

        public const string kRemoteUnitImeiUuidFormat = @"12-12345";
        public const string kRemoteUnitSerialNumberFormat = @"12-12345";
        public const string kRemoteUnitCdnFormat = @"12-12345";
        public const string kRemoteUnitEntityIdTargetSeqFormat = @"12-12345";

        /// <summary>
        /// Number lengths per region. Each length agrees with its mask, e.g. Dorbelor is 20 A's in
        /// 7 groups. Keep count, group count and format in step when editing.
        /// </summary>
        public const int kSuyonggaCustomerNumberCountByDorbelor = 9;
        /// <summary>
        /// The full masked width is count plus groups minus one for the hyphens. Dorbelor gives 20
        /// + 7 - 1 = 26 characters, and Allaro gives 12 + 4 - 1 = 15.
        /// </summary>
        public const int kSuyonggaNumberCountByDorbelor = 20;
        public const int kSuyonggaNumberCountByTorvetor = 19;
        public const int kSuyonggaNumberCountByAllaro = 12;
        public const int kSuyonggaNumberCountByRaltatix = 13;
        public const int kSuyonggaNumberCountByLorlavik = 13;
        public const int kSuyonggaNumberCountByQuatarel = 13;
        public const int kSuyonggaNumberCountByVelsanix = 15;
        public const int kSuyonggaNumberCountByBrimetia = 13;

        /// <summary>
        /// Group counts equal the number of hyphen-separated runs in each format. For example,
        /// AAA-AAAAAA has 2 runs of 3 and 6, nine characters in total.
        /// </summary>
        public const int kSuyonggaCustomerNumberGroupCountByDorbelor = 2;
        public const int kSuyonggaNumberGroupCountByDorbelor = 7;
        public const int kSuyonggaNumberGroupCountByTorvetor = 7;
        public const int kSuyonggaNumberGroupCountByAllaro = 4;
        public const int kSuyonggaNumberGroupCountByRaltatix = 4;
        public const int kSuyonggaNumberGroupCountByLorlavik = 4;
        public const int kSuyonggaNumberGroupCountByQuatarel = 4;
        public const int kSuyonggaNumberGroupCountByVelsanix = 5;
        public const int kSuyonggaNumberGroupCountByBrimetia = 4;


        public const string kSuyonggaCustomerNumberFormatByDorbelor = @"AAA-AAAAAA";
        public const string kSuyonggaNumberFormatByDorbelor = @"AA-AAAAA-AAA-AAA-AAAA-AA-A";
        public const string kSuyonggaNumberFormatByTorvetor = @"AA-AAAA-AAA-AAA-AAAA-AA-A";
        /// <summary>
        /// The Input variants hold the same masks as their display formats, so editing one alone
        /// makes them diverge.
        /// </summary>
        public const string kSuyonggaNumberFormatByTorvetorInput = @"AA-AAAA-AAA-AAA-AAAA-AA-A";
        public const string kSuyonggaNumberFormatByAllaro = @"AAA-AAA-AAAA-AA";
        public const string kSuyonggaNumberFormatByAllaroInput = @"AAA-AAA-AAAA-AA";
        public const string kSuyonggaNumberFormatByRaltatix = @"AA-AA-AAA-AAAAAA";
        public const string kSuyonggaNumberFormatByLorlavik = @"AA-AAA-AAAA-AAAA";
        public const string kSuyonggaNumberFormatByQuatarel = @"AA-A-AAAAA-AAAAA";
        public const string kSuyonggaNumberFormatByVelsanix = @"AAA-AAA-AAAA-AAAA-A";
        public const string kSuyonggaNumberFormatByBrimetia = @"AA-AAA-AAAA-AAAA";


        /// <summary>
        /// Meter numbers use 7 digits in every region listed, matching the digits of 12-12345.
        /// </summary>
        public const int kMeterUnitNumberCountByDorbelor = 7;
        public const int kMeterUnitNumberCountByTorvetor = 7;
        public const int kMeterUnitNumberCountByAllaro = 7;
        public const int kMeterUnitNumberCountByRaltatix = 7;
        public const int kMeterUnitNumberCountByLorlavik = 7;
        public const int kMeterUnitNumberCountByQuatarel = 7;
        public const int kMeterUnitNumberCountByVelsanix = 7;

        public const string kMeterUnitNumberFormatByDorbelor = @"12-12345";
        public const string kMeterUnitNumberFormatByTorvetor = @"12-12345";
        public const string kMeterUnitNumberFormatByAllaro = @"12-12345";
        public const string kMeterUnitNumberFormatByRaltatix = @"12-12345";
        public const string kMeterUnitNumberFormatByLorlavik = @"12-12345";
        public const string kMeterUnitNumberFormatByQuatarel = @"12-12345";
        public const string kMeterUnitNumberFormatByVelsanix = @"12-12345";

    }
}
