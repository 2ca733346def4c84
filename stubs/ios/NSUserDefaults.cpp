// Stand-in for the iPhone: NSUserDefaults. Domains are searched as iOS does (argument domain,
// application domain, added suites, global domain, registration domain); each change writes its
// persistent domain as a plist under Preferences/ in the sandbox (synchronize writes them all), and
// first use reads them back.
#include "standin.hpp"
#include <cstdlib>

namespace fs = std::filesystem;
using namespace standin;

namespace {
const std::string kApp = "com.standin.app", kGlobal = "NSGlobalDomain", kArgument = "NSArgumentDomain",
                  kRegistration = "NSRegistrationDomain", kDidChange = "NSUserDefaultsDidChangeNotification";

struct Defaults : Object { std::vector<std::string> suites; };

// What the shared defaults object keeps in memory.
struct Store {
	std::map<std::string, json> persistent;  // loaded or set; null marks a removed domain
	std::map<std::string, json> volatiles = {{kArgument, json::object()}, {kRegistration, json::object()}};
};
std::unique_ptr<Store> store;
std::shared_ptr<Defaults> standard;
Class cls("NSUserDefaults", make<Defaults>());

Store& S() {
	if (!store) store = std::make_unique<Store>();
	return *store;
}

fs::path pref_file(const std::string& name) { return sandbox() / "Preferences" / (name + ".plist"); }

json& persistent(const std::string& name) {
	auto it = S().persistent.find(name);
	if (it != S().persistent.end()) return it->second;
	json domain = read_plist_file(pref_file(name));
	return S().persistent[name] = domain.is_null() ? json::object() : domain;
}

std::vector<json*> search_list(const char* uuid) {
	std::vector<json*> list = {&S().volatiles[kArgument], &persistent(kApp)};
	if (auto d = get<Defaults>(uuid))
		for (auto& s : d->suites) list.push_back(&persistent(s));
	list.push_back(&persistent(kGlobal));
	list.push_back(&S().volatiles[kRegistration]);
	return list;
}

json lookup(const char* uuid, const char* key) {
	for (json* domain : search_list(uuid))
		if (domain->is_object() && domain->contains(key ? key : "")) return (*domain)[key];
	return nullptr;
}

// Writes a domain to its file, or removes the file of a removed domain.
bool save(const std::string& name, const json& domain) {
	if (domain.is_null()) { fs::remove(pref_file(name)); return true; }
	return write_plist_file(pref_file(name), domain, 200);
}

// Only property list values can be kept; nil removes the key. A removed app domain starts anew.
void set(const char* uuid, const char* key, const json& value) {
	plist_t p = value.is_null() ? nullptr : to_plist(value);
	if (!key || (!value.is_null() && !p)) return;
	plist_free(p);
	json& app = persistent(kApp);
	if (app.is_null()) app = json::object();
	if (value.is_null()) app.erase(key); else app[key] = value;
	save(kApp, app);
	post(kDidChange, uuid ? uuid : "");
}

double number(const json& v) {
	if (v.is_number()) return v.get<double>();
	if (v.is_boolean()) return v.get<bool>();
	if (v.is_string()) return strtod(v.get<std::string>().c_str(), nullptr);
	return 0;
}


json names(const std::map<std::string, json>& domains) {
	json list = json::array();
	for (auto& [name, domain] : domains)
		if (!domain.is_null()) list.push_back(name);
	return list;
}

bool synchronize() {
	if (!store) return true;
	bool ok = true;
	for (auto& [name, domain] : store->persistent) ok = save(name, domain) && ok;
	return ok;
}
}  // namespace

EXPORT char* UP_NSUserDefaults_standardUserDefaults() {
	if (!standard) { standard = std::make_shared<Defaults>(); add(standard, "NSUserDefaults"); }
	return ret_obj(standard);
}

EXPORT void UP_NSUserDefaults_resetStandardUserDefaults() {
	synchronize();
	store.reset();
	standard.reset();
}

EXPORT char* UP_NSUserDefaults_alloc_initWithUser_(const char* className, const char* username) {
	return ret(add(std::make_shared<Defaults>(), "NSUserDefaults"));
}

EXPORT void UP_NSUserDefaults_addSuiteNamed_(const char* obj, const char* suiteName) {
	auto d = get<Defaults>(obj);
	if (d && suiteName && std::find(d->suites.begin(), d->suites.end(), suiteName) == d->suites.end()) d->suites.push_back(suiteName);
}

EXPORT void UP_NSUserDefaults_removeSuiteNamed_(const char* obj, const char* suiteName) {
	if (auto d = get<Defaults>(obj)) d->suites.erase(std::remove(d->suites.begin(), d->suites.end(), suiteName ? suiteName : ""), d->suites.end());
}

EXPORT char* UP_NSUserDefaults_objectForKey_(const char* obj, const char* key) { return ret_json(lookup(obj, key)); }

EXPORT char* UP_NSUserDefaults_arrayForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	return ret_json(v.is_array() ? v : json(nullptr));
}

EXPORT char* UP_NSUserDefaults_stringArrayForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	bool strings = v.is_array() && std::all_of(v.begin(), v.end(), [](const json& s) { return s.is_string(); });
	return ret_json(strings ? v : json(nullptr));
}

EXPORT char* UP_NSUserDefaults_dictionaryForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	return ret_json(plain_dict(v) ? v : json(nullptr));
}

EXPORT char* UP_NSUserDefaults_dataForKey_(const char* obj, const char* key) {
	return ret_obj(std::dynamic_pointer_cast<Data>(deref(lookup(obj, key))));
}

