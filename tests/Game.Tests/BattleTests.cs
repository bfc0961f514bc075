using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Xunit;

// Each test loads the battle scene as the program does and plays it with the player's clicks. They are
// in one class so that they run one after another: the stand-in's state is static.
public class BattleTests : IDisposable
{
    /// <summary>
    /// These indices follow the order of the command row, and they also index EnemyAbilities,
    /// CDsImages and PlayerAbilities.
    /// </summary>
    private const int Attack = 0, Barrier = 1, FireBall = 2, Wait = 5;
    private static readonly List<string> StartScreen = new List<string>
        { "Player Turn", "Player HP 30", "Enemy HP 30", "attack | barrier | fireball | regeneration | cleance | wait" };

    private readonly BattleScene scene = new BattleScene();
    private readonly StringWriter log = new StringWriter();
    private readonly List<string> screens = new List<string>();

    public BattleTests()
    {
        // Log messages are checked by text, so both streams are captured for each test.
        Console.SetOut(log);
        Console.SetError(log);
    }

    public void Dispose()
    {
        // xUnit disposes the class after every test, so quitting here keeps the static state from
        // leaking into the next test.
        scene.Quit();
    }

    // Clicks the command's button, if any, and runs frames until no coroutine is left; returns the last screen.
    private List<string> Play(string command = null)
    {
        if (command != null)
            Assert.Null(scene.Click(Array.IndexOf(BattleScene.Commands, command)));
        // Cleared here so that screens[0] is always the first frame after this click.
        screens.Clear();
        scene.RunFrames(screens.Add);
        return scene.Screen();
    }

    // Leaves the enemy one ability, so that its random choice can't vary the result.
    private void EnemyUses(int ability)
    {
        BattleScene.Set(scene.Enemy, "listedAbilities", new List<Ability> { scene.EnemyAbilities[ability] });
    }

    [Fact]
    public void J1_BattleStartsOnThePlayersTurn()
    {
        Assert.Equal(StartScreen, Play());
        Assert.All(scene.CDsTexts, text => Assert.Equal(" ", text.text));
        Assert.False(scene.EndGameCanvas.activeSelf);
        Assert.Equal(0, scene.EndGameCanvas.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, scene.NotificationCanvas.alpha);
    }

    [Fact]
    public void J2_AttackTakesItsDamageAndPassesTheTurn()
    {
        Play();
        EnemyUses(Attack);
        var screen = Play("attack");
        // The player's attack takes 8, 30 to 22, and the enemy's reply takes the same 8 from the
        // player.
        Assert.StartsWith("Enemy Turn\nPlayer HP 30\nEnemy HP 22\n", screens[0]);
        Assert.Equal(new[] { "Player Turn", "Player HP 22", "Enemy HP 22" }, screen.Take(3));
    }

    [Fact]
    public void J3_BarrierTakesDamageFirstAndBreaks()
    {
        Play();
        EnemyUses(Attack);
        // The barrier soaks 5 of the enemy's 8 and breaks, leaving 30 - 3 = 27.
        Assert.Contains("Player HP 27", Play("barrier"));
        Assert.Contains("\nPlayer HP 30 | shield 2\n", screens[0]);
    }

    [Fact]
    public void BarrierTakesAWholeHitThenExpiresWithItsIcon()
    {
        Play();
        EnemyUses(Wait);
        Play("barrier");
        // The 4 is soaked whole while the barrier lasts; after the next round it is gone and 1
        // reaches health.
        scene.PlayerHealth.HealthInteraction(-4);
        Assert.Contains("Player HP 30 | shield 1", scene.Screen());
        Assert.Contains("Player HP 30", Play("wait"));
        scene.PlayerHealth.HealthInteraction(-1);
        Assert.Contains("Player HP 29", scene.Screen());
    }

