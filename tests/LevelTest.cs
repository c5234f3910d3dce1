using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh race level, built and started as the example builds it.</summary>
public abstract class LevelTest {
	protected Level level;

	protected LevelTest () {
		main.steuerung = 0; main.selectedcar = 1; main.zeitverlust = 0; main.isGrounded = false;
		Time.time = 0;
		Input.touches = new Touch[0];
		GUI.drawn.Clear(); GUI.click = null; GUI.color = Color.white; GUI.matrix = Matrix4x4.identity;
		level = new Level();
	}

	/// <summary>Holds one touch at each of the given fractions of the screen's width.</summary>
	protected static void Hold (params float[] widths) =>
		Input.touches = widths.Select((w, i) => new Touch { fingerId = i, phase = TouchPhase.Stationary, position = new Vector2(w * Screen.width, 10) }).ToArray();
}

public class StartTest : LevelTest {
	[Fact]
	public void TheLevelRunsFromItsStart () {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Level.Main(new[] { "1" });
		string[] seconds = output.ToString().Split('\n');
		Assert.StartsWith(" 1s II | 1 | 01:29:", seconds[0]);
		Assert.Contains("gear 1", seconds[6]);
		Assert.Contains("SCORE: 120", seconds[7]);
		Assert.StartsWith("11s II | 16 | 01:29:", seconds[10]);
		Assert.Contains("Checkpoint 1: +", seconds[44]);
	}
}
