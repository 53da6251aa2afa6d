/*
 * Stand-in for the part of Windows' kernel32 that lists drives and reads their counters, on
 * systems without it. Mono loads it as libkernel32.so beside DLW.exe for [DllImport("kernel32")].
 * The volumes are the entries of /proc/partitions, each partition or a whole disk that has none,
 * lettered from C: in that order; a disk's number is its place among the disks; the byte counts
 * come from /proc/diskstats.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_REMOVABLE 2
#define DRIVE_FIXED 3
#define DRIVE_RAMDISK 6
#define FILE_DEVICE_DISK 7
#define IOCTL_DISK_PERFORMANCE 0x70020
#define IOCTL_STORAGE_GET_DEVICE_NUMBER 0x2D1080
#define INVALID_HANDLE_VALUE ((void *)-1)
#define MAX_VOLUMES 24	/* C: to Z: */

struct device {
	char name[32];	/* the volume, or the disk for \\.\PhysicalDriveN */
	char disk[32];
	int number;	/* the disk's place among the disks */
	int partition;	/* 0 for a whole disk */
};

static int read_int(const char *format, const char *name)
{
	char path[128];
	int value = 0;
	snprintf(path, sizeof path, format, name);
	FILE *f = fopen(path, "r");
	if (f) {
		if (fscanf(f, "%d", &value) != 1)
			value = 0;
		fclose(f);
	}
	return value;
}

/* Reads /proc/partitions into volumes (or, with disks set, whole disks); returns their count. */
static int scan(struct device *list, int max, int disks)
{
	FILE *f = fopen("/proc/partitions", "r");
	char line[256], name[32];
	struct device disk = { "", "", -1, 0 };
	int n = 0, pending = 0;
	if (!f)
		return 0;
	while (fgets(line, sizeof line, f) && n < max) {
		if (sscanf(line, "%*u %*u %*u %31s", name) != 1)
			continue;
		int partition = read_int("/sys/class/block/%s/partition", name);
		if (partition == 0) {
			/* A new disk: the previous one is a volume if no partition followed it. */
			if (pending && !disks)
				list[n++] = disk;
			strcpy(disk.name, name);
			strcpy(disk.disk, name);
			disk.number++;
			pending = 1;
			if (disks)
				list[n++] = disk;
		} else if (!disks && disk.number >= 0) {
			list[n] = disk;
			strcpy(list[n].name, name);
			list[n++].partition = partition;
			pending = 0;
		}
	}
	if (pending && !disks && n < max)
		list[n++] = disk;
	fclose(f);
	return n;
}

/* The volume of "C:" or "C:\", NULL where there is none. */
static int volume(const char *root, struct device *found)
{
	struct device list[MAX_VOLUMES];
	int n = scan(list, MAX_VOLUMES, 0);
	int i = toupper((unsigned char)root[0]) - 'C';
	if (root[1] != ':' || i < 0 || i >= n)
		return 0;
	*found = list[i];
	return 1;
}

uint32_t GetLogicalDrives(void)
{
	struct device list[MAX_VOLUMES];
	return ((1u << scan(list, MAX_VOLUMES, 0)) - 1) << 2;
}

uint32_t GetDriveType(const char *root)
{
	struct device v;
	if (!root || !volume(root, &v))
		return DRIVE_NO_ROOT_DIR;
	if (!strncmp(v.disk, "zram", 4) || !strncmp(v.disk, "ram", 3))
		return DRIVE_RAMDISK;
	return read_int("/sys/block/%s/removable", v.disk) == 1 ? DRIVE_REMOVABLE : DRIVE_FIXED;
}

void *CreateFile(const char *path, uint32_t access, uint32_t share, void *security,
	uint32_t disposition, uint32_t flags, void *template)
{
	struct device list[MAX_VOLUMES], v;
	int number;
	if (!path || strncmp(path, "\\\\.\\", 4))
		return INVALID_HANDLE_VALUE;
	path += 4;
	if (sscanf(path, "PhysicalDrive%d", &number) == 1) {
		if (number < 0 || number >= scan(list, MAX_VOLUMES, 1))
			return INVALID_HANDLE_VALUE;
		v = list[number];
	} else if (strlen(path) != 2 || !volume(path, &v)) {
		return INVALID_HANDLE_VALUE;
	}
	struct device *handle = malloc(sizeof v);
	if (!handle)
		return INVALID_HANDLE_VALUE;
	*handle = v;
	return handle;
}

int DeviceIoControl(void *handle, uint32_t code, void *in, uint32_t in_size, void *out,
	uint32_t out_size, uint32_t *returned, void *overlapped)
{
	struct device *d = handle;
	if (!d || d == INVALID_HANDLE_VALUE || !out)
		return 0;
	if (code == IOCTL_STORAGE_GET_DEVICE_NUMBER && out_size >= 12) {
		int32_t *number = out;	/* DeviceType, DeviceNumber, PartitionNumber */
		number[0] = FILE_DEVICE_DISK;
		number[1] = d->number;
		number[2] = d->partition;
		if (returned)
			*returned = 12;
		return 1;
	}
	if (code != IOCTL_DISK_PERFORMANCE || out_size < 16)
		return 0;
	FILE *f = fopen("/proc/diskstats", "r");
	char line[512], name[32];
	unsigned long long read, written;
	int found = 0;
	if (!f)
		return 0;
	while (!found && fgets(line, sizeof line, f)) {
		found = sscanf(line, "%*u %*u %31s %*u %*u %llu %*u %*u %*u %llu", name, &read, &written) == 3
			&& !strcmp(name, d->name);
	}
	fclose(f);
	if (!found)
		return 0;
	/* DISK_PERFORMANCE begins with BytesRead and BytesWritten. */
	memset(out, 0, out_size);
	((int64_t *)out)[0] = (int64_t)read * 512;
	((int64_t *)out)[1] = (int64_t)written * 512;
	if (returned)
		*returned = out_size < 88 ? out_size : 88;
	return 1;
}

int CloseHandle(void *handle)
{
	if (!handle || handle == INVALID_HANDLE_VALUE)
		return 0;
	free(handle);
	return 1;
}
