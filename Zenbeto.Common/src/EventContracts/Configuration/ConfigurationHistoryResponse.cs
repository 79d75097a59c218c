/*
 * Reply carrying a list of names; record equality compares the list reference, not its contents.
 */
using System.Collections.Generic;

namespace Zenbeto.Common.EventContracts.Configuration
{
    public record ConfigurationHistoryResponse(List<string> Names);
}
