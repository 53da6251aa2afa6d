/*
 * Stand-in for Windows' user32 (keyboard and window manager) on systems without it.
 * Mono loads it as libuser32.so beside DLW.exe for [DllImport("user32")]; it serves
 * only the calls that DLW makes. Keyboard state lives in this process alone.
 */
#include <stdint.h>

#define SM_CXSMICON 49
#define SM_CYSMICON 50
#define INPUT_KEYBOARD 1
#define KEYEVENTF_KEYUP 0x0002
#define VK_CAPITAL 0x14
#define VK_NUMLOCK 0x90
#define VK_SCROLL 0x91

/* Windows' INPUT: a type, then a union as large as its mouse part; only the keyboard part is read. */
struct input {
	uint32_t type;
	union {
		struct {
			int32_t dx, dy;
			uint32_t mouseData, dwFlags, time;
			uintptr_t dwExtraInfo;
		} mi;
		struct {
			uint16_t wVk, wScan;
			uint32_t dwFlags, time;
			uintptr_t dwExtraInfo;
		} ki;
	};
};

/* Per virtual key: 0x8000 pressed, 0x0001 toggled. */
static int keys[256];
static void *foreground;

int GetSystemMetrics(int index)
{
	return index == SM_CXSMICON || index == SM_CYSMICON ? 16 : 0;
}

int GetKeyState(int vk)
{
	return keys[vk & 0xff];
}

unsigned SendInput(unsigned count, const struct input *inputs, int cbsize)
{
	if (cbsize != sizeof(struct input))
		return 0;
	for (unsigned i = 0; i < count; i++) {
		const struct input *in = &inputs[i];
		int vk = in->ki.wVk & 0xff;
		if (in->type != INPUT_KEYBOARD)
			continue;
		if (in->ki.dwFlags & KEYEVENTF_KEYUP) {
			keys[vk] &= ~0x8000;
			continue;
		}
		if (vk == VK_CAPITAL || vk == VK_NUMLOCK || vk == VK_SCROLL)
			keys[vk] ^= 0x0001;
		keys[vk] |= 0x8000;
	}
	return count;
}

int DestroyIcon(void *icon)
{
	return 1;
}

void *GetForegroundWindow(void)
{
	return foreground;
}

int SetForegroundWindow(void *window)
{
	foreground = window;
	return 1;
}
