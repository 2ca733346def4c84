// Stand-in for the iPhone: NSFileManager with its delegate, and NSDirectoryEnumerator, on the real
// file system. Copy, link and remove go item by item and ask the delegate before each one; a "no"
// skips the item, and after an error the delegate decides between going on and stopping.
#include "standin.hpp"
#include <fcntl.h>
#include <grp.h>
#include <pwd.h>
#include <sys/stat.h>

namespace fs = std::filesystem;
using namespace standin;

namespace {
struct Manager : Object { std::string delegate; };

// Walks depth first; the iterator stays on the entry last returned, so skipDescendants can act on it.
struct DirEnum : Object {
	fs::path root, last;
	fs::recursive_directory_iterator it;
	bool started = false;
};

std::shared_ptr<Manager> shared;
Class classes[] = {
	{"NSFileManager", make<Manager>()}, {"NSEnumerator"}, {"NSDirectoryEnumerator", make<DirEnum>()},
	{"UP_NSFileManagerDelegate", make<Delegate>()},
};

json attributes(const fs::path& p) {
	struct stat st;
	if (p.empty() || lstat(p.c_str(), &st) != 0) return nullptr;
	const char* type = S_ISDIR(st.st_mode) ? "NSFileTypeDirectory" : S_ISREG(st.st_mode) ? "NSFileTypeRegular"
	                 : S_ISLNK(st.st_mode) ? "NSFileTypeSymbolicLink" : "NSFileTypeUnknown";
	json a = {{"NSFileType", type}, {"NSFileSize", (int64_t)st.st_size},
	          {"NSFileModificationDate", {{"_type", "NSDate"}, {"time", st.st_mtim.tv_sec + st.st_mtim.tv_nsec / 1e9}}},
	          {"NSFilePosixPermissions", st.st_mode & 07777}, {"NSFileReferenceCount", st.st_nlink},
	          {"NSFileOwnerAccountID", st.st_uid}, {"NSFileGroupOwnerAccountID", st.st_gid},
	          {"NSFileSystemNumber", st.st_dev}, {"NSFileSystemFileNumber", st.st_ino}};
	if (auto pw = getpwuid(st.st_uid)) a["NSFileOwnerAccountName"] = pw->pw_name;
	if (auto gr = getgrgid(st.st_gid)) a["NSFileGroupOwnerAccountName"] = gr->gr_name;
	return a;
}

std::vector<fs::path> children(const fs::path& dir) {
	std::vector<fs::path> list;
	std::error_code ec;
	for (auto& e : fs::directory_iterator(dir, ec)) list.push_back(e.path());
	return list;
}

bool present(const fs::path& p) { std::error_code ec; return fs::exists(fs::symlink_status(p, ec)); }

// One operation: its verb in the delegate's selectors, the path or URL form, one item or two.
struct Op {
	std::shared_ptr<Manager> fm;
	std::string verb, gerund;  // "Copy", "copying"
	bool urls, paired;

