/*
 * Set response typed with String for worker registration.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class RmJobRegistWorkersSetResponseDTO : SetResponseBaseDTO<String>
    {
    }
}
