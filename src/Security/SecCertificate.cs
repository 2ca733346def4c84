using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Security {
	/// <summary>
	/// SecCertificate.
	/// </summary>
	public class SecCertificate : CFType {
		/// <summary>
		/// Initializes a new instance of the Security.SecCertificate class.
		/// </summary>
		/// <param name="helper">Helper.</param>
		public SecCertificate(_NewHelper helper) : base (helper) {}

		/// <summary>
		/// Initializes a new instance of the Security.SecCertificate class.
		/// </summary>
		/// <param name="helper">Helper.</param>
		public SecCertificate(_NewHelper helper, string uuid) : base (helper) {
			// Binds this wrapper to an existing native SecCertificate identified by uuid. The
			// constructor without a uuid skips this.
			_Init ("SecCertificate", uuid);
		}

		/// <summary>
		/// The static constructor only reads _CoreExtrasInit._initialized. It has no other effect.
		/// </summary>
		static SecCertificate() {
			if (!_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Returns an opaque reference to a SecCertificate object.
		/// </summary>
		/// <param name="allocator">Allocator.</param>
		/// <param name="data">Data.</param>
		public static SecCertificate Create(CFAllocator allocator, NSData data) {
			// Native objects cross the bridge as uuid strings. A null allocator or data is sent as
			// an empty string.
			var obj = UP_SecCertificate_SecCertificateCreateWithData(allocator == null? "":allocator.Uuid, data == null? "":data.Uuid);
			// The native call returns a uuid, and _ObjectCache maps it to a managed SecCertificate
			// wrapper.
			return _ObjectCache._Create(typeof(SecCertificate), obj) as SecCertificate;
		}

		[DllImport ("__Internal", EntryPoint="UP_SecCertificate_SecCertificateCopyData")]
		protected extern static string UP_SecCertificate_SecCertificateCopyData(string certificate);

		/// <summary>
		/// Returns the full DER representation of a certificate.
		/// </summary>
		public NSData CopyData() {
			// The bytes stay native. Only an NSData uuid comes back and is wrapped through
			// _ObjectCache.
			var obj = UP_SecCertificate_SecCertificateCopyData(Uuid);
			return _ObjectCache._Create(typeof(NSData), obj) as NSData;
		}

		[DllImport ("__Internal", EntryPoint="UP_SecCertificate_SecCertificateCopySubjectSummary")]
		protected extern static string UP_SecCertificate_SecCertificateCopySubjectSummary(string certificate);

		/// <summary>
		/// Returns the summary for a certificate.
		/// </summary>
		public string CopySubjectSummary() {
			// Returned directly as a managed string, with no wrapper object.
			return UP_SecCertificate_SecCertificateCopySubjectSummary(Uuid);
		}

		[DllImport ("__Internal", EntryPoint="UP_SecCertificate_SecCertificateCreateWithData")]
		protected extern static string UP_SecCertificate_SecCertificateCreateWithData(string allocator, string data);
	}
}
