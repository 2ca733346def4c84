// Stand-in for the iPhone: the photo library (AssetsLibrary) and NSIndexSet's range initializer.
// The library lives in AssetsLibrary/ in the sandbox: one file per asset plus Library.plist, the
// index of groups and assets, read on first use so that it outlives the process. It starts with
// the Saved Photos group (type 16) and no assets. A CGImage is a native object holding image bytes.
#include "standin.hpp"
#include <algorithm>
#include <chrono>

namespace fs = std::filesystem;
using namespace standin;

namespace {
const std::string kDomain = "ALAssetsLibraryErrorDomain", kChanged = "ALAssetsLibraryChangedNotification",
                  kPhoto = "ALAssetTypePhoto", kVideo = "ALAssetTypeVideo", kInvalid = "ALErrorInvalidProperty",
                  kUpdatedAssets = "ALAssetLibraryUpdatedAssetsKey", kInsertedGroups = "ALAssetLibraryInsertedAssetGroupsKey",
                  kUpdatedGroups = "ALAssetLibraryUpdatedAssetGroupsKey";
const int kSavedPhotos = 16, kAlbum = 2;
const long kWriteFailed = -3300, kInvalidData = -3302, kIncompatibleData = -3303;
const uint32_t kNotFound = 0x7FFFFFFF;  // NSNotFound as the 32-bit index the C# block reads
const int kExif[] = {1, 3, 8, 6, 2, 4, 5, 7};  // EXIF orientation of each ALAssetOrientation

// Native objects name library entries by their persistent id; `lib` is the library they came from.
struct Group : Object { std::string id, lib; int filter = 0; };
struct Asset : Object { std::string id, lib; };
struct Rep : Object { std::string id; };
struct Filter : Object { int kind = 0; };  // 0 all assets, 1 photos, 2 videos
struct Image : Object { bytes value; };    // CGImage
struct IndexSet : Object { uint64_t location = 0, length = 0; };
Class classes[] = {{"ALAssetsLibrary"}, {"ALAssetsGroup", make<Group>()}, {"ALAsset", make<Asset>()},
                   {"ALAssetRepresentation", make<Rep>()}, {"ALAssetsFilter", make<Filter>()}, {"NSIndexSet", make<IndexSet>()}};

fs::path dir() { return sandbox() / "AssetsLibrary"; }

// The index: {"count", "groups": [{"id","name","type","assets":[ids]}], "assets": {id: entry}}.
json L;
json& lib() {
	if (!L.is_null()) return L;
	L = read_plist_file(dir() / "Library.plist");
	if (!L.is_object())
		L = {{"count", 0}, {"assets", json::object()},
		     {"groups", {{{"id", new_uuid()}, {"name", "Camera Roll"}, {"type", kSavedPhotos}, {"assets", json::array()}}}}};
	return L;
}

json* group(const std::string& id) {
	for (auto& g : lib()["groups"])
		if (g["id"] == id) return &g;
	return nullptr;
}

json* entry(const std::string& id) {
	auto& a = lib()["assets"];
	return !id.empty() && a.contains(id) ? &a[id] : nullptr;
}

json* entry_of(const char* asset) {
	auto a = get<Asset>(asset);
	return a ? entry(a->id) : nullptr;
}

std::string ext_of(const std::string& file) {
	std::string e = fs::path(file).extension().string();
	std::transform(e.begin(), e.end(), e.begin(), ::toupper);
	return e.empty() ? e : e.substr(1);
}

std::string asset_url(const std::string& id) {
	std::string e = ext_of((*entry(id))["file"]);
	return "assets-library://asset/asset." + e + "?id=" + id + "&ext=" + e;
}
std::string group_url(const std::string& id) { return "assets-library://group/?id=" + id; }
json url_ref(const std::string& url) { return as_ref(find(new_url(url).c_str())); }

// The persistent id in an assets-library URL of the given kind ("asset" or "group").
std::string url_id(const char* url, const std::string& kind) {
	auto u = get<URL>(url);
	if (!u || u->value.rfind("assets-library://" + kind + "/", 0) != 0) return "";
	auto p = u->value.find("id=");
	return p == std::string::npos ? "" : u->value.substr(p + 3, u->value.find('&', p) - p - 3);
}

std::string group_obj(const std::string& id, const std::string& libUuid) {
	auto g = std::make_shared<Group>();
	g->id = id, g->lib = libUuid;
	return add(g, "ALAssetsGroup");
}

std::string asset_obj(const std::string& id, const std::string& libUuid) {
	auto a = std::make_shared<Asset>();
	a->id = id, a->lib = libUuid;
	return add(a, "ALAsset");
}

// A CGImage of a photo's bytes; nil for a video.
char* image(const json* e) {
	bytes b;
	if (!e || (*e)["type"] != kPhoto || !read_file(dir() / (*e)["file"].get<std::string>(), b)) return nullptr;
	auto img = std::make_shared<Image>();
	img->value = b;
	return ret(add(img, "CGImage"));
}

uint64_t be(const bytes& b, size_t at, int n) {
	uint64_t v = 0;
	for (int i = 0; i < n; i++) v = v << 8 | b[at + i];
	return v;
}

// The UTI and pixel size from a PNG or JPEG header; "" for other bytes.
std::string image_info(const bytes& b, int& w, int& h) {
	static const uint8_t png[] = {0x89, 'P', 'N', 'G', 13, 10, 26, 10};
	if (b.size() >= 24 && std::equal(png, png + 8, b.begin()) && std::string(b.begin() + 12, b.begin() + 16) == "IHDR") {
		w = (int)be(b, 16, 4), h = (int)be(b, 20, 4);
		return "public.png";
	}
	if (b.size() < 4 || b[0] != 0xFF || b[1] != 0xD8) return "";
	for (size_t p = 2; p + 4 <= b.size() && b[p] == 0xFF;) {  // segments up to the frame header
		uint8_t m = b[p + 1];
		if (m == 0xFF) { p++; continue; }
		if (m == 0xD9 || m == 0xDA) break;
		if ((m >= 0xD0 && m <= 0xD7) || m == 0x01) { p += 2; continue; }
		if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
			if (p + 9 > b.size()) break;
			h = (int)be(b, p + 5, 2), w = (int)be(b, p + 7, 2);
			return "public.jpeg";
		}
		p += 2 + be(b, p + 2, 2);
	}
	return "";
}

