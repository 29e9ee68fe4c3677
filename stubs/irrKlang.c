/* Stand-in for irrKlang (irrKlang.dll), a sound library for a sound device these machines lack.
   createIrrKlangDevice gives an engine object whose vtable holds the one call the game makes,
   play2D in its second slot (thiscall: the engine, then the file name and play flags). Instead of
   playing the sound it reports on stderr that it was asked to play it, or that its file can't be
   opened. Slots the game doesn't call are left empty. */
#include <stdio.h>
#include <stdlib.h>

typedef struct SoundEngine
{
	void **vtable;
} SoundEngine;

static void *play2D(SoundEngine *engine, const char *soundFileName, char playLooped, char startPaused, char track, int streamMode, char enableSoundEffects)
{
	FILE *file = fopen(soundFileName, "rb");
	if (file == NULL)
	{
		fprintf(stderr, "irrKlang stand-in: could not open %s\n", soundFileName);
		return NULL;
	}

	fclose(file);
	fprintf(stderr, "irrKlang stand-in: playing %s\n", soundFileName);
	return NULL;
}

static void *engineVtable[] = { NULL, (void *)play2D };

void *createIrrKlangDevice(int driver, int options, const char *deviceID, const char *sdkVersion)
{
	SoundEngine *engine = malloc(sizeof *engine);
	if (engine != NULL)
	{
		engine->vtable = engineVtable;
	}

	return engine;
}