EXPORT char* UP_NSUserDefaults_stringForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	if (v.is_string()) return ret(v.get<std::string>());
	return v.is_number() ? ret(v.dump()) : nullptr;
}

EXPORT BOOL UP_NSUserDefaults_boolForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	if (v.is_string()) {  // as NSString's boolValue: Y, y, T, t or 1-9 after blanks, a sign and zeros
		std::string s = v.get<std::string>();
		size_t i = s.find_first_not_of(" \t");
		if (i < s.size() && (s[i] == '+' || s[i] == '-')) i++;
		i = s.find_first_not_of('0', i);
		return i < s.size() && std::string("YyTt123456789").find(s[i]) != std::string::npos;
	}
	return number(v) != 0;
}

EXPORT int UP_NSUserDefaults_integerForKey_(const char* obj, const char* key) { return (int)number(lookup(obj, key)); }
EXPORT float UP_NSUserDefaults_floatForKey_(const char* obj, const char* key) { return (float)number(lookup(obj, key)); }
EXPORT double UP_NSUserDefaults_doubleForKey_(const char* obj, const char* key) { return number(lookup(obj, key)); }

EXPORT char* UP_NSUserDefaults_URLForKey_(const char* obj, const char* key) {
	json v = lookup(obj, key);
	if (auto url = std::dynamic_pointer_cast<URL>(deref(v))) return ret_obj(url);
	if (!v.is_string()) return nullptr;
	std::string s = v.get<std::string>();
	if (s.rfind("~", 0) == 0) s = (sandbox() / s.substr(s.size() > 1 ? 2 : 1)).string();
	if (s.find("://") != std::string::npos) return ret(new_url(s));
	return s.empty() ? nullptr : ret(new_url(file_url(s)));
}

EXPORT char* UP_NSUserDefaults_dictionaryRepresentation(const char* obj) {
	json merged = json::object();
	auto list = search_list(obj);
	for (auto it = list.rbegin(); it != list.rend(); ++it)
		if ((*it)->is_object()) merged.update(**it);
	return ret_json(merged);
}

EXPORT void UP_NSUserDefaults_setObject_forKey_(const char* obj, const char* value, const char* key) { set(obj, key, intake(parse(value))); }
EXPORT void UP_NSUserDefaults_setBool_forKey_(const char* obj, BOOL value, const char* key) { set(obj, key, value != 0); }
EXPORT void UP_NSUserDefaults_setInteger_forKey_(const char* obj, int value, const char* key) { set(obj, key, value); }
EXPORT void UP_NSUserDefaults_setFloat_forKey_(const char* obj, float value, const char* key) { set(obj, key, value); }
EXPORT void UP_NSUserDefaults_setDouble_forKey_(const char* obj, double value, const char* key) { set(obj, key, value); }
EXPORT void UP_NSUserDefaults_removeObjectForKey_(const char* obj, const char* key) { set(obj, key, nullptr); }

// A file URL is kept as its path and any other URL as its string, which URLForKey: reads back.
EXPORT void UP_NSUserDefaults_setURL_forKey_(const char* obj, const char* url, const char* key) {
	auto u = get<URL>(url);
	set(obj, key, !u ? json(nullptr) : url_path(u->value).empty() ? json(u->value) : json(url_path(u->value)));
}

EXPORT void UP_NSUserDefaults_registerDefaults_(const char* obj, const char* dictionary) {
	json d = intake(parse(dictionary));
	if (d.is_object()) S().volatiles[kRegistration].update(d);
}

EXPORT BOOL UP_NSUserDefaults_objectIsForcedForKey_(const char* obj, const char* key) { return false; }
EXPORT BOOL UP_NSUserDefaults_objectIsForcedForKey_inDomain_(const char* obj, const char* key, const char* domain) { return false; }

EXPORT char* UP_NSUserDefaults_persistentDomainForName_(const char* obj, const char* name) { return ret_json(persistent(name ? name : "")); }

EXPORT char* UP_NSUserDefaults_persistentDomainNames(const char* obj) {
	std::error_code ec;
	for (auto& file : fs::directory_iterator(sandbox() / "Preferences", ec))
		if (file.path().extension() == ".plist") persistent(file.path().stem().string());
	return ret_json(names(S().persistent));
}

EXPORT void UP_NSUserDefaults_setPersistentDomain_forName_(const char* obj, const char* domain, const char* name) {
	json d = intake(parse(domain));
	if (!name || !d.is_object()) return;
	S().persistent[name] = d;
	save(name, d);
	post(kDidChange, obj ? obj : "");
}

EXPORT void UP_NSUserDefaults_removePersistentDomainForName_(const char* obj, const char* name) {
	if (!name) return;
	S().persistent[name] = nullptr;
	save(name, nullptr);
	post(kDidChange, obj ? obj : "");
}

EXPORT char* UP_NSUserDefaults_volatileDomainForName_(const char* obj, const char* name) {
	auto it = S().volatiles.find(name ? name : "");
	return ret_json(it == S().volatiles.end() ? json(nullptr) : it->second);
}

EXPORT char* UP_NSUserDefaults_volatileDomainNames(const char* obj) { return ret_json(names(S().volatiles)); }

EXPORT void UP_NSUserDefaults_setVolatileDomain_forName_(const char* obj, const char* domain, const char* name) {
	json d = intake(parse(domain));
	if (name && d.is_object()) S().volatiles[name] = d;
}

EXPORT void UP_NSUserDefaults_removeVolatileDomainForName_(const char* obj, const char* name) { S().volatiles.erase(name ? name : ""); }

EXPORT BOOL UP_NSUserDefaults_synchronize(const char* obj) { return synchronize(); }
