// Stand-in for the iPhone: NSCoder, NSKeyedArchiver, NSKeyedUnarchiver and their delegates. One
// coder keeps keyed values in a map (unkeyed ones under "$0", "$1", ... in order); archive bytes
// are a plist {"$archiver":"NSKeyedArchiver","$version","$top":{key: value}} in the output format.
#include "standin.hpp"
#include <cstdio>

using namespace standin;

namespace {
struct Coder : Object {
	json values = json::object();
	std::set<std::string> conditional;  // keys encoded conditionally
	size_t encoded = 0, decoded = 0;   // unkeyed cursors
	int format = 200;
	int64_t version = 100000;
	bool secure = false;
	std::string delegate;
	bytes output;  // the archive after finishEncoding
};
Class coder("NSCoder", make<Coder>()), archiver("NSKeyedArchiver", make<Coder>()), unarchiver("NSKeyedUnarchiver", make<Coder>()),
	archiverDelegate("UP_NSKeyedArchiverDelegate", make<Delegate>()), unarchiverDelegate("UP_NSKeyedUnarchiverDelegate", make<Delegate>());

// Keys that start with '$' get one more, so they never meet the archive's own keys.
std::string esc(const char* key) { std::string k = key ? key : ""; return k.rfind("$", 0) == 0 ? "$" + k : k; }
std::string unesc(const std::string& k) { return k.rfind("$$", 0) == 0 ? k.substr(1) : k; }

// Internal values <-> values a plist holds: nil is {"$null":true}, CGPoint/CGSize/CGRect/transform a
// dict with "$class"; NSData and NSDate stay for to_plist.
json to_archive(const json& v) {
	if (v.is_null()) return {{"$null", true}};
	if (v.is_array()) { json a = json::array(); for (auto& x : v) a.push_back(to_archive(x)); return a; }
	if (!v.is_object() || v.contains("_uuid") || v.value("_type", "") == "NSDate") return v;
	json d = json::object();
	for (auto& [k, x] : v.items()) {
		if (k == "_type") d["$class"] = x; else d[esc(k.c_str())] = to_archive(x);
	}
	return d;
}

json from_archive(const json& v) {
	if (v.is_array()) { json a = json::array(); for (auto& x : v) a.push_back(from_archive(x)); return a; }
	if (!v.is_object() || v.contains("_uuid") || v.contains("_type")) return v;
	if (v.contains("$null")) return nullptr;
	json d = json::object();
	for (auto& [k, x] : v.items()) {
		if (k == "$class") d["_type"] = x; else d[unesc(k)] = from_archive(x);
	}
	return d;
}

bool holds(const json& tree, const json& v) {
	if (tree == v) return true;
	if (tree.is_structured())
		for (auto& x : tree) if (holds(x, v)) return true;
	return false;
}

// A conditional object counts only when the same object is encoded unconditionally somewhere.
bool present(Coder& c, const std::string& key) {
	if (!c.values.contains(key)) return false;
	if (!c.conditional.count(key)) return true;
	for (auto& [k, v] : c.values.items())
		if (!c.conditional.count(k) && holds(v, c.values[key])) return true;
	return false;
}

json value(Coder& c, const std::string& key) { return present(c, key) ? c.values[key] : json(nullptr); }

bool archive(Coder& c, bytes& out) {
	json top = json::object();
	for (auto& [k, v] : c.values.items()) top[k] = to_archive(value(c, k));
	plist_t p = to_plist({{"$archiver", "NSKeyedArchiver"}, {"$version", c.version}, {"$top", top}});
	if (!p) return false;
	out = write_plist(p, c.format);
	plist_free(p);
	return true;
}

// A coder reading the archive in b, nullptr for bytes that are no keyed archive.
std::shared_ptr<Coder> unarchive(const bytes& b) {
	plist_t p = read_plist(b);
	json a = p ? from_plist(p) : json(nullptr);
	if (p) plist_free(p);
	if (!a.is_object() || a.value("$archiver", "") != "NSKeyedArchiver" || !a.contains("$top") || !a["$top"].is_object()) return nullptr;
	auto c = std::make_shared<Coder>();
	for (auto& [k, v] : a["$top"].items()) c->values[k] = from_archive(v);
	if (a["$version"].is_number_integer()) c->version = a["$version"];
	return c;
}

std::shared_ptr<Coder> unarchive_data(const char* data) {
	auto d = get<Data>(data);
	return d ? unarchive(d->value) : nullptr;
}

// The delegate's answer to `ask` replaces the object (the unarchiver's keeps it on a nil answer); a
// different answer is told through "<role>:willReplaceObject:withObject:".
json replaced(Coder& c, const std::string& role, const std::string& ask, const json& v) {
	std::string r;
	if (v.is_null() || !call_delegate(c.delegate.c_str(), ask, {{role, c.uuid}, {"anObject", v.dump()}}, &r)) return v;
	json n = intake(parse(r.c_str()));
	if (n.is_null() && role == "unarchiver") return v;
	if (n != v) call_delegate(c.delegate.c_str(), role + ":willReplaceObject:withObject:", {{role, c.uuid}, {"anObject", v.dump()}, {"newObject", n.dump()}});
	return n;
}

// Encodes an object: the archiver's delegate may replace it first and hears when it is done.
void encode(const char* obj, const json& text, const std::string& key, bool conditional = false) {
	auto c = get<Coder>(obj);
	if (!c) return;
	json v = replaced(*c, "archiver", "archiver:willEncodeObject:", intake(text));
	c->values[key] = v;
	if (conditional) c->conditional.insert(key); else c->conditional.erase(key);
	if (!v.is_null()) call_delegate(c->delegate.c_str(), "archiver:didEncodeObject:", {{"archiver", c->uuid}, {"anObject", v.dump()}});
}

void put(const char* obj, const char* key, const json& v) {
	if (auto c = get<Coder>(obj)) { c->values[esc(key)] = v; c->conditional.erase(esc(key)); }
}

std::string next_key(const char* obj) { auto c = get<Coder>(obj); return c ? "$" + std::to_string(c->encoded++) : ""; }

// Decodes an object: the unarchiver's delegate may replace it.
json decode(const char* obj, const std::string& key) {
	auto c = get<Coder>(obj);
	if (!c) return nullptr;
	return replaced(*c, "unarchiver", "unarchiver:didDecodeObject:", value(*c, key));
}

std::string next_decode_key(const char* obj) { auto c = get<Coder>(obj); return c ? "$" + std::to_string(c->decoded++) : ""; }

json lookup(const char* obj, const char* key) {
	auto c = get<Coder>(obj);
	return c ? value(*c, esc(key)) : json(nullptr);
}

double number(const char* obj, const char* key) {
	json v = lookup(obj, key);
	return v.is_number() ? v.get<double>() : v.is_boolean() ? v.get<bool>() : 0;
}

int64_t integer(const char* obj, const char* key) {
	json v = lookup(obj, key);
	return v.is_number_integer() ? v.get<int64_t>() : (int64_t)number(obj, key);
}

// A geometry value of its kind, else the zero one (the identity for a transform).
char* geometry(const char* obj, const char* key, const std::string& type) {
	json v = lookup(obj, key);
	if (v.is_object() && v.value("_type", "") == type) return ret_json(v);
	if (type == "CGPoint") return ret_json({{"_type", type}, {"x", 0}, {"y", 0}});
	if (type == "CGSize") return ret_json({{"_type", type}, {"width", 0}, {"height", 0}});
	if (type == "CGRect") return ret_json({{"_type", type}, {"x", 0}, {"y", 0}, {"width", 0}, {"height", 0}});
	return ret_json({{"_type", type}, {"a", 1}, {"b", 0}, {"c", 0}, {"d", 1}, {"tx", 0}, {"ty", 0}});
}

void finish(const char* obj, const std::string& role) {
	auto c = get<Coder>(obj);
	if (!c) return;
	call_delegate(c->delegate.c_str(), role + "WillFinish:", {{role, c->uuid}});
	if (role == "archiver") archive(*c, c->output);
	call_delegate(c->delegate.c_str(), role + "DidFinish:", {{role, c->uuid}});
}

char* delegate_of(const char* obj) { auto c = get<Coder>(obj); return c ? ret_obj(find(c->delegate.c_str())) : nullptr; }
void set_delegate(const char* obj, const char* d) { if (auto c = get<Coder>(obj)) c->delegate = d ? d : ""; }
// The class methods give the archive's root object, nil for bytes that are no archive.
char* root_of(const std::shared_ptr<Coder>& c) { return c ? ret_json(value(*c, "root")) : nullptr; }
}  // namespace