	std::string selector(const std::string& head) const {
		std::string at = urls ? "URL:" : "Path:";
		return "fileManager:" + head + "ItemAt" + at + (paired ? "to" + at : "");
	}
	json args(const fs::path& src, const fs::path& dst) const {
		auto v = [&](const fs::path& p) { return urls ? new_url(file_url(p)) : p.string(); };
		json a = {{"fileManager", fm->uuid}};
		if (!paired) a[urls ? "URL" : "path"] = v(src);
		else { a[urls ? "srcURL" : "srcPath"] = v(src); a[urls ? "dstURL" : "dstPath"] = v(dst); }
		return a;
	}
	bool answer(const std::string& sel, const json& a, bool otherwise) const {
		std::string r;
		if (!call_delegate(fm->delegate.c_str(), sel, a, &r)) return otherwise;
		json v = parse(r.c_str());
		return v.is_boolean() ? v.get<bool>() : otherwise;
	}
	// Whether to touch the item: yes unless the delegate says no.
	bool should(const fs::path& src, const fs::path& dst) const { return answer(selector("should" + verb), args(src, dst), true); }
	// After an error (Cocoa codes: 4 no such file, 260 no file to read, 516 file exists, 512 write
	// failed): go on only when the delegate says so.
	bool proceed(long code, const fs::path& src, const fs::path& dst) const {
		json a = args(src, dst);
		a["error"] = new_error("NSCocoaErrorDomain", code, {{"NSFilePath", src.string()}});
		return answer(selector("shouldProceedAfterError:" + gerund), a, false);
	}
};

// Copies, or hard-links file by file, src to dst; false once stopped after an error.
bool copy_item(const Op& op, const fs::path& src, const fs::path& dst, bool link) {
	if (!present(src)) return op.proceed(260, src, dst);
	if (!op.should(src, dst)) return true;
	if (present(dst)) return op.proceed(516, src, dst);
	std::error_code ec;
	bool dir = fs::is_directory(fs::symlink_status(src, ec));
	if (dir) fs::create_directory(dst, ec);
	else if (link) fs::create_hard_link(src, dst, ec);
	else if (fs::is_symlink(fs::symlink_status(src, ec))) fs::copy_symlink(src, dst, ec);
	else fs::copy_file(src, dst, ec);
	if (ec) return op.proceed(512, src, dst);
	if (dir)
		for (auto& c : children(src))
			if (!copy_item(op, c, dst / c.filename(), link)) return false;
	// A copy keeps its source's dates and permissions (copy_file already keeps a file's), as on iOS.
	struct stat st;
	if (!link && lstat(src.c_str(), &st) == 0) {
		if (dir) chmod(dst.c_str(), st.st_mode & 07777);
		struct timespec times[2] = {st.st_atim, st.st_mtim};
		utimensat(AT_FDCWD, dst.c_str(), times, AT_SYMLINK_NOFOLLOW);
	}
	return true;
}

bool move_item(const Op& op, const fs::path& src, const fs::path& dst) {
	if (!present(src)) return op.proceed(4, src, dst);
	if (!op.should(src, dst)) return true;
	if (present(dst)) return op.proceed(516, src, dst);
	std::error_code ec;
	fs::rename(src, dst, ec);
	return !ec || op.proceed(512, src, dst);
}

// Contents first; a folder that keeps a vetoed item cannot go, which is an error.
bool remove_item(const Op& op, const fs::path& p) {
	if (!present(p)) return op.proceed(4, p, p);
	if (!op.should(p, p)) return true;
	std::error_code ec;
	if (fs::is_directory(fs::symlink_status(p, ec)))
		for (auto& c : children(p))
			if (!remove_item(op, c)) return false;
	fs::remove(p, ec);
	return !ec || op.proceed(512, p, p);
}

Op op(const char* obj, const std::string& verb, const std::string& gerund, bool urls, bool paired = true) {
	return {get<Manager>(obj), verb, gerund, urls, paired};
}

bool copy_item(const Op& o, const fs::path& s, const fs::path& d) { return copy_item(o, s, d, false); }
bool link_item(const Op& o, const fs::path& s, const fs::path& d) { return copy_item(o, s, d, true); }

fs::path path_of(const char* url) {
	auto u = get<URL>(url);
	return u ? fs::path(url_path(u->value)) : fs::path();
}
}  // namespace

