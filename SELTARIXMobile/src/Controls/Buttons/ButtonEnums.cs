namespace SELTARIX.Mobile.Controls.Buttons
{
	/// <summary>
	/// Vista de la barra de pedidos.
	/// </summary>
	public enum ToolBarOrdersState
	{
		TreeView = 0,
		ListView = 1
	}

	/// <summary>
	/// Estado del servicio web.
	/// </summary>
	public enum VDWebServiceStatus
	{
		/// <summary>
		/// OnLine is zero, so an unset status reads as online.
		/// </summary>
		OnLine = 0,
		OffLine = 1
	}
}
