/*
 * Tests the assets library wrappers by writing generated image and movie bytes and reading them
 * back. Small builders assemble the byte payloads, Data and Url obtain NSData and NSURL wrappers
 * by storing a value in NSUserDefaults and reading it back, and Write, Find, Groups and Count turn
 * the library's callback methods into direct return values. Each test checks URLs, errors, counts,
 * metadata and change notifications that these calls produce.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELREVIK.iOS.Native.AssetsLibrary;
using TELREVIK.iOS.Native.Foundation;
using Xunit;

public class AssetsLibraryTests
{
	/// <summary>
	/// Writes the low n bytes of v, most significant first: BE(13, 4) gives 0, 0, 0, 13 and
	/// BE(0x1234, 2) gives 0x12, 0x34.
	/// </summary>
	static byte[] BE(uint v, int n) => Enumerable.Range(0, n).Select(i => (byte)(v >> (8 * (n - 1 - i)))).ToArray();
	/// <summary>
	/// Joins the parts in order, a string contributing each char cast to one byte and a byte[] its
	/// bytes; any other part fails the cast.
	/// </summary>
	static byte[] Cat(params object[] parts) => parts.SelectMany(p => p is string s ? s.Select(c => (byte)c).ToArray() : (byte[])p).ToArray();
	static byte[] Png(uint w, uint h) => Cat(new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10 }, BE(13, 4), "IHDR", BE(w, 4), BE(h, 4),
		new byte[] { 8, 6, 0, 0, 0 }, BE(0, 4), BE(0, 4), "IEND", BE(0xAE426082, 4));
	static byte[] Jpeg(uint w, uint h) => Cat(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 4, 0, 0, 0xFF, 0xC0, 0, 11, 8 }, BE(h, 2), BE(w, 2),
		new byte[] { 1, 1, 0x11, 0, 0xFF, 0xD9 });
	// An MPEG-4 file whose movie header says 2500 units at 1000 per second.
	static byte[] Mp4() => Cat(BE(16, 4), "ftypisom", BE(0x200, 4), BE(116, 4), "moov", BE(108, 4), "mvhd", BE(0, 12), BE(1000, 4), BE(2500, 4), new byte[80]);

	/// <summary>
	/// Wraps raw bytes as an NSData by storing them under a defaults key and reading the same key
	/// back as data.
	/// </summary>
	static NSData Data(byte[] bytes)
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(bytes, "assetBytes");
		return defaults.Data("assetBytes");
	}

	static NSURL Url(string pathOrUrl)
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(pathOrUrl, "assetUrl");
		return defaults.URL("assetUrl");
	}

	/// <summary>
	/// Returns what the completion block stored, so it relies on that block having run before the
	/// write call returns; otherwise both fields stay null.
	/// </summary>
	static (NSURL url, NSError error) Write(ALAssetsLibrary library, byte[] bytes)
	{
		(NSURL, NSError) result = (null, null);
		library.WriteImageDataToSavedPhotosAlbum(Data(bytes), null, (url, error) => result = (url, error));
		return result;
	}

	static ALAsset Find(ALAssetsLibrary library, NSURL url)
	{
		ALAsset found = null;
		// Only the result block is given; an unknown URL leaves found null, which the last check
		// of the second test relies on.
		library.Asset(url, asset => found = asset, null);
		return found;
	}

	static List<ALAssetsGroup> Groups(ALAssetsLibrary library, uint types)
	{
		var seen = new List<ALAssetsGroup>();
		// Each group the block receives is collected, including the null that the tests expect to
		// end the enumeration.
		library.EnumerateGroups(types, (group, stop) => seen.Add(group), null);
		return seen;
	}

	static int Count(ALAssetsGroup group, ALAssetsFilter filter)
	{
		// The filter stays set on the group after this call, so NumberOfAssets alone later counts
		// under the last filter set.
		group.SetAssetsFilter(filter);
		return group.NumberOfAssets();
	}

	[Fact]
	public void WrittenPhotosAndVideoAreCountedByFilter()
	{
		var library = new ALAssetsLibrary();
		var events = new List<NSNotificationEventArgs>();
		library.Changed += (sender, e) => events.Add(e);
		// Type 16 lists the saved photos group; the list holds it followed by the closing null,
		// and its PropertyType reads back as 16L.
		var groups = Groups(library, 16);
		Assert.Equal(2, groups.Count);
		Assert.Null(groups[1]);
		var saved = groups[0];
		Assert.Equal(16L, saved.Value(ALAssetsGroup.PropertyType));
		// Counts are taken before writing so the later checks only compare differences, whatever
		// the group already held.
		int all = Count(saved, ALAssetsFilter.AllAssets()), photos = Count(saved, ALAssetsFilter.AllPhotos()), videos = Count(saved, ALAssetsFilter.AllVideos());

		var written = new[] { Write(library, Png(3, 2)), Write(library, Png(4, 4)), Write(library, Jpeg(5, 6)) };
		Assert.All(written, w => { Assert.NotNull(w.url); Assert.Null(w.error); });
		Assert.Equal(3, events.Count);
		// userInfo values are rebuilt by the serializer, so the updated-assets list arrives as
		// object[] holding NSURL wrappers.
		Assert.IsType<NSURL>(((object[])events[0].userInfo[ALAssetsLibrary.ALAssetLibraryUpdatedAssetsKey])[0]);

		var path = Path.Combine(TestSandbox.Home, "clip.mp4");
		File.WriteAllBytes(path, Mp4());
		File.WriteAllText(Path.Combine(TestSandbox.Home, "clip.txt"), "not a movie");
		// The movie passes the compatibility check and the text file does not; neither call adds a
		// change event, as the final count of 4 shows.
		Assert.True(library.VideoAtPathIsCompatible(Url(path)));
		Assert.False(library.VideoAtPathIsCompatible(Url(Path.Combine(TestSandbox.Home, "clip.txt"))));
		NSURL videoUrl = null;
		library.WriteVideoAtPathToSavedPhotosAlbum(Url(path), (url, error) => videoUrl = url);
		var video = Find(library, videoUrl);
		Assert.Equal(ALAsset.TypeVideo, video.Value(ALAsset.PropertyType));
		// The movie header's 2500 units divided by 1000 per second gives a duration of 2.5.
		Assert.Equal(2.5, video.Value(ALAsset.PropertyDuration));
		Assert.Equal("public.mpeg-4", video.DefaultRepresentation().UTI());

		// Three images and one video were added: four in all, three photos and one video.
		Assert.Equal(all + 4, Count(saved, ALAssetsFilter.AllAssets()));
		Assert.Equal(photos + 3, Count(saved, ALAssetsFilter.AllPhotos()));
		Assert.Equal(videos + 1, Count(saved, ALAssetsFilter.AllVideos()));
		Assert.Equal(4, events.Count);
	}

	[Fact]
	public void AssetForUrlGivesWrittenBytesUtiAndHeaderSize()
	{
		var library = new ALAssetsLibrary();
		// Each case pairs the written bytes with the expected UTI and the width and height given
		// to the builder, as longs since integers deserialize as long.
		foreach (var (bytes, uti, width, height) in new[] { (Png(7, 3), "public.png", 7L, 3L), (Jpeg(640, 480), "public.jpeg", 640L, 480L) })
		{
			var asset = Find(library, Write(library, bytes).url);
			var rep = asset.DefaultRepresentation();
			Assert.Equal(bytes.Length, rep.Size());
			Assert.Equal(uti, rep.UTI());
			Assert.Equal(width, rep.Metadata()["PixelWidth"]);
			Assert.Equal(height, rep.Metadata()["PixelHeight"]);
			Assert.Equal(new object[] { uti }, asset.Value(ALAsset.PropertyRepresentations));
			Assert.Null(asset.Representation("com.apple.quicktime-movie"));
			// A photo has no duration, so asking for it gives the invalid-property value instead.
			Assert.Equal(ALAsset.ALErrorInvalidProperty, asset.Value(ALAsset.PropertyDuration));
		}
		Assert.Null(Find(library, Url("assets-library://asset/asset.PNG?id=0000&ext=PNG")));
	}

	[Fact]
	public void TextBytesGiveAnErrorAndNoAsset()
	{
		var library = new ALAssetsLibrary();
		var saved = Groups(library, 16)[0];
		int before = saved.NumberOfAssets();
		int events = 0;
		library.Changed += (sender, e) => events++;
		// Bytes that are not an image give an error and no URL, leave the count unchanged and
		// raise no Changed event.
		var (url, error) = Write(library, System.Text.Encoding.UTF8.GetBytes("hello, not an image"));
		Assert.Null(url);
		Assert.NotNull(error);
		Assert.Equal(before, saved.NumberOfAssets());
		Assert.Equal(0, events);
	}

	[Fact]
	public void EnumerationGoesForwardReverseAndAtIndexesThenEndsWithNil()
	{
		var library = new ALAssetsLibrary();
		// Three writes make sure the group has at least three assets, so indexes 1 and 2 exist.
		for (uint i = 1; i <= 3; i++) Write(library, Png(i, i));
		var saved = Groups(library, 16)[0];
		int n = saved.NumberOfAssets();
		// Adapts each enumeration method to a list of (asset, index) pairs; the stop flag is
		// ignored, so every call is recorded.
		List<(ALAsset asset, uint index)> Run(Action<Action<ALAsset, uint, bool>> enumerate)
		{
			var seen = new List<(ALAsset, uint)>();
			enumerate((asset, index, stop) => seen.Add((asset, index)));
			return seen;
		}
		var forward = Run(saved.EnumerateAssetsUsingBlock);
		var reverse = Run(block => saved.EnumerateAssets(NSEnumerationOptions.Reverse, block));
		var some = Run(block => saved.EnumerateAssetsAtIndexes(new NSIndexSet(1, 2), 0, block));
		// Each enumeration ends with one extra call whose asset is null; SkipLast(1) drops it
		// before the indexes are compared.
		Assert.Equal(Enumerable.Range(0, n).Select(i => (uint)i), forward.SkipLast(1).Select(s => s.index));
		Assert.Equal(Enumerable.Range(0, n).Select(i => (uint)i).Reverse(), reverse.SkipLast(1).Select(s => s.index));
		// The index set is expected to yield exactly indexes 1 and 2, with options 0.
		Assert.Equal(new uint[] { 1, 2 }, some.SkipLast(1).Select(s => s.index));
		Assert.All(new[] { forward, reverse, some }, seen => Assert.Null(seen.Last().asset));
		Assert.All(forward.SkipLast(1), s => Assert.NotNull(s.asset));
	}

	[Fact]
	public void AlbumIsMadeOnceAndOnlyAlbumsTakeAssets()
	{
		var library = new ALAssetsLibrary();
		var made = new List<ALAssetsGroup>();
		library.AddAssetsGroupAlbum("Trip", made.Add, null);
		// A second album with the same name is not made; its block receives null.
		library.AddAssetsGroupAlbum("Trip", made.Add, null);
		Assert.NotNull(made[0]);
		Assert.Null(made[1]);
		var album = made[0];
		Assert.True(album.editable);
		// Albums report type 2, which is also the filter Groups uses here to list only albums.
		Assert.Equal(2L, album.Value(ALAssetsGroup.PropertyType));
		ALAssetsGroup byUrl = null;
		library.Group((NSURL)album.Value(ALAssetsGroup.PropertyURL), g => byUrl = g, null);
		Assert.Equal("Trip", byUrl.Value(ALAssetsGroup.PropertyName));
		Assert.Equal(new object[] { "Trip" }, Groups(library, 2).Where(g => g != null).Select(g => g.Value(ALAssetsGroup.PropertyName)));

		var asset = Find(library, Write(library, Png(2, 2)).url);
		var saved = Groups(library, 16)[0];
		Assert.False(saved.editable);
		// The saved photos group is not editable, so AddAsset refuses; the new album accepts the
		// asset and then counts one.
		Assert.False(saved.AddAsset(asset));
		Assert.True(album.AddAsset(asset));
		Assert.Equal(1, album.NumberOfAssets());
	}

	[Fact]
	public void ModifiedAndReplacedImagesKeepTheirLinks()
	{
		var library = new ALAssetsLibrary();
		var png = Png(9, 9);
		var asset = Find(library, Write(library, png).url);

		NSURL modifiedUrl = null;
		asset.WriteModifiedImageDataToSavedPhotosAlbum(Data(Jpeg(2, 2)), null, (url, error) => modifiedUrl = url);
		var modified = Find(library, modifiedUrl);
		// The modified asset links back to its source, compared by representation filename; the
		// source itself has no original.
		Assert.Equal(asset.DefaultRepresentation().Filename(), modified.originalAsset.DefaultRepresentation().Filename());
		Assert.Null(asset.originalAsset);

		var jpeg = Jpeg(30, 20);
		NSURL replacedUrl = null;
		// Orientation 6 in the metadata comes back as ALAssetOrientation.Right and as 6L in the
		// representation metadata.
		asset.SetImageData(Data(jpeg), new Dictionary<object, object> { { "Orientation", 6 } }, (url, error) => replacedUrl = url);
		var replaced = Find(library, replacedUrl).DefaultRepresentation();
		Assert.Equal(jpeg.Length, replaced.Size());
		Assert.Equal(ALAssetOrientation.Right, replaced.Orientation());
		Assert.Equal(6L, replaced.Metadata()["Orientation"]);

		NSURL fromImageUrl = null;
		// Writing the full-resolution image keeps the replaced image's byte length, and Down is
		// reported both as the asset orientation and as 3L in metadata.
		library.WriteImageToSavedPhotosAlbum(replaced.FullResolutionImage(), ALAssetOrientation.Down, (url, error) => fromImageUrl = url);
		var fromImage = Find(library, fromImageUrl);
		Assert.Equal(jpeg.Length, fromImage.DefaultRepresentation().Size());
		Assert.Equal((long)ALAssetOrientation.Down, fromImage.Value(ALAsset.PropertyOrientation));
		Assert.Equal(3L, fromImage.DefaultRepresentation().Metadata()["Orientation"]);
	}
}
