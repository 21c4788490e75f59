// Plays the Unity engine's part for one level built in code: a frame for each key of the first
// argument (r right, l left, u up, other none), then the contacts that the layout brings.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Level;
using static UnityEngine.Engine;

// Builds the level, sends Start to every object, then drives play by hand. Frame sets input and
// runs one engine step, and direct SendMessage calls bring the contacts that physics would report.
// All state lives in Level's static fields and the engine's static Input, Time and object list, so
// Build must run before Start, and both before any frame. Each scripted contact first moves the
// player to where that contact would occur.
Build();
Start();
foreach (char key in args.Length > 0 ? args[0] : "rrrllu.")
{
    // Stay is sent while the player's y is at most 0, and Exit once it rises above 0, so a jump
    // ends the ground contact. The player is built at y 0, which puts it on the Stay side.
    feet.SendMessage(player.transform.position.y > 0 ? "OnCollisionExit2D" : "OnCollisionStay2D", new Collision2D(ground));
    Frame(key);
}

Console.WriteLine("the player lands on the platform, rides it and leaves it:");
player.transform.position = platform.transform.position + new Vector3(0, 1, 0);
feet.SendMessage("OnCollisionEnter2D", new Collision2D(platform));
for (int i = 0; i < 4; i++) Frame('.');
feet.SendMessage("OnCollisionExit2D", new Collision2D(platform));
Frame('.');

SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
// The position is taken from the enemy at this moment, so the player stands one unit to its left
// wherever the enemy has moved.
player.transform.position = enemy.transform.position + new Vector3(-1, 0, 0);
enemy.SendMessage("OnTriggerEnter2D", touch);
Console.WriteLine($"the enemy touches the player from the side: v {body.velocity}, {sprite.color}");
// 36 frames of 0.02 s give the 0.72 s printed next. EnemyEncounter sees red at 0.6 s and white at
// 0.8 s after a side touch.
Step(36);
Console.WriteLine($"0.72 s later: {sprite.color}");
player.transform.position = enemy.transform.position + new Vector3(0, 1, 0);
enemy.SendMessage("OnTriggerEnter2D", touch);
Frame('.');
Console.WriteLine($"the player stomps the enemy: v {body.velocity}, enemy destroyed {enemy.destroyed}");

zone.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
Console.WriteLine($"game-over zone: its object active {screen.activeSelf}");
click.SendMessage("OnMouseDown");
Console.WriteLine($"retry: music playing {music.isPlaying}, scene {SceneManager.sceneAsked}, button sound playing {click.isPlaying}");
// touch is the player's own Collider2D. LevelExitAndGameOver shows that a collider from another
// object asks for no scene.
exit.SendMessage("OnTriggerEnter2D", touch);
preview.SendMessage("OnDrawGizmosSelected");

void Frame(char key)
{
    Input.horizontal = key == 'r' ? 1 : key == 'l' ? -1 : 0;
    // Step clears keyDown at the end of the frame, so 'u' counts for this frame only. The axis
    // keeps its value until the next Frame call sets it.
    Input.keyDown = key == 'u' ? KeyCode.UpArrow : KeyCode.None;
    Step();
    Console.WriteLine($"{key} player {player.transform.position} v {body.velocity} facing {player.transform.localScale.x} | camera {follow.transform.position}"
        + $" platform {platform.transform.position} enemy {enemy.transform.position} background {background.material.mainTextureOffset}");
}

// The level, laid out as a designer would set it in the editor; the tests play on it too.
public static class Level
{
    public static movimiento player;
    public static Rigidbody2D body;
    public static Collider2D touch;
    public static GameObject feet, ground, platform, target, enemy, exit, zone, screen;
    public static Seguimiento follow;
    public static AudioSource music, click;
    public static Renderer background;
    public static Mov_Objeto preview;

    public static void Build()
    {
        // Clears the object list, pending Invokes, time, input and the asked scene, so nothing
        // from an earlier build keeps running.
        Reset();
        GameObject o = Make("Player");
        body = o.AddComponent<Rigidbody2D>();
        touch = o.AddComponent<Collider2D>();
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Animator>();
        player = o.AddComponent<movimiento>();
        player.speed = 150;
        feet = Make("feet", 0, -0.5f);
        // The parent setter keeps the world position, so the feet keep an offset of (0, -0.5)
        // below the player and move with it.
        feet.transform.parent = player.transform;
        feet.AddComponent<TocandoSuelo>();
        ground = Make("suelito", 0, -1);

        platform = Make("Plataforma", 6);
        target = Make("target", 6, 3);
        target.transform.parent = platform.transform;
        Plataforma_Movil mover = platform.AddComponent<Plataforma_Movil>();
        mover.target = target.transform;
        mover.speed = 2;
        enemy = Make("enemy", 10);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<enemy_mov>();

        exit = Make("exit", 20);
        exit.AddComponent<pasar>().nivel = "Nivel2";
        zone = Make("zone", 0, -10);
        screen = Make("gameOver");
        screen.SetActive(false);
        zone.AddComponent<GameOver>().cualEsTuCamara = screen;

        follow = Make("MainCamera").AddComponent<Seguimiento>();
        follow.transform.position = new Vector3(0, 0, -10);
        follow.gameObject.AddComponent<Camera>();
        music = follow.gameObject.AddComponent<AudioSource>();
        music.Play();
        follow.seguir = player.gameObject;
        follow.CampoMin = new Vector2(-2, -1);
        follow.CampoMax = new Vector2(15, 3);
        follow.retardo = 0.3f;

        background = Make("background").AddComponent<Renderer>();
        background.gameObject.AddComponent<Fondo_mov>().velocidad = 0.1f;
        click = Make("retry").AddComponent<AudioSource>();
        click.clip = new AudioClip { length = 0.3f };
        click.gameObject.AddComponent<Again>().nivel = "Nivel1";
        preview = Make("path").AddComponent<Mov_Objeto>();
        preview.from = platform.transform;
        preview.to = target.transform;
    }
}
