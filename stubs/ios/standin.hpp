// Stand-in for the iPhone: the app binary's native side and the iOS frameworks under it, built
// as lib__Internal.so so that the wrappers' DllImport("__Internal") calls land here on Linux.
// This header is the shared core: the object registry, strings returned to C#, the callback
// into C#, notifications, delegates, the sandbox folder and value conversions.
#pragma once
#include <cstdint>
#include <filesystem>
#include <functional>
#include <map>
#include <memory>
#include <set>
#include <string>
#include <vector>
#include <nlohmann/json.hpp>
#include <plist/plist.h>

#define EXPORT extern "C" __attribute__((visibility("default")))

// C# bool crosses as a 32-bit int.
using BOOL = int32_t;

// Exports the setter through which a delegate wrapper hands over the callback key of a method.
#define HANDLER(Cls, name, selector) \
	EXPORT void UP_##Cls##_set__##name##__handler(const char* obj, const char* key) { standin::set_handler(obj, selector, key); }

namespace standin {
using json = nlohmann::json;
using bytes = std::vector<uint8_t>;

// Every native object; `cls` is the Objective-C class it stands for.
struct Object {
	std::string cls;
	std::string uuid;
	virtual ~Object() = default;
};

// A protocol delegate: the optional selectors it implements and the callback keys of its methods.
struct Delegate : Object {
	std::set<std::string> optionals;
	std::map<std::string, std::string> handlers;
};

struct Data : Object { bytes value; };
struct URL : Object { std::string value; };  // absolute URL string, file:// for files
struct Error : Object { std::string domain; long code = 0; json userInfo = json::object(); };

// Registry keyed by uuid.
std::string new_uuid();
std::string add(std::shared_ptr<Object> obj, const std::string& cls);
std::shared_ptr<Object> find(const char* uuid);
template <class T> std::shared_ptr<T> get(const char* uuid) { return std::dynamic_pointer_cast<T>(find(uuid)); }
inline bool empty(const char* s) { return s == nullptr || *s == 0; }

// Classes that UP_NSObject_alloc_init can make.
using Factory = std::function<std::shared_ptr<Object>()>;
struct Class { Class(const std::string& name, Factory make = nullptr); };
template <class T> Factory make() { return [] { return std::make_shared<T>(); }; }

// Strings returned to C#: malloc'ed copies, freed by the runtime; nil is NULL.
char* ret(const std::string& s);
char* ret_json(const json& j);              // JSON text
char* ret_obj(const std::shared_ptr<Object>& obj);  // uuid, NULL for none

// JSON text from C#; null, empty or bad text gives null.
json parse(const char* text);
// A value from C#: tagged NSData becomes a registered NSData reference, the rest stays.
json intake(const json& value);
json as_ref(const std::shared_ptr<Object>& obj);  // {"_uuid","_class"} or null
std::shared_ptr<Object> deref(const json& value);  // the object a reference names
// A dictionary value: an object that is neither a tagged value nor an object reference.
inline bool plain_dict(const json& v) { return v.is_object() && !v.contains("_type") && !v.contains("_uuid"); }

std::string new_data(const bytes& b);
std::string new_url(const std::string& url);
std::string new_error(const std::string& domain, long code, const json& userInfo = json::object());
std::string file_url(const std::filesystem::path& p);
std::string url_path(const std::string& url);  // path of a file URL ("" otherwise)

// Calls a managed callback by key with one flat JSON object; the result text, or "" for none.
std::string call(const std::string& key, const json& args);
// Calls a delegate's method when the delegate implements it: false when it doesn't.
bool call_delegate(const char* delegateUuid, const std::string& selector, const json& args, std::string* result = nullptr);
void set_handler(const char* delegateUuid, const std::string& selector, const char* key);

// Posts a notification to the observers whose name and sender match.
void post(const std::string& name, const std::string& senderUuid, const json& userInfo = json::object());

// The app sandbox folder, $IOS_STANDIN_HOME or <temp>/ios-standin; created on first use.
std::filesystem::path sandbox();
// One line to device.log in the sandbox, for what a person would see or hear.
void device_log(const std::string& line);

// Property lists: JSON values <-> libplist nodes. Data references become data, NSDate dates;
// values a plist cannot hold give nullptr.
plist_t to_plist(const json& value);
json from_plist(plist_t node);
bytes write_plist(plist_t node, int format);  // 100 XML, 200 binary
plist_t read_plist(const bytes& b, int* format = nullptr);  // nullptr for bytes that are no plist
bool read_file(const std::filesystem::path& p, bytes& out);
bool write_file(const std::filesystem::path& p, const bytes& b);
// A plist file as a JSON value, null when it is missing or no plist; writing makes the file's folder
// and is false for a value no plist holds.
json read_plist_file(const std::filesystem::path& p);
bool write_plist_file(const std::filesystem::path& p, const json& value, int format);

// The preferred uniform type identifier of a filename extension (UTType.cpp).
std::string uti_for_extension(const std::string& ext);
}  // namespace standin
