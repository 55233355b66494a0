/*
 * Returns a DAOStatus, a message and the results as a System.Data DataTable.
 */
using FenteTro.Common.Const;
using System.Data;

namespace PellaRen
{
    public class TechSupportQueryResponseDTO
    {
        public DAOStatus  DAOStatus      { get; set; }
        public string     Message        { get; set; }
        public DataTable  ResultData     { get; set; }
    }
}
