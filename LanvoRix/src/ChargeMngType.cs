/*
 * Charge actions: new subscription is 0, charge change 1 and termination 2.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ChargeMngType
{
    신규가입 = 0,
    요금변경 = 1,
    해지 = 2
}
