namespace PelriRen
{
    /// <summary>
    /// Interface for VNet compatible devices
    /// </summary>
	public interface IVNetCompatible
	{
        /// <summary>
        /// The address of the device
        /// </summary>
		int UnitID
		{
			get;
			set;
		}

	}
}
