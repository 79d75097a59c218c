namespace Zenbeto.HappyHome20.ObjModel.Async
{
    using Zenbeto.Common.EventContracts.Actors;
    using System;
    using System.Text.Json.Serialization;
    using Action = Zenbeto.HappyHome20.ObjModel.Action;

    /// <summary>
    /// This action carries an actor response.
    /// </summary>
    public class ActorResponseAction : Action
    {
        /// <summary>
        /// Host/IP/address/ID where the response is originated from.
        /// </summary>
        [JsonPropertyName("ra")]
        public string ResponseAddress { get; set; }

        /// <summary>
        /// Id of the request.
        /// </summary>
        [JsonPropertyName("r")]
        public Guid? RequestId { get; set; }

        /// <summary>
        /// Response object.
        /// </summary>
        [JsonPropertyName("o")]
        public ActorResponse Response { get; set; }

        /// <summary>
        /// Conversation id
        /// </summary>
        [JsonPropertyName("c")]
        public Guid? ConversationId { get; set; }
    }

}
