// The engine's part of the game: the scenes and assets that the scripts expect, as the editor would
// have made them (blank art, physics values set by hand), and a player's input.
using System;
using UnityEngine;

public static class Game
{
	// The level's win panel: inactive until the level is done, when the driving code shows it.
	public static GameObject winPanel;

	public static void Register()
	{
		Host.Scene("menu", () => new GameObject("levels").AddComponent<levels>());
		Host.Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
		Host.Scene("settings", () =>
		{
			var screen = new GameObject("settings").AddComponent<settings>();
			screen.moregamesbtn = Child(screen.gameObject, "moregames", 0, 2);
			screen.soundbtn = Child(screen.gameObject, "sound", 0, 1);
			screen.homebtn = Child(screen.gameObject, "home", 0, 0);
		});
		for (int n = 1; n <= 10; n++)
			Host.Scene("LEVEL" + n, Level);
		Host.Asset("Bus1", Truck);
		Host.Asset("ALLSTAR4_2", () => new Font());
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// x and y are fractions of the screen.
	static GUITexture Image(GameObject parent, string name, float x, float y) => Child(parent, name, x, y).AddComponent<GUITexture>();

	static void Level()
	{
		var camera = Child(null, "Main Camera", 0, 10, -20);
		camera.AddComponent<Camera>();
		camera.AddComponent<newsmoothfollow>();
		Image(null, "driver", 0, 0);
		Child(null, "Playerpos", 5, 0, 10);
		Child(null, "Introcam", 0, 15, -30);
		Child(null, "Driverposition", 5, 2.5f, 11.5f);
		Child(null, "Driverposition1", 20, 6, 40);
		var panel = Child(null, "NewPlayareabtns", 0, 0);
		var touch = Child(null, "controls", 0, 0).AddComponent<multitouch>();
		touch.GDrivee = Image(panel, "gas", 0.85f, 0.1f);
		touch.Gbrake = Image(panel, "brake", 0.7f, 0.1f);
		// The wheel's x and y are GUI pixels.
		Child(null, "steering", 200, 880).AddComponent<steering>().texture = new Texture2D();
		Child(null, "offflight", 40, 0, 60).AddComponent<waypoints>().waypoints1 = new Transform[4];
		Child(null, "w1", 40, 0, 80);
		Child(null, "w2", 40, 10, 120);
		Child(null, "w3", 40, 30, 160);
		Child(null, "w4", 40, 30, 200);
		Image(null, "HelpPop", 0.5f, 0.6f);
		Image(null, "instructions", 0.5f, 0.4f);
		winPanel = Child(null, "win", 0, 0);
		var win = winPanel.AddComponent<gameWin>();
		win.star1 = Child(winPanel, "star1", -1, 1);
		win.star2 = Child(winPanel, "star2", 0, 1);
		win.star3 = Child(winPanel, "star3", 1, 1);
		win.scoretxt = Child(winPanel, "score", 0, 0).AddComponent<TextMesh>();
		win.totalscoretxt = Child(winPanel, "total", 0, -1).AddComponent<TextMesh>();
		win.homebtn = Child(winPanel, "home", 0, -2);
		win.moregamesbtn = Child(winPanel, "moregames", 0, -3);
		winPanel.SetActive(false);
	}

	static GameObject Truck()
	{
		var truck = Child(null, "Bus1", 0, 0);
		truck.AddComponent<JControlledCar>();
		// The model faces back along the truck, which the camera's follow view expects.
		Child(truck, "truck", 0, 1.5f).transform.localEulerAngles = new Vector3(0, 180, 0);
		for (int i = 0; i < 4; i++)
		{
			float x = i % 2 == 0 ? -1 : 1, z = i < 2 ? 2 : -2;
			var collider = Child(truck, "collider" + i, x, 0.8f, z).AddComponent<WheelCollider>();
			collider.radius = 0.5f;
			collider.suspensionDistance = 0.4f;
			Child(truck, "wheel" + i, x, 0.5f, z).AddComponent<wheelalign>().corresponding = collider;
		}
		return truck;
	}

	// Whether the eye looks straight at the target, within about 8 degrees.
	public static bool Faces(Transform eye, Transform target)
	{
		var look = eye.rotation * Vector3.forward;
		var to = target.position - eye.position;
		return (look.x * to.x + look.y * to.y + look.z * to.z) / Vector3.Distance(to, Vector3.zero) > 0.99f;
	}

	public static void Seconds(float seconds) => Host.Step((int)Math.Round(seconds / Time.deltaTime));

	// Presses the mouse at a point in GUI coordinates (y down) and holds it there for a frame.
	public static void Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseHeld = true;
		Host.Step();
	}

	public static void Release()
	{
		Input.mouseHeld = false;
		Host.Step();
	}

	// Clicks the GUI button with this text, as drawn in the last frame.
	public static void Click(string button)
	{
		var r = GUI.drawn.Find(d => d.text == button).rect;
		Press(r.x + r.width / 2, r.y + r.height / 2);
		Release();
	}
}
