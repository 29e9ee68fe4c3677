/*
 * Checks initAnimation and the animation stepping functions on a hand-made block.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class AnimationTests
{
	[Fact]
	public void SetUpKeepsTheWholeFramesPointerAndRunsEachFrameToTheEnd()
	{
		uint* frames = (uint*)Marshal.AllocHGlobal(3 * sizeof(uint));
		byte* animation = (byte*)Marshal.AllocHGlobal(sizeof(Animation));
		for (int i = 0; i < sizeof(Animation); i++)
		{
			// Filling the block with 0xFF makes the test fail if initAnimation leaves a needed
			// field unset.
			animation[i] = 0xFF;
		}

		Module1.initAnimation((Animation*)animation, 10, 3, frames);
		Assert.True(*(uint**)animation == frames);
		Assert.False(Module1.animationFinished((Animation*)animation));
		// With rate 10 and 3 frames, 0.15 s reaches frame 1, and 0.35 s in total runs past the
		// end, leaving index 2.
		Module1.updateAnimation((Animation*)animation, 0.15);
		Assert.Equal(1, *(int*)(animation + 32));
		Assert.False(Module1.animationFinished((Animation*)animation));
		Module1.updateAnimation((Animation*)animation, 0.2);
		Assert.True(Module1.animationFinished((Animation*)animation));
		Assert.Equal(2, *(int*)(animation + 32));
	}
}
