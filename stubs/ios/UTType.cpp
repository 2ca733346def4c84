// Stand-in for the iPhone: uniform type identifiers (UTType) over a table of common system types.
// A tag no type claims gives a dynamic "dyn." identifier that carries its tag and conformance.
#include "standin.hpp"
#include <algorithm>

using namespace standin;

namespace {
const std::string kExt = "public.filename-extension", kMime = "public.mime-type";

struct Type { std::string id; std::vector<std::string> conforms, exts, mimes; std::string desc; };
const std::vector<Type> types = {
	{"public.item", {}, {}, {}, "item"},
	{"public.content", {}, {}, {}, "content"},
	{"public.data", {"public.item"}, {}, {}, "data"},
	{"public.composite-content", {"public.content"}, {}, {}, "composite content"},
	{"public.text", {"public.data", "public.content"}, {}, {}, "text"},
	{"public.plain-text", {"public.text"}, {"txt", "text"}, {"text/plain"}, "plain text"},
	{"public.html", {"public.text"}, {"html", "htm"}, {"text/html"}, "HTML text"},
	{"public.image", {"public.data", "public.content"}, {}, {}, "image"},
	{"public.jpeg", {"public.image"}, {"jpeg", "jpg", "jpe"}, {"image/jpeg", "image/jpg"}, "JPEG image"},
	{"public.png", {"public.image"}, {"png"}, {"image/png"}, "PNG image"},
	{"com.compuserve.gif", {"public.image"}, {"gif"}, {"image/gif"}, "GIF image"},
	{"public.tiff", {"public.image"}, {"tiff", "tif"}, {"image/tiff"}, "TIFF image"},
	{"public.audiovisual-content", {"public.data", "public.content"}, {}, {}, "audiovisual content"},
	{"public.movie", {"public.audiovisual-content"}, {}, {}, "movie"},
	{"com.apple.quicktime-movie", {"public.movie"}, {"mov", "qt"}, {"video/quicktime"}, "QuickTime movie"},
	{"public.mpeg-4", {"public.movie"}, {"mp4", "mpeg4"}, {"video/mp4"}, "MPEG-4 movie"},
	{"public.audio", {"public.audiovisual-content"}, {}, {}, "audio"},
	{"public.mp3", {"public.audio"}, {"mp3"}, {"audio/mpeg", "audio/mp3"}, "MP3 audio"},
	{"com.microsoft.waveform-audio", {"public.audio"}, {"wav", "wave"}, {"audio/wav", "audio/x-wav"}, "Waveform audio"},
	{"com.adobe.pdf", {"public.data", "public.composite-content"}, {"pdf"}, {"application/pdf"}, "PDF document"},
	{"public.archive", {"public.data"}, {}, {}, "archive"},
	{"public.zip-archive", {"public.archive"}, {"zip"}, {"application/zip"}, "zip archive"},
	{"org.gnu.gnu-zip-archive", {"public.archive"}, {"gz", "gzip"}, {"application/x-gzip"}, "gzip archive"},
};

std::string lower(std::string s) {
	std::transform(s.begin(), s.end(), s.begin(), [](unsigned char c) { return std::tolower(c); });
	return s;
}
std::string str(const char* s) { return s ? s : ""; }
bool same(const std::string& a, const std::string& b) { return lower(a) == lower(b); }

const Type* find_type(const std::string& id) {
	for (auto& t : types)
		if (same(t.id, id)) return &t;
	return nullptr;
}

const std::vector<std::string>* tags(const Type& t, const std::string& tagClass) {
	return tagClass == kExt ? &t.exts : tagClass == kMime ? &t.mimes : nullptr;
}

// A dynamic identifier: "dyn.a" and the text "<conformsTo>:<tagClass>:<tag>" in 32 letters.
const std::string kLetters = "abcdefghkmnpqrstuvwxyz0123456789";
struct Dynamic { std::string conforms, tagClass, tag; };

std::string make_dynamic(const Dynamic& d) {
	std::string text = d.conforms + ":" + d.tagClass + ":" + d.tag, out = "dyn.a";
	uint32_t acc = 0;
	int bits = 0;
	for (unsigned char c : text) {
		acc = (acc << 8) | c;
		for (bits += 8; bits >= 5; bits -= 5) out += kLetters[(acc >> (bits - 5)) & 31];
	}
	if (bits) out += kLetters[(acc << (5 - bits)) & 31];
	return out;
}

bool read_dynamic(const std::string& id, Dynamic& d) {
	if (id.rfind("dyn.a", 0) != 0) return false;
	std::string text;
	uint32_t acc = 0;
	int bits = 0;
	for (char c : id.substr(5)) {
		auto v = kLetters.find(c);
		if (v == std::string::npos) return false;
		acc = (acc << 5) | (uint32_t)v;
		if ((bits += 5) >= 8) { bits -= 8; text += (char)((acc >> bits) & 0xFF); }
	}
	auto a = text.find(':'), b = a == std::string::npos ? a : text.find(':', a + 1);
	if (b == std::string::npos) return false;
	d = {text.substr(0, a), text.substr(a + 1, b - a - 1), text.substr(b + 1)};
	return true;
}

bool conforms(const std::string& id, const std::string& to) {
	if (same(id, to)) return true;
	Dynamic d;
	if (read_dynamic(id, d)) return conforms(d.conforms, to);
	const Type* t = find_type(id);
	return t && std::any_of(t->conforms.begin(), t->conforms.end(), [&](const std::string& p) { return conforms(p, to); });
}

json identifiers(const char* tagClass, const char* tag, const char* conformingTo) {
	json list = json::array();
	if (empty(tagClass) || empty(tag)) return list;
	for (auto& t : types) {
		auto tl = tags(t, tagClass);
		bool match = tl && std::any_of(tl->begin(), tl->end(), [&](const std::string& s) { return same(s, tag); });
		if (match && (empty(conformingTo) || conforms(t.id, conformingTo))) list.push_back(t.id);
	}
	if (list.empty()) list.push_back(make_dynamic({empty(conformingTo) ? "public.data" : conformingTo, tagClass, tag}));
	return list;
}
}  // namespace