    [Fact]
    public void J4_FireBallBurnsForItsTurns()
    {
        Play();
        EnemyUses(Wait);
        // The cast takes 30 to 23, and the burn takes 1 more on the next round.
        Assert.Contains("Enemy HP 23 | burn 2", Play("fireball"));
        Assert.Contains("Enemy HP 22", Play("wait"));
    }

    [Fact]
    public void J5_RegenerationHealsForItsTurns()
    {
        Play();
        EnemyUses(Wait);
        // 30 - 20 = 10; the cast heals to 16, and the next round adds 3 more.
        scene.PlayerHealth.HealthInteraction(-20);
        Assert.Contains("Player HP 16 | regen 2", Play("regeneration"));
        Assert.Contains("Player HP 19", Play("wait"));
    }

    [Fact]
    public void J6_CleanceStopsBurning()
    {
        Play();
        EnemyUses(FireBall);
        // The enemy's fireball takes the player from 30 to 24, and the cleanse keeps the burn from
        // ticking again.
        Assert.Contains("Player HP 24 | burn 3", Play("wait"));
        EnemyUses(Wait);
        Assert.Contains("Player HP 24", Play("cleance"));
    }

    [Fact]
    public void J7_WaitSkipsTheTurn()
    {
        Play();
        EnemyUses(Wait);
        Assert.Equal(StartScreen, Play("wait"));
        Assert.Contains("You skipped turn", log.ToString());
        Assert.Contains("Enemy skipped turn", log.ToString());
    }

    [Fact]
    public void J8_CooldownLocksTheButtonAndCountsDown()
    {
        Play();
        EnemyUses(Wait);
        // The cooldown shows 3 after the cast and 1 after one more round, and the button is free
        // after a second one.
        Assert.Contains("attack | barrier | fireball 3 (locked) | regeneration | cleance | wait", Play("fireball"));
        Assert.Equal(1, scene.CDsImages[FireBall].fillAmount);
        Assert.NotNull(scene.Click(FireBall));
        // A use while on cooldown only logs, so enemy health stays at 23.
        scene.PlayerAbilities[FireBall].UseAbility();
        Assert.Contains("FireBall_Ability is on CD", log.ToString());
        Assert.Contains("Enemy HP 23 | burn 2", scene.Screen());
        Assert.Contains("attack | barrier | fireball 1 (locked) | regeneration | cleance | wait", Play("wait"));
        Assert.Contains(StartScreen[3], Play("wait"));
    }

    [Fact]
    public void J9_EnemyThinksThenActs()
    {
        Play();
        EnemyUses(Wait);
        Assert.Null(scene.Click(Attack));
        // The cover blocks the controls from the click until the player's turn comes back.
        Assert.True(scene.PlayerControllsCoverage.activeSelf);
        var screen = Play();
        Assert.Contains(screens, shown => shown.StartsWith("Enemy Turn\n") && shown.EndsWith("\nEnemyThinking"));
        Assert.Equal(new[] { "Player Turn", "Player HP 30", "Enemy HP 22", StartScreen[3] }, screen);
        Assert.Contains("Enemy skipped turn", log.ToString());
        Assert.False(scene.PlayerControllsCoverage.activeSelf);
    }

    [Fact]
    public void EnemyPassesOverAbilitiesOnCooldown()
    {
        Play();
        EnemyUses(Barrier);
        Play("wait");
        EnemyUses(Wait);
        // The barrier is still on cooldown from the enemy's turn, so this use must not log a
        // second time.
        scene.EnemyAbilities[Barrier].UseAbility();
        Play();
        Assert.Single(Regex.Matches(log.ToString(), "Ability Used _ Barrier"));
        Assert.Contains("Enemy skipped turn", log.ToString());

        // Attack has no cooldown check of its own to decide again, so a pick of it would hit the player.
        BattleScene.Set(scene.Enemy, "listedAbilities", new List<Ability> { scene.EnemyAbilities[Attack], scene.EnemyAbilities[Wait] });
        BattleScene.Set(scene.EnemyAbilities[Attack], "currentAbilityColdown", 99, "isAbilityOnCD", true);
        // Ten rounds make it unlikely that a random pick never lands on the attack.
        for (int turn = 0; turn < 10; turn++)
            Assert.Contains("Player HP 30", Play("wait"));
    }

