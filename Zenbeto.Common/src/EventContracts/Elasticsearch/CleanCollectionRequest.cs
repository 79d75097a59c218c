/*
 * Declares six positional records that bundle request fields; the record syntax gives each
 * init-only properties and value-based equality.
 */
using System;

namespace Zenbeto.Common.EventContracts.Elasticsearch;

public record CleanRequest(string HubIdentifier, string FunctionChannel, DateTime Start, DateTime End, bool Raw);

public record EventByDateRequest(DateTime DateTime);

public record ConnectionEventRequest(string HubIdentifier, bool Connected);

public record DeviceSubscriptionDeleteRequest(string Username, string Phone);

public record UserLanguageChangeRequest(string Username, string Language);

/// <summary>
/// OutputCorrelationId is a nullable Guid and may be absent, unlike the other two Guid members.
/// </summary>
public record WorkflowEventLogRequest(string HubIdentifier, Guid ConversationId, Guid CorrelationId, Guid? OutputCorrelationId, string ActionType, DateTime EventDate);
