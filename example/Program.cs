// The engine's host part: builds the level, plays frames and clicks read from standard input.
using System;
using TMPro;
using UnityEngine;
using static UnityEngine.Engine;

// Plays the level from text commands: Load builds it, then each input line until end of input may
// be "wait S", which plays the frames covering S seconds, or "click X Y", and every line, known or
// not, prints the clock, the player's score text and each live object's position.
Load();
while (Console.ReadLine()?.Split(' ') is { } words)
{
    if (words[0] == "wait") Wait(float.Parse(words[1]));
    if (words[0] == "click") Click(float.Parse(words[1]), float.Parse(words[2]));
    Console.WriteLine($"{Time.time:0.00} s, {GameObject.FindObjectOfType<Player>()?.scoreText.text}");
    foreach (var o in objects) Console.WriteLine($"  {o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00}");
}

public partial class Program
{
    public static void Load()
    {
        levels = [Level];
        // LoadScene only marks index 0 as pending; the Frame call below runs Level at its end,
        // after clearing the object list, so Load leaves the level built but not yet started.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Frame();
    }

    public static void Wait(float seconds)
    {
        // Rounds to the nearest whole number of frames: 1.9 s at 0.02 s per frame gives 95, and
        // under 0.01 s gives none.
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--) Frame();
    }

    static void Level()
    {
        var player = new GameObject("Player");
        player.AddComponent<Collider2D>().radius = 0.5f;
        var p = player.AddComponent<Player>();
        (p.offset, p.minScorePerKill, p.maxScorePerKill, p.shotPoint) = (-90, 10, 20, player.transform);
        (p.scoreText, p.projectile, p.bang) = (player.AddComponent<TextMeshProUGUI>(), new GameObject("Projectile"), new GameObject("Bang"));
        p.projectile.AddComponent<Collider2D>().radius = 0.1f;
        var shot = p.projectile.AddComponent<Projectile>();
        (shot.Projectilespeed, shot.DestroyAfter) = (10, 2);
        p.bang.AddComponent<FireAnimation>().DestroyAfter = 0.1f;
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Collider2D>().radius = 0.5f;
        var e = enemy.AddComponent<Enemy>();
        (e.player, e.MinSpeed, e.MaxSpeed, e.animator) = (player.transform, 1, 2, enemy.AddComponent<Animator>());
        var side = new GameObject("SideSpawner");
        side.transform.position = new Vector3(-8, 0, 0);
        side.AddComponent<EnemySpawnerSide>().Enemy = enemy;
        var top = new GameObject("TopSpawner");
        top.transform.position = new Vector3(0, 5, 0);
        top.AddComponent<EnemySpawnerTop>().Enemy = enemy;
        // Projectile, Bang and Enemy stay out of the list, so they get no frames, collisions or
        // clicks of their own unless a copy is added.
        objects.AddRange([player, side, top]);
    }
}
