/*
 * xUnit tests of the game on Linux. GameFixture calls setupGame once and releases the GL context;
 * the tests then drive Module1 through keyCallback and updateGame and read model fields at the
 * game's byte offsets. Since all tests share Module1's static state, each starts with LaunchMenu
 * and a key press instead of relying on an earlier test. Two tests instead start the built program
 * under mono as a child process, with and without DISPLAY.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class GameFixture
{
	internal static GLFWwindow* window;

	/// <summary>
	/// The window is kept in a static field for press and the texture test. Releasing the context
	/// lets a test make it current on its own thread when it needs GL.
	/// </summary>
	public GameFixture()
	{
		window = Module1.setupGame();
		Module1.glfwMakeContextCurrent(null);
	}
}

public unsafe class GameTests : IClassFixture<GameFixture>
{
	/// <summary>
	/// The GL and C libraries are loaded by their Linux file names; dup, dup2, open and close let
	/// one test redirect standard error into a file.
	/// </summary>
	[DllImport("libGL.so.1")]
	static extern void glGetTexImage(uint target, int level, uint format, uint type, byte[] pixels);

	[DllImport("libc.so.6")]
	static extern int dup(int fd);

	[DllImport("libc.so.6")]
	static extern int dup2(int fd, int fd2);

	[DllImport("libc.so.6")]
	static extern int open(string path, int flags, int mode);

	[DllImport("libc.so.6")]
	static extern int close(int fd);

	/// <summary>
	/// Runs Dolphin.exe from the test output folder with standard error captured. Removing DISPLAY
	/// leaves GLFW unable to open a window.
	/// </summary>
	static Process startGame(bool withDisplay)
	{
		var start = new ProcessStartInfo("mono", "Dolphin.exe") { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
		if (!withDisplay)
		{
			start.EnvironmentVariables.Remove("DISPLAY");
		}

		return Process.Start(start);
	}

	static float field(void* @object, int offset)
	{
		return *(float*)((byte*)@object + offset);
	}

	/// <summary>
	/// Sends a press (action 1) of the given key to the game's key callback; the release calls
	/// elsewhere pass action 0.
	/// </summary>
	static void press(int key)
	{
		Module1.keyCallback(GameFixture.window, key, 0, 1, 0);
	}

	[Fact]
	public void EscapeInTheMenuEndsTheProgramWithZero()
	{
		Process game = startGame(true);
		// xdotool waits for a window of the child titled Dolphin and sends it Escape; the game
		// must then exit with code 0 within 20 seconds.
		Process.Start(new ProcessStartInfo("xdotool", "search --sync --all --pid " + game.Id + " --name Dolphin key Escape") { UseShellExecute = false }).WaitForExit();
		Assert.True(game.WaitForExit(20000));
		Assert.Equal(0, game.ExitCode);
	}

	[Fact]
	public void WithoutADisplayGlfwsErrorIsPrintedAndTheProgramFails()
	{
		Process game = startGame(false);
		// Standard error is read to its end before waiting, so a full pipe cannot stall the child.
		string error = game.StandardError.ReadToEnd();
		Assert.True(game.WaitForExit(20000));
		Assert.NotEqual(0, game.ExitCode);
		Assert.Contains("DISPLAY", error);
	}

	[Fact]
	public void EnterInTheMenuStartsANewGameAndEscapeGoesBack()
	{
		Module1.LaunchMenu();
		// Setting the score to 5 first shows that starting a game resets it.
		Module1.score = 5;
		press(257);
		Assert.False(Module1.InMainMenu);
		Assert.Equal(0, Module1.score);
		Assert.Equal(Module1.heads14TextID, Module1.headsBoxTextID);
		Assert.Equal(120, Module1.timeLeft);
		Assert.Equal(new[] { Module1.number2TextID, Module1.number0TextID, Module1.number0TextID }, new[] { Module1.numBox1TextID, Module1.numBox2TextID, Module1.numBox3TextID });
		// The angle at 76 and the fields at 96, 104 and 108 must equal the start values PlayGame
		// writes.
		Assert.Equal(new[] { 180f, 0f, 0f, 0f }, new[] { field(Module1.dolphin, 76), field(Module1.dolphin, 96), field(Module1.dolphin, 104), field(Module1.dolphin, 108) });
		// The swimmer's horizontal distance from the origin must be under 770, the bound
		// placeSwimmer draws from.
		Assert.True(Math.Sqrt(field(Module1.swimmer, 96) * field(Module1.swimmer, 96) + field(Module1.swimmer, 104) * field(Module1.swimmer, 104)) < 770);
		press(256);
		Assert.True(Module1.InMainMenu);
	}

	[Fact]
	public void ArrowsSteerTheDolphinAndTheCameraFollowsIt()
	{
		Module1.LaunchMenu();
		press(257);
		press(265);
		press(263);
		// Sixty updates of 1/60 s make one second with both keys held; both keys are released
		// afterwards.
		for (int i = 0; i < 60; i++)
		{
			Module1.updateGame(1d / 60d);
		}

		Module1.keyCallback(GameFixture.window, 265, 0, 0, 0);
		Module1.keyCallback(GameFixture.window, 263, 0, 0, 0);
		Assert.True(field(Module1.dolphin, 76) > 185f);
		Assert.True(field(Module1.dolphin, 108) > 100f);
		// The camera's Y rotation and the dolphin's angle at 76 must sum to 180, and the camera
		// translation must be the negated dolphin position, to two decimal places.
		Assert.Equal(180f, Module1.rotY + field(Module1.dolphin, 76), 2);
		Assert.Equal(-field(Module1.dolphin, 96), Module1.tranX, 2);
		Assert.Equal(-field(Module1.dolphin, 104), Module1.tranZ, 2);
		*(float*)((byte*)Module1.dolphin + 80) = -0.5f;
		*(float*)((byte*)Module1.dolphin + 108) = -1f;
		*(float*)((byte*)Module1.dolphin + 112) = -1f;
		Module1.updateGame(1d / 60d);
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { field(Module1.dolphin, 80), field(Module1.dolphin, 108), field(Module1.dolphin, 112) });
	}

	[Fact]
	public void ModelLoaderReadsEachTriangleOfTheShippedModel()
	{
		// Loads the shipped dolphin with texture 7 and scale 15. The model has six vertices, and
		// the test checks its second and sixth 8-float records.
		byte* model = (byte*)Module1.loadObject("models/dolphin.obj", 7u, sizeof(CollisionObject), 15f);
		float* vertex = *(float**)model;
		Assert.Equal(6, *(int*)(model + 8));
		Assert.Equal(7u, *(uint*)(model + 12));
		Assert.Equal(new[] { 15f, 15f, 15f }, new[] { field(model, 84), field(model, 88), field(model, 92) });
		Assert.Equal(new[] { 1f, 0f, 0f, 1f, 0f, 1f, 0f, -1f }, new[] { vertex[8], vertex[9], vertex[10], vertex[11], vertex[12], vertex[13], vertex[14], vertex[15] });
		Assert.Equal(new[] { 0f, 1f, 0f, 1f, 0f, -1f, 0f, 1f }, new[] { vertex[40], vertex[41], vertex[42], vertex[43], vertex[44], vertex[45], vertex[46], vertex[47] });
	}

	[Theory]
	[InlineData("textures/number2.bmp")]
	[InlineData("textures/title.bmp")]
	public void TextureLoaderUploadsTheShippedBitmap(string fileName)
	{
		Module1.glfwMakeContextCurrent(GameFixture.window);
		byte[] file = File.ReadAllBytes(fileName);
		// In a BMP file, the bits-per-pixel count sits at byte 28 and the offset of the pixel data
		// at byte 10.
		int bitsPixel = file[28];
		int bits = BitConverter.ToInt32(file, 10);
		uint texture = Module1.loadTexture(fileName);
		byte[] pixels = new byte[8 * 8 * 4];
		// Reads the texture, still bound after loadTexture, into an 8 by 8 four-byte buffer and
		// compares its last pixel with the first pixel stored in the file. Images without alpha
		// must read back 255 there.
		glGetTexImage(3553u, 0, 32993u, 5121u, pixels);
		Module1.glfwMakeContextCurrent(null);
		Assert.NotEqual(0u, texture);
		Assert.Equal(new[] { file[bits], file[bits + 1], file[bits + 2], bitsPixel == 32 ? file[bits + 3] : (byte)255 }, new[] { pixels[252], pixels[253], pixels[254], pixels[255] });
	}

	[Fact]
	public void TheClockCountsDownEachSecondToGameOverThenTheMenu()
	{
		Module1.LaunchMenu();
		press(257);
		// 0.6 s is not yet a full second. The second 0.6 s call reaches 1.2 and ticks once,
		// leaving 0.2, and 119 seconds show as 1, 5, 9.
		Module1.updateGame(0.6);
		Assert.Equal(120, Module1.timeLeft);
		Module1.updateGame(0.6);
		Assert.Equal(119, Module1.timeLeft);
		Assert.Equal(new[] { Module1.number1TextID, Module1.number5TextID, Module1.number9TextID }, new[] { Module1.numBox1TextID, Module1.numBox2TextID, Module1.numBox3TextID });
		// 119 more one-second steps reach 0 and game over. That scene needs 5 s, so 4.9 s keeps
		// it, and 0.2 s more returns to the menu.
		for (int i = 0; i < 119; i++)
		{
			Module1.updateGame(1d);
		}

		Assert.True(Module1.InGameOverScene);
		Assert.Equal(0, Module1.timeLeft);
		Assert.Equal(new[] { Module1.number0TextID, Module1.number0TextID, Module1.number0TextID }, new[] { Module1.numBox1TextID, Module1.numBox2TextID, Module1.numBox3TextID });
		Module1.updateGame(4.9);
		Assert.False(Module1.InMainMenu);
		Module1.updateGame(0.2);
		Assert.True(Module1.InMainMenu);
	}

	[Fact]
	public void EatingSwimmersRaisesTheScoreAndTheFourteenthLeadsToVictoryCreditsAndTheMenu()
	{
		Module1.LaunchMenu();
		press(257);
		for (int eaten = 1; eaten <= 14; eaten++)
		{
			// Moving the dolphin onto the swimmer in x and z leaves only the 1.3 vertical gap,
			// well within the combined radius of 21.
			float swimmerX = field(Module1.swimmer, 96);
			*(float*)((byte*)Module1.dolphin + 96) = swimmerX;
			*(float*)((byte*)Module1.dolphin + 104) = field(Module1.swimmer, 104);
			Module1.updateGame(0.01);
			Assert.Equal(eaten, Module1.score);
			// Each catch before the fourteenth must move the swimmer.
			Assert.True(eaten == 14 || swimmerX != field(Module1.swimmer, 96));
		}

		Assert.Equal(Module1.heads0TextID, Module1.headsBoxTextID);
		Assert.True(Module1.InVictoryScene);
		// 5 s ends victory. Credits then need 10 s, so 9.9 s is not enough, and 0.2 s more returns
		// to the menu.
		Module1.updateGame(5d);
		Assert.True(Module1.InCredits);
		Module1.updateGame(9.9);
		Assert.False(Module1.InMainMenu);
		Module1.updateGame(0.2);
		Assert.True(Module1.InMainMenu);
	}

	[Fact]
	public void ALeapAtSpeedSplashesOnceThroughTheSoundEngineAndRunsTheSplashToItsEnd()
	{
		Module1.LaunchMenu();
		press(257);
		press(265);
		string log = Path.GetTempFileName();
		// Standard error goes to a temporary file during the loop and is restored afterwards, so
		// the sound engine's log lines can be counted.
		int savedError = dup(2);
		int logFile = open(log, 1 | 512, 0);
		dup2(logFile, 2);
		int splashes = 0;
		bool splashDrawn = false;
		// Runs up to 600 updates of 1/60 s with one key held and stops after two splash sounds
		// start. Each start must place the splash at the dolphin's x and z.
		for (int i = 0; i < 600 && splashes < 2; i++)
		{
			bool wasPlaying = Module1.splashSoundPlaying;
			Module1.updateGame(1d / 60d);
			if (!wasPlaying && Module1.splashSoundPlaying)
			{
				splashes++;
				Assert.Equal(new[] { field(Module1.dolphin, 96), field(Module1.dolphin, 104) }, new[] { field(Module1.splash, 96), field(Module1.splash, 104) });
			}

			// Frame index 3 is the last of the four splash frames, so this records that an
			// animation reached its end while still being drawn.
			splashDrawn |= !Module1.animationFinished(Module1.splashAnimation) && *(int*)((byte*)Module1.splashAnimation + 32) == 3;
		}

		dup2(savedError, 2);
		close(logFile);
		Module1.keyCallback(GameFixture.window, 265, 0, 0, 0);
		Assert.Equal(2, splashes);
		Assert.True(splashDrawn);
		Assert.Equal(2, File.ReadAllText(log).Split(new[] { "playing audio/splash.wav" }, StringSplitOptions.None).Length - 1);
	}
}
