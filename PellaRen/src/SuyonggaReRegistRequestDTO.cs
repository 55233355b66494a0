/*
 * ReRegist request by ReRegistKey and SuyPkMain, with an IsForRegist flag.
 */
namespace PellaRen
{
    public class SuyonggaReRegistRequestDTO
    {
        public string ReRegistKey { get; set; }
        public string SuyPkMain { get; set; }
        public bool IsForRegist { get; set; }
    }
}
