using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Gives each test run a fresh app sandbox on the stand-in device; a child process started by a
// test inherits its parent's.
static class TestSandbox
{
	[DllImport("libc")] static extern int setenv(string name, string value, int overwrite);

	public static string Home => Environment.GetEnvironmentVariable("IOS_STANDIN_HOME");

	[ModuleInitializer]
	internal static void Init()
	{
		if (Home != null) return;
		var home = Path.Combine(Path.GetTempPath(), "ios-standin-tests-" + Environment.ProcessId);
		if (Directory.Exists(home)) Directory.Delete(home, true);
		Environment.SetEnvironmentVariable("IOS_STANDIN_HOME", home);
		setenv("IOS_STANDIN_HOME", home, 1);
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (Directory.Exists(home)) Directory.Delete(home, true); };
	}
}
