// Stand-in for the iPhone: UIDocumentInteractionController and its delegate. The preview and the
// menus a person would see go to device.log; choosing an app in a menu is UPStandIn_chooseApplication.
#include "standin.hpp"
#include <cstdio>

namespace fs = std::filesystem;
using namespace standin;

namespace {
struct Controller : Object {
	std::shared_ptr<URL> url;
	std::string name, uti, delegate, menu;  // menu: "" when none is shown, else "open-in" or "options"
	json annotation;
	std::vector<std::shared_ptr<Object>> icons;
	bool previewing = false;
};

Class controllers("UIDocumentInteractionController", make<Controller>()), views("UIView"), viewControllers("UIViewController"),
	delegates("UP_UIDocumentInteractionControllerDelegate", make<Delegate>());

char* ret_str(const std::string& s) { return s.empty() ? nullptr : ret(s); }

fs::path path_of(const Controller& c) { return c.url ? fs::path(url_path(c.url->value)) : fs::path(); }

// Name and UTI follow the URL: the file's name and the type its extension gives.
void set_url(Controller& c, std::shared_ptr<URL> url) {
	c.url = url;
	c.icons.clear();
	fs::path p = url ? fs::path(url_path(url->value).empty() ? url->value : url_path(url->value)) : fs::path();
	c.name = p.filename().string();
	c.uti = url ? uti_for_extension(p.extension().string().substr(p.has_extension() ? 1 : 0)) : "";
}

bool ask(Controller& c, const std::string& selector, json args = json::object(), std::string* result = nullptr) {
	args["controller"] = c.uuid;
	return call_delegate(c.delegate.c_str(), selector, args, result);
}

std::string describe(const Controller& c) { return c.name + " (" + c.uti + ")"; }

std::string rect_text(const json& r) {
	char buf[96];
	snprintf(buf, sizeof buf, "{%g, %g, %g, %g}", r.value("x", 0.0), r.value("y", 0.0), r.value("width", 0.0), r.value("height", 0.0));
	return buf;
}

bool present_menu(const char* obj, const char* rect, const char* view, const std::string& kind, const std::string& selector) {
	auto c = get<Controller>(obj);
	auto v = find(view);
	std::error_code ec;
	if (!c || !v || !fs::is_regular_file(path_of(*c), ec)) return false;
	ask(*c, selector);
	device_log((kind == "open-in" ? "Open-in menu for " : "Options menu for ") + describe(*c) + " from " + rect_text(parse(rect)) + " in view " + v->uuid);
	c->menu = kind;
	return true;
}

void dismiss_menu(Controller& c) {
	if (c.menu.empty()) return;
	std::string kind = c.menu;
	c.menu.clear();
	device_log((kind == "open-in" ? "Open-in menu for " : "Options menu for ") + describe(c) + " dismissed");
	ask(c, kind == "open-in" ? "documentInteractionControllerDidDismissOpenInMenu:" : "documentInteractionControllerDidDismissOptionsMenu:");
}
}  // namespace

EXPORT char* UP_UIDocumentInteractionController_interactionControllerWithURL_(const char* url) {
	auto c = std::make_shared<Controller>();
	add(c, "UIDocumentInteractionController");
	set_url(*c, get<URL>(url));
	return ret_obj(c);
}

EXPORT char* UP_UIDocumentInteractionController_get_annotation(const char* obj) {
	auto c = get<Controller>(obj);
	return c ? ret_json(c->annotation) : nullptr;
}

EXPORT void UP_UIDocumentInteractionController_set_annotation(const char* obj, const char* value) {
	if (auto c = get<Controller>(obj)) c->annotation = intake(parse(value));
}

EXPORT char* UP_UIDocumentInteractionController_get_delegate(const char* obj) {
	auto c = get<Controller>(obj);
	return c ? ret_obj(find(c->delegate.c_str())) : nullptr;
}

EXPORT void UP_UIDocumentInteractionController_set_delegate(const char* obj, const char* value) {
	if (auto c = get<Controller>(obj)) c->delegate = value ? value : "";
}

// The document's icons as CGImages, made when first asked for.
EXPORT char* UP_UIDocumentInteractionController_get_icons(const char* obj) {
	auto c = get<Controller>(obj);
	if (!c) return nullptr;
	while (c->icons.size() < 2) {
		c->icons.push_back(std::make_shared<Object>());
		add(c->icons.back(), "CGImage");
	}
	json list = json::array();
	for (auto& icon : c->icons) list.push_back(as_ref(icon));
	return ret_json(list);
}

EXPORT char* UP_UIDocumentInteractionController_get_name(const char* obj) {
	auto c = get<Controller>(obj);
	return c ? ret_str(c->name) : nullptr;
}

