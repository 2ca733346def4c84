/*
 * Checks that playing a system sound and an alert sound each append one line to the device log,
 * naming the call and its sound id.
 */
using System.IO;
using System.Linq;
using TELREVIK.iOS.Native.AudioToolbox;
using Xunit;

public class AudioServicesTests
{
	[Fact]
	public void SoundsAndVibrationShowInDeviceLog()
	{
		var log = Path.Combine(TestSandbox.Home, "device.log");
		// Only lines added after this count are examined, so earlier log content is ignored; a
		// missing log counts as zero lines.
		int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
		AudioServices.PlaySystemSound(AudioServices.kSystemSoundID_Vibrate);
		AudioServices.PlayAlertSound(1005);
		var lines = File.ReadAllLines(log).Skip(before).ToArray();
		Assert.Equal(2, lines.Length);
		Assert.Contains("AudioServicesPlaySystemSound", lines[0]);
		Assert.Contains("vibrate (4095)", lines[0]);
		Assert.Contains("AudioServicesPlayAlertSound", lines[1]);
		Assert.Contains("1005", lines[1]);
	}
}
