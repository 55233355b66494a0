/*
 * Request to read the sudden-drop threshold that adds no fields to GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class CommunicationSuddenDropThresholdRequestDTO : GetRequestBaseDTO
    {

    }
}
