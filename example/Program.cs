// Does the engine's part that scenes would do: builds the four levels in code and plays typed lines:
// "wait N" (N frames), "click X Y" (mouse at X, Y; Fire1 down one frame, up the next), "keys H V" (the axes).
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Application.build = Build;
		Application.LoadLevel(0);
		// Starting with "wait 1" plays one frame before any input, so level 0 is built and drawn
		// first; the loop ends when input runs out.
		for (string line = "wait 1"; line != null; line = System.Console.ReadLine())
			System.Console.WriteLine(Play(line));
		}

	// Play one line, then tell the game time, the last frame's GUI lines and each object shown.
	public static string Play(string line)
	{
		var w = line.Split(' ');
		if (w[0] == "wait")
			for (int i = 0; i < int.Parse(w[1]); ++i)
				Application.Frame();
		if (w[0] == "click")
		{
			// Fire1 is down for one frame and up the next, so scripts that act on button release
			// fire on the second frame.
			Event.current.mousePosition = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
			Input.down = true;
			Application.Frame();
			Input.down = false;
			Input.up = true;
			Application.Frame();
			Input.up = false;
			}
		if (w[0] == "keys")
		{
			Input.axes["Horizontal"] = float.Parse(w[1]);
			Input.axes["Vertical"] = float.Parse(w[2]);
			}
		// GUI.lines holds only the last frame's draws, because each frame clears them before
		// OnGUI.
		string text = "time " + Time.time.ToString("0.00") + "\n" + string.Join("\n", GUI.lines);
		foreach (var r in GameObject.FindObjectsOfType<Renderer>())
			if (r.enabled)
				text += "\n" + r.gameObject.name + " " + r.transform.position;
		return text;
		}

	static Texture2D Tex(string name) => new Texture2D { name = name };

	public static void Build(int level)
	{
		// The root's name marks the loaded level, and tests look for "Level 3".
		var root = new GameObject("Level " + level);
		if (level == 0)
		{
			var title = root.AddComponent<Start>();
			title.texture1 = Tex("title");
			title.texture2 = Tex("title flash");
			}
		if (level == 1)
		{
			var loading = root.AddComponent<Loading>();
			loading.tex1 = Tex("intro");
			loading.bar = Tex("bar");
			loading.tex2 = Tex("loading");
			}
		if (level == 3)
			root.AddComponent<Exit>();
		if (level != 2)
			return;

		// The rogue, the aim target and the hero's model under the rogue.
		var skin = new GUISkin();
		var rogue = new GameObject("Rogue");
		rogue.AddComponent<Collider>();
		rogue.AddComponent<Renderer>();
		rogue.AddComponent<Hurt>();
		var target = new GameObject("Target");
		var jack = new GameObject("JackA");
		// Shoot finds this model by its name "JackA" in the scene.
		jack.transform.parent = rogue.transform;
		jack.AddComponent<Animation>();
		jack.AddComponent<HeroAnimation>();

		// Prefabs, kept out of the scene so that only their copies play.
		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.AddComponent<SphereCollider>().radius = 0.2f;
		bullet.AddComponent<Renderer>();
		bullet.AddComponent<ParticleEmitter>();
		bullet.AddComponent<Bullet>().movespeed = 50;
		var zombie = new GameObject("Zombie");
		zombie.AddComponent<Collider>().radius = 0.6f;
		zombie.AddComponent<Renderer>();
		var axe = new GameObject("axe");
		axe.transform.parent = zombie.transform;
		axe.AddComponent<Collider>().radius = 0.6f;
		var skeleton = new GameObject("skeleton");
		skeleton.transform.parent = zombie.transform;
		skeleton.AddComponent<Animation>();
		var enemy = zombie.AddComponent<Enemy>();
		// Instantiate remaps only fields that point inside the prefab, so every zombie copy chases
		// this scene's rogue but swings its own axe copy.
		enemy.nemesis = rogue;
		enemy.axe = axe;
		var score = new GameObject("Score");
		var board = score.AddComponent<Score>();
		board.backdrop = Tex("backdrop");
		board.MyGUI = skin;
		// The prefabs leave the scene but stay usable for Instantiate, so they never get Start or
		// Update, and only their copies do.
		GameObject.Destroy(bullet);
		GameObject.Destroy(zombie);
		GameObject.Destroy(score);

		// The camera with the game's HUD, waves and aim.
		var cam = new GameObject("Main Camera");
		// The camera looks down from 14 units over the origin, so screen centre (400, 225) is
		// above (0, 0, 0), at 20 pixels to a unit.
		cam.transform.position = new Vector3(0, 14, 0);
		cam.AddComponent<Camera>();
		var spawn = cam.AddComponent<Spawn>();
		spawn.zombie = zombie;
		spawn.leveltex = Tex("level up");
		spawn.scoreP = score;
		spawn.MyGUI = skin;
		var gui = cam.AddComponent<GUIscript>();
		gui.controlTexture = Tex("controls");
		gui.healthTexture = Tex("health");
		cam.AddComponent<Sinc>().@object = target;
		var shoot = rogue.AddComponent<Shoot>();
		shoot.Bullet = bullet;
		shoot.ShootAt = target;
		rogue.AddComponent<Rotate>().ShootAt = target;
		}
}
