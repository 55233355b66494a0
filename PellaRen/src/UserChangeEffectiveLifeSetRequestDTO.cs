/*
 * Set request over int keys that adds one EffectiveLifeDt, which is DateTime.MinValue until set.
 */
using System;

namespace PellaRen
{
    public class UserChangeEffectiveLifeSetRequestDTO : EldaVio.SetRequestBaseDTO<int>
    {
        public DateTime EffectiveLifeDt { get; set; }
        public UserChangeEffectiveLifeSetRequestDTO()
        {
        }
    }
}
