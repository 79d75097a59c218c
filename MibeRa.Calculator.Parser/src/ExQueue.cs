using System.Collections.Generic;

namespace MibeRa.Calculator.Support
{
    /// <summary>
    /// Ordered list of parsed items, read front to back.
    /// </summary>
    public class ExQueue<T> : List<T>
    {
    }
}