namespace standin {
std::string uti_for_extension(const std::string& ext) {
	json list = identifiers(kExt.c_str(), ext.c_str(), nullptr);
	return list.empty() ? "public.data" : list[0].get<std::string>();
}
}

EXPORT char* UP_UTType_UTTypeCreateAllIdentifiersForTag(const char* tagClass, const char* tag, const char* conformingTo) {
	json list = identifiers(tagClass, tag, conformingTo);
	return list.empty() ? nullptr : ret_json(list);
}

EXPORT char* UP_UTType_UTTypeCreatePreferredIdentifierForTag(const char* tagClass, const char* tag, const char* conformingTo) {
	json list = identifiers(tagClass, tag, conformingTo);
	return list.empty() ? nullptr : ret(list[0]);
}

EXPORT char* UP_UTType_UTTypeCopyDeclaration(const char* uti) {
	Dynamic d;
	if (read_dynamic(str(uti), d))
		return ret_json({{"UTTypeIdentifier", uti}, {"UTTypeConformsTo", {d.conforms}}, {"UTTypeTagSpecification", {{d.tagClass, {d.tag}}}}});
	const Type* t = find_type(str(uti));
	if (!t) return nullptr;
	json decl = {{"UTTypeIdentifier", t->id}, {"UTTypeDescription", t->desc}, {"UTTypeConformsTo", t->conforms}};
	if (!t->exts.empty() || !t->mimes.empty()) decl["UTTypeTagSpecification"] = {{kExt, t->exts}, {kMime, t->mimes}};
	return ret_json(decl);
}

EXPORT char* UP_UTType_UTTypeCopyDeclaringBundleURL(const char* uti) {
	if (!find_type(str(uti))) return nullptr;
	return ret(new_url("file:///System/Library/Frameworks/MobileCoreServices.framework/"));
}

EXPORT char* UP_UTType_UTTypeCopyDescription(const char* uti) {
	const Type* t = find_type(str(uti));
	return t ? ret(t->desc) : nullptr;
}

EXPORT char* UP_UTType_UTTypeCopyPreferredTagWithClass(const char* uti, const char* tagClass) {
	Dynamic d;
	if (read_dynamic(str(uti), d)) return d.tagClass == str(tagClass) ? ret(d.tag) : nullptr;
	const Type* t = find_type(str(uti));
	auto tl = t ? tags(*t, str(tagClass)) : nullptr;
	return tl && !tl->empty() ? ret(tl->front()) : nullptr;
}

EXPORT BOOL UP_UTType_UTTypeConformsTo(const char* uti, const char* to) { return !empty(uti) && !empty(to) && conforms(uti, to); }

EXPORT BOOL UP_UTType_UTTypeEqual(const char* a, const char* b) { return !empty(a) && !empty(b) && same(a, b); }
