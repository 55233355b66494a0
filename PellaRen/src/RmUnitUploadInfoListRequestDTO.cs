/*
 * Upload list query with a FromDateTime and ToDateTime pair, a Worker string, an int CompanyId,
 * and DisplayType, IspCommType and DeliveryMethod values. Unset dates are DateTime.MinValue and an
 * unset CompanyId is 0.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class RmUnitUploadInfoListRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public string Worker { get; set; }
        public DisplayType DisplayType { get; set; }
        public int CompanyId { get; set; }
        public IspCommType IspCommType { get; set; }
        public DeliveryMethod DeliveryMethod { get; set; }
        public RmUnitUploadInfoListRequestDTO()
        {
        }
    }
}
