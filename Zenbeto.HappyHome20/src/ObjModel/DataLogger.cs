/*
 * Plain data holder with settable properties and an empty parameterless constructor, marked with
 * the SupervisionClass attribute; it carries no behavior, only an identifier, name, channel,
 * property name, plot type, unit and expression.
 */
using Zenbeto.HappyHome20.Attributes;

namespace Zenbeto.HappyHome20.ObjModel
{
    [SupervisionClass]
    public class DataLogger
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public FunctionChannel FunctionChannel { get; set; }
        public string PropertyName { get; set; }
        public PlotType PlotType { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }

        public DataLogger()
        {

        }
    }
}
