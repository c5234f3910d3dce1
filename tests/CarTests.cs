/*
 * Tests the player and computer cars on a level that LevelTest builds afresh for each test. Each
 * test sets what the engine would supply (wheel rpm, tilt, touches, collisions) in Input, the
 * wheel colliders and main. It then calls the scripts' Update, OnGUI, steering and collision
 * methods directly and reads back torque, gear, pitch, steering and the GUI.drawn list. main,
 * Input, Time and GUI are static, so each test relies on the reset in the LevelTest constructor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : LevelTest {
	[Fact]
	public void PlayerCarDrivesFromTheInputAndItsWheels () {
		PlayerCar_Script car = level.car;
		Assert.Same(car.carfarbe[4], car.renderer.sharedMaterial);
		Assert.Null(car.buggymotor[0].renderer.sharedMaterial);
		Assert.Equal(new Vector3(0, -1.5f, 0.1f), car.rigidbody.centerOfMass);
		car.rigidbody.velocity = new Vector3(0, 0, 35);
		car.FrontLeftWheel.rpm = 400; car.FrontRightWheel.rpm = 500;
		Input.acceleration = new Vector3(0.25f, 0, 0);
		Hold(0.9f);
		car.Update();
		Assert.Equal(0.1f, car.rigidbody.drag);
		// 1800 matches the mean of the front wheels' rpm, (400 + 500) / 2 = 450, times 4, the
		// first gear ratio that Level gives the car.
		Assert.Equal(1800, main.RPM);
		Assert.Equal(0.95, car.audio.pitch, 5);
		Assert.Equal(150, car.FrontLeftWheel.motorTorque); Assert.Equal(150, car.FrontRightWheel.motorTorque);
		Assert.Equal(2.16, car.FrontLeftWheel.steerAngle, 5); Assert.Equal(2.16, car.FrontRightWheel.steerAngle, 5);

		// The new Level's constructor runs Start again for the second car. On that car the colour
		// material sits on the motor instead of the body.
		main.selectedcar = 2;
		car = new Level().car;
		Assert.Same(car.carfarbe[4], car.buggymotor[0].renderer.sharedMaterial);
		Assert.Null(car.renderer.sharedMaterial);
	}

	/// <summary>
	/// Off the ground (LevelTest clears isGrounded), 1000 rpm raises the pitch but not the gear.
	/// Once grounded, the same rpm gives gear 1 and 300 rpm gives gear 0 again. At 5000 rpm the
	/// pitch stops at 2.
	/// </summary>
	[Fact]
	public void GearsShiftOnlyOnTheGroundAndPitchIsCapped () {
		PlayerCar_Script car = level.car;
		Spin(car, 1000);
		car.Update();
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(1.6833, car.audio.pitch, 4);
		main.isGrounded = true;
		car.Update();
		Assert.Equal(1, car.CurrentGear);
		Spin(car, 300);
		car.Update();
		Assert.Equal(0, car.CurrentGear);
		Spin(car, 5000);
		car.Update();
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(2, car.audio.pitch);
	}

	static void Spin (PlayerCar_Script car, float rpm) { car.FrontLeftWheel.rpm = rpm; car.FrontRightWheel.rpm = rpm; }

	/// <summary>
	/// The argument 1.8 scales the sideways tilt: -0.2 gives richtung -0.36, while 0.8 would give
	/// 1.44 and is held at 1. A touch at 0.1 of the width brakes, one at 0.5 or 0.9 throttles, and
	/// no touch leaves gas at 0.
	/// </summary>
	[Fact]
	public void TiltBrakesLeftThrottlesRightAndSteersByTheTilt () {
		lenkung lenk = level.car.lenk;
		Input.acceleration = new Vector3(0.8f, 0, 0);
		Hold(0.1f);
		lenk.lenkung_tilt(1.8f);
		Assert.Equal(-1, lenk.gas); Assert.Equal(1, lenk.richtung);
		Hold(0.9f);
		lenk.lenkung_tilt(1.8f);
		Assert.Equal(1, lenk.gas);
		Hold(0.5f);
		lenk.lenkung_tilt(1.8f);
		Assert.Equal(1, lenk.gas);
		Input.acceleration = new Vector3(-0.2f, 0, 0);
		Hold();
		lenk.lenkung_tilt(1.8f);
		Assert.Equal(0, lenk.gas); Assert.Equal(-0.36, lenk.richtung, 5);
	}

	/// <summary>
	/// A touch at 0.3 of the width sets richtung 0.3 and one at 0.1 sets -0.3. Two touches in
	/// different zones act together.
	/// </summary>
	[Fact]
	public void TouchSteersAndDrivesByZone () {
		lenkung lenk = level.car.lenk;
		Hold(0.3f, 0.7f);
		lenk.lenkung_touch();
		Assert.Equal(0.3f, lenk.richtung); Assert.Equal(-1, lenk.gas);
		Hold(0.9f);
		lenk.lenkung_touch();
		Assert.Equal(0, lenk.richtung); Assert.Equal(1, lenk.gas);
		Hold(0.1f, 0.9f);
		lenk.lenkung_touch();
		Assert.Equal(-0.3f, lenk.richtung); Assert.Equal(1, lenk.gas);
		Hold();
		lenk.lenkung_touch();
		Assert.Equal(0, lenk.richtung); Assert.Equal(0, lenk.gas);
	}

	[Fact]
	public void WheelTurnsWhileHeldIsClampedAndReturns () {
		main.steuerung = 2;
		PlayerCar_Script car = level.car;
		lenkung lenk = car.lenk;
		// Start sets wheelSize 256, so the wheel's rect is (0, 240, 256, 256) on the GUI; its centre is (128, 112) in touch coordinates.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(128, 212) }, new Touch { fingerId = 1, position = new Vector2(720, 10) } };
		lenk.lenkung_steering_wheel();
		Assert.Equal(1, lenk.gas);
		// The touch began 100 above the wheel's centre and is now 100 to its right, a quarter
		// turn. The throttle finger at (720, 10) is gone, so gas falls to 0.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(228, 112) } };
		lenk.lenkung_steering_wheel();
		Assert.Equal(0.5f, lenk.richtung); Assert.Equal(0, lenk.gas);
		// OnGUI must leave GUI.matrix at identity, yet the wheel texture it draws last keeps its
		// rotated matrix. Rotating identity by 90 degrees about the wheel's GUI centre (128, 240 +
		// 128) rebuilds that matrix for the comparison.
		car.OnGUI();
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
		Assert.Same(car.wheelTexture, GUI.drawn.Last().image);
		GUIUtility.RotateAroundPivot(90, new Vector2(128, 368));
		Assert.Equal(GUI.matrix, GUI.drawn.Last().matrix);

		// With maximumAngle 60 the released touch leaves richtung at 1. With no touch the wheel
		// turns back: -40 degrees after 0.1 s, then 0 after a further second.
		lenk.maximumAngle = 60;
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(228, 102) } };
		lenk.lenkung_steering_wheel();
		Assert.Equal(1, lenk.richtung);
		Hold();
		Time.Advance(0.1f);
		lenk.lenkung_steering_wheel();
		Assert.Equal(-40, lenk.GetAngle(), 3);
		Time.Advance(1);
		lenk.lenkung_steering_wheel();
		Assert.Equal(0, lenk.GetAngle());
	}

	/// <summary>
	/// Mode 1 draws four buttons at 0, 0.2, 0.6 and 0.8 of the width, mode 0 draws two, and mode 2
	/// draws two plus the wheel. Buttons get alpha 0.2 and GUI.color is white again afterwards. The
	/// car set at y 10 is back at y 29 after one OnGUI.
	/// </summary>
	[Fact]
	public void ButtonsAreDrawnFaintlyInTheModesZonesAndAFallenCarIsPutBack () {
		PlayerCar_Script car = level.car;
		float w = Screen.width;
		car.transform.position = new Vector3(0, 10, 5);
		main.steuerung = 1;
		car.OnGUI();
		Assert.Equal(29, car.transform.position.y);
		Assert.Equal(new Texture[] { car.leftt, car.rightt, car.downt, car.upt }, GUI.drawn.Select(d => d.image));
		Assert.Equal(new[] { 0, 0.2f * w, 0.6f * w, 0.8f * w }, GUI.drawn.Select(d => d.rect.x));
		Assert.All(GUI.drawn, d => Assert.Equal(new Color(1, 1, 1, 0.2f), d.color));
		Assert.Equal(Color.white, GUI.color);
		GUI.drawn.Clear();
		main.steuerung = 0;
		car.OnGUI();
		Assert.Equal(new Texture[] { car.upt, car.downt }, GUI.drawn.Select(d => d.image));
		Assert.Equal(new[] { 0.8f * w, 0 }, GUI.drawn.Select(d => d.rect.x));
		GUI.drawn.Clear();
		main.steuerung = 2;
		car.OnGUI();
		Assert.Equal(new Texture[] { car.downt, car.upt, car.wheelTexture }, GUI.drawn.Select(d => d.image));
		Assert.Equal(Color.white, GUI.drawn.Last().color);
	}

	/// <summary>
	/// Both ground and zeitverlust set the ground flag, and zeitverlust also adds 1 to
	/// main.zeitverlust and plays the audiox sound. Leaving a Finish object keeps the flag, while
	/// leaving an Untagged one clears it.
	/// </summary>
	[Fact]
	public void ObstaclesCostTimeAndSurfacesSetTheGroundFlag () {
		PlayerCar_Script car = level.car;
		car.OnCollisionEnter(Hit("ground"));
		Assert.True(main.isGrounded); Assert.Equal(0, main.zeitverlust); Assert.False(car.audiox.audio.isPlaying);
		car.OnCollisionExit(Hit("ground"));
		Assert.False(main.isGrounded);
		car.OnCollisionEnter(Hit("zeitverlust"));
		Assert.True(main.isGrounded); Assert.Equal(1, main.zeitverlust); Assert.True(car.audiox.audio.isPlaying);
		car.OnCollisionExit(Hit("Finish"));
		Assert.True(main.isGrounded);
		car.OnCollisionExit(Hit("Untagged"));
		Assert.False(main.isGrounded);
		car.OnCollisionStay(Hit("ground"));
		Assert.True(main.isGrounded);
	}

	/// <summary>
	/// The computer car gets 55 torque on each front wheel and its steer angles go back to 0. A
	/// Handbrake axis of 0.5 puts 30 brake torque on each rear wheel. Unlike the player car, it
	/// shifts at 1000 rpm while main.isGrounded is still false.
	/// </summary>
	[Fact]
	public void ComputerCarDrivesStraightOnFixedTorqueAndShiftsByItsWheels () {
		carai2 ai = level.ai;
		Assert.Null(ai.buggymotor[0].renderer.sharedMaterial);
		Assert.Equal(new Vector3(0, -1.5f, 0.1f), ai.rigidbody.centerOfMass);
		ai.rigidbody.velocity = new Vector3(0, 0, 25);
		ai.FrontLeftWheel.steerAngle = ai.FrontRightWheel.steerAngle = 5;
		Input.axes["Handbrake"] = 0.5f;
		ai.Update();
		Assert.Equal(0.1f, ai.rigidbody.drag);
		Assert.Equal(55, ai.FrontLeftWheel.motorTorque); Assert.Equal(55, ai.FrontRightWheel.motorTorque);
		Assert.Equal(0, ai.FrontLeftWheel.steerAngle); Assert.Equal(0, ai.FrontRightWheel.steerAngle);
		Assert.Equal(30, ai.RearLeftWheel.brakeTorque); Assert.Equal(30, ai.RearRightWheel.brakeTorque);
		Assert.Equal(0.35f, ai.audio.pitch);
		ai.FrontLeftWheel.rpm = ai.FrontRightWheel.rpm = 1000;
		ai.Update();
		Assert.Equal(1.6833, ai.audio.pitch, 4);
		Assert.Equal(1, ai.CurrentGear);

		main.selectedcar = 2;
		ai = new Level().ai;
		Assert.Same(ai.carfarbe[4], ai.buggymotor[0].renderer.sharedMaterial);
	}

	static Collision Hit (string tag) => new Collision { gameObject = new GameObject(tag) { tag = tag } };
}
