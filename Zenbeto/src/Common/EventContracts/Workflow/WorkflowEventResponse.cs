#region using

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#endregion

namespace Zenbeto.Common.EventContracts.Workflow
{
    /// <summary>
    /// Gestione risposta Ridondanza Alsavan
    /// </summary>
    public record WorkflowEventResponse(bool Result);
}
