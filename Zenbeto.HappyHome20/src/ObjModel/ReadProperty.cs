/*
 * Match naming a function channel property, an operator string and a value.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public class ReadProperty : Match
    {
        public string FunctionChannel { get; set; }
        public string PropertyName { get; set; }
        public string Operator { get; set; }
        public object Value { get; set; }
    }
}
