namespace SELTARIX.Mobile.Controls
{
	/// <summary>
	/// Modo de la etiqueta de datos.
	/// </summary>
	public enum LabelDataMode
	{
		/// <summary>
		/// Edit is zero, so a field of this type defaults to it.
		/// </summary>
		Edit = 0,
		Show = 1
	}

	/// <summary>
	/// Tipo de dato de la etiqueta.
	/// </summary>
	public enum LabelDataTypes
	{
		Integer = 0,
		Decimal = 1,
		String = 2,
		Date = 3,
		DateTime = 4
	}
}