// Seconds of a QuickTime / MPEG-4 movie from its moov/mvhd box; 0 when there is none.
double movie_duration(const bytes& b, size_t at, size_t end) {
	while (at + 8 <= end) {
		uint64_t size = be(b, at, 4), head = 8;
		std::string type(b.begin() + at + 4, b.begin() + at + 8);
		if (size == 1 && at + 16 <= end) size = be(b, at + 8, 8), head = 16;
		else if (size == 0) size = end - at;
		if (size < head || size > end - at) return 0;
		if (type == "moov") return movie_duration(b, at + head, at + size);
		if (type == "mvhd" && size >= head + 32) {
			size_t ts = at + head + (b[at + head] == 1 ? 20 : 12);
			uint64_t scale = be(b, ts, 4), d = be(b, ts + 4, b[at + head] == 1 ? 8 : 4);
			return scale ? (double)d / scale : 0;
		}
		at += size;
	}
	return 0;
}

std::string video_path(const char* url) {
	auto u = get<URL>(url);
	std::string path = u ? url_path(u->value) : "", e = ext_of(path);
	std::error_code ec;
	return fs::is_regular_file(path, ec) && (e == "MOV" || e == "MP4" || e == "M4V") ? path : "";
}

void changed(const std::string& libUuid, const json& info) {
	write_plist_file(dir() / "Library.plist", L, 100);
	post(kChanged, libUuid, info);
}

void complete(const char* block, const std::string& id, const std::string& error = "") {
	call(block ? block : "", {{"assetURL", id.empty() ? json(nullptr) : json(new_url(asset_url(id)))},
	                          {"error", error.empty() ? json(nullptr) : json(error)}});
}

void fail(const char* block, long code, const std::string& why) { complete(block, "", new_error(kDomain, code, {{"NSLocalizedDescription", why}})); }

