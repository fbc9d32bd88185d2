// The start: does the engine's part that Unity would, and no more. It builds the menu and the game
// scene from code, since there are no scene files (art is a blank placeholder object), runs the
// frames and turns typed lines into input and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns console lines into engine work. Begin registers the two scene builders and loads the menu;
/// after that each line goes to Do, and Show prints the live scene. Do maps the first word to the
/// stub's Input fields, to an Engine.Touch contact or to a run of frames. Every handled command
/// other than wait then ends in one Engine.Frame, so that frame's Update sees the input before
/// Frame clears it. Menu and Game only create and wire objects, and their scripts start on the next
/// frame.
/// </summary>
public static class Program {

	public static void Main () {
		Begin();
		Show();
		string line;
		// Stops when input ends, since ReadLine then gives null, or once something has called
		// Application.Quit; the flag is checked before each read.
		while(!Application.quitAsked && (line = Console.ReadLine()) != null){
			Do(line);
			Show();
		}
	}

	// Registers the scene builders and runs the menu's first frame.
	public static void Begin () {
		Engine.builders[0] = Menu;
		Engine.builders[1] = Game;
		Engine.Load(0);
		Engine.Frame();
	}

	public static void Do (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var menu = GameObject.FindWithTag("menu")?.GetComponent<Menage>();
		float number = 0;
		// True only for exactly two words whose second parses with invariant culture, so "mouse
		// 2.5" gives 2.5, while "mouse 2,5" or a bare "mouse" reach the default.
		bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch(words.FirstOrDefault()){
			case "play" when menu != null:
				menu.clicko(1);
				break;
			case "exit" when menu != null:
				menu.exitt();
				break;
			case "mouse" when numbered:
				Input.mouseX = number;
				break;
			case "click" when numbered:
				// The cast drops the fraction, so "click 1.7" presses button 1.
				Input.mouseButtonDown = (int)number;
				break;
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Input.keyDown = key;
				break;
			case "hit" when words.Length == 3:
				var first = GameObject.FindWithTag(words[1]);
				// Skipping first means that "hit Enemy Enemy" needs two live enemies and pairs the
				// first two in scene order.
				var second = GameObject.FindGameObjectsWithTag(words[2]).FirstOrDefault(o => o != first);
				if(first == null || second == null){
					Console.WriteLine("no live object tagged " + (first == null ? words[1] : words[2]));
					// Returning here skips the frame, so a failed hit costs no time.
					return;
				}
				Engine.Touch(first, second);
				break;
			case "wait" when numbered:
				// Runs Engine.Frames(number) frames and no extra one; for example, wait 1 is 1 /
				// 0.02 = 50 frames.
				for(int i = Engine.Frames(number); i > 0; i--) Engine.Frame();
				return;
			default:
				Console.WriteLine("nothing to do for: " + line);
				return;
		}
		Engine.Frame();
	}

	static void Show () {
		// Engine.Load does not reset frames, so the clock counts from the menu's first frame on;
		// for example, 50 frames show 1.00 s.
		Console.WriteLine($"time {Engine.frames * Time.deltaTime:0.00} s, cursor {(Cursor.visible ? "shown" : "hidden")} {Cursor.lockState}");
		foreach(var o in Engine.objects.Where(o => o.activeSelf)){
			Console.WriteLine($"  {o.tag} {o.transform.position}" + string.Concat(o.components.OfType<Text>().Select(t => $" \"{t.text}\"")));
		}
	}

	// Every object can take part in contacts.
	static GameObject Make (string tag, float y = 0, bool prefab = false) {
		var o = new GameObject(tag, prefab);
		o.AddComponent<Collider2D>();
		o.transform.position = new Vector3(0, y, 0);
		return o;
	}

	static void Menu () {
		var menu = Make("menu");
		menu.AddComponent<Menage>();
		menu.AddComponent<CursorUnlocker>();
	}

	static void Game () {
		// Objects made with prefab true stay out of the scene; scripts and the Instantiate calls
		// below put copies in.
		var explosion = Make("boom", 0, true);
		var yellowShot = Make("yellow", 0, true);
		var enemy = Make("Enemy", 0, true);
		var enemyScript = enemy.AddComponent<Enemy>();
		enemyScript.enemy = enemy;
		enemyScript.explosion = explosion;
		enemy.AddComponent<EnemyShot>().Shot = yellowShot;
		var asteroid = Make("Ast", 0, true);
		var asteroidScript = asteroid.AddComponent<Asteroid>();
		asteroidScript.enemy = enemy;
		asteroidScript.explosion = explosion;
		var drifter = Make("as", 0, true);
		drifter.AddComponent<AsteroidDrifter>();

		var ship = Make("Player", -4);
		var shipMove = ship.AddComponent<ShipMove>();
		shipMove.boundX = 6;
		shipMove.shot = Make("blue", 0, true);
		shipMove.explosionPrefab = explosion;
		shipMove.strzal = ship.AddComponent<AudioSource>();
		shipMove.ostrzal = new AudioClip();
		shipMove.enemy = enemy;
		shipMove.aste = asteroid;

		// The controller comes before the HUD, so that tekst's Start writes the score text last.
		var gameCont = Make("Game").AddComponent<GameCont>();
		var hud = Make("hud", 9);
		gameCont.scoretext = hud.AddComponent<Text>();
		gameCont.czas = hud.AddComponent<Text>();
		shipMove.healt = hud.AddComponent<Text>();
		shipMove.healt.text = "100%";
		hud.AddComponent<tekst>().scoreText = gameCont.scoretext;
		gameCont.endPanel = Make("panel");
		gameCont.kills = gameCont.endPanel.AddComponent<Text>();
		gameCont.czasek = gameCont.endPanel.AddComponent<Text>();
		gameCont.won = Make("won");
		gameCont.lost = Make("lost");
		gameCont.backdrop = Make("backdrop");

		MonoBehaviour.Instantiate(asteroid);
		MonoBehaviour.Instantiate(asteroid);
		MonoBehaviour.Instantiate(drifter);
		Make("apteczka", 11).AddComponent<Apteka>();
		var boundary = Make("delete", -8).AddComponent<Delete>();
		boundary.enemy = enemy;
		boundary.asteroidPrefab = asteroid;
		boundary.extraPrefab = drifter;
		Make("tile").AddComponent<RuchGry>();
		// Has no script; it is only a contact target, as in "hit tile zderz".
		Make("zderz", -30);
	}
}
