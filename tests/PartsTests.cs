/*
 * Tests the pickup, the wheel mesh with its dust, and the menu button, each on a fresh level from
 * LevelTest. Each test calls the script's message methods directly and finds the spawned copies by
 * their "(Clone)" names.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PartsTests : LevelTest {
	[Fact]
	public void PickupScoresMovesToASpawnPointAndSpawnsTheEffect () {
		PlayerController player = level.player;
		player.OnTriggerEnter(level.car.gameObject.GetComponent<Collider>());
		Assert.Equal(0, player.Counter); Assert.Null(player.ScoreText.text); Assert.Null(GameObject.Find("PickupEffect(Clone)"));
		player.OnTriggerEnter(level.pickup.GetComponent<Collider>());
		Assert.Equal(1, player.Counter);
		Assert.Equal("SCORE: 120", player.ScoreText.text);
		// The car's own collider scores nothing. The pickup's collider scores 1, and
		// PickupController moves the pickup to one of the three spawn points.
		Assert.Contains(level.pickup.transform.position.z, new float[] { 700, 900, 1100 });
		Assert.Equal(level.car.transform.position, GameObject.Find("PickupEffect(Clone)").transform.position);
	}

	[Fact]
	public void WheelSitsOnTheGroundOrHangsTurnsAndRaisesDust () {
		WheelAlignment_Script wheel = level.wheels[0];
		WheelCollider c = wheel.CorrespondingCollider;
		c.steerAngle = 10; c.rpm = 100;
		Time.Advance(0.5f);
		wheel.Update();
		// The collider sits at y 30 and the ground at 29.5, so the wheel rests at 29.5 + 0.4
		// radius = 29.9. With the ground at 20 it is out of reach, and the wheel hangs at 30 - 0.2
		// suspension = 29.8. The 300 degrees match 100 rpm over the 0.5 s step: 100 / 60 × 360 ×
		// 0.5.
		Assert.Equal(29.9, wheel.transform.position.y, 4);
		Assert.Equal(Quaternion.Euler(0, 10, 0), wheel.transform.rotation);
		Physics.groundHeight = 20;
		wheel.Update();
		Assert.Equal(29.8, wheel.transform.position.y, 4);
		Assert.Equal(Quaternion.Euler(300, 10, 0), wheel.transform.rotation);

		WheelDust dust = new GameObject("WheelDust").AddComponent<WheelDust>();
		dust.CorrespondingCollider = c;
		dust.SlipPrefab = wheel.SlipPrefab = new GameObject("Dust");
		c.ground = new WheelHit { sidewaysSlip = 0.1f };
		wheel.Update(); dust.Update();
		Assert.Null(GameObject.Find("Dust(Clone)"));
		c.ground = new WheelHit { sidewaysSlip = -0.2f, point = new Vector3(1, 2, 3) };
		Time.timeScale = 0.5f;
		wheel.Update();
		Assert.Null(GameObject.Find("Dust(Clone)"));
		dust.Update();
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Dust(Clone)").transform.position);
		// Renaming the first dust copy lets Find tell whether the next Update spawns a new one.
		GameObject.Find("Dust(Clone)").name = "Settled";
		Time.timeScale = 1;
		wheel.Update();
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
	}

	[Fact]
	public void ButtonSwapsTexturesOnHoverAndLogsAClick () {
		UIButtons button = new GameObject("Button").AddComponent<UIButtons>();
		button.gameObject.AddComponent<GUITexture>();
		button.normalTex = new Texture2D(); button.hoverTex = new Texture2D();
		button.OnMouseEnter();
		Assert.Same(button.hoverTex, button.guiTexture.texture);
		button.OnMouseExit();
		Assert.Same(button.normalTex, button.guiTexture.texture);
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		button.OnMouseDown();
		// Debug.Log in this level writes to Console, which the test has redirected.
		Assert.Equal("clicked", log.ToString().Trim());
	}
}
