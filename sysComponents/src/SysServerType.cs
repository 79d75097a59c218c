namespace sysComponents
{
	#region ENUMERATORI-----------------------------------------
	
	/// <summary>
	/// Tipologia dispositivo server da utilizzare
	/// </summary>
	public enum SysServerType
	{
		/// <summary>
		/// Server tipo TwinCAT
		/// </summary>
		Desktop = 0,
		/// <summary>
		/// Server tipo Industrial PC
		/// </summary>
		RackMount = 1,
		/// <summary>
		/// Server tipo Compact PC
		/// </summary>
		Compact = 2,
		/// <summary>
		/// Server tipo MicroPC
		/// </summary>
		Micro = 3,
		/// <summary>
		/// Server tipo TouchScreenPC
		/// </summary>
		TouchScreen = 4,
		/// <summary>
		/// Server tipo BrIck (ME01/FIC01/KDM01...)
		/// </summary>
		BrickBox = 20,
	}
	
	#endregion
}
