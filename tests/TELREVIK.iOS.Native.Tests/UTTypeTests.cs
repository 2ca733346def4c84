/*
 * Tests check the UTType wrapper's mapping from filename extensions or MIME types to type
 * identifiers, conformance between identifiers, and the tags, description and declaration looked
 * up for an identifier. Known tags give public identifiers. A tag with no declared type, or one
 * limited to an unrelated conforming type, gives a "dyn."-prefixed identifier.
 */
using TELREVIK.iOS.Native.MobileCoreServices;
using Xunit;

public class UTTypeTests
{
	/// <summary>
	/// Each lookup takes one of these tag classes as its first argument, which decides whether the
	/// tag is read as an extension or as a MIME type.
	/// </summary>
	const string Ext = UTType.kUTTagClassFilenameExtension, Mime = UTType.kUTTagClassMIMEType;

	[Fact]
	public void TypesComeFromExtensionsAndMimeTypes()
	{
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Ext, "jpg", null));
		// Extension matching ignores case, so "JPEG" maps the same way as "jpg".
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Ext, "JPEG", null));
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Mime, "image/jpeg", null));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.image"));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.item"));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.jpeg"));
		Assert.False(UTType.ConformsTo("public.jpeg", "public.movie"));
		// Conformance runs one way only: a child conforms to its parent, but a parent does not
		// conform to its child.
		Assert.False(UTType.ConformsTo("public.image", "public.jpeg"));
		Assert.True(UTType.Equal("public.JPEG", "public.jpeg"));
		Assert.Equal("image/png", UTType.CopyPreferredTag("public.png", Mime));
		Assert.Equal("jpeg", UTType.CopyPreferredTag("public.jpeg", Ext));
		// A parent type with no extension of its own yields null, not one of its children's tags.
		Assert.Null(UTType.CopyPreferredTag("public.image", Ext));
		Assert.Equal("PDF document", UTType.CopyDescription("com.adobe.pdf"));
		var declaration = UTType.CopyDeclaration("public.png");
		Assert.Equal("public.png", declaration[UTType.kUTTypeIdentifierKey]);
		Assert.Equal(new object[] { "public.image" }, declaration[UTType.kUTTypeConformsToKey]);
		Assert.NotNull(UTType.CopyDeclaringBundleURL("public.png"));
	}

	[Fact]
	public void ConformingTypeLimitsTheMatches()
	{
		Assert.Equal(new object[] { "public.jpeg" }, UTType.CreateAllIdentifiers(Mime, "image/jpeg", "public.image"));
		// "jpg" maps to a type under public.image, so limiting the result to public.movie forces a
		// dynamic identifier that conforms to the given limit.
		var limited = UTType.CreatePreferredIdentifier(Ext, "jpg", "public.movie");
		Assert.StartsWith("dyn.", limited);
		Assert.True(UTType.ConformsTo(limited, "public.movie"));
		Assert.False(UTType.ConformsTo(limited, "public.image"));
	}

	[Fact]
	public void UnknownTagGivesDynamicIdentifier()
	{
		var dynamic = UTType.CreatePreferredIdentifier(Ext, "zqx", null);
		Assert.StartsWith("dyn.", dynamic);
		Assert.Equal(new object[] { dynamic }, UTType.CreateAllIdentifiers(Ext, "zqx", null));
		Assert.True(UTType.ConformsTo(dynamic, dynamic));
		Assert.True(UTType.ConformsTo(dynamic, "public.data"));
		Assert.True(UTType.ConformsTo(dynamic, "public.item"));
		Assert.False(UTType.ConformsTo(dynamic, "public.content"));
		Assert.NotEqual(dynamic, UTType.CreatePreferredIdentifier(Ext, "zqy", null));
		// The dynamic identifier keeps the tag it was made from, so the extension comes back out,
		// while no MIME type, description or declaring bundle exists for it.
		Assert.Equal("zqx", UTType.CopyPreferredTag(dynamic, Ext));
		Assert.Null(UTType.CopyPreferredTag(dynamic, Mime));
		Assert.Null(UTType.CopyDescription(dynamic));
		Assert.Null(UTType.CopyDeclaringBundleURL(dynamic));
	}
}
