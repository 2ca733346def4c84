/*
 * Runs one-time native setup in a static constructor: it initializes CoreXT and, on a device, the
 * native extras and trial check, then sets _initialized.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.Internals
{
    class _CoreExtrasInit
    {
        internal static bool _initialized;

		[DllImport("__Internal")]
        private static extern bool UP_CoreExtrasXT_init();

        static _CoreExtrasInit ()
        {
			_initialized = false;
			
			CoreXT._Init();
			
			if (CoreXT.IsDevice)
			{
				UP_CoreExtrasXT_init();
				CoreXT._CheckTrial();
			}
			
			_initialized = true;
		}
    }
}
