// Stand-in for the iPhone: NSUbiquitousKeyValueStore. The "cloud" is one XML plist in the sandbox
// (iCloud/KeyValueStore.plist) that every process shares; synchronize merges the store with it under
// a file lock: local changes since the last merge go up, keys another process changed there come in
// and post NSUbiquitousKeyValueStoreDidChangeExternallyNotification. The device keeps its local store
// across launches in SyncedPreferences/ in the sandbox, written on each change and read on first use.
#include "standin.hpp"
#include <fcntl.h>
#include <sys/file.h>
#include <unistd.h>

namespace fs = std::filesystem;
using namespace standin;

namespace {
const std::string kDidChange = "NSUbiquitousKeyValueStoreDidChangeExternallyNotification";

struct Store {
	json values = json::object();            // what the app sees
	std::set<std::string> dirty;             // keys set or removed since the last merge
	std::map<std::string, std::string> seen;  // the cloud's values at the last merge, as plist text
};
std::shared_ptr<Object> shared;
Class cls("NSUbiquitousKeyValueStore");

fs::path cloud_file() { return sandbox() / "iCloud" / "KeyValueStore.plist"; }
fs::path local_file() { return sandbox() / "SyncedPreferences" / "com.standin.app.plist"; }

// The local store as the device kept it: values, keys still to go up and the cloud as last seen.
Store load() {
	Store s;
	json j = read_plist_file(local_file());
	if (j.is_null()) return s;
	s.values = j["values"];
	s.dirty = j["dirty"].get<std::set<std::string>>();
	s.seen = j["seen"].get<std::map<std::string, std::string>>();
	return s;
}

Store& S() {
	static Store store = load();
	return store;
}

void save() {
	write_plist_file(local_file(), {{"values", S().values}, {"dirty", S().dirty}, {"seen", S().seen}}, 200);
}

// Plist text of a value, so data compares by its bytes; "" for none.
std::string print(const json& v) {
	plist_t p = v.is_null() ? nullptr : to_plist(v);
	if (!p) return "";
	bytes b = write_plist(p, 100);
	plist_free(p);
	return std::string(b.begin(), b.end());
}

json lookup(const char* key) { return key && S().values.contains(key) ? S().values[key] : json(nullptr); }

// Only property list values can be kept; nil removes the key.
void set(const char* key, const json& value) {
	if (!key || (!value.is_null() && print(value).empty())) return;
	if (value.is_null()) S().values.erase(key); else S().values[key] = value;
	S().dirty.insert(key);
	save();
}

double number(const json& v) { return v.is_number() ? v.get<double>() : v.is_boolean() ? v.get<bool>() : 0; }


bool synchronize(const char* obj) {
	Store& store = S();
	fs::create_directories(cloud_file().parent_path());
	int lock = open((cloud_file().string() + ".lock").c_str(), O_CREAT | O_RDWR, 0644);
	if (lock < 0) return false;
	flock(lock, LOCK_EX);
	// A cloud file that is no plist dictionary is left alone.
	json cloud = fs::exists(cloud_file()) ? read_plist_file(cloud_file()) : json::object();
	if (!cloud.is_object()) { flock(lock, LOCK_UN); close(lock); return false; }
	for (auto& key : store.dirty)
		if (store.values.contains(key)) cloud[key] = store.values[key]; else cloud.erase(key);
	std::set<std::string> keys;
	for (auto& [key, v] : cloud.items()) keys.insert(key);
	for (auto& [key, text] : store.seen) keys.insert(key);
	json changed = json::array();
	std::map<std::string, std::string> seen;
	for (auto& key : keys) {
		json v = cloud.contains(key) ? cloud[key] : json(nullptr);
		std::string text = print(v);
		if (!text.empty()) seen[key] = text;
		if (store.dirty.count(key) || (store.seen.count(key) ? store.seen[key] : "") == text) continue;
		if (v.is_null()) store.values.erase(key); else store.values[key] = v;
		changed.push_back(key);
	}
	bool ok = true;
	if (!store.dirty.empty()) {
		fs::path tmp = cloud_file().string() + "." + std::to_string(getpid());
		ok = write_plist_file(tmp, cloud, 100);
		if (ok) fs::rename(tmp, cloud_file());
	}
	flock(lock, LOCK_UN);
	close(lock);
	if (!ok) return false;
	store.dirty.clear();
	store.seen = seen;
	save();
	if (!changed.empty())
		post(kDidChange, obj ? obj : "", {{"NSUbiquitousKeyValueStoreChangedKeysKey", changed}, {"NSUbiquitousKeyValueStoreChangeReasonKey", 0}});
	return true;
}
}  // namespace

