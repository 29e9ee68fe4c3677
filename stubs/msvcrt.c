/* Stand-in for __iob_func, which exists only in MSVC's C runtime (msvcrt.dll); the rest of
   msvcrt.dll maps to glibc. The game's GLFW error callback writes to __iob_func() + 64, which is
   MSVC's stderr (the third 32-byte FILE of _iob), so this returns the address that + 64 turns
   into glibc's stderr. */
#include <stdio.h>

void *__iob_func(void)
{
	return (char *)stderr - 64;
}
