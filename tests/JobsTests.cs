/*
 * Each test sets fields, input and positions directly, sends the messages a contact would bring
 * and steps frames. It then asserts on velocities, positions, Animator parameters, colours,
 * destruction and scene requests. The constructor's Build and Start leave every object at time
 * zero, before any frame. Step clears Input.keyDown, so a jump key is set again before each frame
 * that should see it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Level;
using static UnityEngine.Engine;

// Each test plays on a new build of the example's level. One class, so that no two share the stand-in's static state.
public class JobsTests
{
    public JobsTests()
    {
        Build();
        Start();
    }

    [Fact]
    public void PlayerMovement()
    {
        // The second half of this test shows the up key changing nothing while tierra is false.
        // Setting it true here lets the third frame's jump count.
        player.tierra = true;
        Input.horizontal = -1;
        Step(2);
        Input.horizontal = 0;
        Input.keyDown = KeyCode.UpArrow;
        Step(1);
        Assert.Equal((-3.75f, 6.5f, -1f), (body.velocity.x, body.velocity.y, player.transform.localScale.x));
        Assert.Equal(5f, player.GetComponent<Animator>().parameters["speed"]);
        Assert.Equal(true, player.GetComponent<Animator>().parameters["tierra"]);
        player.tierra = false;
        body.velocity = new Vector2(-2, 0);
        Input.keyDown = KeyCode.UpArrow;
        Step(1);
        Assert.Equal(new Vector2(-2, 0), body.velocity);
    }

    [Fact]
    public void GroundContact()
    {
        bool Touch(string message, GameObject other)
        {
            feet.SendMessage(message, new Collision2D(other));
            return player.tierra;
        }
        Assert.False(Touch("OnCollisionStay2D", enemy));
        Assert.True(Touch("OnCollisionStay2D", ground));
        Assert.False(Touch("OnCollisionExit2D", ground));
        body.velocity = new Vector2(2, -3);
        Assert.True(Touch("OnCollisionEnter2D", platform));
        Assert.Equal((platform.transform, new Vector2(0, 0)), (player.transform.parent, body.velocity));
        Assert.False(Touch("OnCollisionExit2D", platform));
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void MovingPlatform()
    {
        platform.GetComponent<Plataforma_Movil>().speed = 50;
        Step(4);
        Assert.Equal((2f, 0f), (platform.transform.position.y, target.transform.position.y));
        Step(2);
        Assert.Equal((0f, 3f), (platform.transform.position.y, target.transform.position.y));
    }

    [Fact]
    public void CameraFollow()
    {
        player.transform.position = new Vector3(4, 5, 0);
        // 100 frames are 2 s of play. The camera's y ends at 3, the CampoMax.y from Build, rather
        // than the player's 5. Its x reaches 4 to two decimals and its z stays at -10.
        Step(100);
        Assert.Equal(4f, follow.transform.position.x, 2);
        Assert.Equal((3f, -10f), (follow.transform.position.y, follow.transform.position.z));
    }

    [Fact]
    public void ScrollingBackground()
    {
        Step(25);
        // 0.05 is velocidad 0.1 times the 0.5 s that 25 frames of 0.02 s add up to.
        Assert.Equal(0.05f, background.material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void EnemyPatrol()
    {
        Rigidbody2D enemyBody = enemy.GetComponent<Rigidbody2D>();
        enemy_mov patrol = enemy.GetComponent<enemy_mov>();
        patrol.speed = 100;
        Step(2);
        Assert.Equal((1f, -1f), (enemyBody.velocity.x, enemy.transform.localScale.x));
        patrol.speed = 0.4f;
        enemyBody.velocity = new Vector2(0, 0);
        Step(1);
        Assert.Equal((-0.4f, 1f), (enemyBody.velocity.x, enemy.transform.localScale.x));
    }

    [Fact]
    public void EnemyEncounter()
    {
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        player.transform.position = new Vector3(12, 0, 0);
        // The rock's touch comes first, so the assertion covers both touches. The enemy is still
        // there after them, and the player, at x 12 to its right, gets 6.5 in x.
        enemy.SendMessage("OnTriggerEnter2D", Make("rock", 10, 1).AddComponent<Collider2D>());
        enemy.SendMessage("OnTriggerEnter2D", touch);
        Assert.Equal((false, 6.5f), (enemy.destroyed, body.velocity.x));
        Input.horizontal = -1;
        // 30 frames are 0.6 s and 40 are 0.8 s. Left input is held throughout, yet facing stays 1
        // while the sprite is red and turns to -1 only by the time it is white.
        Step(30);
        Assert.Equal((Color.red, 1f), (sprite.color, player.transform.localScale.x));
        Step(10);
        Assert.Equal((Color.white, -1f), (sprite.color, player.transform.localScale.x));
        // Being 0.6 above the enemy counts as a stomp: after one frame the enemy reads destroyed
        // and the player gets 6.5 in y.
        player.transform.position = enemy.transform.position + new Vector3(0, 0.6f, 0);
        body.velocity = new Vector2(0, 0);
        enemy.SendMessage("OnTriggerEnter2D", touch);
        Step(1);
        Assert.Equal((true, 6.5f), (enemy.destroyed, body.velocity.y));
    }

    [Fact]
    public void LevelExitAndGameOver()
    {
        // The non-player cases run first, while no scene has been asked for and the screen is
        // still inactive.
        exit.SendMessage("OnTriggerEnter2D", Make("rock").AddComponent<Collider2D>());
        zone.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
        Assert.Equal((null, false), (SceneManager.sceneAsked, screen.activeSelf));
        exit.SendMessage("OnTriggerEnter2D", touch);
        zone.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        Assert.Equal(("Nivel2", true), (SceneManager.sceneAsked, screen.activeSelf));
    }

    [Fact]
    public void RetryButton()
    {
        click.SendMessage("OnMouseDown");
        Assert.Equal((false, "Nivel1", true), (music.isPlaying, SceneManager.sceneAsked, click.isPlaying));
    }

    [Fact]
    public void PathPreview()
    {
        StringWriter output = new StringWriter();
        // Gizmos write to the console here, so capturing the console lets the test read what was
        // drawn. With to null, nothing is drawn.
        Console.SetOut(output);
        preview.to = null;
        preview.SendMessage("OnDrawGizmosSelected");
        Assert.Equal("", output.ToString());
        preview.to = target.transform;
        preview.SendMessage("OnDrawGizmosSelected");
        Assert.Contains("line (6.00, 0.00, 0.00) to (6.00, 3.00, 0.00) Color { r = 0, g = 1, b = 1", output.ToString());
        Assert.Contains("sphere (6.00, 3.00, 0.00) radius 0.15 Color { r = 0, g = 1, b = 1", output.ToString());
    }
}
