/*
 * Parses '/'-separated broker topics and '.'-separated routing keys. The first topic segment gives
 * the message direction and the second the hub Id. The third holds a method name and, after '&', a
 * parameter whose value after '=' is the request id.
 */
using System;
using System.Linq;

namespace GW_Translator.Utils
{
    public static class MessageExtensions
    {
        public static BrokerMessageTypeEnum GetBrokerMessageType(this String topic)
        {
            // An unknown first segment throws ArgumentException. For example,
            // "minigw-to-virtualgw-rpc-request/hub1/x" maps to MINIGW_TO_VIRTUAL_REQUEST.
            var topicType = topic.Split('/').First();
            
            switch (topicType)
            {
                case "minigw-to-virtualgw-rpc-request":
                    return BrokerMessageTypeEnum.MINIGW_TO_VIRTUAL_REQUEST;
                case "minigw-to-virtualgw-rpc-response":
                    return BrokerMessageTypeEnum.MINIGW_TO_VIRTUAL_RESPONSE;
                case "virtualgw-to-minigw-rpc-request":
                    return BrokerMessageTypeEnum.VIRTUAL_TO_MINIGW_REQUEST;
                case "virtualgw-to-minigw-rpc-response":
                    return BrokerMessageTypeEnum.VIRTUAL_TO_MINIGW_RESPONSE;
                default:
                    throw new ArgumentException($"Unexpected message type: {topicType}");
            }
        }

        public static string GetMethod(this String topic)
        {
            // "t/hub1/setState&rid=7" gives "setState". A topic with fewer than three segments
            // makes First throw.
            return topic.Split('/').Skip(2).First().Split('&').First();
        }

        public static string GetFuncName(this String routingKey)
        {
            string[] rk = routingKey.Split('&').First().Split('.');
            // Works on the part before '&'. Four or more pieces join pieces 2 and 3, so
            // "a.b.Light.On" gives "Light.On". Otherwise piece 2 alone, so "a.b.Ping" gives
            // "Ping".
            return rk.Length > 3 ? rk.Skip(2).First() + "." + rk.Skip(3).First() : rk.Skip(2).First() ?? "";
        }

        public static int GetRid(this String topic)
        {
            try
            {
                // Takes the text after the last '=' in the second '&' part, so "setState&rid=7"
                // gives 7. A missing part or non-numeric text ends in the catch and returns -1.
                return Int32.Parse(topic.Split('/').Skip(2).First().Split('&').Skip(1).First().Split('=').Last());
            }
            catch (Exception)
            {
                Console.WriteLine("ERRORE GetRid ");
                return -1;
            }
        }

        public static String GetHubId(this String topic)
        {
            // Second segment, so "type/hub1/m" gives "hub1". A topic with a single segment throws.
            return topic.Split('/').Skip(1).First();
        }
    }
}