EXPORT void UP_UIDocumentInteractionController_set_name(const char* obj, const char* value) {
	if (auto c = get<Controller>(obj)) c->name = value ? value : "";
}

EXPORT char* UP_UIDocumentInteractionController_get_URL(const char* obj) {
	auto c = get<Controller>(obj);
	return c ? ret_obj(c->url) : nullptr;
}

EXPORT void UP_UIDocumentInteractionController_set_URL(const char* obj, const char* value) {
	if (auto c = get<Controller>(obj)) set_url(*c, get<URL>(value));
}

EXPORT char* UP_UIDocumentInteractionController_get_UTI(const char* obj) {
	auto c = get<Controller>(obj);
	return c ? ret_str(c->uti) : nullptr;
}

EXPORT void UP_UIDocumentInteractionController_set_UTI(const char* obj, const char* value) {
	if (auto c = get<Controller>(obj)) c->uti = value ? value : "";
}

// Shown only for an existing file and when the delegate gives a view controller to present from.
EXPORT BOOL UP_UIDocumentInteractionController_presentPreviewAnimated_(const char* obj, BOOL animated) {
	auto c = get<Controller>(obj);
	std::error_code ec;
	std::string answer;
	if (!c || !fs::is_regular_file(path_of(*c), ec)) return false;
	if (!ask(*c, "documentInteractionControllerViewControllerForPreview:", json::object(), &answer)) return false;
	auto vc = deref(parse(answer.c_str()));
	if (!vc) return false;
	std::string line = "Preview of " + describe(*c) + " in view controller " + vc->uuid;
	if (ask(*c, "documentInteractionControllerRectForPreview:", json::object(), &answer)) line += " from " + rect_text(parse(answer.c_str()));
	if (ask(*c, "documentInteractionControllerViewForPreview:", json::object(), &answer))
		if (auto view = deref(parse(answer.c_str()))) line += " in view " + view->uuid;
	ask(*c, "documentInteractionControllerWillBeginPreview:");
	device_log(line);
	c->previewing = true;
	return true;
}

EXPORT void UP_UIDocumentInteractionController_dismissPreviewAnimated_(const char* obj, BOOL animated) {
	auto c = get<Controller>(obj);
	if (!c || !c->previewing) return;
	c->previewing = false;
	device_log("Preview of " + describe(*c) + " closed");
	ask(*c, "documentInteractionControllerDidEndPreview:");
}

EXPORT BOOL UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(const char* obj, const char* rect, const char* view, BOOL animated) {
	return present_menu(obj, rect, view, "open-in", "documentInteractionControllerWillPresentOpenInMenu:");
}

EXPORT BOOL UP_UIDocumentInteractionController_presentOptionsMenuFromRect_inView_animated_(const char* obj, const char* rect, const char* view, BOOL animated) {
	return present_menu(obj, rect, view, "options", "documentInteractionControllerWillPresentOptionsMenu:");
}

EXPORT void UP_UIDocumentInteractionController_dismissMenuAnimated_(const char* obj, BOOL animated) {
	if (auto c = get<Controller>(obj)) dismiss_menu(*c);
}

// The person picks an app in the shown menu: the document is sent to it and the menu goes away.
EXPORT void UPStandIn_chooseApplication(const char* controller, const char* application) {
	auto c = get<Controller>(controller);
	if (!c || c->menu.empty() || empty(application)) return;
	ask(*c, "documentInteractionController:willBeginSendingToApplication:", {{"application", application}});
	device_log("Sent " + describe(*c) + " to " + application);
	ask(*c, "documentInteractionController:didEndSendingToApplication:", {{"application", application}});
	dismiss_menu(*c);
}

HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionController_didEndSendingToApplication, "documentInteractionController:didEndSendingToApplication:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionController_willBeginSendingToApplication, "documentInteractionController:willBeginSendingToApplication:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidDismissOpenInMenu, "documentInteractionControllerDidDismissOpenInMenu:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidDismissOptionsMenu, "documentInteractionControllerDidDismissOptionsMenu:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerDidEndPreview, "documentInteractionControllerDidEndPreview:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerRectForPreview, "documentInteractionControllerRectForPreview:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerViewControllerForPreview, "documentInteractionControllerViewControllerForPreview:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerViewForPreview, "documentInteractionControllerViewForPreview:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillBeginPreview, "documentInteractionControllerWillBeginPreview:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillPresentOpenInMenu, "documentInteractionControllerWillPresentOpenInMenu:")
HANDLER(UIDocumentInteractionControllerDelegate, documentInteractionControllerWillPresentOptionsMenu, "documentInteractionControllerWillPresentOptionsMenu:")
