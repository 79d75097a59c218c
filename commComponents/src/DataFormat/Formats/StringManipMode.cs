namespace commComponents.DataFormat.Formats
{
	/// <summary>
	/// The functional part of the parser
	/// 
	/// Index - accesses a given token
	/// Delim - Accesses a token from within a token. Eg. 10:12:14 [delim=':']
	/// Length - Searches for a token that is 'x' long. Eg. For Length=8. 'Hello' 'World' 'asdfghjk' - returns 'asdfghjk'
	/// </summary>
	public enum StringManipMode
	{
		/// <summary>
		/// Each mode selects how a token is picked from the split input.
		/// </summary>
		INDEX,
		DELIM,
		LENGTH
	}
}
