using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.MobileCoreServices
{
	/// <summary>
	/// Static wrappers over the native uniform type identifier functions; identifiers and tag
	/// classes pass as plain strings.
	/// </summary>
	public static class UTType
{
#region Externs
[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCreateAllIdentifiersForTag(string inTagClass, string inTag, string inConformingToUTI);
	
	[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCreatePreferredIdentifierForTag(string inTagClass, string inTag, string inConformingToUTI);

	[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCopyDeclaration(string inUTI);
	
	[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCopyDeclaringBundleURL(string inUTI);
	
	[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCopyDescription(string inUTI);
	
	[DllImport("__Internal")]
	private static extern string UP_UTType_UTTypeCopyPreferredTagWithClass(string inUTI, string inTagClass);

	[DllImport("__Internal")]
	private static extern bool UP_UTType_UTTypeConformsTo(string inUTI, string inConformsToUTI);
	
	[DllImport("__Internal")]
	private static extern bool UP_UTType_UTTypeEqual(string inUTI1, string inUTI2);
#endregion

	#region Constants
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeTagSpecificationKey = "UTTypeTagSpecification";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeIdentifierKey = "UTTypeIdentifier";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeConformsToKey = "UTTypeConformsTo";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTImportedTypeDeclarationsKey = "UTImportedTypeDeclarations";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeVersionKey = "UTTypeVersion";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeDescriptionKey = "UTTypeDescription";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTExportedTypeDeclarationsKey = "UTExportedTypeDeclarations";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeIconFileKey = "UTTypeIconFile";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTypeReferenceURLKey = "UTTypeReferenceURL";

	// Tag Classes
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTagClassFilenameExtension = "public.filename-extension";
	
	/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public const string kUTTagClassMIMEType = "public.mime-type";

	#endregion

    /// <summary>
    /// Touching _initialized runs _CoreExtrasInit's static constructor before any extern here; the
    /// empty body is intentional.
    /// </summary>
    static UTType ()
	{
		if (_CoreExtrasInit._initialized)
		{
		}
    }
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static object[] CreateAllIdentifiers(string inTagClass, string inTag, string inConformingToUTI) {
		// Null if the native result is missing or does not deserialize to an array. Tag class is
		// one of the kUTTagClass constants, such as "public.filename-extension".
		return _Serializer._Deserialize(UP_UTType_UTTypeCreateAllIdentifiersForTag(inTagClass, inTag, inConformingToUTI)) as object[];
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static string CreatePreferredIdentifier(string inTagClass, string inTag, string inConformingToUTI) {
		// Returns a single identifier string directly; no serializer is involved.
		return UP_UTType_UTTypeCreatePreferredIdentifierForTag(inTagClass, inTag, inConformingToUTI);
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static Dictionary<object, object> CopyDeclaration(string inUTI) {
		// The declaration dictionary uses keys like kUTTypeIdentifierKey and kUTTypeConformsToKey;
		// null if it does not deserialize to a dictionary.
		return _Serializer._Deserialize(UP_UTType_UTTypeCopyDeclaration(inUTI)) as Dictionary<object, object>;
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static NSURL CopyDeclaringBundleURL(string inUTI) {
		var result = UP_UTType_UTTypeCopyDeclaringBundleURL(inUTI);
		// The native call yields a uuid that the object cache wraps as NSURL.
		return _ObjectCache._Create(typeof(NSURL), result) as NSURL;
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static string CopyDescription(string inUTI) {
		return UP_UTType_UTTypeCopyDescription(inUTI);
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static string CopyPreferredTag(string inUTI, string inTagClass) {
		// For kUTTagClassMIMEType this gives the preferred MIME type, for
		// kUTTagClassFilenameExtension the preferred extension.
		return UP_UTType_UTTypeCopyPreferredTagWithClass(inUTI, inTagClass);
	}

	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static bool ConformsTo(string inUTI, string inConformsToUTI) {
		// Conformance is one-way: a type can conform to a broader one without the reverse holding.
		return UP_UTType_UTTypeConformsTo(inUTI, inConformsToUTI);
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in MobileCoreServices/UTCoreTypes.h</para>
	public static bool Equal(string inUTI1, string inUTI2) {
		// Compares identifiers natively rather than with C# string equality.
		return UP_UTType_UTTypeEqual(inUTI1, inUTI2);
	}
    }
}
