/*
 * Tests certificate parsing. Self-signed certificates with chosen subject names are made with the
 * .NET crypto APIs, and their DER bytes are handed over as NSData obtained through the defaults
 * round trip. The tests then check the subject summary, copying of the data, and refusal of bytes
 * that are no certificate.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Security;
using Xunit;

public class SecCertificateTests
{
	static NSData DataOf(byte[] bytes)
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(bytes, "bytes");
		return defaults.Data("bytes");
	}

	/// <summary>
	/// Creates a new 2048-bit RSA key and a one-day self-signed SHA-256 certificate, and returns
	/// only its DER bytes.
	/// </summary>
	static NSData DerOf(X500DistinguishedName subject)
	{
		using var key = RSA.Create(2048);
		var request = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddDays(1));
		return DataOf(cert.RawData);
	}

	[Fact]
	public void CertificateGivesCommonNameAndCopiesItsData()
	{
		var cert = SecCertificate.Create(null, DerOf(new X500DistinguishedName("CN=Telrevik Player, O=Games")));
		Assert.Equal("Telrevik Player", cert.CopySubjectSummary());
		var copy = SecCertificate.Create(null, cert.CopyData());
		// Creating again from the copied data gives a separate certificate with its own Uuid and
		// the same summary.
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
		// A short byte string that is no certificate gives null, and so does null data.
		Assert.Null(SecCertificate.Create(null, DataOf(new byte[] { 0x30, 0x03, 1, 2, 3 })));
		Assert.Null(SecCertificate.Create(null, null));
	}
}