    [Fact]
    public void J10_WinShowsTheSignThenRefreshes()
    {
        Play();
        EnemyUses(Wait);
        Play("fireball");
        // Fireball leaves 23, and taking 20 more leaves 3, which the attack's 8 finishes.
        scene.EnemyHealth.HealthInteraction(-20);
        // The scene reloads after the sign, so the screen is back to the start.
        Assert.Equal(StartScreen, Play("attack"));
        Assert.Contains(screens, shown => shown.EndsWith("\nCongratulations you've defeated Enemy"));
        Assert.Contains("SceneLoad", log.ToString());
        Assert.Equal(0, scene.EndGameCanvas.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void LoseShowsTheSignThenRefreshes()
    {
        Play();
        EnemyUses(Attack);
        // 30 - 25 = 5, so the enemy's 8 kills the player.
        scene.PlayerHealth.HealthInteraction(-25);
        Assert.Equal(new[] { "Player Turn", "Player HP 30", "Enemy HP 30" }, Play("wait").Take(3));
        Assert.Contains(screens, shown => shown.EndsWith("\nWoops, you died. Try Again"));
    }

    [Fact]
    public void J11_RestartRefreshesTheBattle()
    {
        Play();
        EnemyUses(Wait);
        Play("fireball");
        scene.TurnManager.RestartLevel();
        // The restart reloads at once, so no frames need to run.
        Assert.Equal(StartScreen, scene.Screen());
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J12_EnemyAssetsLoadAndAreReleased()
    {
        Play();
        var statsReference = BattleScene.Get<AssetReference>(scene.AssetsManager, "enemyStatsReference");
        var materialReference = BattleScene.Get<AssetReference>(scene.AssetsManager, "enemyMaterialReference");
        Assert.Same(Addressables.Catalog[BattleScene.EnemyStatsKey], BattleScene.Get<ScriptableObject>(scene.AssetsManager, "enemy"));
        Assert.Same(Addressables.Catalog[BattleScene.EnemyMaterialKey], BattleScene.Get<Material>(scene.AssetsManager, "modelMaterial"));
        // Quitting releases both loads, which empties the references' Asset.
        scene.Quit();
        Assert.Null(statsReference.Asset);
        Assert.Null(materialReference.Asset);
    }

    [Fact]
    public void MissingEnemyAssetsLogTheirErrors()
    {
        BattleScene.Set(scene.AssetsManager, "enemyStatsReference", new AssetReference("Missing"),
            "enemyMaterialReference", new AssetReference(BattleScene.EnemyStatsKey));
        Play();
        Assert.Contains("Failed to load enemy stats", log.ToString());
        Assert.Contains("Failed to load enemy material", log.ToString());
        Assert.Null(BattleScene.Get<ScriptableObject>(scene.AssetsManager, "enemy"));
        Assert.Null(BattleScene.Get<Material>(scene.AssetsManager, "modelMaterial"));
    }

    [Fact]
    public void J13_ASecondSingletonIsDestroyed()
    {
        // A destroyed Unity object compares as false, so this checks that the duplicate removed
        // itself.
        Assert.False(new GameObject().AddComponent<TurnManager>().gameObject);
        Assert.False(new GameObject().AddComponent<Player>().gameObject);
        Assert.False(new GameObject().AddComponent<EnemyAI>().gameObject);
        Assert.Same(scene.TurnManager, TurnManager.Instance);
        Assert.Same(scene.Player, Player.Instance);
        Assert.Same(scene.Enemy, EnemyAI.Instance);
    }
}