// The delegate methods a script's subclass implements.
HANDLER(NSFileManagerDelegate, fileManager_shouldCopyItemAtPath_toPath, "fileManager:shouldCopyItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldCopyItemAtURL_toURL, "fileManager:shouldCopyItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldLinkItemAtPath_toPath, "fileManager:shouldLinkItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldLinkItemAtURL_toURL, "fileManager:shouldLinkItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldMoveItemAtPath_toPath, "fileManager:shouldMoveItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldMoveItemAtURL_toURL, "fileManager:shouldMoveItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_copyingItemAtPath_toPath, "fileManager:shouldProceedAfterError:copyingItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_copyingItemAtURL_toURL, "fileManager:shouldProceedAfterError:copyingItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_linkingItemAtPath_toPath, "fileManager:shouldProceedAfterError:linkingItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_linkingItemAtURL_toURL, "fileManager:shouldProceedAfterError:linkingItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_movingItemAtPath_toPath, "fileManager:shouldProceedAfterError:movingItemAtPath:toPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_movingItemAtURL_toURL, "fileManager:shouldProceedAfterError:movingItemAtURL:toURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_removingItemAtPath, "fileManager:shouldProceedAfterError:removingItemAtPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldProceedAfterError_removingItemAtURL, "fileManager:shouldProceedAfterError:removingItemAtURL:")
HANDLER(NSFileManagerDelegate, fileManager_shouldRemoveItemAtPath, "fileManager:shouldRemoveItemAtPath:")
HANDLER(NSFileManagerDelegate, fileManager_shouldRemoveItemAtURL, "fileManager:shouldRemoveItemAtURL:")

EXPORT char* UP_NSFileManager_defaultManager() {
	if (!shared) { shared = std::make_shared<Manager>(); add(shared, "NSFileManager"); }
	return ret_obj(shared);
}

EXPORT char* UP_NSFileManager_get_delegate(const char* obj) {
	auto m = get<Manager>(obj);
	return m ? ret_obj(find(m->delegate.c_str())) : nullptr;
}

EXPORT void UP_NSFileManager_set_delegate(const char* obj, const char* value) {
	if (auto m = get<Manager>(obj)) m->delegate = value ? value : "";
}

EXPORT char* UP_NSFileManager_enumeratorAtPath_(const char* obj, const char* path) {
	if (empty(path) || !present(path)) return nullptr;
	auto e = std::make_shared<DirEnum>();
	e->root = path;
	std::error_code ec;
	e->it = fs::recursive_directory_iterator(e->root, ec);  // a file gives an empty walk
	add(e, "NSDirectoryEnumerator");
	return ret_obj(e);
}

#define PAIRED(verb, Verb, gerund, fn)                                                                   \
	EXPORT BOOL UP_NSFileManager_##verb##ItemAtPath_toPath_error_(const char* obj, const char* src, const char* dst) { \
		auto o = op(obj, Verb, gerund, false);                                                             \
		return o.fm && !empty(src) && !empty(dst) && fn(o, src, dst);                                   \
	}                                                                                                      \
	EXPORT BOOL UP_NSFileManager_##verb##ItemAtURL_toURL_error_(const char* obj, const char* src, const char* dst) { \
		auto o = op(obj, Verb, gerund, true);                                                              \
		fs::path s = path_of(src), d = path_of(dst);                                                       \
		return o.fm && !s.empty() && !d.empty() && fn(o, s, d);                                          \
	}
PAIRED(copy, "Copy", "copying", copy_item)
PAIRED(link, "Link", "linking", link_item)
PAIRED(move, "Move", "moving", move_item)

EXPORT BOOL UP_NSFileManager_removeItemAtPath_error_(const char* obj, const char* path) {
	auto o = op(obj, "Remove", "removing", false, false);
	return o.fm && !empty(path) && remove_item(o, path);
}

EXPORT BOOL UP_NSFileManager_removeItemAtURL_error_(const char* obj, const char* url) {
	auto o = op(obj, "Remove", "removing", true, false);
	fs::path p = path_of(url);
	return o.fm && !p.empty() && remove_item(o, p);
}

EXPORT char* UP_NSEnumerator_nextObject(const char* obj) {
	auto e = get<DirEnum>(obj);
	if (!e) return nullptr;
	std::error_code ec;
	if (e->started && e->it != fs::recursive_directory_iterator()) e->it.increment(ec);
	e->started = true;
	if (ec || e->it == fs::recursive_directory_iterator()) { e->last.clear(); return nullptr; }
	e->last = e->it->path();
	return ret_json(e->last.lexically_relative(e->root).string());
}

EXPORT char* UP_NSDirectoryEnumerator_directoryAttributes(const char* obj) {
	auto e = get<DirEnum>(obj);
	return ret_json(e ? attributes(e->root) : json(nullptr));
}

EXPORT char* UP_NSDirectoryEnumerator_fileAttributes(const char* obj) {
	auto e = get<DirEnum>(obj);
	return ret_json(e ? attributes(e->last) : json(nullptr));
}

EXPORT uint32_t UP_NSDirectoryEnumerator_level(const char* obj) {
	auto e = get<DirEnum>(obj);
	return e && !e->last.empty() ? e->it.depth() + 1 : 0;
}

EXPORT void UP_NSDirectoryEnumerator_skipDescendants(const char* obj) {
	auto e = get<DirEnum>(obj);
	if (e && !e->last.empty()) e->it.disable_recursion_pending();
}

EXPORT void UP_NSDirectoryEnumerator_skipDescendents(const char* obj) { UP_NSDirectoryEnumerator_skipDescendants(obj); }
