using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TELREVIK.iOS.Native.AudioToolbox;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.MobileCoreServices;
using TELREVIK.iOS.Native.Security;
using Xunit;

public class UTTypeTests
{
	const string Ext = UTType.kUTTagClassFilenameExtension, Mime = UTType.kUTTagClassMIMEType;

	static NSData DataOf(byte[] bytes)
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(bytes, "bytes");
		return defaults.Data("bytes");
	}

	static NSData DerOf(X500DistinguishedName subject)
	{
		using var key = RSA.Create(2048);
		var request = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddDays(1));
		return DataOf(cert.RawData);
	}

	[Fact]
	public void TypesComeFromExtensionsAndMimeTypes()
	{
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Ext, "jpg", null));
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Ext, "JPEG", null));
		Assert.Equal("public.jpeg", UTType.CreatePreferredIdentifier(Mime, "image/jpeg", null));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.image"));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.item"));
		Assert.True(UTType.ConformsTo("public.jpeg", "public.jpeg"));
		Assert.False(UTType.ConformsTo("public.jpeg", "public.movie"));
		Assert.False(UTType.ConformsTo("public.image", "public.jpeg"));
		Assert.True(UTType.Equal("public.JPEG", "public.jpeg"));
		Assert.Equal("image/png", UTType.CopyPreferredTag("public.png", Mime));
		Assert.Equal("jpeg", UTType.CopyPreferredTag("public.jpeg", Ext));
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
		Assert.Equal("zqx", UTType.CopyPreferredTag(dynamic, Ext));
		Assert.Null(UTType.CopyPreferredTag(dynamic, Mime));
		Assert.Null(UTType.CopyDescription(dynamic));
		Assert.Null(UTType.CopyDeclaringBundleURL(dynamic));
	}

	[Fact]
	public void CertificateGivesCommonNameAndCopiesItsData()
	{
		var cert = SecCertificate.Create(null, DerOf(new X500DistinguishedName("CN=Telrevik Player, O=Games")));
		Assert.Equal("Telrevik Player", cert.CopySubjectSummary());
		var copy = SecCertificate.Create(null, cert.CopyData());
		Assert.NotEqual(cert.Uuid, copy.Uuid);
		Assert.Equal("Telrevik Player", copy.CopySubjectSummary());
	}

	[Fact]
	public void SummaryWithoutCommonNameIsTheFirstEntry()
	{
		// The name is written most specific first and encoded the other way round: C comes first.
		var subject = new X500DistinguishedName("O=Games Org, C=NO");
		Assert.Equal("NO", SecCertificate.Create(null, DerOf(subject)).CopySubjectSummary());
	}

	[Fact]
	public void BytesThatAreNoCertificateGiveNull()
	{
		Assert.Null(SecCertificate.Create(null, DataOf(new byte[] { 0x30, 0x03, 1, 2, 3 })));
		Assert.Null(SecCertificate.Create(null, null));
	}

	[Fact]
	public void SoundsAndVibrationShowInDeviceLog()
	{
		var log = Path.Combine(TestSandbox.Home, "device.log");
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
