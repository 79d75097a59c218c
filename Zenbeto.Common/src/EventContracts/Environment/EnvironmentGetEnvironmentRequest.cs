/*
 * Immutable message carrying only a hub identifier; records compare by value.
 */
using System;

namespace Zenbeto.Common.EventContracts.Environment
{
    public record EnvironmentGetEnvironmentRequest(string HubIdentifier);
}
