/*
 * Mutable reply holding one environment string, null until it is assigned.
 */
using System;

namespace Zenbeto.Common.EventContracts.Environment
{
    public class EnvironmentGetEnvironmentResponse
    {
        public string Environment { get; set; }
    }
}
