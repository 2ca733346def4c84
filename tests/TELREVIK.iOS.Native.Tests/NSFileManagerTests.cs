/*
 * Tests NSFileManager and its delegate against real files in a fresh temporary folder per test.
 * The constructor builds the folder, Dispose deletes it, In names destinations beside src, and
 * PathOf and UrlOf convert between paths and NSURL through NSUserDefaults. The two delegate
 * classes record every question the manager asks and answer from their Veto and Proceed settings,
 * so tests check both the call order and the effect on disk. Walk drives the directory enumerator
 * and compares each attribute set with stat output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TELREVIK.iOS.Native.Foundation;
using Xunit;

// Each test gets its own folder holding a.txt (3 bytes), b.txt (5 bytes) and sub/c.txt (1 byte).
public class NSFileManagerTests : IDisposable
{
	/// <summary>
	/// A new Guid per test-class instance keeps each test's files apart.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "fm-tests-" + Guid.NewGuid().ToString("N"));
	readonly string src;

	public NSFileManagerTests()
	{
		src = Path.Combine(dir, "src");
		Directory.CreateDirectory(Path.Combine(src, "sub"));
		File.WriteAllText(Path.Combine(src, "a.txt"), "aaa");
		File.WriteAllText(Path.Combine(src, "b.txt"), "bbbbb");
		File.WriteAllText(Path.Combine(src, "sub", "c.txt"), "c");
	}

	/// <summary>
	/// Removes the whole folder recursively, including every copy, link and moved file a test made.
	/// </summary>
	public void Dispose() => Directory.Delete(dir, true);

	string In(string name) => Path.Combine(dir, name);

	// Reads a file NSURL's path back through NSUserDefaults, and makes one from a path as iOS does.
	static string PathOf(NSURL url) { var d = NSUserDefaults.StandardUserDefaults(); d.SetURL(url, "fm.url"); return d.String("fm.url"); }
	static NSURL UrlOf(string path) { var d = NSUserDefaults.StandardUserDefaults(); d.SetObject(path, "fm.path"); return d.URL("fm.path"); }

	class PathDelegate : NSFileManagerDelegate
	{
		public readonly List<string> Calls = new List<string>();
		public readonly List<NSFileManager> Managers = new List<NSFileManager>();
		public string Veto = "";
		public bool Proceed;
		/// <summary>
		/// Records the call as "what:file name" and refuses only when the name equals Veto; the
		/// empty Veto refuses nothing.
		/// </summary>
		bool Ask(string what, NSFileManager fm, string path)
		{
			Managers.Add(fm);
			Calls.Add(what + ":" + Path.GetFileName(path));
			return Path.GetFileName(path) != Veto;
		}
		/// <summary>
		/// Records whether an error object was passed, then answers Proceed, which decides whether
		/// the manager carries on after the failure.
		/// </summary>
		bool Error(string what, NSError error, string path) { Calls.Add(what + (error != null ? " error:" : " no error:") + Path.GetFileName(path)); return Proceed; }
		public override bool ShouldCopyItemAtPath(NSFileManager fm, string srcPath, string dstPath) => Ask("copy", fm, srcPath);
		public override bool ShouldMoveItemAtPath(NSFileManager fm, string srcPath, string dstPath) => Ask("move", fm, srcPath);
		public override bool ShouldLinkItemAtPath(NSFileManager fm, string srcPath, string dstPath) => Ask("link", fm, srcPath);
		public override bool ShouldRemoveItemAtPath(NSFileManager fm, string path) => Ask("remove", fm, path);
		public override bool ShouldProceedAfterErrorInCopying(NSFileManager fm, NSError error, string srcPath, string dstPath) => Error("copy", error, srcPath);
		public override bool ShouldProceedAfterErrorInRemoving(NSFileManager fm, NSError error, string path) => Error("remove", error, path);
	}

	class UrlDelegate : NSFileManagerDelegate
	{
		public readonly List<string> Calls = new List<string>();
		/// <summary>
		/// Records the destination path for copy, move and link, the URL itself for remove and the
		/// source path for a move error.
		/// </summary>
		bool Ask(string what, NSURL url) { Calls.Add(what + ":" + PathOf(url)); return true; }
		public override bool ShouldCopyItemAt(NSFileManager fm, NSURL srcURL, NSURL dstURL) => Ask("copy", dstURL);
		public override bool ShouldMoveItemAt(NSFileManager fm, NSURL srcURL, NSURL dstURL) => Ask("move", dstURL);
		public override bool ShouldLinkItemAt(NSFileManager fm, NSURL srcURL, NSURL dstURL) => Ask("link", dstURL);
		public override bool ShouldRemoveItemAt(NSFileManager fm, NSURL URL) => Ask("remove", URL);
		/// <summary>
		/// Answering false makes a failed move return false.
		/// </summary>
		public override bool ShouldProceedAfterErrorInMoving(NSFileManager fm, NSError error, NSURL srcURL, NSURL dstURL) { Ask("move error", srcURL); return false; }
	}

	// What `stat` shows for a path: permissions in octal, links, owner and group ids and names, device, inode.
	static string Stat(string path) => Process.Start(new ProcessStartInfo("stat", "-c \"%a %h %u %g %U %G %d %i\" \"" + path + "\"")
		{ RedirectStandardOutput = true }).StandardOutput.ReadToEnd().Trim();

	/// <summary>
	/// Returns "path:level:type:size" for each entry, with "-" as size for non-files; atSub runs
	/// right after "sub" is returned, so skipping applies to its contents.
	/// </summary>
	List<string> Walk(Action<NSDirectoryEnumerator> atSub = null)
	{
		var walk = NSFileManager.DefaultManager().Enumerator(src);
		var seen = new List<string>();
		for (object p; (p = walk.NextObject()) != null;)
		{
			var attrs = walk.FileAttributes();
			seen.Add(p + ":" + walk.Level() + ":" + attrs["NSFileType"] + ":" + (attrs["NSFileType"].Equals("NSFileTypeRegular") ? attrs["NSFileSize"] : "-"));
			Assert.IsType<DateTime>(attrs["NSFileModificationDate"]);
			// Permissions are printed in octal to match stat's %a: 420 becomes "644".
			Assert.Equal(Stat(Path.Combine(src, (string)p)), string.Join(" ", Convert.ToString((long)attrs["NSFilePosixPermissions"], 8),
				(long)attrs["NSFileReferenceCount"], (long)attrs["NSFileOwnerAccountID"], (long)attrs["NSFileGroupOwnerAccountID"],
				(string)attrs["NSFileOwnerAccountName"], (string)attrs["NSFileGroupOwnerAccountName"], (long)attrs["NSFileSystemNumber"], (long)attrs["NSFileSystemFileNumber"]));
			if (p.Equals("sub") && atSub != null) atSub(walk);
		}
		// An exhausted enumerator keeps returning null.
		Assert.Null(walk.NextObject());
		Assert.Equal("NSFileTypeDirectory", walk.DirectoryAttributes()["NSFileType"]);
		return seen;
	}

	[Fact]
	public void EnumeratorGivesEachPathOnceDepthFirstAndSkipsOnRequest()
	{
		var seen = Walk();
		// Sibling order is not fixed, so entries are sorted before comparing; the next check pins
		// c.txt right after sub.
		Assert.Equal(new[] { "a.txt:1:NSFileTypeRegular:3", "b.txt:1:NSFileTypeRegular:5", "sub/c.txt:2:NSFileTypeRegular:1", "sub:1:NSFileTypeDirectory:-" },
			seen.OrderBy(s => s, StringComparer.Ordinal));
		Assert.Equal(seen.FindIndex(s => s.StartsWith("sub:")) + 1, seen.FindIndex(s => s.StartsWith("sub/c.txt")));
		// Skipping at sub leaves out sub/c.txt, leaving three entries; both spellings must behave
		// alike.
		Assert.Equal(3, Walk(e => e.SkipDescendants()).Count);
		Assert.Equal(3, Walk(e => e.SkipDescendents()).Count);
		Assert.Null(NSFileManager.DefaultManager().Enumerator(In("missing")));
	}

	[Fact]
	public void CopyAsksBeforeEachItemAndLeavesOutTheVetoedOne()
	{
		var fm = new NSFileManager();
		var d = new PathDelegate { Veto = "b.txt" };
		fm.Delegate = d;
		Assert.Same(d, fm.Delegate);
		File.SetLastWriteTimeUtc(Path.Combine(src, "a.txt"), new DateTime(2001, 2, 3, 4, 5, 6, DateTimeKind.Utc));
		Assert.True(fm.CopyItemAtPath(src, In("copy")));
		Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6, DateTimeKind.Utc), File.GetLastWriteTimeUtc(In("copy/a.txt")));
		// The delegate is asked for every item, the root first, and the vetoed b.txt is not
		// copied.
		Assert.Equal(new[] { "copy:a.txt", "copy:b.txt", "copy:c.txt", "copy:src", "copy:sub" }, d.Calls.OrderBy(s => s, StringComparer.Ordinal));
		Assert.Equal("copy:src", d.Calls[0]);
		Assert.All(d.Managers, m => Assert.Same(fm, m));
		Assert.Equal("aaa", File.ReadAllText(In("copy/a.txt")));
		Assert.Equal("c", File.ReadAllText(In("copy/sub/c.txt")));
		Assert.False(File.Exists(In("copy/b.txt")));
	}

	[Fact]
	public void ErrorsAskTheDelegateWhoseAnswerDecides()
	{
		var fm = new NSFileManager();
		var d = new PathDelegate();
		fm.Delegate = d;
		var a = Path.Combine(src, "a.txt");
		var b = Path.Combine(src, "b.txt");
		// Copying onto an existing file fails; the error is offered to the delegate, whose false
		// answer makes the call return false.
		Assert.False(fm.CopyItemAtPath(a, b));
		d.Proceed = true;
		Assert.True(fm.CopyItemAtPath(a, b));
		Assert.Equal(new[] { "copy:a.txt", "copy error:a.txt", "copy:a.txt", "copy error:a.txt" }, d.Calls);
		// Proceeding makes the call return true, but the existing file keeps its content.
		Assert.Equal("bbbbb", File.ReadAllText(b));
		d.Calls.Clear();
		d.Proceed = false;
		Assert.False(fm.CopyItemAtPath(In("missing"), In("x")));
		// A missing source raises only the error question, with no should-copy call.
		Assert.Equal(new[] { "copy error:missing" }, d.Calls);

		// A delegate with no overrides changes nothing: copying onto an existing file still fails
		// and a new destination succeeds.
		fm.Delegate = new NSFileManagerDelegate();
		Assert.False(fm.CopyItemAtPath(a, b));
		Assert.True(fm.CopyItemAtPath(a, In("plain.txt")));
		fm.Delegate = null;
		Assert.Null(fm.Delegate);
		Assert.False(fm.CopyItemAtPath(a, b));
		Assert.True(File.Exists(In("plain.txt")));
	}

	[Fact]
	public void MoveLinkAndRemoveAskAndDoTheWork()
	{
		var fm = new NSFileManager();
		var d = new PathDelegate();
		fm.Delegate = d;
		Assert.True(fm.MoveItemAtPath(Path.Combine(src, "a.txt"), In("moved.txt")));
		Assert.False(File.Exists(Path.Combine(src, "a.txt")));
		Assert.Equal("aaa", File.ReadAllText(In("moved.txt")));
		Assert.True(fm.LinkItemAtPath(Path.Combine(src, "b.txt"), In("linked.txt")));
		File.WriteAllText(Path.Combine(src, "b.txt"), "changed");
		// The link shares content with b.txt, so a later write to b.txt is seen through it.
		Assert.Equal("changed", File.ReadAllText(In("linked.txt")));
		Assert.Equal(new[] { "move:a.txt", "link:b.txt" }, d.Calls);

		d.Calls.Clear();
		d.Veto = "c.txt";
		Assert.False(fm.RemoveItemAtPath(Path.Combine(src, "sub")));
		// Vetoing c.txt leaves sub non-empty, so removing sub fails and the error question
		// follows.
		Assert.Equal(new[] { "remove:sub", "remove:c.txt", "remove error:sub" }, d.Calls);
		Assert.True(File.Exists(Path.Combine(src, "sub", "c.txt")));
		d.Veto = "";
		Assert.True(fm.RemoveItemAtPath(src));
		Assert.False(Directory.Exists(src));
	}

	[Fact]
	public void UrlOperationsAskTheUrlCalls()
	{
		var fm = new NSFileManager();
		var d = new UrlDelegate();
		fm.Delegate = d;
		var a = UrlOf(Path.Combine(src, "a.txt"));
		Assert.True(fm.CopyItemAt(a, UrlOf(In("copy.txt"))));
		Assert.True(fm.LinkItemAt(a, UrlOf(In("link.txt"))));
		Assert.True(fm.MoveItemAt(a, UrlOf(In("moved.txt"))));
		// Moving onto the existing link.txt fails: the should-move call names link.txt, then the
		// error call names the source copy.txt.
		Assert.False(fm.MoveItemAt(UrlOf(In("copy.txt")), UrlOf(In("link.txt"))));
		Assert.True(fm.RemoveItemAt(UrlOf(In("copy.txt"))));
		Assert.Equal(new[] { "copy:" + In("copy.txt"), "link:" + In("link.txt"), "move:" + In("moved.txt"),
			"move:" + In("link.txt"), "move error:" + In("copy.txt"), "remove:" + In("copy.txt") }, d.Calls);
		Assert.Equal("aaa", File.ReadAllText(In("moved.txt")));
		// link.txt was linked to a.txt before the move, so it still reads "aaa".
		Assert.Equal("aaa", File.ReadAllText(In("link.txt")));
		Assert.False(File.Exists(In("copy.txt")));
	}
}
