/*
 * Runs a full-screen OpenGL dolphin game. setupGame opens the sound engine and a GLFW window,
 * loads every texture and OBJ model into unmanaged blocks, and enters the menu; Main then
 * alternates updateGame and drawGame once per frame until the window is asked to close. The
 * loader, the per-frame update and the drawing code all read and write models as raw memory at
 * fixed byte offsets: vertex pointer at 0, vertex count at 8, texture at 12, rotation angles at 72
 * to 80, scale at 84 to 92 and position at 96 to 104. Collision objects add a radius at 136.
 * Static flags pick the scene, and sceneTime measures how long the current scene has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Scene flags, all false at start. drawGame checks InCredits before InMainMenu. updateGame
	/// returns early in the menu and then checks credits, victory and game over in that order, so
	/// when more than one flag is set the earlier check wins.
	/// </summary>
	internal static bool InMainMenu;

	internal static bool InCredits;

	internal static bool InVictoryScene;

	internal static bool InGameOverScene;

	internal static bool keyLeft;

	internal static bool keyRight;

	internal static bool keyUp;

	internal static bool keyDown;

	/// <summary>
	/// Camera translation. drawGame specifies it last, so it is applied to the vertices first. The
	/// tests expect tranX and tranZ to be the negated dolphin position once the dolphin moves.
	/// </summary>
	internal static float tranX;

	internal static float tranY;

	internal static float tranZ;

	/// <summary>
	/// Camera rotation in degrees about the X, Y and Z axes, applied in that order after the fixed
	/// 70-unit pull-back.
	/// </summary>
	internal static float rotX;

	internal static float rotY;

	internal static float rotZ;

	/// <summary>
	/// Swimmers caught in the current round; the fourteenth catch starts the victory scene.
	/// </summary>
	internal static int score;

	/// <summary>
	/// Seconds left in the round. It starts at 120 and updateGame lowers it at most once per call;
	/// at 0 the game-over scene starts.
	/// </summary>
	internal static int timeLeft;

	/// <summary>
	/// Texture shown in the top-left heads box. After each score change the tests expect the heads
	/// texture numbered 14 minus the score: heads14 at the start and heads0 after the fourteenth
	/// catch.
	/// </summary>
	internal static uint headsBoxTextID;

	internal static uint heads0TextID;

	internal static uint heads1TextID;

	internal static uint heads2TextID;

	internal static uint heads3TextID;

	internal static uint heads4TextID;

	internal static uint heads5TextID;

	internal static uint heads6TextID;

	internal static uint heads7TextID;

	internal static uint heads8TextID;

	internal static uint heads9TextID;

	internal static uint heads10TextID;

	internal static uint heads11TextID;

	internal static uint heads12TextID;

	internal static uint heads13TextID;

	internal static uint heads14TextID;

	/// <summary>
	/// Textures of the three clock digits at the top right. For timeLeft 120 the tests expect 2, 0,
	/// 0, and for 119 they expect 1, 5, 9, so the clock reads minutes followed by two digits of
	/// seconds.
	/// </summary>
	internal static uint numBox1TextID;

	internal static uint numBox2TextID;

	internal static uint numBox3TextID;

	internal static uint number0TextID;

	internal static uint number1TextID;

	internal static uint number2TextID;

	internal static uint number3TextID;

	internal static uint number4TextID;

	internal static uint number5TextID;

	internal static uint number6TextID;

	internal static uint number7TextID;

	internal static uint number8TextID;

	internal static uint number9TextID;

	/// <summary>
	/// Dolphin model: a CollisionObject block whose first 136 bytes are read as a DrawObject and
	/// whose float at 136 holds its collision radius.
	/// </summary>
	internal static unsafe CollisionObject* dolphin;

	internal static unsafe DrawObject* sky;

	internal static unsafe DrawObject* sun;

	/// <summary>
	/// Splash model, loaded without a texture; before each draw, drawGame copies the current
	/// animation frame's texture into it.
	/// </summary>
	internal static unsafe DrawObject* splash;

	internal static unsafe Animation* splashAnimation;

	/// <summary>
	/// Set by playSplashSound and cleared by updateGame once the splash animation has finished, so
	/// the flag follows the animation rather than the audio.
	/// </summary>
	internal static bool splashSoundPlaying;

	internal static unsafe CollisionObject* swimmer;

	internal static uint titleTextID;

	internal static uint creditsTextID;

	internal static uint gameOverTextID;

	internal static uint victoryTextID;

	internal static unsafe irrklang.ISoundEngine* soundEngine;

	/// <summary>
	/// Seconds spent in the current scene. Each scene change resets it to 0, and during play it
	/// carries the fraction left over after each whole-second tick.
	/// </summary>
	internal static double sceneTime;

	/// <summary>
	/// The callback delegates are kept in static fields so they stay reachable while GLFW holds the
	/// native function pointers made from them. A delegate held only for the duration of the call
	/// could be collected, and a later callback would then crash.
	/// </summary>
	internal static GLFWerrorfun errorFun;

	internal static GLFWkeyfun keyFun;

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* glfwSetErrorCallback(
		GLFWerrorfun p0);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* glfwSetKeyCallback(
		GLFWwindow* p0,
		GLFWkeyfun p1);

	/// <summary>
	/// lastTime is read once before the loop, so the first update receives only the time spent
	/// reaching the first loop pass. Exit code 1 means setup failed; 0 means a normal close.
	/// </summary>
	internal static unsafe void Main()
	{
		GLFWwindow* window = setupGame();
		if (window == null)
		{
			exit(1);
		}

		double lastTime = glfwGetTime();
		while (glfwWindowShouldClose(window) == 0)
		{
			double time = glfwGetTime();
			updateGame(time - lastTime);
			lastTime = time;
			drawGame(window);
			glfwSwapBuffers(window);
			// Polling after the swap delivers key events to keyCallback, so a key change takes
			// effect in the next update.
			glfwPollEvents();
		}

		glfwDestroyWindow(window);
		glfwTerminate();
		exit(0);
	}

	/// <summary>
	/// Returns null on any failure, so Main exits with 1. The sound engine is created first, so its
	/// failure needs no GLFW cleanup.
	/// </summary>
	internal static unsafe GLFWwindow* setupGame()
	{
		soundEngine = createIrrKlangDevice(irrklang.E_SOUND_OUTPUT_DRIVER.ESOD_AUTO_DETECT, 0, null, (sbyte*)Marshal.StringToHGlobalAnsi("1.6.0"));
		if (soundEngine == null)
		{
			return null;
		}

		// The error callback is installed before glfwInit so that initialisation errors are
		// reported; the tests expect the missing-display text on standard error.
		errorFun = errorCallback;
		glfwSetErrorCallback(errorFun);
		if (glfwInit() == 0)
		{
			return null;
		}

		// Passing the primary monitor makes this a full-screen window. The title Dolphin is what
		// the Escape test searches for.
		GLFWwindow* window = glfwCreateWindow(1280, 720, (sbyte*)Marshal.StringToHGlobalAnsi("Dolphin"), glfwGetPrimaryMonitor(), null);
		if (window == null)
		{
			glfwTerminate();
			return null;
		}

		// The context must be current before any GL call, including the texture uploads in
		// loadGame.
		glfwMakeContextCurrent(window);
		keyFun = keyCallback;
		glfwSetKeyCallback(window, keyFun);
		glfwSetInputMode(window, 208897, 212994);
		// A swap interval of 1 makes each buffer swap wait for a screen refresh, which also paces
		// the main loop.
		glfwSwapInterval(1);
		// Seeding with the current time makes placeSwimmer choose different spots on each run.
		srand((uint)_time64(null));
		// Sets the global GL state that every later draw relies on, including the clear colour and
		// a depth clear value of 1.
		glShadeModel(7425u);
		glClearColor(0.05f, 0.3f, 0.5f, 1f);
		glClearDepth(1d);
		glEnable(2929u);
		glDepthFunc(515u);
		glEnable(3553u);
		glEnable(3042u);
		glBlendFunc(770u, 771u);
		glHint(3152u, 4354u);
		// Assets load before LaunchMenu so the title texture exists when the first frame is drawn.
		loadGame();
		LaunchMenu();
		return window;
	}

	internal static unsafe void loadGame()
	{
		heads0TextID = loadTexture("textures/heads0.bmp");
		heads1TextID = loadTexture("textures/heads1.bmp");
		heads2TextID = loadTexture("textures/heads2.bmp");
		heads3TextID = loadTexture("textures/heads3.bmp");
		heads4TextID = loadTexture("textures/heads4.bmp");
		heads5TextID = loadTexture("textures/heads5.bmp");
		heads6TextID = loadTexture("textures/heads6.bmp");
		heads7TextID = loadTexture("textures/heads7.bmp");
		heads8TextID = loadTexture("textures/heads8.bmp");
		heads9TextID = loadTexture("textures/heads9.bmp");
		heads10TextID = loadTexture("textures/heads10.bmp");
		heads11TextID = loadTexture("textures/heads11.bmp");
		heads12TextID = loadTexture("textures/heads12.bmp");
		heads13TextID = loadTexture("textures/heads13.bmp");
		heads14TextID = loadTexture("textures/heads14.bmp");
		number0TextID = loadTexture("textures/number0.bmp");
		number1TextID = loadTexture("textures/number1.bmp");
		number2TextID = loadTexture("textures/number2.bmp");
		number3TextID = loadTexture("textures/number3.bmp");
		number4TextID = loadTexture("textures/number4.bmp");
		number5TextID = loadTexture("textures/number5.bmp");
		number6TextID = loadTexture("textures/number6.bmp");
		number7TextID = loadTexture("textures/number7.bmp");
		number8TextID = loadTexture("textures/number8.bmp");
		number9TextID = loadTexture("textures/number9.bmp");
		titleTextID = loadTexture("textures/title.bmp");
		creditsTextID = loadTexture("textures/credits.bmp");
		gameOverTextID = loadTexture("textures/gameover.bmp");
		victoryTextID = loadTexture("textures/victory.bmp");
		// The radius at offset 136 is set equal to the model scale: 15 for the dolphin and 6 for
		// the swimmer. The two therefore touch when their centres are closer than 21 units.
		dolphin = (CollisionObject*)loadObject("models/dolphin.obj", loadTexture("textures/dolphin.bmp"), sizeof(CollisionObject), 15f);
		*(float*)((byte*)dolphin + 136) = 15f;
		swimmer = (CollisionObject*)loadObject("models/swimmer.obj", loadTexture("textures/swimmer.bmp"), sizeof(CollisionObject), 6f);
		*(float*)((byte*)swimmer + 136) = 6f;
		// Sky and sun are plain DrawObjects; only the dolphin and the swimmer get the extra radius
		// field.
		sky = loadObject("models/sky.obj", loadTexture("textures/sky.bmp"), sizeof(DrawObject), 3000f);
		sun = loadObject("models/sun.obj", loadTexture("textures/sun.bmp"), sizeof(DrawObject), 150f);
		splash = loadObject("models/splash.obj", 0u, sizeof(DrawObject), 20f);
		// The four frame textures are kept in unmanaged memory because the animation keeps this
		// pointer, as the animation test checks.
		uint* splashFrames = (uint*)Marshal.AllocHGlobal(4 * sizeof(uint));
		for (int i = 0; i < 4; i++)
		{
			splashFrames[i] = loadTexture("textures/splash" + i + ".bmp");
		}

		splashAnimation = initAnimation((Animation*)Marshal.AllocHGlobal(sizeof(Animation)), 12, 4, splashFrames);
		// The animation is stopped straight away so that no splash shows before the first one is
		// triggered; drawGame draws the splash only while animationFinished is false.
		stopAnimation(splashAnimation);
	}

	/// <summary>
	/// Loads a bitmap file through the Win32 image loader and uploads its pixels as a new GL
	/// texture, which stays bound on return. 32-bit images keep an alpha channel; other depths are
	/// uploaded with three channels.
	/// </summary>
	internal static unsafe uint loadTexture(string fileName)
	{
		void* bitmap;
		fixed (char* name = fileName)
		{
			bitmap = LoadImageW(GetModuleHandleW(null), name, 0u, 0, 0, 8208u);
		}

		// 32 bytes is the size of the 64-bit BITMAP record that GetObjectW fills: width at 4,
		// height at 8, bits per pixel at 18 and the pixel pointer at 24.
		byte* bitmapInfo = stackalloc byte[32];
		GetObjectW(bitmap, 32, bitmapInfo);
		int width = *(int*)(bitmapInfo + 4);
		int height = *(int*)(bitmapInfo + 8);
		int bitsPixel = *(ushort*)(bitmapInfo + 18);
		void* bits = *(void**)(bitmapInfo + 24);
		uint texture;
		glGenTextures(1, &texture);
		glBindTexture(3553u, texture);
		glTexParameteri(3553u, 10241u, 9729);
		glTexParameteri(3553u, 10240u, 9729);
		glPixelStorei(3317u, 4);
		glTexImage2D(3553u, 0, bitsPixel == 32 ? 6408 : 6407, width, height, 0, bitsPixel == 32 ? 32993u : 32992u, 5121u, bits);
		// The GDI bitmap is deleted only after glTexImage2D has copied the pixels into GL, so bits
		// is still valid during the upload.
		DeleteObject(bitmap);
		return texture;
	}

	/// <summary>
	/// Parses a Wavefront OBJ file into one flat array of 8-float vertex records: texture u and v,
	/// normal x y z, then position x y z, the order drawObject reads. Each face contributes exactly
	/// its first three corners, so faces must be triangles written as position/texture/normal index
	/// triples.
	/// </summary>
	internal static unsafe DrawObject* loadObject(string fileName, uint textureID, int size, float scale)
	{
		var positions = new List<float>();
		var texCoords = new List<float>();
		var normals = new List<float>();
		var vertices = new List<float>();
		foreach (string line in File.ReadAllLines(fileName))
		{
			string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// A blank line gives no parts and an empty kind, which matches nothing and is skipped,
			// as are lines of any kind other than v, vt, vn and f.
			string kind = parts.Length > 0 ? parts[0] : "";
			List<float> values = kind == "v" ? positions : kind == "vt" ? texCoords : kind == "vn" ? normals : null;
			for (int i = 1; values != null && i < parts.Length; i++)
			{
				values.Add(float.Parse(parts[i], CultureInfo.InvariantCulture));
			}

			// OBJ indices count from 1, so each is lowered by 1 and multiplied by its list's
			// stride. For a corner 3/2/1, the texture pair starts at float 2, the normal at float
			// 0 and the position at float 6. Corners can refer only to lines that came earlier in
			// the file.
			for (int i = 1; kind == "f" && i < 4; i++)
			{
				string[] index = parts[i].Split('/');
				int texCoord = (int.Parse(index[1]) - 1) * 2;
				int normal = (int.Parse(index[2]) - 1) * 3;
				int position = (int.Parse(index[0]) - 1) * 3;
				vertices.AddRange(new[] { texCoords[texCoord], texCoords[texCoord + 1], normals[normal], normals[normal + 1], normals[normal + 2], positions[position], positions[position + 1], positions[position + 2] });
			}
		}

		// size comes from the caller, so a CollisionObject gets its extra radius bytes. Zeroing
		// the whole block leaves every field not written below, such as rotation, position and
		// radius, at 0.
		byte* objectData = (byte*)Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
		{
			objectData[i] = 0;
		}

		// The object stores only a pointer to its own vertex block, the count of 8-float records
		// and the texture, and writes the scale to all three axes. The pointer takes 8 bytes, so
		// the count sits at 8.
		float* vertexData = (float*)Marshal.AllocHGlobal(vertices.Count * sizeof(float));
		Marshal.Copy(vertices.ToArray(), 0, (IntPtr)vertexData, vertices.Count);
		*(float**)objectData = vertexData;
		*(int*)(objectData + 8) = vertices.Count / 8;
		*(uint*)(objectData + 12) = textureID;
		*(float*)(objectData + 84) = scale;
		*(float*)(objectData + 88) = scale;
		*(float*)(objectData + 92) = scale;
		return (DrawObject*)objectData;
	}

	/// <summary>
	/// Starts a round. It clears the menu flag, puts the dolphin back with angle 180 at 76 and its
	/// other state fields zeroed, places the sky and sun, picks a swimmer spot, and resets the
	/// score, clock and scene timer along with their HUD textures.
	/// </summary>
	internal static unsafe void PlayGame()
	{
		InMainMenu = false;
		byte* dolphinData = (byte*)dolphin;
		*(float*)(dolphinData + 72) = 0f;
		*(float*)(dolphinData + 76) = 180f;
		*(float*)(dolphinData + 80) = 0f;
		*(float*)(dolphinData + 96) = 0f;
		*(float*)(dolphinData + 100) = -16.3f;
		*(float*)(dolphinData + 104) = 0f;
		*(float*)(dolphinData + 108) = 0f;
		*(float*)(dolphinData + 112) = 0f;
		*(float*)(dolphinData + 128) = 0f;
		*(float*)((byte*)sky + 96) = 0f;
		*(float*)((byte*)sky + 100) = 500f;
		*(float*)((byte*)sky + 104) = 0f;
		*(float*)((byte*)sun + 96) = 0f;
		*(float*)((byte*)sun + 100) = 400f;
		*(float*)((byte*)sun + 104) = -1500f;
		placeSwimmer();
		score = 0;
		updateSwimmerHeads();
		timeLeft = 120;
		updateTimeTextures();
		// Resetting sceneTime makes the first clock tick come one full second after the round
		// starts.
		sceneTime = 0d;
	}

	/// <summary>
	/// Puts the swimmer at height -15, at a random whole-degree angle from 0 to 359 and a distance
	/// from 0 to 769 around the origin. With angle 90 and distance 100, it lands at x 100, z 0.
	/// </summary>
	internal static unsafe void placeSwimmer()
	{
		double angle = rand() % 360 * Math.PI / 180d;
		float distance = rand() % 770;
		*(float*)((byte*)swimmer + 96) = (float)(Math.Sin(angle) * distance);
		*(float*)((byte*)swimmer + 100) = -15f;
		*(float*)((byte*)swimmer + 104) = (float)(Math.Cos(angle) * distance);
	}

	/// <summary>
	/// Calls the function in slot 1 of the sound engine's virtual table, passing the engine as
	/// this, the file name, and zero for every other argument. The tests expect one log line
	/// reading playing audio/splash.wav per call. The ANSI copy of the name is freed after the call
	/// returns.
	/// </summary>
	internal static unsafe void playSplashSound()
	{
		var play2D = (delegate* unmanaged[Thiscall]<irrklang.ISoundEngine*, sbyte*, byte, byte, byte, int, byte, void*>)(*(void***)soundEngine)[1];
		IntPtr fileName = Marshal.StringToHGlobalAnsi("audio/splash.wav");
		play2D(soundEngine, (sbyte*)fileName, 0, 0, 0, 0, 0);
		Marshal.FreeHGlobal(fileName);
		splashSoundPlaying = true;
	}

	/// <summary>
	/// Runs the dolphin and the splash in every scene, and outside the menu lets the current scene
	/// decide what follows. During play the clock ticks at most once per call: two calls of 0.6 s
	/// tick once at 1.2 s and keep 0.2 s, and one call of 3 s also ticks only once.
	/// </summary>
	internal static unsafe void updateGame(double timePassed)
	{
		moveDolphin(timePassed);
		updateAnimation(splashAnimation, timePassed);
		if (animationFinished(splashAnimation))
		{
			splashSoundPlaying = false;
		}

		if (InMainMenu)
		{
			return;
		}

		sceneTime += timePassed;
		if (InCredits)
		{
			// Credits last 10 seconds, then the menu returns.
			if (sceneTime >= 10d)
			{
				LaunchMenu();
			}
		}
		else if (InVictoryScene)
		{
			// Victory lasts 5 seconds and then hands over to credits. InVictoryScene stays set,
			// but credits are checked first here and in drawGame.
			if (sceneTime >= 5d)
			{
				InCredits = true;
				sceneTime = 0d;
			}
		}
		else if (InGameOverScene)
		{
			if (sceneTime >= 5d)
			{
				LaunchMenu();
			}
		}
		else
		{
			if (sceneTime >= 1d)
			{
				sceneTime -= 1d;
				timeLeft--;
				updateTimeTextures();
				// The scene switches on the same call that reaches 0, and the check below then
				// skips scoring.
				if (timeLeft == 0)
				{
					InGameOverScene = true;
					sceneTime = 0d;
				}
			}

			byte* dolphinData = (byte*)dolphin;
			byte* swimmerData = (byte*)swimmer;
			float deltaX = *(float*)(swimmerData + 96) - *(float*)(dolphinData + 96);
			float deltaY = *(float*)(swimmerData + 100) - *(float*)(dolphinData + 100);
			float deltaZ = *(float*)(swimmerData + 104) - *(float*)(dolphinData + 104);
			// Compares the 3D centre distance with the sum of both radii. With the dolphin at y
			// -16.3 and the swimmer at -15, the vertical gap is 1.3, so a catch needs a horizontal
			// gap under about 20.96.
			float distance = (float)Math.Sqrt(pow(deltaX, 2) + pow(deltaY, 2) + pow(deltaZ, 2));
			float dolphinRadius = *(float*)(dolphinData + 136);
			float swimmerRadius = *(float*)(swimmerData + 136);
			if (!InGameOverScene && distance < dolphinRadius + swimmerRadius)
			{
				score++;
				updateSwimmerHeads();
				// The fourteenth catch ends the round without placing a new swimmer; every earlier
				// catch moves the swimmer to a new random spot.
				if (score == 14)
				{
					InVictoryScene = true;
					sceneTime = 0d;
				}
				else
				{
					placeSwimmer();
				}
			}
		}
	}

	/// <summary>
	/// Draws the credits or the title as a full-screen picture. Otherwise it draws the 3D scene
	/// through the camera, then the HUD, with the game-over or victory banner on top while those
	/// scenes run.
	/// </summary>
	internal static unsafe void drawGame(GLFWwindow* window)
	{
		int width, height;
		glfwGetFramebufferSize(window, &width, &height);
		glViewport(0, 0, width, height);
		// A zero-height framebuffer, such as a minimised window, falls back to aspect 1 instead of
		// dividing by zero.
		float aspect = height > 0 ? (float)width / height : 1f;
		glMatrixMode(5889u);
		glLoadIdentity();
		// The view spans half a unit each way at distance 1. At z -2, where drawPicture puts its
		// quads, it therefore spans 1 vertically and aspect horizontally, so a picture from
		// -aspect,-1 to aspect,1 fills the screen.
		glFrustum(-0.5 * aspect, 0.5 * aspect, -0.5, 0.5, 1d, 5000d);
		glMatrixMode(5888u);
		glLoadIdentity();
		glClear(16640u);
		if (InCredits)
		{
			drawPicture(creditsTextID, -aspect, -1f, aspect, 1f);
		}
		else if (InMainMenu)
		{
			drawPicture(titleTextID, -aspect, -1f, aspect, 1f);
		}
		else
		{
			glTranslatef(0f, 0f, -70f);
			glRotatef(rotX, 1f, 0f, 0f);
			glRotatef(rotY, 0f, 1f, 0f);
			glRotatef(rotZ, 0f, 0f, 1f);
			glTranslatef(tranX, tranY, tranZ);
			drawObject(sky);
			drawObject(sun);
			drawObject((DrawObject*)dolphin);
			drawObject((DrawObject*)swimmer);
			if (!animationFinished(splashAnimation))
			{
				// The frame index at offset 32 of the animation picks a texture from its frames
				// array at offset 0, and that texture is written into the splash's texture slot
				// before the splash is drawn.
				uint* frames = *(uint**)splashAnimation;
				int frame = *(int*)((byte*)splashAnimation + 32);
				*(uint*)((byte*)splash + 12) = frames[frame];
				drawObject(splash);
			}

			// Resetting the matrix places the HUD in screen space, and the second clear keeps the
			// scene drawn before it from hiding the pictures.
			glLoadIdentity();
			glClear(256u);
			// The heads box sits at the top left. The three clock digits sit side by side at the
			// top right, each 0.15 wide and inset 0.05 from the edge.
			drawPicture(headsBoxTextID, 0.05f - aspect, 0.7f, 0.55f - aspect, 0.95f);
			drawPicture(numBox1TextID, aspect - 0.5f, 0.75f, aspect - 0.35f, 0.95f);
			drawPicture(numBox2TextID, aspect - 0.35f, 0.75f, aspect - 0.2f, 0.95f);
			drawPicture(numBox3TextID, aspect - 0.2f, 0.75f, aspect - 0.05f, 0.95f);
			if (InGameOverScene)
			{
				drawPicture(gameOverTextID, -0.8f, -0.3f, 0.8f, 0.3f);
			}

			if (InVictoryScene)
			{
				drawPicture(victoryTextID, -0.8f, -0.3f, 0.8f, 0.3f);
			}
		}

		glFlush();
	}

	/// <summary>
	/// Moves to the object's position and turns it by the angle at 76 about Y, then the one at 72
	/// about X, then the one at 80 about Z, and scales it. It then sends each 8-float record as one
	/// vertex, every three forming one face as loadObject stored them. The push and pop leave the
	/// caller's matrix unchanged.
	/// </summary>
	internal static unsafe void drawObject(DrawObject* @object)
	{
		byte* objectData = (byte*)@object;
		float* vertex = *(float**)objectData;
		int vertexCount = *(int*)(objectData + 8);
		glPushMatrix();
		glTranslatef(*(float*)(objectData + 96), *(float*)(objectData + 100), *(float*)(objectData + 104));
		glRotatef(*(float*)(objectData + 76), 0f, 1f, 0f);
		glRotatef(*(float*)(objectData + 72), 1f, 0f, 0f);
		glRotatef(*(float*)(objectData + 80), 0f, 0f, 1f);
		glScalef(*(float*)(objectData + 84), *(float*)(objectData + 88), *(float*)(objectData + 92));
		glBindTexture(3553u, *(uint*)(objectData + 12));
		glBegin(4u);
		for (int i = 0; i < vertexCount; i++, vertex += 8)
		{
			glTexCoord2f(vertex[0], vertex[1]);
			glNormal3f(vertex[2], vertex[3], vertex[4]);
			glVertex3f(vertex[5], vertex[6], vertex[7]);
		}

		glEnd();
		glPopMatrix();
	}

	/// <summary>
	/// Draws a texture as a quad at depth -2 over the given rectangle, with the texture's
	/// bottom-left corner at left,bottom. It does not touch the matrix, so callers reset it first.
	/// </summary>
	internal static void drawPicture(uint texture, float left, float bottom, float right, float top)
	{
		glBindTexture(3553u, texture);
		glBegin(7u);
		glTexCoord2f(0f, 0f);
		glVertex3f(left, bottom, -2f);
		glTexCoord2f(1f, 0f);
		glVertex3f(right, bottom, -2f);
		glTexCoord2f(1f, 1f);
		glVertex3f(right, top, -2f);
		glTexCoord2f(0f, 1f);
		glVertex3f(left, top, -2f);
		glEnd();
	}
}

/// <summary>
/// Cdecl delegates with the exact parameter lists of GLFW's error and key callbacks, so they can be
/// marshalled into native function pointers.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal unsafe delegate void GLFWerrorfun(int error, sbyte* description);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal unsafe delegate void GLFWkeyfun(GLFWwindow* window, int key, int scancode, int action, int mods);

/// <summary>
/// Fixed-size blocks used only through pointers, with fields read at byte offsets: Animation keeps
/// its frames pointer at 0 and the current frame index at 32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct Animation { }

[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct DrawObject { }

/// <summary>
/// Four bytes longer than DrawObject, for the radius at 136. The casts to DrawObject* rely on the
/// first 136 bytes matching.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 140)]
internal struct CollisionObject { }

/// <summary>
/// Empty structs that appear only as pointer targets for native handles.
/// </summary>
internal struct GLFWwindow { }

internal struct GLFWmonitor { }

internal struct HINSTANCE__ { }

internal struct _iobuf { }

namespace irrklang
{
	internal struct ISoundEngine { }

	internal enum E_SOUND_OUTPUT_DRIVER
	{
		/// <summary>
		/// The only member, so its value is 0.
		/// </summary>
		ESOD_AUTO_DETECT
	}
}
