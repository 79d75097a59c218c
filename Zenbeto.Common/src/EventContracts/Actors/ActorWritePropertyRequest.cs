namespace Zenbeto.Common.EventContracts.Actors;

/** Modello per il richiesta di scrittura di una proprieta' di una funzione */
public record ActorWritePropertyRequest(string HubIdentifier, string FunctionChannel, string PropertyName, object PropertyValue);
