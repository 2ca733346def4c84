using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.Core
{
	/// <summary>
	/// Start-up of the native bridge, and the trial check of this trial build.
	/// </summary>
	public static class CoreXT
	{
		private static bool _trialWarned;

		[DllImport("__Internal")]
		private static extern void UP_CoreXT_init(_CallbackCache._DispatchDelegate dispatch);

		public static bool IsDevice {
			get { return Application.platform == RuntimePlatform.IPhonePlayer; }
		}

		/// <summary>
		/// Hands native code the method through which it calls managed blocks and delegates.
		/// </summary>
		public static void _Init()
		{
			if (IsDevice) {
				UP_CoreXT_init(_CallbackCache._dispatch);
			}
		}

		/// <summary>
		/// This is a trial build: on a device it warns once per start.
		/// </summary>
		public static void _CheckTrial()
		{
			if (IsDevice && !_trialWarned) {
				_trialWarned = true;
				Debug.LogWarning("This is a trial version of the iOS native library.");
			}
		}
	}
}
