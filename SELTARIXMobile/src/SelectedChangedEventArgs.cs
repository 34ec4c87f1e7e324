/*
 * Event data carrying one selected string, set by the constructor and read or replaced through
 * SelectedChar.
 */
using System;

namespace SELTARIX.Mobile
{
	/// <summary>
	/// SelectedChangedEventArgs
	/// </summary>
	public class SelectedChangedEventArgs: EventArgs
	{
		public SelectedChangedEventArgs(string letra)
		{
			this.chr = letra;
		}
		
		private string chr;

		public string SelectedChar
		{
			get{ return chr; }
			set{ chr = value; }
		}
	}
}