// Writes bytes as the file of asset `id`, or of a new asset in Saved Photos when id is empty.
std::string put(const std::string& libUuid, const bytes& b, const std::string& ext, json e, std::string id) {
	json& l = lib();
	if (id.empty()) {
		id = new_uuid();
		l["groups"][0]["assets"].push_back(id);
		e["date"] = {{"_type", "NSDate"}, {"time", std::chrono::duration<double>(std::chrono::system_clock::now().time_since_epoch()).count()}};
	} else {
		e["date"] = l["assets"][id]["date"];
		fs::remove(dir() / l["assets"][id]["file"].get<std::string>());
	}
	int n = l["count"].get<int>() + 1;
	l["count"] = n;
	char name[32];
	snprintf(name, sizeof name, "IMG_%04d.%s", n, ext.c_str());
	e["file"] = name;
	fs::create_directories(dir());
	write_file(dir() / name, b);
	l["assets"][id] = e;
	json groups = json::array();
	for (auto& g : l["groups"])
		if (std::count(g["assets"].begin(), g["assets"].end(), id)) groups.push_back(url_ref(group_url(g["id"])));
	changed(libUuid, {{kUpdatedAssets, {url_ref(asset_url(id))}}, {kUpdatedGroups, groups}});
	return id;
}

// Image bytes with metadata into asset `id` (new when empty); orientation -1 takes the metadata's.
void write_image(const std::string& libUuid, const bytes* b, const char* metadata, int orientation, const std::string& id,
                 const std::string& original, const char* block) {
	int w = 0, h = 0;
	std::string uti = b ? image_info(*b, w, h) : "";
	if (uti.empty()) return fail(block, kInvalidData, "The image data is neither JPEG nor PNG.");
	json meta = intake(parse(metadata));
	plist_t p = meta.is_object() ? to_plist(meta) : nullptr;
	if (!p) meta = json::object();
	plist_free(p);
	if (orientation >= 0 && orientation < 8) meta["Orientation"] = kExif[orientation];
	else {
		int exif = meta.contains("Orientation") && meta["Orientation"].is_number() ? meta["Orientation"].get<int>() : 1;
		orientation = (std::find(kExif, kExif + 8, exif) - kExif) % 8;
	}
	json e = {{"uti", uti}, {"type", kPhoto}, {"width", w}, {"height", h}, {"orientation", orientation}, {"metadata", meta}, {"original", original}};
	complete(block, put(libUuid, *b, uti == "public.png" ? "PNG" : "JPG", e, id));
}

void write_video(const std::string& libUuid, const char* url, const std::string& id, const std::string& original, const char* block) {
	std::string path = video_path(url);
	bytes b;
	if (path.empty() || !read_file(path, b)) return fail(block, kIncompatibleData, "The video is not compatible with Saved Photos.");
	std::string e = ext_of(path);
	json entry = {{"uti", e == "MOV" ? "com.apple.quicktime-movie" : "public.mpeg-4"}, {"type", kVideo}, {"orientation", 0},
	              {"duration", movie_duration(b, 0, b.size())}, {"metadata", json::object()}, {"original", original}};
	complete(block, put(libUuid, b, e, entry, id));
}

bytes* data_of(const char* uuid) {
	auto d = get<Data>(uuid);
	return d ? &d->value : nullptr;
}

// The assets of a group that pass its filter, in library order.
std::vector<std::string> assets_of(const char* obj, std::shared_ptr<Group>& g) {
	std::vector<std::string> out;
	json* gr = (g = get<Group>(obj)) ? group(g->id) : nullptr;
	if (gr)
		for (auto& id : (*gr)["assets"])
			if (g->filter == 0 || (g->filter == 1) == ((*entry(id))["type"] == kPhoto)) out.push_back(id);
	return out;
}

void enumerate(const char* obj, const IndexSet* at, uint32_t options, const char* block) {
	std::shared_ptr<Group> g;
	auto list = assets_of(obj, g);
	if (!g || empty(block)) return;
	std::vector<uint32_t> order;
	for (uint32_t i = 0; i < list.size(); i++)
		if (!at || (i >= at->location && i < at->location + at->length)) order.push_back(i);
	if (options & 2) std::reverse(order.begin(), order.end());
	for (auto i : order) call(block, {{"result", asset_obj(list[i], g->lib)}, {"index", i}, {"stop", false}});
	call(block, {{"result", nullptr}, {"index", kNotFound}, {"stop", false}});
}

std::shared_ptr<Filter> filter(int kind) {
	auto f = std::make_shared<Filter>();
	f->kind = kind;
	add(f, "ALAssetsFilter");
	return f;
}

