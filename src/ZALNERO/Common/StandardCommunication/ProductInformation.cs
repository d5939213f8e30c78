namespace ZALNERO.Common.StandardCommunication {
	/// <summary>
	/// What a connected device tells of itself.
	/// </summary>
	public class ProductInformation {
		/// <summary>
		/// Creates the information of one device.
		/// </summary>
		public ProductInformation (string manufacturer, string product)
		{
			Manufacturer = manufacturer;
			Product = product;
		}

		/// <summary>
		/// The manufacturer's name.
		/// </summary>
		public string Manufacturer { get; private set; }

		/// <summary>
		/// The product's name.
		/// </summary>
		public string Product { get; private set; }
	}
}
