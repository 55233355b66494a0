/*
 * Division request narrowed by the string WTutCode, which is null unless assigned.
 */
using EldaVio;

namespace PellaRen
{
    public  class DivisionRequestDTO : GetRequestBaseDTO
    {
        public string WTutCode      { get; set; }
    }
}
