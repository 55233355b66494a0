/*
 * Set response typed with String for worker deregistration.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class RmJobDeRegistWorkersSetResponseDTO : SetResponseBaseDTO<String>
    {
    }
}
