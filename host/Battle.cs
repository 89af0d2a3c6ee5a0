// The battle scene that Unity would load, built from the game's real classes with blank art: the game
// object (saved data, directories), the scene's singletons, and the prefabs a day needs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Battle
{
    public readonly Wire wire = new Wire();
    public readonly GameObject root;
    public GameLoader loader;
    public StageManager stage;
    public GameStateHandler gameState;
    public Base playerBase;
    public GoldManager gold;
    public PlayerAnim player;
    public SpellHUDManager spellHUD;
    public StageBGM stageBGM;
    public CinematicManager cinematic;
    public FastForwardButton fastForward;
    public StageProgressBar progressBar;
    public EnemyPool enemyPool;
    public WorldCanvas worldCanvas;
    public Dictionary<EnemyPool.ID, GameObject> enemies;
    public ParticlesManager particles;

    public T Add<T>(string name, GameObject parent = null) where T : Component
    {
        var go = new GameObject { name = name };
        go.transform.SetParent((parent ?? root).transform, false);
        return go.AddComponent<T>();
    }

    public Battle()
    {
        Content.BootGame();
        var camera = new GameObject { name = "Main Camera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        root = StandIn.Build("Battle");
        // The player's pointer picks up the coins it passes over.
        var collector = Add<CoinCollector>("CoinCollector");
        StandIn.Set(collector, "mainCamera", camera);
        StandIn.Set(collector, "rigid", collector.gameObject.AddComponent<Rigidbody2D>());
        collector.gameObject.AddComponent<CircleCollider2D>();
        var singletons = new List<Component>
        {
            (loader = Add<GameLoader>("GameLoader")), (stage = Add<StageManager>("StageManager")),
            (gameState = Add<GameStateHandler>("GameState")), (playerBase = Add<Base>("Base")),
            (gold = Add<GoldManager>("GoldManager")), (player = Add<PlayerAnim>("Player")),
            (spellHUD = Add<SpellHUDManager>("SpellHUD")), (stageBGM = Add<StageBGM>("StageBGM")),
            (cinematic = Add<CinematicManager>("Cinematic")), (fastForward = Add<FastForwardButton>("FastForward")),
            (progressBar = Add<StageProgressBar>("ProgressBar")), (enemyPool = Add<EnemyPool>("EnemyPool")),
            Add<TutorialManager>("Tutorial"), Add<EnemyAudio>("EnemyAudio"), (worldCanvas = Add<WorldCanvas>("WorldCanvas")),
            (particles = Add<ParticlesManager>("Particles")), Add<Cursor>("Cursor"), Add<SpellManager>("SpellManager"),
            Add<StatusEffectColor>("StatusEffectColor"), Add<WorldPool>("WorldPool"), Add<CameraShaker>("CameraShaker"),
        };
        wire.Share(singletons.ToArray());

        StandIn.Set(playerBase, "_border", -5.5f);
        StandIn.Set(progressBar, "barPrefab", Prefabs.ProgressBarNode());
        StandIn.Set(spellHUD, "hudPrefab", Prefabs.SpellHUD());
        enemies = Prefabs.Enemies();
        var (stagePool, bossStagePool) = Prefabs.StagePools(root, enemies);
        StandIn.Set(stage, "stagePool", stagePool);
        StandIn.Set(stage, "bossStagePool", bossStagePool);
        StandIn.Set(enemyPool, "prefab", enemies.Values.Select(e => e.GetComponent<EnemyContent>()).ToArray());
        foreach (var text in new[] { "goldText", "crateText", "damageText" }) StandIn.Set(worldCanvas, text, Prefabs.Text());
        StandIn.Set(worldCanvas, "enemyHPBar", Prefabs.HealthBar());
        foreach (var pool in new[] { "sparkPool", "bloodPool", "freezePool" })
            StandIn.Set(particles, pool, Pool(pool, particles.gameObject, Prefabs.Particle(pool == "freezePool")));
        var pickups = (GameObject[])StandIn.Get(gold, "pickupPrefab");
        var pickupPools = (ObjectPool[])StandIn.Get(gold, "pickupPool");
        foreach (var resource in new[] { Resource.GOLD, Resource.CRATE })
            pickupPools[(int)resource] = Pool(resource + "Pool", gold.gameObject, pickups[(int)resource] = Prefabs.Coin(resource));
        foreach (var weapon in (List<WeaponContent>)StandIn.Get(GameDirectory.weapon, "node")) weapon.shooterPrefab = Prefabs.WeaponShooter(weapon);
        foreach (var hero in (List<HeroContent>)StandIn.Get(GameDirectory.hero, "node")) hero.prefab = Prefabs.Hero(hero);
        foreach (var spell in (SpellContent[])StandIn.Get(GameDirectory.spell, "node")) spell.prefab = Prefabs.Spell(spell);

        foreach (var c in singletons) wire.Fill(c);
        StandIn.Set(player, "shooterPrefab", null);   // the weapon's shooter comes from GameLoader
        // The screens and hints the scene holds hidden until the game shows them, and the scenes it changes to.
        ((Canvas)StandIn.Get(cinematic, "canvas")).enabled = false;
        var tutorial = wire.Shared<TutorialManager>();
        foreach (var hint in new[] { "shootHint", "spellHint" }) ((GameObject)StandIn.Get(tutorial, hint)).SetActive(false);
        Wire.NameScenes(wire.Shared<SceneTransition>());
        var pause = (PauseScript)StandIn.Get(gameState, "pauseScript");
        pause.enabled = false;   // enabled only while paused
        var victory = StandIn.Get(gameState, "victory");
        var bonusText = (GameObject[])StandIn.Get(StandIn.Get(victory, "bonus"), "bonusText");
        for (int i = 0; i < bonusText.Length; i++) bonusText[i] = Add<TMPro.TextMeshProUGUI>("Bonus" + i, bonusText[i].transform.parent.gameObject).gameObject;
        // The countdown's end resumes the game, as its button events do in the scene.
        var countdown = StandIn.Get(gameState, "countdown");
        var onEnd = (UnityEngine.Events.UnityEvent)StandIn.Get(StandIn.Get(countdown, "countdown"), "onCountdownEnd");
        onEnd.AddListener(((CanvasEvents)StandIn.Get(countdown, "canvasEvent")).Disable);
        onEnd.AddListener(gameState.OnGame);
        onEnd.AddListener(() => pause.enabled = false);
    }

    ObjectPool Pool(string name, GameObject parent, GameObject prefab)
    {
        var pool = Add<ObjectPool>(name, parent);
        pool.SetPrefab(prefab);
        return pool;
    }

    // No waves before the day's stage is loaded (while the first day's cinematic plays).
    public int WavesSpawned => StandIn.Get(stage, "stage") is Stage day ? (int)StandIn.Get(day, "currentWave") : 0;

    // The player's part: the pointer held over the field, taps through the cinematic, until the day ends.
    public string PlayDay(float limit, float frame = 1f / 30f)
    {
        var tap = (Canvas)StandIn.Get(cinematic, "canvas");
        for (float t = 0; t < limit; t += frame)
        {
            if (tap.enabled) cinematic.OnClick();
            StandIn.PointerAtWorld(new Vector3(3f, 0f, 0f), true);
            StandIn.Step(frame);
            if (GameStateHandler.IsState(GameStateHandler.State.Victory)) return "Victory";
            if (GameStateHandler.IsState(GameStateHandler.State.Defeat)) return "Defeat";
        }
        return "Time limit";
    }

    // The scene is loaded: every object wakes, and the game loader starts the day on the next frame.
    public Battle Start()
    {
        root.SetActive(true);
        return this;
    }
}