json* rep_entry(const char* obj) {
	auto r = get<Rep>(obj);
	return r ? entry(r->id) : nullptr;
}
}  // namespace

EXPORT char* UP_NSIndexSet_alloc_initWithIndexesInRange_(const char* className, uint32_t location, uint32_t length) {
	auto s = std::make_shared<IndexSet>();
	s->location = location, s->length = length;
	return ret(add(s, "NSIndexSet"));
}

// Library

EXPORT int UP_ALAssetsLibrary_authorizationStatus() { return 3; }
EXPORT void UP_ALAssetsLibrary_disableSharedPhotoStreamsSupport() {}  // the stand-in has no shared photo streams

EXPORT void UP_ALAssetsLibrary_addAssetsGroupAlbumWithName_resultBlock_failureBlock_(const char* obj, const char* name, const char* result, const char* failure) {
	std::string n = name ? name : "", id;
	bool taken = n.empty();
	for (auto& g : lib()["groups"]) taken = taken || g["name"] == n;
	if (!taken) {
		L["groups"].push_back({{"id", id = new_uuid()}, {"name", n}, {"type", kAlbum}, {"assets", json::array()}});
		changed(obj ? obj : "", {{kInsertedGroups, {url_ref(group_url(id))}}});
	}
	call(result ? result : "", {{"group", taken ? json(nullptr) : json(group_obj(id, obj ? obj : ""))}});
}

EXPORT void UP_ALAssetsLibrary_assetForURL_resultBlock_failureBlock_(const char* obj, const char* url, const char* result, const char* failure) {
	std::string id = url_id(url, "asset");
	call(result ? result : "", {{"asset", entry(id) ? json(asset_obj(id, obj ? obj : "")) : json(nullptr)}});
}

EXPORT void UP_ALAssetsLibrary_groupForURL_resultBlock_failureBlock_(const char* obj, const char* url, const char* result, const char* failure) {
	std::string id = url_id(url, "group");
	call(result ? result : "", {{"group", !id.empty() && group(id) ? json(group_obj(id, obj ? obj : "")) : json(nullptr)}});
}

EXPORT void UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(const char* obj, uint32_t types, const char* block, const char* failure) {
	if (empty(block)) return;
	for (auto& g : json(lib()["groups"]))
		if (g["type"].get<uint32_t>() & types) call(block, {{"group", group_obj(g["id"], obj ? obj : "")}, {"stop", false}});
	call(block, {{"group", nullptr}, {"stop", false}});
}

EXPORT BOOL UP_ALAssetsLibrary_videoAtPathIsCompatibleWithSavedPhotosAlbum_(const char* obj, const char* url) { return !video_path(url).empty(); }

EXPORT void UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(const char* obj, const char* data, const char* metadata, const char* block) {
	write_image(obj ? obj : "", data_of(data), metadata, -1, "", "", block);
}

EXPORT void UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_metadata_completionBlock_(const char* obj, const char* img, const char* metadata, const char* block) {
	auto i = get<Image>(img);
	write_image(obj ? obj : "", i ? &i->value : nullptr, metadata, -1, "", "", block);
}

EXPORT void UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_orientation_completionBlock_(const char* obj, const char* img, int orientation, const char* block) {
	auto i = get<Image>(img);
	write_image(obj ? obj : "", i ? &i->value : nullptr, nullptr, orientation, "", "", block);
}

EXPORT void UP_ALAssetsLibrary_writeVideoAtPathToSavedPhotosAlbum_completionBlock_(const char* obj, const char* url, const char* block) {
	write_video(obj ? obj : "", url, "", "", block);
}

// Group

EXPORT BOOL UP_ALAssetsGroup_get_editable(const char* obj) {
	auto g = get<Group>(obj);
	json* gr = g ? group(g->id) : nullptr;
	return gr && (*gr)["type"] == kAlbum;
}

EXPORT BOOL UP_ALAssetsGroup_addAsset_(const char* obj, const char* asset) {
	auto g = get<Group>(obj);
	auto a = get<Asset>(asset);
	json* gr = g ? group(g->id) : nullptr;
	if (!gr || (*gr)["type"] != kAlbum || !a || !entry(a->id)) return false;
	json& list = (*gr)["assets"];
	if (std::count(list.begin(), list.end(), a->id)) return true;
	list.push_back(a->id);
	changed(g->lib, {{kUpdatedAssets, {url_ref(asset_url(a->id))}}, {kUpdatedGroups, {url_ref(group_url(g->id))}}});
	return true;
}

