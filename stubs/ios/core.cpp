// Stand-in for the iPhone: the core of the app's native side (object registry, classes, the
// callback into C#, notification center, delegates, sandbox, property list conversion).
#include "standin.hpp"
#include <dlfcn.h>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <random>

namespace fs = std::filesystem;

namespace standin {
namespace {
std::map<std::string, std::shared_ptr<Object>>& objects() { static std::map<std::string, std::shared_ptr<Object>> m; return m; }
std::map<std::string, Factory>& classes() { static std::map<std::string, Factory> m; return m; }
typedef char* (*Dispatch)(const char* key, const char* args);
Dispatch dispatch = nullptr;

bytes base64_decode(const std::string& in) {
	static const std::string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	bytes out;
	uint32_t acc = 0;
	int bits = 0;
	for (char c : in) {
		auto pos = chars.find(c);
		if (pos == std::string::npos) continue;
		acc = (acc << 6) | (uint32_t)pos;
		bits += 6;
		if (bits >= 8) { bits -= 8; out.push_back((uint8_t)(acc >> bits)); }
	}
	return out;
}

const double kAppleEpoch = 978307200.0;  // 2001-01-01 in Unix time

struct Observer { std::string name, sender, key; };
struct NotificationCenter : Object { std::vector<Observer> observers; };
std::shared_ptr<NotificationCenter> center() {
	static std::shared_ptr<NotificationCenter> c;
	if (!c) { c = std::make_shared<NotificationCenter>(); add(c, "NSNotificationCenter"); }
	return c;
}

Class builtins[] = {
	{"NSObject"}, {"NSData", make<Data>()}, {"NSURL", make<URL>()}, {"NSError", make<Error>()},
	{"NSNotificationCenter"},
};
}  // namespace

std::string new_uuid() {
	static std::mt19937_64 rng(std::random_device{}());
	char buf[40];
	uint64_t a = rng(), b = rng();
	snprintf(buf, sizeof buf, "%08X-%04X-4%03X-%04X-%012llX", (unsigned)(a >> 32), (unsigned)(a >> 16) & 0xFFFF,
	         (unsigned)a & 0xFFF, ((unsigned)(b >> 48) & 0x3FFF) | 0x8000, (unsigned long long)(b & 0xFFFFFFFFFFFFULL));
	return buf;
}

Class::Class(const std::string& name, Factory make) {
	classes()[name] = make ? make : [] { return std::make_shared<Object>(); };
}

std::string add(std::shared_ptr<Object> obj, const std::string& cls) {
	obj->cls = cls;
	obj->uuid = new_uuid();
	objects()[obj->uuid] = obj;
	return obj->uuid;
}

std::shared_ptr<Object> find(const char* uuid) {
	if (empty(uuid)) return nullptr;
	auto it = objects().find(uuid);
	return it == objects().end() ? nullptr : it->second;
}

char* ret(const std::string& s) { return strdup(s.c_str()); }
char* ret_json(const json& j) { return ret(j.dump()); }
char* ret_obj(const std::shared_ptr<Object>& obj) { return obj ? ret(obj->uuid) : nullptr; }

json parse(const char* text) {
	if (empty(text)) return nullptr;
	return json::parse(text, nullptr, false).is_discarded() ? json(nullptr) : json::parse(text);
}

json intake(const json& value) {
	if (value.is_array()) {
		json out = json::array();
		for (auto& v : value) out.push_back(intake(v));
		return out;
	}
	if (!value.is_object()) return value;
	if (value.value("_type", "") == "NSData") return as_ref(find(new_data(base64_decode(value.value("base64", ""))).c_str()));
	if (value.contains("_type") || value.contains("_uuid")) return value;
	json out = json::object();
	for (auto& [k, v] : value.items()) out[k] = intake(v);
	return out;
}

json as_ref(const std::shared_ptr<Object>& obj) {
	if (!obj) return nullptr;
	return {{"_uuid", obj->uuid}, {"_class", obj->cls}};
}

std::shared_ptr<Object> deref(const json& value) {
	if (!value.is_object() || !value.contains("_uuid")) return nullptr;
	return find(value["_uuid"].get<std::string>().c_str());
}

std::string new_data(const bytes& b) {
	auto d = std::make_shared<Data>();
	d->value = b;
	return add(d, "NSData");
}

std::string new_url(const std::string& url) {
	auto u = std::make_shared<URL>();
	u->value = url;
	return add(u, "NSURL");
}

std::string new_error(const std::string& domain, long code, const json& userInfo) {
	auto e = std::make_shared<Error>();
	e->domain = domain;
	e->code = code;
	e->userInfo = userInfo;
	return add(e, "NSError");
}

std::string file_url(const fs::path& p) { return "file://" + fs::absolute(p).string(); }

std::string url_path(const std::string& url) { return url.rfind("file://", 0) == 0 ? url.substr(7) : ""; }

std::string call(const std::string& key, const json& args) {
	if (!dispatch || key.empty()) return "";
	char* r = dispatch(key.c_str(), args.dump().c_str());
	std::string result = r ? r : "";
	free(r);
	return result;
}

bool call_delegate(const char* delegateUuid, const std::string& selector, const json& args, std::string* result) {
	auto d = get<Delegate>(delegateUuid);
	if (!d || !d->optionals.count(selector) || d->handlers[selector].empty()) return false;
	std::string r = call(d->handlers[selector], args);
	if (result) *result = r;
	return true;
}

void set_handler(const char* delegateUuid, const std::string& selector, const char* key) {
	if (auto d = get<Delegate>(delegateUuid)) d->handlers[selector] = key ? key : "";
}

void post(const std::string& name, const std::string& senderUuid, const json& userInfo) {
	auto observers = center()->observers;  // a handler may add or remove observers
	for (auto& o : observers) {
		if ((o.name.empty() || o.name == name) && (o.sender.empty() || o.sender == senderUuid))
			call(o.key, {{"name", name}, {"object", senderUuid}, {"userInfo", userInfo.dump()}});
	}
}

fs::path sandbox() {
	const char* home = getenv("IOS_STANDIN_HOME");
	fs::path p = empty(home) ? fs::temp_directory_path() / "ios-standin" : fs::path(home);
	fs::create_directories(p);
	return p;
}

void device_log(const std::string& line) {
	std::ofstream(sandbox() / "device.log", std::ios::app) << line << std::endl;
}

plist_t to_plist(const json& v) {
	switch (v.type()) {
	case json::value_t::boolean: return plist_new_bool(v.get<bool>());
	case json::value_t::number_integer:
	case json::value_t::number_unsigned: return plist_new_uint((uint64_t)v.get<int64_t>());
	case json::value_t::number_float: return plist_new_real(v.get<double>());
	case json::value_t::string: return plist_new_string(v.get<std::string>().c_str());
	case json::value_t::array: {
		plist_t a = plist_new_array();
		for (auto& item : v) {
			plist_t n = to_plist(item);
			if (!n) { plist_free(a); return nullptr; }
			plist_array_append_item(a, n);
		}
		return a;
	}
	case json::value_t::object: {
		if (v.contains("_uuid")) {
			auto d = std::dynamic_pointer_cast<Data>(deref(v));
			return d ? plist_new_data((const char*)d->value.data(), d->value.size()) : nullptr;
		}
		if (v.contains("_type")) {
			if (v["_type"] == "NSData") {
				bytes b = base64_decode(v.value("base64", ""));
				return plist_new_data((const char*)b.data(), b.size());
			}
			if (v["_type"] != "NSDate") return nullptr;
			double t = v["time"].get<double>() - kAppleEpoch;
			double sec = std::floor(t);
			return plist_new_date((int32_t)sec, (int32_t)((t - sec) * 1e6));
		}
		plist_t d = plist_new_dict();
		for (auto& [k, item] : v.items()) {
			plist_t n = to_plist(item);
			if (!n) { plist_free(d); return nullptr; }
			plist_dict_set_item(d, k.c_str(), n);
		}
		return d;
	}
	default: return nullptr;
	}
}

json from_plist(plist_t node) {
	switch (plist_get_node_type(node)) {
	case PLIST_BOOLEAN: { uint8_t b = 0; plist_get_bool_val(node, &b); return (bool)b; }
	case PLIST_UINT: { uint64_t u = 0; plist_get_uint_val(node, &u); return (int64_t)u; }
	case PLIST_UID: { uint64_t u = 0; plist_get_uid_val(node, &u); return (int64_t)u; }
	case PLIST_REAL: { double d = 0; plist_get_real_val(node, &d); return d; }
	case PLIST_STRING: { char* s = nullptr; plist_get_string_val(node, &s); json r = s ? s : ""; free(s); return r; }
	case PLIST_DATA: {
		char* p = nullptr; uint64_t n = 0;
		plist_get_data_val(node, &p, &n);
		bytes b(p, p + n);
		free(p);
		return as_ref(find(new_data(b).c_str()));
	}
	case PLIST_DATE: {
		int32_t sec = 0, usec = 0;
		plist_get_date_val(node, &sec, &usec);
		return {{"_type", "NSDate"}, {"time", sec + usec / 1e6 + kAppleEpoch}};
	}
	case PLIST_ARRAY: {
		json a = json::array();
		for (uint32_t i = 0; i < plist_array_get_size(node); i++) a.push_back(from_plist(plist_array_get_item(node, i)));
		return a;
	}
	case PLIST_DICT: {
		json d = json::object();
		plist_dict_iter it = nullptr;
		plist_dict_new_iter(node, &it);
		char* key = nullptr; plist_t item = nullptr;
		for (plist_dict_next_item(node, it, &key, &item); item; plist_dict_next_item(node, it, &key, &item)) {
			d[key] = from_plist(item);
			free(key);
			key = nullptr;
		}
		free(it);
		return d;
	}
	default: return nullptr;
	}
}

bytes write_plist(plist_t node, int format) {
	char* out = nullptr;
	uint32_t n = 0;
	if (format == 100) plist_to_xml(node, &out, &n); else plist_to_bin(node, &out, &n);
	bytes b(out, out + n);
	if (format == 100) plist_to_xml_free(out); else plist_to_bin_free(out);
	return b;
}

plist_t read_plist(const bytes& b, int* format) {
	plist_t node = nullptr;
	if (b.size() < 8) return nullptr;
	bool binary = plist_is_binary((const char*)b.data(), b.size());
	plist_from_memory((const char*)b.data(), b.size(), &node);
	if (format) *format = binary ? 200 : 100;
	return node;
}

bool read_file(const fs::path& p, bytes& out) {
	std::ifstream in(p, std::ios::binary);
	if (!in) return false;
	out.assign(std::istreambuf_iterator<char>(in), {});
	return true;
}

bool write_file(const fs::path& p, const bytes& b) {
	std::ofstream out(p, std::ios::binary | std::ios::trunc);
	out.write((const char*)b.data(), b.size());
	return (bool)out;
}

json read_plist_file(const fs::path& path) {
	bytes b;
	plist_t p = read_file(path, b) ? read_plist(b) : nullptr;
	if (!p) return nullptr;
	json v = from_plist(p);
	plist_free(p);
	return v;
}

bool write_plist_file(const fs::path& path, const json& value, int format) {
	plist_t p = to_plist(value);
	if (!p) return false;
	fs::create_directories(path.parent_path());
	bool ok = write_file(path, write_plist(p, format));
	plist_free(p);
	return ok;
}
}  // namespace standin

