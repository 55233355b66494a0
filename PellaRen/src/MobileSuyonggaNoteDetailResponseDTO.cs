/*
 * Note response whose items are SuyonggaNote records; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileSuyonggaNoteDetailResponseDTO : GetResponseBaseDTO<SuyonggaNote>
    {
    }
}
