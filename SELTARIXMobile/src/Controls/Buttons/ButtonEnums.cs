namespace SELTARIX.Mobile.Controls.Buttons
{
	/// <summary>
	/// Вид панели заказов.
	/// </summary>
	public enum ToolBarOrdersState
	{
		TreeView = 0,
		ListView = 1
	}

	/// <summary>
	/// Состояние веб-сервиса.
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