EXPORT void UP_ALAssetsGroup_enumerateAssetsUsingBlock_(const char* obj, const char* block) { enumerate(obj, nullptr, 0, block); }
EXPORT void UP_ALAssetsGroup_enumerateAssetsWithOptions_usingBlock_(const char* obj, uint32_t options, const char* block) { enumerate(obj, nullptr, options, block); }

EXPORT void UP_ALAssetsGroup_enumerateAssetsAtIndexes_options_usingBlock_(const char* obj, const char* indexSet, uint32_t options, const char* block) {
	auto s = get<IndexSet>(indexSet);
	IndexSet none;
	enumerate(obj, s ? s.get() : &none, options, block);
}

EXPORT int UP_ALAssetsGroup_numberOfAssets(const char* obj) {
	std::shared_ptr<Group> g;
	return (int)assets_of(obj, g).size();
}

// The newest photo that passes the filter.
EXPORT char* UP_ALAssetsGroup_posterImage(const char* obj) {
	std::shared_ptr<Group> g;
	auto list = assets_of(obj, g);
	for (auto it = list.rbegin(); it != list.rend(); ++it)
		if ((*entry(*it))["type"] == kPhoto) return image(entry(*it));
	return nullptr;
}

EXPORT void UP_ALAssetsGroup_setAssetsFilter_(const char* obj, const char* filter) {
	auto f = get<Filter>(filter);
	if (auto g = get<Group>(obj)) g->filter = f ? f->kind : 0;
}

EXPORT char* UP_ALAssetsGroup_valueForProperty_(const char* obj, const char* property) {
	auto g = get<Group>(obj);
	json* gr = g ? group(g->id) : nullptr;
	std::string p = property ? property : "";
	if (!gr) return nullptr;
	if (p == "ALAssetsGroupPropertyName") return ret_json((*gr)["name"]);
	if (p == "ALAssetsGroupPropertyType") return ret_json((*gr)["type"]);
	if (p == "ALAssetsGroupPropertyURL") return ret_json(url_ref(group_url(g->id)));
	if (p == "ALAssetsGroupPropertyPersistentID") return ret_json(g->id);
	return ret_json(kInvalid);
}

// Filter

EXPORT char* UP_ALAssetsFilter_allAssets() { return ret_obj(filter(0)); }
EXPORT char* UP_ALAssetsFilter_allPhotos() { return ret_obj(filter(1)); }
EXPORT char* UP_ALAssetsFilter_allVideos() { return ret_obj(filter(2)); }

// Asset

// Every asset in the stand-in's library was written by this app, so each one it holds is editable.
EXPORT BOOL UP_ALAsset_get_editable(const char* obj) { return entry_of(obj) != nullptr; }

EXPORT char* UP_ALAsset_get_originalAsset(const char* obj) {
	json* e = entry_of(obj);
	std::string id = e ? e->value("original", "") : "";
	return entry(id) ? ret(asset_obj(id, get<Asset>(obj)->lib)) : nullptr;
}

EXPORT char* UP_ALAsset_thumbnail(const char* obj) { return image(entry_of(obj)); }
EXPORT char* UP_ALAsset_aspectRatioThumbnail(const char* obj) { return image(entry_of(obj)); }

EXPORT char* UP_ALAsset_representationForUTI_(const char* obj, const char* uti) {
	json* e = entry_of(obj);
	if (!e || (*e)["uti"] != (uti ? uti : "")) return nullptr;
	auto r = std::make_shared<Rep>();
	r->id = get<Asset>(obj)->id;
	return ret(add(r, "ALAssetRepresentation"));
}

EXPORT char* UP_ALAsset_defaultRepresentation(const char* obj) {
	json* e = entry_of(obj);
	return e ? UP_ALAsset_representationForUTI_(obj, (*e)["uti"].get<std::string>().c_str()) : nullptr;
}