using namespace standin;

EXPORT char* UP_NSObject_alloc_init(const char* className) {
	auto it = classes().find(className ? className : "");
	if (it == classes().end()) return ret("");
	auto obj = it->second();
	return ret(add(obj, className));
}

EXPORT BOOL UP_NSObject_instancesRespondToSelector(const char* className, const char* selectorName) {
	std::string cls = className ? className : "", sel = selectorName ? selectorName : "";
	if (!classes().count(cls)) return false;
	if (sel == "init") return true;
	std::replace(sel.begin(), sel.end(), ':', '_');
	Dl_info info;
	if (!dladdr((void*)&UP_NSObject_instancesRespondToSelector, &info)) return false;
	void* self = dlopen(info.dli_fname, RTLD_LAZY | RTLD_NOLOAD);
	bool found = self && dlsym(self, ("UP_" + cls + "_" + sel).c_str());
	if (self) dlclose(self);
	return found;
}

EXPORT void UP_ProtocolBase_add_optionals(const char* objUuid, const char* selectors) {
	auto d = get<Delegate>(objUuid);
	json list = parse(selectors);
	if (d && list.is_array())
		for (auto& s : list) d->optionals.insert(s.get<std::string>());
}

EXPORT BOOL UP_CoreExtrasXT_init() {
	sandbox();
	return true;
}

EXPORT void UP_CoreXT_init(char* (*dispatchFn)(const char*, const char*)) { dispatch = dispatchFn; }

EXPORT char* UP_NSNotificationCenter_defaultCenter() { return ret(center()->uuid); }

EXPORT void UP_NSNotificationCenter_addObserver(const char* center, const char* name, const char* senderUuid, const char* callbackKey) {
	if (auto c = get<NotificationCenter>(center))
		c->observers.push_back({name ? name : "", senderUuid ? senderUuid : "", callbackKey ? callbackKey : ""});
}

EXPORT void UP_NSNotificationCenter_removeObserver(const char* center, const char* callbackKey) {
	auto c = get<NotificationCenter>(center);
	if (!c || !callbackKey) return;
	auto& v = c->observers;
	v.erase(std::remove_if(v.begin(), v.end(), [&](const Observer& o) { return o.key == callbackKey; }), v.end());
}
