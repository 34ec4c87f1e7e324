using System;
using System.Runtime.InteropServices;

namespace SELTARIX.Mobile
{
	/// <summary>
	/// Zona horaria del dispositivo (coredll SetTimeZoneInformation). Off the device coredll is
	/// missing and the call throws DllNotFoundException to the caller.
	/// </summary>
	public class TimeZoneFunctionality
	{
		/// <summary>
		/// The native TIME_ZONE_INFORMATION: field order, name lengths (32 characters) and the two
		/// SYSTEMTIME dates must match it. The dates stay empty, so no daylight saving change is set.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class TimeZoneInformation
		{
			public int bias;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string standardName;
			private SetSystemTime.SystemTime standardDate;
			public int standardBias;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string daylightName;
			private SetSystemTime.SystemTime daylightDate;
			public int daylightBias;
		}

		[DllImport("coredll.dll", EntryPoint = "SetTimeZoneInformation", SetLastError = true)]
		private static extern bool SetTimeZoneInformation(TimeZoneInformation tzi);

		public static void SetTimeZone(TimeZoneInformation tzi)
		{
			SetTimeZoneInformation(tzi);
		}
	}
}
