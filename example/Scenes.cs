using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes as Unity would load them from its scene files: scene 0 is the menu,
/// scene 1 the game. Sprites are blank placeholders that have only a name.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        new GameObject("AudioManager").AddComponent<AudioManager>();

        GameObject background = Place("Background", 0, 0);
        BackgroundScript backgroundScript = background.AddComponent<BackgroundScript>();
        backgroundScript.image1 = Blank("image1");
        backgroundScript.image2 = Blank("image2");
        backgroundScript.image3 = Blank("image3");
        backgroundScript.sr = background.AddComponent<SpriteRenderer>();
        backgroundScript.sr.sprite = backgroundScript.image3;

        Button play = NewButton("Play", 0, 0);
        play.onClick.AddListener(play.gameObject.AddComponent<LoadSceneScript>().LoadGame);

        Button sound = NewButton("Sound", 0, -6);
        sound.image = sound.gameObject.AddComponent<Image>();
        AudioButtonController audioButton = sound.gameObject.AddComponent<AudioButtonController>();
        audioButton.onIcon = Blank("soundOn");
        audioButton.offIcon = Blank("soundOff");
        audioButton.soundButton = sound;
        sound.onClick.AddListener(audioButton.audioToggle);
    }

    public static void Game()
    {
        GameObject harambe = Place("Harambe", 0, 0);
        harambe.tag = "Harambe";
        harambe.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        harambe.AddComponent<Collider2D>().radius = 1.5f;
        PlayerController player = harambe.AddComponent<PlayerController>();
        player.speed = 0.05f;
        player.scoreText = Label("Score", 0, 15);

        Sprite plainHeart = Blank("heart");
        GameObject[] hearts = new GameObject[6];
        for (int i = 0; i < hearts.Length; i++)
        {
            hearts[i] = Place("Heart" + (i + 1), -27 + 2.5f * i, 15);
            hearts[i].AddComponent<SpriteRenderer>().sprite = plainHeart;
        }
        HeartController heartController = Place("HeartController", 0, 0).AddComponent<HeartController>();
        heartController.h1 = Blank("h1");
        heartController.h2 = Blank("h2");
        heartController.h3 = Blank("h3");
        heartController.h4 = Blank("h4");
        heartController.h5 = Blank("h5");
        heartController.h6 = Blank("h6");
        heartController.h7 = Blank("h7");
        heartController.originalHeart = plainHeart;
        player.heart1 = heartController.heart1 = hearts[0];
        player.heart2 = heartController.heart2 = hearts[1];
        player.heart3 = heartController.heart3 = hearts[2];
        player.heart4 = heartController.heart4 = hearts[3];
        player.heart5 = heartController.heart5 = hearts[4];
        player.heart6 = heartController.heart6 = hearts[5];

        // Three different edges
        Bullet("Bullet1", -29.5f, 0, 2, harambe);
        Bullet("Bullet2", 0, 17.5f, 4, harambe);
        Bullet("Bullet3", 29.5f, 0, 6, harambe);

        GameObject bonusHeart = Place("BonusHeart", 0, 0);
        bonusHeart.AddComponent<SpriteRenderer>().sprite = Blank("bonusHeart");
        bonusHeart.AddComponent<Collider2D>().radius = 1;
        bonusHeart.AddComponent<BonusHeartController>().heart = bonusHeart;

        Text hint = Label("Hint", 0, -8);
        hint.gameObject.AddComponent<HintScript>().hint = hint;

        GameObject dimmer = Place("Dimmer", 0, 0);
        dimmer.AddComponent<SpriteRenderer>().sprite = Blank("dimmer");
        Text gameText = Label("GameText", 0, 5);
        gameText.text = "PAUSED";
        Text highScore = Label("HighScore", 0, 2);

        Button pause = NewButton("Pause", 27, 15);
        Button resume = NewButton("Resume", 0, -3);
        UnpauseScript unpause = resume.gameObject.AddComponent<UnpauseScript>();
        unpause.pauseButton = pause;
        resume.onClick.AddListener(unpause.Unpause);
        Button home = NewButton("Home", -5, -3);
        home.onClick.AddListener(home.gameObject.AddComponent<LoadSceneScript>().LoadMenu);
        Button replay = NewButton("Replay", 5, -3);
        replay.onClick.AddListener(replay.gameObject.AddComponent<LoadSceneScript>().LoadGame);

        GameButtonsController gameButtons = Place("GameButtonsController", 0, 0).AddComponent<GameButtonsController>();
        gameButtons.homeButton = home;
        gameButtons.replayButton = replay;
        gameButtons.resumeButton = resume;
        gameButtons.gameText = gameText;
        gameButtons.highScoreText = highScore;
        gameButtons.dimmer = dimmer;
        gameButtons.dimValue = 0.5f;
        pause.onClick.AddListener(gameButtons.pauseGame);

        AdvertisementsScript ads = Place("Ads", 0, 0).AddComponent<AdvertisementsScript>();
        ads.m_AppId = "your-app-id";
        ads.m_ApiKey = "your-api-key";
        ads.m_PlacementId = "your-placement-id";
    }

    static void Bullet(string name, float x, float y, int delay, GameObject player)
    {
        GameObject bullet = Place(name, x, y);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collider2D>().radius = 0.5f;
        BulletController controller = bullet.AddComponent<BulletController>();
        controller.player = player;
        controller.delay = delay;
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    static Text Label(string name, float x, float y)
    {
        return Place(name, x, y).AddComponent<Text>();
    }

    static Button NewButton(string name, float x, float y)
    {
        return Place(name, x, y).AddComponent<Button>();
    }

    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }
}