EXPORT char* UP_NSUbiquitousKeyValueStore_defaultStore() {
	if (!shared) { shared = std::make_shared<Object>(); add(shared, "NSUbiquitousKeyValueStore"); }
	return ret_obj(shared);
}

EXPORT char* UP_NSUbiquitousKeyValueStore_objectForKey_(const char* obj, const char* key) { return ret_json(lookup(key)); }

EXPORT char* UP_NSUbiquitousKeyValueStore_arrayForKey_(const char* obj, const char* key) {
	json v = lookup(key);
	return ret_json(v.is_array() ? v : json(nullptr));
}

EXPORT char* UP_NSUbiquitousKeyValueStore_dictionaryForKey_(const char* obj, const char* key) {
	json v = lookup(key);
	return ret_json(plain_dict(v) ? v : json(nullptr));
}

EXPORT char* UP_NSUbiquitousKeyValueStore_dataForKey_(const char* obj, const char* key) {
	return ret_obj(std::dynamic_pointer_cast<Data>(deref(lookup(key))));
}

EXPORT char* UP_NSUbiquitousKeyValueStore_stringForKey_(const char* obj, const char* key) {
	json v = lookup(key);
	return v.is_string() ? ret(v.get<std::string>()) : nullptr;
}

EXPORT BOOL UP_NSUbiquitousKeyValueStore_boolForKey_(const char* obj, const char* key) { return number(lookup(key)) != 0; }
EXPORT double UP_NSUbiquitousKeyValueStore_doubleForKey_(const char* obj, const char* key) { return number(lookup(key)); }

EXPORT int64_t UP_NSUbiquitousKeyValueStore_longLongForKey_(const char* obj, const char* key) {
	json v = lookup(key);
	return v.is_number_integer() ? v.get<int64_t>() : (int64_t)number(v);
}

EXPORT char* UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(const char* obj) { return ret_json(S().values); }

EXPORT void UP_NSUbiquitousKeyValueStore_setObject_forKey_(const char* obj, const char* value, const char* key) { set(key, intake(parse(value))); }

EXPORT void UP_NSUbiquitousKeyValueStore_setArray_forKey_(const char* obj, const char* value, const char* key) {
	json v = intake(parse(value));
	if (v.is_array() || v.is_null()) set(key, v);
}

EXPORT void UP_NSUbiquitousKeyValueStore_setDictionary_forKey_(const char* obj, const char* value, const char* key) {
	json v = intake(parse(value));
	if (plain_dict(v) || v.is_null()) set(key, v);
}

EXPORT void UP_NSUbiquitousKeyValueStore_setData_forKey_(const char* obj, const char* data, const char* key) { set(key, as_ref(get<Data>(data))); }
EXPORT void UP_NSUbiquitousKeyValueStore_setString_forKey_(const char* obj, const char* value, const char* key) { set(key, value ? json(value) : json(nullptr)); }
EXPORT void UP_NSUbiquitousKeyValueStore_setBool_forKey_(const char* obj, BOOL value, const char* key) { set(key, value != 0); }
EXPORT void UP_NSUbiquitousKeyValueStore_setDouble_forKey_(const char* obj, double value, const char* key) { set(key, value); }
EXPORT void UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(const char* obj, int64_t value, const char* key) { set(key, value); }
EXPORT void UP_NSUbiquitousKeyValueStore_removeObjectForKey_(const char* obj, const char* key) { set(key, nullptr); }

EXPORT BOOL UP_NSUbiquitousKeyValueStore_synchronize(const char* obj) { return synchronize(obj); }
