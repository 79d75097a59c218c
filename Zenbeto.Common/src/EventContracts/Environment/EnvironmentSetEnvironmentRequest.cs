/*
 * Immutable message carrying only a hub identifier, with no environment value.
 */
using System;

namespace Zenbeto.Common.EventContracts.Environment
{
    public record EnvironmentSetEnvironmentRequest(string HubIdentifier);
}
