/*
 * Kinds of connector endpoint; Undefined comes first, so it is the default value.
 */
namespace NetworkModel
{
    public enum ConnectorType { Undefined, Input, Output, Gate }
}
