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
        StandIn.Set(stage, "stagePool", Pool(Prefabs.Stage(enemies[EnemyPool.ID.Dino])));
        StandIn.Set(stage, "bossStagePool", Pool(Prefabs.BossStage(enemies[EnemyPool.ID.Caveman])));
        StandIn.Set(enemyPool, "prefab", enemies.Values.Select(e => e.GetComponent<EnemyContent>()).ToArray());
        foreach (var text in new[] { "goldText", "crateText", "damageText" }) StandIn.Set(worldCanvas, text, Prefabs.Text());
        StandIn.Set(worldCanvas, "enemyHPBar", Prefabs.HealthBar());
        foreach (var pool in new[] { "sparkPool", "bloodPool", "freezePool" })
        {
            var objectPool = Add<ObjectPool>(pool, particles.gameObject);
            objectPool.SetPrefab(Prefabs.Particle(pool == "freezePool"));
            StandIn.Set(particles, pool, objectPool);
        }
        var pickups = (GameObject[])StandIn.Get(gold, "pickupPrefab");
        pickups[(int)Resource.GOLD] = Prefabs.Coin(Resource.GOLD);
        pickups[(int)Resource.CRATE] = Prefabs.Coin(Resource.CRATE);
        var shooter = Prefabs.WeaponShooter(Prefabs.Projectile<Projectile>());
        for (int i = 0; i < 5; i++) GameDirectory.weapon.Get(i).shooterPrefab = shooter;
        for (int i = 0; i < 4; i++) GameDirectory.hero.Get(i).prefab = Prefabs.Hero(typeof(AIController), typeof(Shooter), Prefabs.Projectile<Projectile>(), GameDirectory.hero.Get(i));
        for (int i = 0; i < 15; i++) GameDirectory.spell.Get(i).prefab = Prefabs.Spell<AoETrigger>();

        foreach (var c in singletons) wire.Fill(c);
        StandIn.Set(player, "shooterPrefab", null);   // the weapon's shooter comes from GameLoader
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

    StagePool Pool(GameObject stagePrefab)
    {
        var pool = Add<StagePool>("StagePool");
        StandIn.Set(pool, "defaultStage", stagePrefab);
        return pool;
    }

    // The days' mobs, or the boss of every fifth day, are of this kind.
    public void UseEnemy(EnemyPool.ID id)
    {
        var stagePrefab = (GameObject)StandIn.Get(StandIn.Get(stage, id >= EnemyPool.ID.Caveman ? "bossStagePool" : "stagePool"), "defaultStage");
        if (id >= EnemyPool.ID.Caveman) StandIn.Set(stagePrefab.GetComponent<BossStage>(), "enemy", enemies[id]);
        else ((EnemyGenerator.Enemy[])StandIn.Get(StandIn.Get(stagePrefab.GetComponent<StageGenerator>(), "enemyGen"), "enemy"))[0].prefab = enemies[id];
    }

    public int WavesSpawned => (int)StandIn.Get(StandIn.Get(stage, "stage"), "currentWave");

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
