using System;

namespace Mimenia.SDK.Tools
{
	public static class Clocks
	{
		/// <summary>Seconds since 1970-01-01 UTC.</summary>
		public static long UnixTime
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		}
	}

	public static class CurrentBundle
	{
		/// <summary>The app's bundle identifier.</summary>
		public static string identifier = "com.mimenia.city";
	}

	public static class NativeTools
	{
		/// <summary>
		/// The device id. No phone runs this build, so the machine's name stands in for it.
		/// </summary>
		public static string IMEI
		{
			get { return Environment.MachineName; }
		}
	}
}
