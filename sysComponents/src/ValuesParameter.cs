namespace sysComponents
{
    /// <summary>
    /// Key/value pair for pickers: Key identifies the entry, Value is the text shown.
    /// </summary>
    public class ValuesParameter
    {
        public object Key { get; set; }
        public object Value { get; set; }
        public bool IsBoolean { get; set; }
        /// <summary>
        /// Obvious - save a value with a key
        /// </summary>
        /// <param name="k"></param>
        /// <param name="v"></param>
        public ValuesParameter(object k, object v, bool b = false)
        {
            Key = k;
            Value = v;
            IsBoolean = b;
        }
        /// <summary>
        /// Obvious - display only the value (voluntary)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The list box and grid display this text, so Value must not be null.
            return Value.ToString();
        }
    }
}
