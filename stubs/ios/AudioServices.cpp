// Stand-in for the iPhone: AudioServices system sounds; what the phone would play or vibrate goes to device.log.
#include "standin.hpp"

using namespace standin;

namespace {
void play(const std::string& call, uint32_t id) {
	device_log(call + ": " + (id == 4095 ? "vibrate (4095)" : "sound " + std::to_string(id)));
}
}  // namespace

EXPORT void UP_AudioServices_AudioServicesPlaySystemSound(uint32_t id) { play("AudioServicesPlaySystemSound", id); }
EXPORT void UP_AudioServices_AudioServicesPlayAlertSound(uint32_t id) { play("AudioServicesPlayAlertSound", id); }
