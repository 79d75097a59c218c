namespace commComponents.DataFormat
{
	/// <summary>
	/// Type of a virtual configuration
	/// </summary>
	public enum VirtualType
	{
		/// <summary>
		/// Output comes before input, which fixes their implicit values.
		/// </summary>
		VirtualOutput,
		VirtualInput,
	}
}
