namespace SELTARIX.Mobile
{
	/// <summary>
	/// Esquema de colores.
	/// </summary>
	public enum DisplayColorSet
	{
		/// <summary>
		/// PlasticRed is zero, so an unset field of this type reads as this scheme.
		/// </summary>
		PlasticRed = 0,
		PlasticBlue = 1
	}

	/// <summary>
	/// Disposición del teclado.
	/// </summary>
	public enum KeyPadStyle
	{
		PCNumkey = 0,
		Horizontal = 1
	}

	/// <summary>
	/// Tipo de lista.
	/// </summary>
	public enum ListType
	{
		General = 0,
		Lista1 = 1,
		Lista2 = 2,
		Lista3 = 3
	}

	/// <summary>
	/// Botones de la ventana de mensaje.
	/// </summary>
	public enum MessageBoxFormButtons
	{
		/// <summary>
		/// Ok is zero and is the default value of this type.
		/// </summary>
		Ok = 0,
		OkCancel = 1
	}

	/// <summary>
	/// Tipo de búsqueda.
	/// </summary>
	public enum VDSearchType
	{
		Description = 0,
		Other = 1
	}
}
