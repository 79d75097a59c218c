/*
 * Message types for workflow events: a hub-scoped request carrying an action and two trigger
 * flags, parameterless one-minute and one-hour tick records, a per-hub one-minute tick, and a
 * lifecycle request carrying a conversation id.
 */
using System;
using MassTransitAction = Zenbeto.HappyHome20.ObjModel.Action;

namespace Zenbeto.Core.EventContracts.Workflow
{
    public class WorkflowEventRequest
    {
        public string HubIdentifier { get; set; }

        public MassTransitAction Action { get; set; }

        public bool TimedTriggered { get; set; }
        public bool ManuallyTriggered { get; set; }

        /// <summary>
        /// Leaves every property at its default, so the setters fill the object afterwards.
        /// </summary>
        public WorkflowEventRequest()
        {
        }

        /// <summary>
        /// Both flags default to false, so passing only hub and action yields an event with neither
        /// flag set.
        /// </summary>
        public WorkflowEventRequest(string hubIdentifier, MassTransitAction action, bool timedTriggered = false, bool manuallyTriggered = false)
        {
            HubIdentifier = hubIdentifier;
            Action = action;
            TimedTriggered = timedTriggered;
            ManuallyTriggered = manuallyTriggered;
        }
    }

    public record Tick1mEventRequest
    {
        public Tick1mEventRequest()
        {
        }
    }

    public record Tick1hEventRequest
    {
        public Tick1hEventRequest()
        {
        }
    }

    public record Tick1mEventByHubIdentifierRequest(string HubIdentifier);

    public record WorkflowLifecycleRequest(string HubIdentifier, Guid ConversationId);
}
