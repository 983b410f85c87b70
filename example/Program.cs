// The start: Game does the engine's part, and this plays the game through as a player would,
// printing what each screen shows. Where the truck's driving code (not in these sources) would act,
// it marks the level complete and shows the win panel.
using System;
using System.Linq;
using UnityEngine;

Game.Register();
Application.LoadLevel("menu");
// The first frame runs on the empty scene and then builds the menu at the frame's end; the second
// runs the menu's Start, Update and OnGUI, so GUI.drawn holds its buttons.
Host.Step(2);
Console.WriteLine("menu: " + string.Join(", ", GUI.drawn.Select(d => d.text)));
// Click presses and releases the mouse over the button drawn last frame. GUI.Button is true in the
// release frame, and any scene asked for then is loaded when that frame ends, so the next line
// already shows the result.
Game.Click("LEVEL 2");
Console.WriteLine("LEVEL 2 clicked while locked: " + Application.loadedLevelName);
Game.Click("LEVEL 1");
Console.WriteLine("LEVEL 1 clicked: " + Application.loadedLevelName);

// 4.5 s is 225 frames at 0.02 s; with the next two waits, 10.5 s in all.
Game.Seconds(4.5f);
Console.WriteLine($"help shown: HelpPop alpha {JControlledCar.HelpPop.color.a:F2}, instructions alpha {JControlledCar.instructions.color.a:F2}");
Game.Seconds(4f);
Console.WriteLine($"help gone: HelpPop alpha {JControlledCar.HelpPop.color.a:F2}, instructions alpha {JControlledCar.instructions.color.a:F2}");
Game.Seconds(2f);
var camera = GameObject.Find("Main Camera").transform;
var truck = GameObject.Find("Bus1").transform;
// Find returns only active objects, so a non-null result means the panel is shown.
Console.WriteLine($"control handed over: view {JControlledCar.camview}, camera at {camera.position} behind the truck at {truck.position}, gas and brake panel shown: {GameObject.Find("NewPlayareabtns") != null}");

var gas = GameObject.Find("gas").guiTexture.GetScreenRect();
Input.touches = new[] { new Touch { position = new Vector2(gas.x + 10, gas.y + 10) } };
Host.Step();
Console.WriteLine($"gas button held: accelerate {multitouch.accelG}, brake {multitouch.deAccelG}");
// Touches are cleared so that only the down arrow is measured.
Input.touches = new Touch[0];
Input.keysHeld.Add(KeyCode.DownArrow);
Host.Step();
Console.WriteLine($"down arrow held: accelerate {multitouch.accelG}, brake {multitouch.deAccelG}");
Input.keysHeld.Clear();

// Press turns GUI y down into mouse y up. Both points are 50 px from (200, 880), where Game puts
// the wheel, a quarter turn apart.
Game.Press(250, 880);
Game.Press(200, 930);
// The drawn rotation comes from GUI.matrix at the moment the wheel texture was drawn.
Console.WriteLine($"wheel dragged a quarter turn: steering angle {steering.angle:F1}, drawn at {GUI.drawn.Find(d => d.texture != null).rotation:F1}");
Game.Release();
Console.WriteLine($"wheel released: steering angle {steering.angle:F1}");
Console.WriteLine("wheel models at " + string.Join(", ", Enumerable.Range(0, 4).Select(i => GameObject.Find("wheel" + i).transform.position)));
Console.WriteLine("timer: " + GUI.drawn.Find(d => d.text?.Contains(':') == true).text);

// Stands in for the driving code finishing the level.
JControlledCar.levelcomplete = true;
Game.Seconds(6f);
var plane = GameObject.Find("offflight").transform;
Console.WriteLine($"truck loaded: camera at {camera.position} easing to Driverposition1 at {GameObject.Find("Driverposition1").transform.position}, looking at offflight: {Game.Faces(camera, plane)}");
// 6 + 3.9 = 9.9 s after completion, so the plane should not have moved yet.
Game.Seconds(3.9f);
Console.WriteLine($"offflight before ten seconds: at {plane.position}");
int frames = 0;
// Capped at 1000 frames (20 s), so the loop ends even if the plane never lands.
for (; !waypoints.islanded && frames < 1000; frames++)
	Host.Step();
Console.WriteLine($"offflight flew {frames * Time.deltaTime:F1} s to {plane.position}, w4 at {GameObject.Find("w4").transform.position}: landed {waypoints.islanded}");

// Once active, the win panel's behaviours get their Start in the next frame.
Game.winPanel.SetActive(true);
Host.Step();
Console.WriteLine($"win: stars {string.Join("", Enumerable.Range(1, 3).Select(i => GameObject.Find("star" + i) != null ? "*" : "-"))}, score {GameObject.Find("score").GetComponent<TextMesh>().text}, total {GameObject.Find("total").GetComponent<TextMesh>().text}, unlocked {PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)}");
// SendMessage calls nextLevelFun on each component of the win panel; the scene it asks for loads
// at the end of the next step.
Game.winPanel.SendMessage("nextLevelFun");
Host.Step();
Console.WriteLine("Next: " + Application.loadedLevelName);
// Loading's Start asks for its stored scene, which is loaded when this frame ends.
Host.Step();
Console.WriteLine($"then: {Application.loadedLevelName}, next level {gameWin.nextlevel}");

Application.LoadLevel("menu");
Host.Step(2);
Game.Click("LEVEL 2");
Console.WriteLine("menu, LEVEL 2 clicked: " + Application.loadedLevelName);

Application.LoadLevel("settings");
Host.Step(2);
for (int i = 0; i < 4; i++)
{
	Console.WriteLine("settings: " + string.Join(", ", new[] { "moregames", "sound", "home" }.Select(b => $"{b} at x {GameObject.Find(b).transform.localPosition.x:F1}")));
	// 0.3 s is 15 frames, so the four lines show the buttons sliding in.
	Game.Seconds(0.3f);
}