// NSCoder: acts on whichever coder the uuid names.
EXPORT BOOL UP_NSCoder_allowsKeyedCoding(const char* obj) { return get<Coder>(obj) != nullptr; }
EXPORT BOOL UP_NSCoder_requiresSecureCoding(const char* obj) { auto c = get<Coder>(obj); return c && c->secure; }
EXPORT uint32_t UP_NSCoder_systemVersion(const char* obj) { auto c = get<Coder>(obj); return c ? (uint32_t)c->version : 0; }
EXPORT BOOL UP_NSCoder_containsValueForKey_(const char* obj, const char* key) { auto c = get<Coder>(obj); return c && present(*c, esc(key)); }

EXPORT void UP_NSCoder_encodeBool_forKey_(const char* obj, BOOL v, const char* key) { put(obj, key, v != 0); }
EXPORT void UP_NSCoder_encodeInt_forKey_(const char* obj, int v, const char* key) { put(obj, key, v); }
EXPORT void UP_NSCoder_encodeInt32_forKey_(const char* obj, int v, const char* key) { put(obj, key, v); }
EXPORT void UP_NSCoder_encodeInt64_forKey_(const char* obj, int64_t v, const char* key) { put(obj, key, v); }
EXPORT void UP_NSCoder_encodeInteger_forKey_(const char* obj, int v, const char* key) { put(obj, key, v); }
EXPORT void UP_NSCoder_encodeFloat_forKey_(const char* obj, float v, const char* key) { put(obj, key, (double)v); }
EXPORT void UP_NSCoder_encodeDouble_forKey_(const char* obj, double v, const char* key) { put(obj, key, v); }
EXPORT void UP_NSCoder_encodeCGPoint_forKey_(const char* obj, const char* v, const char* key) { put(obj, key, parse(v)); }
EXPORT void UP_NSCoder_encodeCGSize_forKey_(const char* obj, const char* v, const char* key) { put(obj, key, parse(v)); }
EXPORT void UP_NSCoder_encodeCGRect_forKey_(const char* obj, const char* v, const char* key) { put(obj, key, parse(v)); }
EXPORT void UP_NSCoder_encodeCGAffineTransform_forKey_(const char* obj, const char* v, const char* key) { put(obj, key, parse(v)); }
EXPORT void UP_NSCoder_encodeObject_forKey_(const char* obj, const char* v, const char* key) { encode(obj, parse(v), esc(key)); }
EXPORT void UP_NSCoder_encodeConditionalObject_forKey_(const char* obj, const char* v, const char* key) { encode(obj, parse(v), esc(key), true); }
EXPORT void UP_NSCoder_encodeRootObject_(const char* obj, const char* v) { encode(obj, parse(v), "root"); }
EXPORT void UP_NSCoder_encodeObject_(const char* obj, const char* v) { encode(obj, parse(v), next_key(obj)); }
EXPORT void UP_NSCoder_encodeBycopyObject_(const char* obj, const char* v) { encode(obj, parse(v), next_key(obj)); }
EXPORT void UP_NSCoder_encodeByrefObject_(const char* obj, const char* v) { encode(obj, parse(v), next_key(obj)); }
EXPORT void UP_NSCoder_encodeConditionalObject_(const char* obj, const char* v) { encode(obj, parse(v), next_key(obj), true); }
EXPORT void UP_NSCoder_encodeDataObject_(const char* obj, const char* data) { encode(obj, as_ref(get<Data>(data)), next_key(obj)); }

