/*
 * Sets the device clock from the server's time. Set applies a fixed time zone, asks
 * SyncService.GetDateTime for the server's date and time, converts it to UTC and hands it to
 * setTime. setTime fills a SystemTime struct and calls the coredll SetSystemTime. Status is true
 * whenever Set finishes without an exception, while ErrorMessage holds the exception text, the
 * native error code or Ok, so a failed native call can still leave Status true; check both.
 */
using System;
using System.Runtime.InteropServices;

namespace SELTARIX.Mobile
{
	/// <summary>
	/// SetSystemTime
	/// </summary>
	public class SetSystemTime
	{
		#region Structures
		/// <summary>
		/// Sequential layout with eight ushort fields in this order matches the native SYSTEMTIME
		/// structure the imports expect.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SystemTime
		{
			public ushort Year;
			public ushort Month;
			public ushort DayOfWeek;
			public ushort Day;
			public ushort Hour;
			public ushort Minute;
			public ushort Second;
			public ushort Millisecond;
		}
		#endregion

		#region PInvoke
		/// <summary>
		/// kernel32 entries are the desktop Windows ones and coredll the Windows CE ones; setTime
		/// calls only the coredll setter.
		/// </summary>
		[DllImport("kernel32.dll",EntryPoint="GetSystemTime",SetLastError=true)]
		public static extern void Win32GetSystemTime(ref SystemTime st);

		[DllImport("coredll.dll",EntryPoint="GetSystemTime",SetLastError=true)]
		public static extern void WinCEGetSystemTime(ref SystemTime st);

		[DllImport("kernel32.dll",EntryPoint="SetSystemTime",SetLastError=true)]
		public static extern bool Win32SetSystemTime(ref SystemTime st);

		[DllImport("coredll.dll",EntryPoint="SetSystemTime",SetLastError=true)]
		public static extern bool WinCESetSystemTime(ref SystemTime st);
		#endregion

		#region Private Fields
		private bool status;
		private string msg;
        private SELTARIX.Mobile.SyncService.SyncService svc = new SyncService.SyncService();
		#endregion

		#region Properties
		public bool Status
		{
			get{ return status; }
		}

		public string ErrorMessage
		{
			get{ return msg; }
		}
		#endregion

		#region Constructor
		public SetSystemTime()
		{
			status = false;
			msg = "";
		}
		#endregion

		#region Method Set
		public void Set()
		{
			try
			{
				TimeZoneFunctionality.TimeZoneInformation timezone = new TimeZoneFunctionality.TimeZoneInformation();
				timezone.bias = 180; //in minutes, not seconds, Offset in minutes from UTC. (Bueons Aires is 180 = -3 Hs GST)
				timezone.daylightBias = -60; 
				timezone.daylightName = "SA Eastern Daylight Time";
				timezone.standardBias = 0;
				timezone.standardName = "SA Eastern Standard Time";
				TimeZoneFunctionality.SetTimeZone(timezone);

				
				// Reset before the server call so that a throw on a repeated call does not leave
				// an earlier true.
				status = false;

                DateTime svrDt = svc.GetDateTime("SYNC_USERNAME","SYNC_PASSWORD"); //devolvera el date time convertido a UTC haciendo GMT-3
                // The native call takes UTC, so the server time goes to it as UTC.
                DateTime utcTime = svrDt.ToUniversalTime();
                this.setTime(utcTime);
                status = true;
				
			}
			catch(Exception ex)
			{
				msg = ex.Message;
			}
		}

		private void setTime(DateTime dt)
		{
			try
			{
				SystemTime stm = new SystemTime();
				stm.Year = (ushort)dt.Year;
				stm.Month = (ushort)dt.Month;
				stm.Day = (ushort)dt.Day;
				stm.DayOfWeek = (ushort)((int)dt.DayOfWeek);
				stm.Hour = (ushort)dt.Hour;
				stm.Minute = (ushort)dt.Minute;
				stm.Second = (ushort)dt.Second;
				stm.Millisecond = (ushort)dt.Millisecond;

				// The native call sets UTC time; dt here is UTC.
				bool bSuccess = WinCESetSystemTime(ref stm);

				if(!bSuccess)
				{
					int lasterror = Marshal.GetLastWin32Error();
					// The last native error appears as eight hex digits: error 87 gives
					// SetSystemTime failed:00000057.
					msg = string.Format("SetSystemTime failed:{0:X8}", lasterror);
				}
				else
				{
					msg = "Ok";
				}
			}
			catch(Exception ex)
			{
				msg = ex.Message;
			}
		}
		#endregion
	}
}
