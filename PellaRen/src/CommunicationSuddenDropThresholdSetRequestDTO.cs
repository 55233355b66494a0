/*
 * Carries a new SuddenDropThreshold value through SetRequestBaseDTO typed with Object.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class CommunicationSuddenDropThresholdSetRequestDTO :SetRequestBaseDTO<Object>
    {
        public double SuddenDropThreshold { get; set; }
    }
}