EXPORT BOOL UP_NSCoder_decodeBoolForKey_(const char* obj, const char* key) { return number(obj, key) != 0; }
EXPORT int UP_NSCoder_decodeIntForKey_(const char* obj, const char* key) { return (int)integer(obj, key); }
EXPORT int UP_NSCoder_decodeInt32ForKey_(const char* obj, const char* key) { return (int32_t)integer(obj, key); }
EXPORT int64_t UP_NSCoder_decodeInt64ForKey_(const char* obj, const char* key) { return integer(obj, key); }
EXPORT int UP_NSCoder_decodeIntegerForKey_(const char* obj, const char* key) { return (int)integer(obj, key); }
EXPORT float UP_NSCoder_decodeFloatForKey_(const char* obj, const char* key) { return (float)number(obj, key); }
EXPORT double UP_NSCoder_decodeDoubleForKey_(const char* obj, const char* key) { return number(obj, key); }
EXPORT char* UP_NSCoder_decodeCGPointForKey_(const char* obj, const char* key) { return geometry(obj, key, "CGPoint"); }
EXPORT char* UP_NSCoder_decodeCGSizeForKey_(const char* obj, const char* key) { return geometry(obj, key, "CGSize"); }
EXPORT char* UP_NSCoder_decodeCGRectForKey_(const char* obj, const char* key) { return geometry(obj, key, "CGRect"); }
EXPORT char* UP_NSCoder_decodeCGAffineTransformForKey_(const char* obj, const char* key) { return geometry(obj, key, "CGAffineTransform"); }
EXPORT char* UP_NSCoder_decodeObjectForKey_(const char* obj, const char* key) { return ret_json(decode(obj, esc(key))); }
EXPORT char* UP_NSCoder_decodePropertyListForKey_(const char* obj, const char* key) { return ret_json(decode(obj, esc(key))); }
EXPORT char* UP_NSCoder_decodeObject(const char* obj) { return ret_json(decode(obj, next_decode_key(obj))); }
EXPORT char* UP_NSCoder_decodeDataObject(const char* obj) { return ret_obj(std::dynamic_pointer_cast<Data>(deref(decode(obj, next_decode_key(obj))))); }

