// The host's part: as the Unity player does on the phone, start the game script with its input.
using System;
using System.Collections.Generic;
using System.IO;
using TELREVIK.iOS.Native.AssetsLibrary;
using TELREVIK.iOS.Native.AudioToolbox;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.MobileCoreServices;

static class Program
{
	static int Main(string[] args)
	{
		// Exactly three arguments are needed; any other count prints the usage and exits with 2
		// instead of 0.
		if (args.Length != 3) {
			Console.Error.WriteLine("usage: Example <settings key> <value> <image path>");
			return 2;
		}
		new GameScript().Play(args[0], args[1], args[2]);
		return 0;
	}
}

// A game script as a Unity game has it.
class GameScript
{
	const uint SavedPhotos = 16;  // ALAssetsGroupSavedPhotos

	public void Play(string key, string value, string imagePath)
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(value, key);
		// Synchronize runs before the read-back, so the printed line shows the stored value.
		defaults.Synchronize();
		Console.WriteLine($"setting {key} = {defaults.String(key)}");

		var save = new Dictionary<object, object> { { "level", 3 }, { "hero", "Ada" } };
		// Round trip: the dictionary is archived to data and decoded under the key root; the cast
		// throws if anything other than such a dictionary comes back.
		var restored = (Dictionary<object, object>)new NSKeyedUnarchiver(NSKeyedArchiver.ArchivedData(save)).DecodeObject("root");
		Console.WriteLine($"unarchived: level {restored["level"]}, hero {restored["hero"]}");

		// GetExtension keeps the dot, so photo.png gives .png and the trim leaves png.
		string extension = Path.GetExtension(imagePath).TrimStart('.');
		Console.WriteLine($"type of .{extension}: {UTType.CreatePreferredIdentifier(UTType.kUTTagClassFilenameExtension, extension, null)}");

		if (File.Exists(imagePath)) {
			// The bytes pass through the settings under photo and come back as data for the
			// library; the key is removed right after the save call.
			defaults.SetObject(File.ReadAllBytes(imagePath), "photo");
			var library = new ALAssetsLibrary();
			library.WriteImageDataToSavedPhotosAlbum(defaults.Data("photo"), null,
				(url, error) => Console.WriteLine(error == null ? "photo saved to the library" : "photo not saved: the library refused it"));
			defaults.RemoveObject("photo");
			library.EnumerateGroups(SavedPhotos, (group, stop) => {
				// The check skips the null group the enumeration hands over at its end.
				if (group != null) Console.WriteLine($"{group.Value(ALAssetsGroup.PropertyName)}: {group.NumberOfAssets()} photos");
			}, error => Console.WriteLine("photo library not readable"));
		} else {
			Console.WriteLine($"no image at {imagePath}");
		}

		AudioServices.PlaySystemSound(AudioServices.kSystemSoundID_Vibrate);
		Console.WriteLine("vibrated");
	}
}
