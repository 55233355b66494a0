/*
 * Holds one index-metadata row; unlike the other classes here, it has no Table attribute or base
 * class.
 */
using LanvoRix;

namespace PellaRen
{
    // 테이블 인덱스 확인용 클래스
    public class TableIndexInfo
    {
        [Column("index_name")] public string IndexName { get; set; }
        [Column("index_description")] public string IndexDescription { get; set; }
        [Column("index_keys")] public string IndexKeys { get; set; }
    }
}
