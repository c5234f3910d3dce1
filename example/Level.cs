// Does the engine's part for the race level "Environment": builds the level's objects in code as
// the scene holds them, wires the scripts to them, calls Awake and Start, and runs frames. The
// menu level that sets the control mode is not part of this code, so the mode is the first argument.
using System;
using System.Linq;
using UnityEngine;

public class Level {
	public PlayerCar_Script car;
	public PlayerController player;
	public WheelAlignment_Script[] wheels;
	public GameObject pickup;
	public checkpoint check;
	public carai2 ai;
	readonly Collision ground;

	public Level () {
		Application.LoadLevel("Environment");
		Physics.groundHeight = 29.5f;
		Input.axes["Handbrake"] = 0;
		ground = new Collision { gameObject = new GameObject("Terrain") { tag = "ground" } };

		WheelCollider[] w = Body("Player", 0);
		car = w[0].transform.parent.gameObject.AddComponent<PlayerCar_Script>();
		car.gameObject.tag = "Player";
		car.FrontLeftWheel = w[0]; car.FrontRightWheel = w[1]; car.RearLeftWheel = w[2]; car.RearRightWheel = w[3];
		car.GearRatio = new float[] { 4, 2.5f, 1.8f, 1.3f, 1 };
		car.carfarbe = Colours();
		car.buggymotor = Motor(car.gameObject);
		car.wheelTexture = new Texture2D(); car.upt = new Texture2D(); car.downt = new Texture2D(); car.leftt = new Texture2D(); car.rightt = new Texture2D();
		car.audiox = new GameObject("audiox");
		car.audiox.AddComponent<AudioSource>();
		player = car.gameObject.AddComponent<PlayerController>();
		player.ScoreText = new GameObject("ScoreText").AddComponent<GUIText>();
		player.PickupEffect = new GameObject("PickupEffect");
		wheels = w.Select(c => { WheelAlignment_Script s = new GameObject("Mesh" + c.name).AddComponent<WheelAlignment_Script>(); s.CorrespondingCollider = c; return s; }).ToArray();

		GameObject spawns = new GameObject("PickupSpawnPoints");
		spawns.AddComponent<PickupController>();
		foreach (float z in new float[] { 700, 900, 1100 }) Place(new GameObject("SpawnPoint"), spawns, z);
		pickup = new GameObject("Pickup") { tag = "Pickup" };
		pickup.AddComponent<Collider>();
		pickup.transform.position = new Vector3(0, 30, 150);

		check = new GameObject("Trigger").AddComponent<checkpoint>();
		GameObject gate = new GameObject("Checkpoint");
		gate.transform.position = new Vector3(0, 30, 300);
		Place(check.gameObject, gate, 300);
		check.font1 = new Font(); check.b1 = new Texture2D(); check.b1b = new Texture2D();

		w = Body("Computer", 5);
		ai = w[0].transform.parent.gameObject.AddComponent<carai2>();
		ai.FrontLeftWheel = w[0]; ai.FrontRightWheel = w[1]; ai.RearLeftWheel = w[2]; ai.RearRightWheel = w[3];
		ai.GearRatio = car.GearRatio;
		ai.carfarbe = Colours();
		ai.buggymotor = Motor(ai.gameObject);

		player.Awake();
		car.Start(); check.Start(); ai.Start();
	}

	/// <summary>A car's body with a rigidbody, sound, a renderer, a collider and four wheels.</summary>
	static WheelCollider[] Body (string name, float x) {
		GameObject body = new GameObject(name);
		body.transform.position = new Vector3(x, 30, 0);
		body.AddComponent<Rigidbody>(); body.AddComponent<AudioSource>(); body.AddComponent<Renderer>(); body.AddComponent<Collider>();
		return new[] { "FL", "FR", "RL", "RR" }.Select((n, i) => {
			WheelCollider c = new GameObject(name + n).AddComponent<WheelCollider>();
			c.radius = 0.4f; c.suspensionDistance = 0.2f;
			c.transform.position = body.transform.position + new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			c.transform.parent = body.transform;
			return c;
		}).ToArray();
	}

	static Material[] Colours () => Enumerable.Range(0, 5).Select(i => new Material { name = "Colour" + i }).ToArray();

	static GameObject[] Motor (GameObject body) {
		GameObject motor = new GameObject("buggymotor");
		motor.AddComponent<Renderer>();
		motor.transform.parent = body.transform;
		return new[] { motor };
	}

	static void Place (GameObject child, GameObject parent, float z) {
		child.transform.position = new Vector3(0, 30, z);
		child.transform.parent = parent.transform;
	}

	/// <summary>One frame: the engine's physics and triggers, then each script's Update, then OnGUI.</summary>
	public void Frame (float step) {
		Time.Advance(step);
		// The plainest physics: the motor torque turns the wheels against the drag, and the car
		// rolls on z as fast as its wheels turn.
		float rpm = (car.FrontLeftWheel.rpm + car.FrontLeftWheel.motorTorque * Time.deltaTime) * (1 - car.rigidbody.drag * Time.deltaTime);
		foreach (WheelAlignment_Script w in wheels) w.CorrespondingCollider.rpm = rpm;
		car.rigidbody.velocity = new Vector3(0, 0, rpm * car.FrontLeftWheel.radius * 2 * (float)Math.PI / 60);
		float z = car.transform.position.z;
		car.transform.position += car.rigidbody.velocity * Time.deltaTime;
		car.OnCollisionStay(ground);
		if (Reached(pickup, z)) player.OnTriggerEnter(pickup.GetComponent<Collider>());
		if (Reached(check.gameObject, z)) check.OnTriggerStay(car.gameObject.GetComponent<Collider>());

		car.Update(); ai.Update(); check.Update();
		foreach (WheelAlignment_Script w in wheels) w.Update();
		GUI.drawn.Clear();
		car.OnGUI(); check.OnGUI();
	}

	bool Reached (GameObject target, float lastZ) => lastZ < target.transform.position.z && car.transform.position.z >= target.transform.position.z;

	/// <summary>Runs 45 s of the level at 30 frames a second, a throttle touch held, and prints each second.</summary>
	public static void Main (string[] args) {
		main.steuerung = args.Length > 0 ? int.Parse(args[0]) : 0;
		Level level = new Level();
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width * 0.9f, Screen.height * 0.1f) } };
		for (int frame = 1; frame <= 45 * 30; frame++) {
			level.Frame(1 / 30f);
			Input.touches[0].phase = TouchPhase.Stationary;
			if (frame % 30 == 0) Console.WriteLine("{0,2:0}s {1} | gear {2} RPM {3} {4} z {5:0}", Time.time,
				string.Join(" | ", GUI.drawn.Select(d => d.text).Where(t => !string.IsNullOrEmpty(t)).Distinct()),
				level.car.CurrentGear, main.RPM, level.player.ScoreText.text, level.car.transform.position.z);
		}
	}
}
