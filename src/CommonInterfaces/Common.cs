namespace CommonInterfaces
{
	/// <summary>
	/// The ids of the common strings in the language files.
	/// </summary>
	public enum Common
	{
		Close,
		HealthCheck,
		Refresh
	}
}
