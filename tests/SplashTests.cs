using UnityEngine;
using Xunit;

// The stand-in's scene and input are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
	[Fact]
	public void FirstFrameLoadsHomeSceneAndUnloadsTheSplash()
	{
		Scene.Clear();
		var splash = new GameObject();
		splash.AddComponent<splashBgSound>();

		Scene.Play();

		Assert.Equal("HomeScene", Application.loadedLevelName);
		Assert.DoesNotContain(splash, Scene.Objects);
	}
}