EXPORT char* UP_ALAsset_valueForProperty_(const char* obj, const char* property) {
	json* e = entry_of(obj);
	std::string p = property ? property : "";
	if (!e) return nullptr;
	std::string id = get<Asset>(obj)->id;
	if (p == "ALAssetPropertyType") return ret_json((*e)["type"]);
	if (p == "ALAssetPropertyDate") return ret_json((*e)["date"]);
	if (p == "ALAssetPropertyAssetURL") return ret_json(url_ref(asset_url(id)));
	if (p == "ALAssetPropertyOrientation") return ret_json((*e)["orientation"]);
	if (p == "ALAssetPropertyRepresentations") return ret_json(json::array({(*e)["uti"]}));
	if (p == "ALAssetPropertyURLs") return ret_json({{(*e)["uti"].get<std::string>(), url_ref(asset_url(id))}});
	if (p == "ALAssetPropertyDuration" && (*e)["type"] == kVideo) return ret_json((*e)["duration"]);
	if (p == "ALAssetPropertyLocation") return nullptr;
	return ret_json(kInvalid);
}

EXPORT void UP_ALAsset_setImageData_metadata_completionBlock_(const char* obj, const char* data, const char* metadata, const char* block) {
	auto a = get<Asset>(obj);
	if (!entry_of(obj)) return fail(block, kWriteFailed, "The asset is not editable.");
	write_image(a->lib, data_of(data), metadata, -1, a->id, (*entry(a->id))["original"], block);
}

EXPORT void UP_ALAsset_setVideoAtPath_completionBlock_(const char* obj, const char* url, const char* block) {
	auto a = get<Asset>(obj);
	if (!entry_of(obj)) return fail(block, kWriteFailed, "The asset is not editable.");
	write_video(a->lib, url, a->id, (*entry(a->id))["original"], block);
}

EXPORT void UP_ALAsset_writeModifiedImageDataToSavedPhotosAlbum_metadata_completionBlock_(const char* obj, const char* data, const char* metadata, const char* block) {
	auto a = get<Asset>(obj);
	if (!entry_of(obj)) return fail(block, kWriteFailed, "The asset is not in the library.");
	write_image(a->lib, data_of(data), metadata, -1, "", a->id, block);
}

EXPORT void UP_ALAsset_writeModifiedVideoAtPathToSavedPhotosAlbum_completionBlock_(const char* obj, const char* url, const char* block) {
	auto a = get<Asset>(obj);
	if (!entry_of(obj)) return fail(block, kWriteFailed, "The asset is not in the library.");
	write_video(a->lib, url, "", a->id, block);
}

// Representation

EXPORT char* UP_ALAssetRepresentation_filename(const char* obj) {
	json* e = rep_entry(obj);
	return e ? ret((*e)["file"]) : nullptr;
}

EXPORT int64_t UP_ALAssetRepresentation_size(const char* obj) {
	json* e = rep_entry(obj);
	std::error_code ec;
	auto n = e ? fs::file_size(dir() / (*e)["file"].get<std::string>(), ec) : 0;
	return ec ? 0 : (int64_t)n;
}

EXPORT char* UP_ALAssetRepresentation_UTI(const char* obj) {
	json* e = rep_entry(obj);
	return e ? ret((*e)["uti"]) : nullptr;
}

EXPORT char* UP_ALAssetRepresentation_url(const char* obj) {
	auto r = get<Rep>(obj);
	return rep_entry(obj) ? ret(new_url(asset_url(r->id))) : nullptr;
}

EXPORT char* UP_ALAssetRepresentation_metadata(const char* obj) {
	json* e = rep_entry(obj);
	if (!e) return nullptr;
	json meta = (*e)["metadata"];
	if ((*e)["type"] == kPhoto) meta["PixelWidth"] = (*e)["width"], meta["PixelHeight"] = (*e)["height"];
	return ret_json(meta);
}

EXPORT int UP_ALAssetRepresentation_orientation(const char* obj) {
	json* e = rep_entry(obj);
	return e ? (*e)["orientation"].get<int>() : 0;
}

EXPORT float UP_ALAssetRepresentation_scale(const char* obj) { return 1; }

EXPORT char* UP_ALAssetRepresentation_CGImageWithOptions_(const char* obj, const char* options) { return image(rep_entry(obj)); }
EXPORT char* UP_ALAssetRepresentation_fullResolutionImage(const char* obj) { return image(rep_entry(obj)); }
EXPORT char* UP_ALAssetRepresentation_fullScreenImage(const char* obj) { return image(rep_entry(obj)); }
