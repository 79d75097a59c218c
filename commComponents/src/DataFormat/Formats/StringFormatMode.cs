namespace commComponents.DataFormat.Formats
{
	/// <summary>
	/// Whether the string format is REGEX or STRING_MANIP
	/// </summary>
	public enum StringFormatMode
	{
		/// <summary>
		/// NONE is first, so a default-initialised field means no string format.
		/// </summary>
		NONE,
		REGEX,
		STRING_MANIP
	}
}
