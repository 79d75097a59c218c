/*
 * Declares hub workflow triggering by event descriptor and the dispatch of asynchronous action
 * operations.
 */
namespace Zenbeto.Core.Interfaces.Provided
{
    using Zenbeto.Core.Configuration;
    using Zenbeto.HappyHome20.ObjModel;
    using System.Threading.Tasks;

    public interface IWorkflowService
    {
        /// <summary>
        /// Action is the object-model type, since System is not imported here, and both trigger
        /// flags default to false.
        /// </summary>
        Task TriggerWorkflow(string hubIdentifier, string eventDescriptor, Action condition, bool TimedTriggered = false, bool ManuallyTriggered = false);
        Task TriggerAsyncCommand(string hubIdentifier, ActionOperation actionOperation);
    }
}
