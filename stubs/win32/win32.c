/*
 * Stand-in for the Windows and C runtime functions that Security.dll imports (libwin32.so).
 * Security.dll.config maps kernel32.dll, oleaut32.dll, msvcr100.dll and msvcp100.dll onto this
 * library under Mono. It holds only the imports that run: the 32-bit arena behind operator new,
 * the secure copies, the interlocked counts, VARIANT init/clear/copy, the release STL's empty
 * _Orphan_all, and the resource functions over a PE image mapped at the instance handle.
 * Windows' wchar_t is a 2-byte unit here (WCHAR), not Linux's 4-byte wchar_t.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

typedef uint16_t WCHAR;

/* --- operator new / delete / delete[] / free: one arena below 2 GB --------------------------
 * The library keeps every native address in a 4-byte int, so all it allocates comes from here.
 * Blocks carry their size class in an 8-byte header; freed blocks wait on their class's list. */

#define ARENA_SIZE (512u << 20)
#define CLASSES 30

static pthread_mutex_t arena_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena_base, *arena_next;
static void *free_lists[CLASSES];

void *operator_new(uint32_t size)
{
	unsigned cls = 4;
	char *block = NULL;
	while ((1u << cls) < size + 8u && cls < CLASSES - 1) cls++;
	pthread_mutex_lock(&arena_lock);
	if (!arena_base) {
		/* The first free 512 MB at a 256 MB step from 256 MB on, all of it below 2 GB. */
		for (uintptr_t at = 1u << 28; !arena_base && at + ARENA_SIZE <= 1u << 31; at += 1u << 28) {
			void *p = mmap((void *)at, ARENA_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
			if (p == (void *)at) arena_base = arena_next = p;
			else if (p != MAP_FAILED) munmap(p, ARENA_SIZE);
		}
	}
	if (free_lists[cls]) {
		block = free_lists[cls];
		free_lists[cls] = *(void **)(block + 8);
	} else if (arena_base && arena_next + (1u << cls) <= arena_base + ARENA_SIZE) {
		block = arena_next;
		arena_next += 1u << cls;
	}
	pthread_mutex_unlock(&arena_lock);
	if (!block) return NULL;
	*(uint32_t *)block = cls;
	return block + 8;
}

void operator_delete(void *p)
{
	char *block;
	if (!p) return;
	block = (char *)p - 8;
	pthread_mutex_lock(&arena_lock);
	*(void **)p = free_lists[*(uint32_t *)block];
	free_lists[*(uint32_t *)block] = block;
	pthread_mutex_unlock(&arena_lock);
}

void operator_delete_array(void *p) { operator_delete(p); }
void arena_free(void *p) { operator_delete(p); }

/* --- memcpy_s, memmove_s, wmemcpy_s with the C runtime's error codes ------------------------ */

int memcpy_s(void *dest, size_t size, const void *src, size_t count)
{
	if (count == 0) return 0;
	if (!dest) return EINVAL;
	if (!src || size < count) {
		memset(dest, 0, size);
		return src ? ERANGE : EINVAL;
	}
	memcpy(dest, src, count);
	return 0;
}

int memmove_s(void *dest, size_t size, const void *src, size_t count)
{
	if (count == 0) return 0;
	if (!dest || !src) return EINVAL;
	if (size < count) return ERANGE;
	memmove(dest, src, count);
	return 0;
}

int wmemcpy_s(WCHAR *dest, size_t size, const WCHAR *src, size_t count)
{
	return memcpy_s(dest, size * sizeof(WCHAR), src, count * sizeof(WCHAR));
}

/* --- InterlockedIncrement / InterlockedDecrement -------------------------------------------- */

int32_t InterlockedIncrement(volatile int32_t *p) { return __atomic_add_fetch(p, 1, __ATOMIC_SEQ_CST); }
int32_t InterlockedDecrement(volatile int32_t *p) { return __atomic_sub_fetch(p, 1, __ATOMIC_SEQ_CST); }

/* --- VARIANT: 16 bytes, vt @0, value @8 ----------------------------------------------------
 * Scalars are copied as they stand. A BSTR is Mono's: malloc'd, a 4-byte byte count before the
 * characters, a zero unit after them. Other types are refused with DISP_E_BADVARTYPE. */

#define VT_BSTR 8
#define DISP_E_BADVARTYPE ((int32_t)0x80020008)

typedef struct { uint16_t vt, reserved[3]; union { WCHAR *bstr; uint64_t bits; } value; } VARIANT;

static int is_scalar(uint16_t vt)
{
	/* EMPTY NULL I2 I4 R4 R8 CY DATE, ERROR BOOL, DECIMAL, I1 UI1 UI2 UI4 I8 UI8 INT UINT */
	return vt <= 7 || vt == 10 || vt == 11 || vt == 14 || (vt >= 16 && vt <= 23);
}

void VariantInit(VARIANT *v) { v->vt = 0; }

int32_t VariantClear(VARIANT *v)
{
	if (v->vt == VT_BSTR && v->value.bstr) free((char *)v->value.bstr - 4);
	v->vt = 0;
	return 0;
}

int32_t VariantCopy(VARIANT *dest, const VARIANT *src)
{
	uint32_t bytes;
	char *copy;
	if (src->vt != VT_BSTR && !is_scalar(src->vt)) return DISP_E_BADVARTYPE;
	if (dest == src) return 0;
	VariantClear(dest);
	memcpy(dest, src, sizeof(VARIANT));
	if (src->vt == VT_BSTR && src->value.bstr) {
		bytes = *(uint32_t *)((char *)src->value.bstr - 4);
		copy = malloc(4 + bytes + sizeof(WCHAR));
		if (!copy) { dest->vt = 0; return (int32_t)0x8007000E; }
		memcpy(copy, (char *)src->value.bstr - 4, 4 + bytes + sizeof(WCHAR));
		dest->value.bstr = (WCHAR *)(copy + 4);
	}
	return 0;
}

/* --- std::_Container_base0::_Orphan_all: empty in the release STL --------------------------- */

void orphan_all(void *container) { (void)container; }

/* --- Resources over the PE image mapped at the instance handle -----------------------------
 * Integer names and types only (the library asks for nothing else). A HRSRC is the address of
 * the IMAGE_RESOURCE_DATA_ENTRY. Language 0 takes the neutral entry, or else the first one. */

static const uint8_t *find_entry(const uint8_t *root, const uint8_t *dir, uint32_t id, int or_first)
{
	/* Named entries come first, then the ones with integer ids: {id, offset from the root}. */
	uint16_t named = *(const uint16_t *)(dir + 12), ids = *(const uint16_t *)(dir + 14);
	const uint8_t *entries = dir + 16 + 8 * named;
	for (uint16_t i = 0; i < ids; i++)
		if (*(const uint32_t *)(entries + 8 * i) == id) return root + (*(const uint32_t *)(entries + 8 * i + 4) & 0x7FFFFFFFu);
	if (or_first && ids) return root + (*(const uint32_t *)(entries + 4) & 0x7FFFFFFFu);
	return NULL;
}

void *FindResourceExW(const uint8_t *module, const WCHAR *type, const WCHAR *name, uint16_t language)
{
	const uint8_t *nt, *optional, *directory, *root;
	uint32_t rva;
	if (!module || (uintptr_t)type >> 16 || (uintptr_t)name >> 16) return NULL;
	nt = module + *(const int32_t *)(module + 0x3C);
	optional = nt + 24;
	/* DataDirectory[2], the resources: 96 bytes into a PE32 optional header, 112 into PE32+. */
	directory = optional + (*(const uint16_t *)optional == 0x20B ? 112 : 96) + 2 * 8;
	rva = *(const uint32_t *)directory;
	if (!rva) return NULL;
	root = module + rva;
	directory = find_entry(root, root, (uint32_t)(uintptr_t)type, 0);
	if (directory) directory = find_entry(root, directory, (uint32_t)(uintptr_t)name, 0);
	if (directory) directory = find_entry(root, directory, language, language == 0);
	return (void *)directory;
}

void *FindResourceW(const uint8_t *module, const WCHAR *name, const WCHAR *type)
{
	return FindResourceExW(module, type, name, 0);
}

void *LoadResource(const uint8_t *module, const uint8_t *resource)
{
	return module && resource ? (void *)(module + *(const uint32_t *)resource) : NULL;
}

void *LockResource(void *data) { return data; }

uint32_t SizeofResource(const uint8_t *module, const uint8_t *resource)
{
	return module && resource ? *(const uint32_t *)(resource + 4) : 0;
}
