// Drives the level that example/ builds; one class, so no two tests run at once.
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;
using static UnityEngine.Engine;
using static Xunit.Assert;

public class LevelTests
{
    static Enemy[] Enemies() => Components().OfType<Enemy>().ToArray();

    static Player Player() => GameObject.FindObjectOfType<Player>();

    /// <summary>
    /// Load builds the level during its one frame; the second Frame starts those objects, and the
    /// enemies present after it are returned.
    /// </summary>
    static Vector3[] Begin()
    {
        Load();
        Frame();
        return Enemies().Select(e => e.transform.position).ToArray();
    }

    static GameObject ShootAt()
    {
        Begin();
        // The copy sits where the click lands and is clicked before any Frame has started it; its
        // link to the player is kept, since only references into the original are redirected.
        var target = GameObject.Instantiate(Enemies()[0].gameObject, new Vector3(1.5f, -1.5f, 0), Quaternion.identity);
        Click(1.5f, -1.5f);
        return target;
    }

    [Fact]
    public void Spawning()
    {
        var at = Begin();
        Equal((-8f, 5f), (at[0].x, at[1].y));
        Wait(1.9f);
        Equal(2, Enemies().Length);
        Wait(0.12f);
        Equal(4, Enemies().Length);
    }

    [Fact]
    public void Chasing()
    {
        var start = Begin()[0];
        Wait(0.5f);
        var run = Enemies()[0].transform.position - start;
        InRange(run.magnitude, 0.47f, 0.97f);
        Equal(start.y / start.x, run.y / run.x, 3);
    }

    [Fact]
    public void Shooting()
    {
        var enemy = ShootAt();
        Click(1.5f, -1.5f);
        InRange(int.Parse(Player().scoreText.text[6..]), 10, 19);
        // Six objects come first, the three from Level, the two enemies from Begin and the copy,
        // so the shot and bang follow them.
        Equal(new[] { "Projectile", "Bang" }, objects.Skip(6).Select(o => o.name));
        True(enemy.transform.GetComponent<Animator>().GetBool("BOOM"));
        Wait(0.3f);
        DoesNotContain(enemy, objects);
    }

    // The shot reaches the enemy at 0.2 s and goes if it is tagged "Enemy", else at 2 s.
    [Theory]
    [InlineData("Enemy", 0.14f)]
    [InlineData("Untagged", 2)]
    public void TheShot(string tag, float life)
    {
        ShootAt().tag = tag;
        var (shot, bang) = (objects[6], objects[7]);
        Wait(0.06f);
        // Three frames of 0.02 s at speed 10 give 0.6 units along the diagonal, 0.42 on each axis.
        Equal("0.42 -0.42", $"{shot.transform.position.x:0.00} {shot.transform.position.y:0.00}");
        Wait(life - 0.06f);
        Contains(shot, objects);
        DoesNotContain(bang, objects);
        Wait(0.04f);
        DoesNotContain(shot, objects);
    }

    [Fact]
    public void Losing()
    {
        Begin();
        var player = Player();
        // 500 frames give the player 10 s to be replaced by a reload; the extra Frame starts the
        // new level's objects before the score text is read.
        for (int i = 0; i < 500 && Player() == player; i++) Frame();
        Frame();
        NotEqual(player, Player());
        Equal("Score 0", Player().scoreText.text);
    }
}
