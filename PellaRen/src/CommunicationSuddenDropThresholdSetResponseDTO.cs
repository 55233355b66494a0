/*
 * Result of setting the sudden-drop threshold, with no fields of its own.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class CommunicationSuddenDropThresholdSetResponseDTO : SetResponseBaseDTO<Object>
    {
    }
}
