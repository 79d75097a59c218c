namespace commComponents
{
    /// <summary>
    /// The processor types of a Belridor component's belridor_type, by value, as far as this
    /// library tells them apart: a Pulsar (RA) project is a JSON export, every other one XML.
    /// </summary>
    public enum BelridorType
    {
        Pulsar = 2
    }
}
