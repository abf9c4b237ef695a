using UnityEngine;
using UnityEngine.UI;

// the game's scenes, built in code as unity would load them from the scene files
public static class Scenes
{
    // registers each scene's builder under its build index
    public static void Register()
    {
        // The keys are the indices the tests expect each step to load: the start button gives 1,
        // how to play 2, losing the last life 4 and the shard 5. Index 3 gets no builder.
        Engine.builders[0] = Title;
        Engine.builders[1] = Level;
        Engine.builders[2] = HowToPlay;
        Engine.builders[4] = GameOver;
        // the win scene holds only a back button
        Engine.builders[5] = BackButton;
    }

    static void Title()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        // At the fixed step of 1/60 s, a 30 second clip keeps isPlaying true for 1800 frames after
        // Play.
        music.AddComponent<TilePageScript>().titleSound = Clip("title", 30f);
        new GameObject("StartButton").AddComponent<StartButtonScript>();
        new GameObject("HowToPlayButton").AddComponent<HowToPlayButtonScript>();
    }

    static void HowToPlay()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<HowToPlayMusicScript>().titleSound = Clip("howToPlay", 30f);
        BackButton();
    }

    static void GameOver()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<GameOverMusic>().titleSound = Clip("gameOver", 30f);
        BackButton();
    }

    static void BackButton()
    {
        GameObject button = new GameObject("BackButton");
        button.AddComponent<AudioSource>();
        // The clip lasts 0.5 s, which is 30 frames at the fixed step.
        button.AddComponent<BackButtonScript>().buttonSound = Clip("button", 0.5f);
    }

    static void Level()
    {
        // the ground, with a gap at x 40 to 46 to fall through
        Box("Ground", 7.5f, -0.5f, 65f, 1f);
        // The first box is centred at 7.5 with width 65, so it spans -25 to 40. The second is
        // centred at 103 with width 114, so it spans 46 to 160. Both tops sit at y 0.
        Box("Ground", 103f, -0.5f, 114f, 1f);

        GameObject player = new GameObject("Player");
        // With height 3, a centre at y 1.5 puts the player's bottom exactly on the ground top at
        // 0.
        player.transform.position = new Vector3(0f, 1.5f, 0f);
        // CharacterController extents become 0.5, 1.5 and 0.5, which the trigger overlap tests
        // use.
        player.AddComponent<CharacterController>().height = 3f;
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        playerScript.jumpSound = Clip("jump", 0.3f);
        playerScript.shootSound = Clip("shoot", 0.2f);
        playerScript.powerUpSound = Clip("powerUp", 1f);
        playerScript.extraLife = Clip("extraLife", 1f);
        playerScript.collectSound = Clip("collect", 0.5f);

        GameObject camera = new GameObject("Main Camera");
        // The camera starts level with the player and 10 units back along z.
        camera.transform.position = new Vector3(0f, 1.5f, -10f);
        camera.AddComponent<AudioSource>();
        CameraScript cameraScript = camera.AddComponent<CameraScript>();
        cameraScript.player = player.transform;
        cameraScript.titleSound = Clip("level", 60f);

        GameObject lives = new GameObject("Lives");
        lives.AddComponent<Animator>();
        lives.AddComponent<LivesScript>();
        // The lives count lives in the Lives object's Animator float named Lives, which the host's
        // report and the tests read by object name.
        playerScript.Lives = lives.transform;
        playerScript.StarNumber = new GameObject("StarNumber").AddComponent<Text>();
        // The star count is kept as text, starting from "0", and is found through the object name
        // StarNumber.
        playerScript.StarNumber.text = "0";

        // one-way platforms: the player standing on each is above its script's threshold
        Box("Platform", 10f, 2.5f, 6f, 1f).AddComponent<PlatformScript>().Player = player.transform;
        // Platform's top is 2.5 + 0.5 = 3, so a player standing on it has its centre at 4.5.
        // SmallPlatform's top is 2.5 + 0.25 = 2.75, giving 4.25. These are the heights the
        // platform test expects.
        Box("SmallPlatform", 22f, 2.5f, 4f, 0.5f).AddComponent<SmallPlatformScript>().Player = player.transform;

        // The stars, spikes and power-up are triggers. The player starting at x 0 overlaps none of
        // them, because the star at x 5 needs a gap under 0.5 + 0.5 = 1.
        Box("Star", 5f, 1.5f, 1f, 1f, true).AddComponent<StarScript>().Player = player.transform;
        Box("Star", 30f, 1.5f, 1f, 1f, true).AddComponent<StarScript>().Player = player.transform;
        // The spikes are 2 wide, so the player touches them when its centre is within 1 + 0.5 =
        // 1.5 of x 36.
        Box("Spikes", 36f, 0.5f, 2f, 1f, true).AddComponent<SpikesScript>().Player = player.transform;
        Box("PowerUp", 50f, 1.5f, 1f, 1f, true).AddComponent<PowerUpScript>().Player = player.transform;

        // the golfie walks between BlockCollide and a changeDirCollide; its child trigger does the touching
        Box("BlockCollide", 58f, 1f, 1f, 2f, true);
        // Only this marker gets the changeDirCollide tag, and BlockCollide stays Untagged. The two
        // stand at 58 and 72, around the golfie's start at 65.
        Box("ChangeDirCollide", 72f, 1f, 1f, 2f, true).tag = "changeDirCollide";
        // The initializer sets the tag after the constructor has already added the object to the
        // scene.
        GameObject golfie = new GameObject("Golfie") { tag = "Golfie" };
        golfie.transform.position = new Vector3(65f, 1f, 0f);
        // The default height 2 centred at y 1 rests the golfie's bottom on the ground top at 0.
        golfie.AddComponent<CharacterController>();
        golfie.AddComponent<AudioSource>();
        golfie.AddComponent<GolfiesScript>().deathSound = Clip("death", 1f);
        // The trigger is built at the golfie's own position, so after parenting its offset is zero
        // and it moves with the golfie. At 1.2 by 2.2 it is a little larger than the controller's
        // 1 by 2.
        GameObject golfieCollide = Box("GolfieCollide", 65f, 1f, 1.2f, 2.2f, true);
        // The parent setter keeps the child's world position and stores it as an offset from the
        // new parent.
        golfieCollide.transform.parent = golfie.transform;
        GolfieCollideScript golfieCollideScript = golfieCollide.AddComponent<GolfieCollideScript>();
        golfieCollideScript.Player = player.transform;
        golfieCollideScript.Golfie = golfie.transform;

        // the windmill blows over the ground at x 87 to 98.75
        GameObject windmill = new GameObject("Windmill");
        windmill.transform.position = new Vector3(93f, 6f, 0f);
        windmill.AddComponent<AudioSource>();
        windmillScipt windmillScript = windmill.AddComponent<windmillScipt>();
        // The tests read the windmill's blowing bool from this same Animator.
        windmillScript.anim = windmill.AddComponent<Animator>();
        windmillScript.blowSound = Clip("blow", 2f);
        windmillScript.Player = player.transform;
        // The windmill transform is shared with both PlayerScript and windmillScipt.
        playerScript.windmill = windmill.transform;

        // The shard sits at x 150, on the right-hand ground that ends at 160.
        GameObject shard = Box("Shard", 150f, 1.5f, 1f, 2f, true);
        shard.AddComponent<AudioSource>();
        shard.AddComponent<shardScript>().winSound = Clip("win", 3f);

        // the projectile prefab is a template outside the scene, its local up along +x
        GameObject projectile = Box("Projectile", 0f, 0f, 0.5f, 0.5f, true);
        // Outside the scene list, the template's script gets no Start or Update and its collider
        // takes no part in contacts. Instantiate makes a new GameObject, which does join the
        // scene.
        Engine.scene.Remove(projectile);
        projectile.tag = "Projectile";
        // Euler(0, 0, -90) is (0, 0, -0.707, 0.707). Turning (0, 1, 0) by it gives (1, 0, 0), so
        // Translate along local y moves along world +x.
        projectile.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        projectile.AddComponent<ProjectileScript>();
        playerScript.projectilePrefab = projectile.transform;
    }

    /// <summary>
    /// Box puts a collider centred on the object with depth 1. The overlap checks use half of each
    /// size.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height, bool isTrigger = false)
    {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0f);
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = new Vector3(width, height, 1f);
        collider.isTrigger = isTrigger;
        return box;
    }

    // a blank placeholder clip
    static AudioClip Clip(string name, float seconds)
    {
        // The length comes back as samples divided by frequency. For example, 0.5 s gives 22050
        // samples and a length of 0.5.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }
}
