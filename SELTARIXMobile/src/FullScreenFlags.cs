using System;

/// <summary>
/// Opciones de la pantalla completa.
/// </summary>
[Flags]
public enum FullScreenFlags
{
	/// <summary>
	/// SwHide is zero, so a bitwise test against it never matches.
	/// </summary>
	SwHide = 0,
	ShowTaskbar = 1,
	HideTaskbar = 2,
	ShowSipButton = 4,
	HideSipButton = 8,
	/// <summary>
	/// SwRestore is 9, the bits of ShowTaskbar and HideSipButton, so a value with both set also
	/// tests as SwRestore.
	/// </summary>
	SwRestore = 9,
	ShowStartIcon = 16,
	HideStartIcon = 32
}
