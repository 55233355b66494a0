/*
 * Attachment kinds. FILE (0) is the default and the generic case, and IMAGE (1) is a generic
 * image. Values 2–7 are specific image formats, 8–17 are text, office, PDF, web and data formats,
 * and 18–19 are archives.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AttatchedFileType
{
    [Display(Name = "파일", GroupName = "RELEASE", Prompt = "", Description = "일반 파일")] FILE = 0,
    /// <summary>
    /// IMAGE names no format, unlike PNG through SVG at 2–7, which each name one.
    /// </summary>
    [Display(Name = "이미지", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일")] IMAGE = 1,
    [Display(Name = "PNG", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(PNG)")] PNG = 2,
    [Display(Name = "JPG", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(JPG)")] JPG = 3,
    [Display(Name = "BMP", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(BMP)")] BMP = 4,
    [Display(Name = "GIF", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(GIF)")] GIF = 5,
    [Display(Name = "TIF", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(TIF)")] TIF = 6,
    [Display(Name = "SVG", GroupName = "RELEASE", Prompt = "", Description = "이미지 파일(SVG)")] SVG = 7,
    [Display(Name = "텍스트", GroupName = "RELEASE", Prompt = "", Description = "텍스트 파일")] TXT = 8,
    /// <summary>
    /// HWP is labelled 한글, and WORD, EXCEL and PPT carry Korean labels for word-processor,
    /// spreadsheet and slide files.
    /// </summary>
    [Display(Name = "한글", GroupName = "RELEASE", Prompt = "", Description = "한글 파일")] HWP = 9,
    [Display(Name = "워드", GroupName = "RELEASE", Prompt = "", Description = "워드 파일")] WORD = 10,
    [Display(Name = "엑셀", GroupName = "RELEASE", Prompt = "", Description = "엑셀 파일")] EXCEL = 11,
    [Display(Name = "파워포인트", GroupName = "RELEASE", Prompt = "", Description = "파워포인트 파일")] PPT = 12,
    [Display(Name = "PDF", GroupName = "RELEASE", Prompt = "", Description = "PDF 파일")] PDF = 13,
    [Display(Name = "웹", GroupName = "RELEASE", Prompt = "", Description = "웹 파일")] WEB = 14,
    [Display(Name = "CSV", GroupName = "RELEASE", Prompt = "", Description = "CSV 파일")] CSV = 15,
    [Display(Name = "JSON", GroupName = "RELEASE", Prompt = "", Description = "JSON 파일")] JSON = 16,
    [Display(Name = "XML", GroupName = "RELEASE", Prompt = "", Description = "XML 파일")] XML = 17,
    /// <summary>
    /// By its Description, COMPRESSED marks an archive whose format is unspecified, while ZIP names
    /// one format.
    /// </summary>
    [Display(Name = "COMPRESSED", GroupName = "RELEASE", Prompt = "", Description = "압축 파일(압축형식 미정)")] COMPRESSED = 18,
    [Display(Name = "ZIP", GroupName = "RELEASE", Prompt = "", Description = "ZIP 파일")] ZIP = 19,
    /// <summary>
    /// UNKNOWN (20) and NONE (21) come last, so NONE is not the default; a zero value reads as
    /// FILE.
    /// </summary>
    [Display(Name = "알수없음", GroupName = "RELEASE", Prompt = "", Description = "알수없음")] UNKNOWN = 20,
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 21
}
