using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the scripts in the scenes that the start builds, with its typed lines.
public class GameTests {

	public GameTests () => Program.Begin();

	static void Do (params string[] lines) {
		foreach(var line in lines) Program.Do(line);
	}

	static GameObject One (string tag) => GameObject.FindWithTag(tag);
	static int Count (string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	[Fact]
	public void PlayStartsARound () {
		Do("play", "wait 0.02");
		Assert.NotNull(One("Player"));
		Assert.Equal(4, Count("Enemy"));
		Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
	}
}
