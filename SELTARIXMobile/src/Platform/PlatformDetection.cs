/*
 * Tells a Smartphone from a Pocket PC by comparing PInvoke.GetPlatformType's string.
 */
namespace Platform
{
	class PlatformDetection
	{
		public static bool IsSmartphone()
		{
			return (Platform.PInvoke.GetPlatformType() == "SmartPhone");
		}

		public static bool IsPocketPC()
		{
			return (Platform.PInvoke.GetPlatformType() == "PocketPC");
		}
	}
}
