using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static bool InMainMenu;

	internal static bool InCredits;

	internal static bool InVictoryScene;

	internal static bool InGameOverScene;

	internal static bool keyLeft;

	internal static bool keyRight;

	internal static bool keyUp;

	internal static bool keyDown;

	internal static float tranX;

	internal static float tranY;

	internal static float tranZ;

	internal static float rotX;

	internal static float rotY;

	internal static float rotZ;

	internal static int score;

	internal static int timeLeft;

	internal static uint headsBoxTextID, heads0TextID, heads1TextID, heads2TextID, heads3TextID, heads4TextID, heads5TextID, heads6TextID, heads7TextID, heads8TextID, heads9TextID, heads10TextID, heads11TextID, heads12TextID, heads13TextID, heads14TextID;

	internal static uint numBox1TextID, numBox2TextID, numBox3TextID;

	internal static uint number0TextID, number1TextID, number2TextID, number3TextID, number4TextID, number5TextID, number6TextID, number7TextID, number8TextID, number9TextID;

	internal static unsafe CollisionObject* dolphin;

	internal static unsafe DrawObject* sky;

	internal static unsafe DrawObject* sun;

	internal static unsafe DrawObject* splash;

	internal static unsafe Animation* splashAnimation;

	internal static bool splashSoundPlaying;

	internal static void Main()
	{
	}

	internal static void PlayGame()
	{
	}

	internal static void playSplashSound()
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct Animation { }

[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct DrawObject { }

[StructLayout(LayoutKind.Sequential, Size = 140)]
internal struct CollisionObject { }

internal struct GLFWwindow { }

internal struct GLFWmonitor { }

internal struct HINSTANCE__ { }

internal struct _iobuf { }

namespace irrklang
{
	internal struct ISoundEngine { }

	internal enum E_SOUND_OUTPUT_DRIVER
	{
		ESOD_AUTO_DETECT
	}
}
