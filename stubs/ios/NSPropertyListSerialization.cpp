// Stand-in for the iPhone: NSPropertyListSerialization. Lists are checked against the rules of
// each format and libplist writes and reads the XML and binary bytes.
#include "standin.hpp"

using namespace standin;

namespace {
const int kOpenStep = 1, kXML = 100, kBinary = 200;

Class cls("NSPropertyListSerialization");

// Strings, data, arrays and dictionaries in every format; numbers, booleans and dates not in OpenStep.
bool valid(const json& v, int format) {
	if (v.is_string()) return true;
	if (v.is_number() || v.is_boolean()) return format != kOpenStep;
	if (v.is_array()) return std::all_of(v.begin(), v.end(), [&](const json& x) { return valid(x, format); });
	if (!v.is_object()) return false;
	if (v.contains("_uuid")) return std::dynamic_pointer_cast<Data>(deref(v)) != nullptr;
	if (v.contains("_type")) return v["_type"] == "NSDate" && format != kOpenStep;
	return std::all_of(v.begin(), v.end(), [&](const json& x) { return valid(x, format); });
}

bool known(int format) { return format == kOpenStep || format == kXML || format == kBinary; }
}  // namespace

EXPORT BOOL UP_NSPropertyListSerialization_propertyList_isValidForFormat_(const char* plist, int format) {
	return known(format) && valid(intake(parse(plist)), format);
}

// iOS writes XML and binary only; an invalid list or OpenStep gives nil.
EXPORT char* UP_NSPropertyListSerialization_dataWithPropertyList_format_options_error_(const char* plist, int format, uint32_t opt, const char* error) {
	json v = intake(parse(plist));
	if ((format != kXML && format != kBinary) || !valid(v, format)) return nullptr;
	plist_t p = to_plist(v);
	if (!p) return nullptr;
	bytes b = write_plist(p, format);
	plist_free(p);
	return ret(new_data(b));
}

// Bytes that are neither an XML nor a binary plist give nil; the list comes back as values.
EXPORT char* UP_NSPropertyListSerialization_propertyListWithData_options_format_error_(const char* data, uint32_t opt, int format, const char* error) {
	auto d = get<Data>(data);
	plist_t p = d ? read_plist(d->value) : nullptr;
	if (!p) return nullptr;
	json v = from_plist(p);
	plist_free(p);
	return ret_json(v);
}