// NSKeyedArchiver
EXPORT char* UP_NSKeyedArchiver_archivedDataWithRootObject_(const char* rootObject) {
	Coder c;
	c.values["root"] = intake(parse(rootObject));
	bytes b;
	return archive(c, b) ? ret(new_data(b)) : nullptr;
}

EXPORT BOOL UP_NSKeyedArchiver_archiveRootObject_toFile_(const char* rootObject, const char* path) {
	Coder c;
	c.values["root"] = intake(parse(rootObject));
	bytes b;
	if (empty(path) || !archive(c, b)) return false;
	std::string tmp = std::string(path) + ".tmp";  // written whole, then moved into place
	std::error_code ec;
	if (!write_file(tmp, b)) return false;
	std::filesystem::rename(tmp, path, ec);
	if (ec) std::filesystem::remove(tmp, ec);
	return !ec;
}

EXPORT char* UP_NSKeyedArchiver_delegate(const char* obj) { return delegate_of(obj); }
EXPORT void UP_NSKeyedArchiver_setDelegate_(const char* obj, const char* d) { set_delegate(obj, d); }
EXPORT void UP_NSKeyedArchiver_encodeBool_forKey_(const char* obj, BOOL v, const char* key) { UP_NSCoder_encodeBool_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeInt_forKey_(const char* obj, int v, const char* key) { UP_NSCoder_encodeInt_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeInt32_forKey_(const char* obj, int v, const char* key) { UP_NSCoder_encodeInt32_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeInt64_forKey_(const char* obj, int64_t v, const char* key) { UP_NSCoder_encodeInt64_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeFloat_forKey_(const char* obj, float v, const char* key) { UP_NSCoder_encodeFloat_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeDouble_forKey_(const char* obj, double v, const char* key) { UP_NSCoder_encodeDouble_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeObject_forKey_(const char* obj, const char* v, const char* key) { UP_NSCoder_encodeObject_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_encodeConditionalObject_forKey_(const char* obj, const char* v, const char* key) { UP_NSCoder_encodeConditionalObject_forKey_(obj, v, key); }
EXPORT void UP_NSKeyedArchiver_finishEncoding(const char* obj) { finish(obj, "archiver"); }
EXPORT int UP_NSKeyedArchiver_outputFormat(const char* obj) { auto c = get<Coder>(obj); return c ? c->format : 0; }

// Only XML and binary can be written; OpenStep is refused as on iOS.
EXPORT void UP_NSKeyedArchiver_setOutputFormat_(const char* obj, int format) {
	auto c = get<Coder>(obj);
	if (c && (format == 100 || format == 200)) c->format = format;
}

EXPORT void UP_NSKeyedArchiver_setRequiresSecureCoding_(const char* obj, BOOL b) { if (auto c = get<Coder>(obj)) c->secure = b != 0; }

// NSKeyedUnarchiver
// Only an unarchiver handed to C# is registered; the class methods read their archive and drop it.
EXPORT char* UP_NSKeyedUnarchiver_alloc_initForReadingWithData_(const char* className, const char* data) {
	auto c = unarchive_data(data);
	if (c) add(c, "NSKeyedUnarchiver");
	return ret_obj(c);
}

EXPORT char* UP_NSKeyedUnarchiver_unarchiveObjectWithData_(const char* data) { return root_of(unarchive_data(data)); }

EXPORT char* UP_NSKeyedUnarchiver_unarchiveObjectWithFile_(const char* path) {
	bytes b;
	return !empty(path) && read_file(path, b) ? root_of(unarchive(b)) : nullptr;
}

EXPORT char* UP_NSKeyedUnarchiver_delegate(const char* obj) { return delegate_of(obj); }
EXPORT void UP_NSKeyedUnarchiver_setDelegate_(const char* obj, const char* d) { set_delegate(obj, d); }
EXPORT BOOL UP_NSKeyedUnarchiver_containsValueForKey_(const char* obj, const char* key) { return UP_NSCoder_containsValueForKey_(obj, key); }
EXPORT BOOL UP_NSKeyedUnarchiver_decodeBoolForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeBoolForKey_(obj, key); }
EXPORT int UP_NSKeyedUnarchiver_decodeIntForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeIntForKey_(obj, key); }
EXPORT int UP_NSKeyedUnarchiver_decodeInt32ForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeInt32ForKey_(obj, key); }
EXPORT int64_t UP_NSKeyedUnarchiver_decodeInt64ForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeInt64ForKey_(obj, key); }
EXPORT float UP_NSKeyedUnarchiver_decodeFloatForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeFloatForKey_(obj, key); }
EXPORT double UP_NSKeyedUnarchiver_decodeDoubleForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeDoubleForKey_(obj, key); }
EXPORT char* UP_NSKeyedUnarchiver_decodeObjectForKey_(const char* obj, const char* key) { return UP_NSCoder_decodeObjectForKey_(obj, key); }
EXPORT void UP_NSKeyedUnarchiver_finishDecoding(const char* obj) { finish(obj, "unarchiver"); }

// Delegates
HANDLER(NSKeyedArchiverDelegate, archiver_willEncodeObject, "archiver:willEncodeObject:")
HANDLER(NSKeyedArchiverDelegate, archiver_didEncodeObject, "archiver:didEncodeObject:")
HANDLER(NSKeyedArchiverDelegate, archiver_willReplaceObject_withObject, "archiver:willReplaceObject:withObject:")
HANDLER(NSKeyedArchiverDelegate, archiverWillFinish, "archiverWillFinish:")
HANDLER(NSKeyedArchiverDelegate, archiverDidFinish, "archiverDidFinish:")
HANDLER(NSKeyedUnarchiverDelegate, unarchiver_didDecodeObject, "unarchiver:didDecodeObject:")
HANDLER(NSKeyedUnarchiverDelegate, unarchiver_willReplaceObject_withObject, "unarchiver:willReplaceObject:withObject:")
HANDLER(NSKeyedUnarchiverDelegate, unarchiverWillFinish, "unarchiverWillFinish:")
HANDLER(NSKeyedUnarchiverDelegate, unarchiverDidFinish, "unarchiverDidFinish:")
