using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.AudioToolbox {
	/// <summary>
	/// AudioServices.
	/// </summary>
	public static class AudioServices {
		/// <summary>
		/// The system sound identifier value for the vibrate sound.
		/// </summary>
		public const uint kSystemSoundID_Vibrate = 4095;

		/// <summary>
		/// Thin P/Invoke into the native plugin linked into the app. "__Internal" means the symbol
		/// comes from the app binary itself.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_AudioServices_AudioServicesPlaySystemSound")]
		private static extern void UP_AudioServices_AudioServicesPlaySystemSound(uint inSystemSoundID);

		[DllImport ("__Internal", EntryPoint="UP_AudioServices_AudioServicesPlayAlertSound")]
		private static extern void UP_AudioServices_AudioServicesPlayAlertSound(uint inSystemSoundID);

		/// <summary>
		/// The static constructor only reads _CoreExtrasInit._initialized before first use. It has
		/// no other effect.
		/// </summary>
		static AudioServices() {
			if (!_CoreExtrasInit._initialized) {
			}
		}
		
		/// <summary>
		/// Generates either an alert sound or a vibration, depending on the device's current settings and the value supplied in the inSystemSoundID parameter.
		/// </summary>
		/// <param name="inSystemSoundID">System sound ID.</param>
		public static void PlaySystemSound(uint inSystemSoundID) {
			// The id is passed unchanged. kSystemSoundID_Vibrate (4095) asks for vibration.
			UP_AudioServices_AudioServicesPlaySystemSound(inSystemSoundID);
		}

		/// <summary>
		/// The AudioServicesPlayAlertSound function invokes an alert.
		/// </summary>
		/// <param name="inSystemSoundID">System sound ID.</param>
		public static void PlayAlertSound(uint inSystemSoundID) {
			// Unlike PlaySystemSound, this asks for an alert, so per the summary it can vibrate
			// depending on the device settings.
			UP_AudioServices_AudioServicesPlayAlertSound(inSystemSoundID);
		}
	}
}
