/*
 * Returns the threshold as a double in SuddenDropThreshold, and the base item type is Object.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class CommunicationSuddenDropThresholdResponseDTO : GetResponseBaseDTO<Object>
    {
        public double SuddenDropThreshold { get; set; }
    }
}
