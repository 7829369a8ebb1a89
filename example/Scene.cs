// The scene Unity would load, built in code by the example host (not by the game): the scripts' public
// fields are wired as their names say. Sprites are blank placeholders named for what they show.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;

public static class Scene
{
    //The screen is 800 x 480 at 160 dpi; the camera shows 5 x 3 units around the origin
    public static ControlView f_Build()
    {
        // Set before anything converts between screen and world, since the camera maths divide by
        // width and height; 800 by 480 at an orthographic size of 1.5 gives a half width of 1.5 ×
        // 800 / 480 = 2.5 units.
        Screen.width = 800; Screen.height = 480; Screen.dpi = 160;
        // At z -10 the camera is in front of every object built here; a tap ray starts at z -9.7
        // and runs along +z, so where boxes overlap on screen the one with the lowest z is hit.
        GameObject camera = f_Object("Main Camera", null, 0, 0, -10);
        // Camera.main looks for this tag on an active object, and gives null without it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 1.5f;

        ControlView view = f_Object("ControlView", null, 0, 0, 0).AddComponent<ControlView>();
        view.m_objMenu = f_Object("Menu", null, 0, 0, 0);
        view.m_objGame = f_Object("Game", null, 0, 0, 0);
        // Inactive from the start, so nothing under Game gets Start or Update, is raycast or
        // collides until it is activated; only the Menu page is live at launch.
        view.m_objGame.SetActive(false);

        //Menu page
        Transform menu = view.m_objMenu.transform;
        db_language language = f_Object("logo", menu, 0, 0.75f, 0, "logo_en").AddComponent<db_language>();
        language.m_spRen_nameApp = language.GetComponent<SpriteRenderer>();
        // Every public Sprite field of db_language gets a sprite named logo_ plus its field name
        // after the first ten characters (the length of m_nameApp_): a field m_nameApp_en would
        // get logo_en, and a Sprite field with a shorter name makes Substring throw.
        foreach (FieldInfo f in typeof(db_language).GetFields())
            if (f.FieldType == typeof(Sprite)) f.SetValue(language, new Sprite("logo_" + f.Name.Substring("m_nameApp_".Length)));
        view.mc_dbLanguege = language;
        // Worked tap: this button's world point (0, -0.25) maps to pixel x (0 / 2.5 + 1) × 400 =
        // 400 and y (-0.25 / 1.5 + 1) × 240 = 200, and its 1.2-unit box spans pixels 304 to 496
        // across.
        f_Button("play", Enums.ButType.play, menu, 0, -0.25f, 1.2f);
        view.img_music_on = new Sprite("music_on");
        view.img_music_off = new Sprite("music_off");
        // The bottom row sits at y -0.9, pixel y (-0.9 / 1.5 + 1) × 240 = 96; one unit is 160
        // pixels, so these four buttons sit at pixel x 160, 320, 480 and 640.
        view.Img_sound = f_Button("music", Enums.ButType.music, menu, -1.5f, -0.9f, 0.5f).GetComponent<SpriteRenderer>();
        f_Button("rate", Enums.ButType.rate, menu, -0.5f, -0.9f, 0.5f);
        view._objRalvoroApp = f_Button("ralvoroApp", Enums.ButType.ralvoroApp, menu, 0.5f, -0.9f, 0.5f);
        view.But_Admob_obj = f_Button("admob", Enums.ButType.admob, menu, 1.5f, -0.9f, 0.5f);

        //Sound
        AudioCtrl audio = f_Object("Audio", null, 0, 0, 0).AddComponent<AudioCtrl>();
        audio.mc_controlView = view;
        // Music and buzz loop, so they count as playing until stopped; the one-shot sounds count
        // as playing for one second after Play.
        audio.audio_fon = f_Sound("music", audio, true);
        audio.audio_wasp = f_Sound("buzz", audio, true);
        audio.audio_butGoGame = f_Sound("start", audio, false);
        audio.audio_butClick = f_Sound("click", audio, false);
        audio.ml_soundsBallBax = new List<AudioSource> { f_Sound("pop_1", audio, false), f_Sound("pop_2", audio, false) };
        audio.ml_sounds_prize = new List<AudioSource> { f_Sound("prize_1", audio, false), f_Sound("prize_2", audio, false) };
        view.mc_audio = audio;

        //Prefabs, under an inactive holder
        Transform prefabs = f_Object("prefabs", null, 0, 0, 0).transform;
        // With the holder inactive, its children are skipped by physics, raycasts and updates;
        // Instantiate copies a prefab's own active flag, which is true, and puts the copy at the
        // root, so copies come out live.
        prefabs.gameObject.SetActive(false);
        List<GameObject> balls = new List<GameObject>();
        // Colors and names are parallel arrays read with the same index; the loop runs to
        // colors.Length, so names needs at least as many entries.
        Color[] colors = { new Color(1, 0, 0), new Color(1, 0.9f, 0), new Color(0, 0.8f, 0), new Color(0, 0.4f, 1), new Color(0.6f, 0, 0.8f) };
        string[] names = { "red", "yellow", "green", "blue", "purple" };
        for (int i = 0; i < colors.Length; i++)
        {
            GameObject ball = f_Object("ball_" + names[i], prefabs, 0, 0, 0, "ball_" + names[i]);
            ball.tag = "ball";
            // Balls have a plain collider and no Rigidbody: a tap ray can hit them, and they only
            // raise OnTriggerEnter against a trigger that has a Rigidbody, as the wasp has.
            ball.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.5f, 1);
            BallData data = ball.AddComponent<BallData>();
            data.m_color = colors[i];
            // Odd indices wiggle: yellow (1) and blue (3).
            data.m_isWiggle = i % 2 == 1;
            balls.Add(ball);
        }
        GameObject bubble = f_Object("bubble", prefabs, 0, 0, 0, "bubble");
        // Not kinematic, so once a copy is live each physics step adds 9.81 units per second
        // squared downward to whatever impulse it is given.
        bubble.AddComponent<Rigidbody>();
        bubble.AddComponent<DestoyMiniBall>();
        List<GameObject> birds = new List<GameObject>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject bird = f_Object("bird_" + i, prefabs, 0, 0, 0, "bird_" + i + "_1");
            bird.AddComponent<Rigidbody>();
            AnimaPtiza anima = bird.AddComponent<AnimaPtiza>();
            anima.m_spRen = bird.GetComponent<SpriteRenderer>();
            // Frames bird_1_1 to bird_1_3 for the first bird, the first matching the sprite the
            // object starts with.
            anima.ml_sprite = f_Frames("bird_" + i + "_", 3);
            birds.Add(bird);
        }
        GameObject bang = f_Object("bang", prefabs, 0, 0, 0, "bang_1");
        C_BaxAnimator bax = bang.AddComponent<C_BaxAnimator>();
        bax.m_spRen = bang.GetComponent<SpriteRenderer>();
        bax.ml_sprite = f_Frames("bang_", 4);

        //Game page
        GameObject game = view.m_objGame;
        MovingUP moving = game.AddComponent<MovingUP>();
        MiniBall miniBall = game.AddComponent<MiniBall>();
        ControlAnimator animator = game.AddComponent<ControlAnimator>();
        // At (-2.2, 1.2) under Game at the origin, this button is at pixel (48, 432), near the top
        // left.
        moving._butGoMenu = f_Button("goMenu", Enums.ButType.goMenu, game.transform, -2.2f, 1.2f, 0.4f);
        moving.ml_balls = balls;
        moving.ml_bgSprite = new List<Sprite> { new Sprite("bg_1"), new Sprite("bg_2"), new Sprite("bg_3") };
        // The backgrounds have no colliders, so taps never hit them; they sit at z 5 and 5.1,
        // behind every other object here.
        moving.color_den = f_Object("day", game.transform, 0, 0, 5, "bg_1").GetComponent<SpriteRenderer>();
        moving.color_noch = f_Object("night", game.transform, 0, 0, 5.1f, "bg_2").GetComponent<SpriteRenderer>();
        moving.mc_miniBall = miniBall;
        moving.mc_controlView = view;
        moving.mc_audioCtrl = audio;
        miniBall.ml_obj = new List<GameObject> { bubble };
        miniBall._BaxOR = bang;
        miniBall.mc_controlView = view;
        miniBall.mc_ContAnimator = animator;
        animator.mc_controlView = view;
        animator.ml_objPtiza = birds;
        C_Wasp wasp = f_Object("wasp_flight", game.transform, 0, 0, 0).AddComponent<C_Wasp>();
        wasp._objWasp = f_Object("wasp", wasp.transform, 0, 0, -2, "wasp_1");
        // A trigger with a kinematic Rigidbody: the physics step needs a trigger and a Rigidbody
        // in a pair before it sends OnTriggerEnter, and kinematic keeps gravity from moving it.
        wasp._objWasp.AddComponent<BoxCollider>().isTrigger = true;
        wasp._objWasp.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
        wasp._objWasp.AddComponent<Rigidbody>().isKinematic = true;
        wasp._objWasp.SetActive(false);
        wasp.m_spRen = wasp._objWasp.GetComponent<SpriteRenderer>();
        wasp.ml_sprite = f_Frames("wasp_", 2);
        wasp.mc_ControlView = view;
        view.mc_movingUP = moving;
        view.mc_wasp = wasp;

        //Ads, analytics and the service
        ManagerGoogle manager = f_Object("ManagerGoogle", null, 0, 0, 0).AddComponent<ManagerGoogle>();
        manager.mc_gab = f_Object("GAB", null, 0, 0, 0).AddComponent<GAB>();
        manager.mc_controlView = view;
        GameObject strip = f_Object("ads_bg", null, 0, 0, -1, "ads_bg");
        // Five units wide, the full width the camera shows (2 × 2.5).
        strip.transform.localScale = new Vector3(5, 1, 1);
        strip.AddComponent<AutoPadding>().m_position = AutoPadding.Position.down;
        f_Object("Banner", null, 0, 0, 0).AddComponent<Banner>().mc_AdsBgAutoSize = strip.AddComponent<C_Ads_Bg_AutoSize>();
        f_Object("Inter", null, 0, 0, 0).AddComponent<Inter>();
        return view;
    }

    /// <summary>
    /// The parent is set before the local position, so _x, _y and _z are relative to it; with a
    /// null _sprite no SpriteRenderer is added and GetComponent&lt;SpriteRenderer&gt;() on the
    /// object gives null.
    /// </summary>
    static GameObject f_Object(string _name, Transform _parent, float _x, float _y, float _z, string _sprite = null)
    {
        GameObject obj = new GameObject(_name);
        obj.transform.parent = _parent;
        obj.transform.localPosition = new Vector3(_x, _y, _z);
        if (_sprite != null) obj.AddComponent<SpriteRenderer>().sprite = new Sprite(_sprite);
        return obj;
    }

    static GameObject f_Button(string _name, Enums.ButType _type, Transform _parent, float _x, float _y, float _size)
    {
        // Buttons sit at local z -3, ahead of objects at z 0, with art named but_ plus the name;
        // the box is _size wide and 0.5 tall.
        GameObject button = f_Object(_name, _parent, _x, _y, -3, "but_" + _name);
        button.tag = "but";
        button.AddComponent<BoxCollider>().size = new Vector3(_size, 0.5f, 1);
        button.AddComponent<ButtonType>().m_butType = _type;
        return button;
    }

    static AudioSource f_Sound(string _name, AudioCtrl _audio, bool _loop)
    {
        // Each sound gets its own child object named for the clip, and that name is what the look
        // command lists while it plays.
        AudioSource source = f_Object(_name, _audio.transform, 0, 0, 0).AddComponent<AudioSource>();
        source.loop = _loop;
        return source;
    }

    static List<Sprite> f_Frames(string _name, int _count)
    {
        List<Sprite> frames = new List<Sprite>();
        // Numbered from 1, so f_Frames("wasp_", 2) gives wasp_1 and wasp_2.
        for (int i = 1; i <= _count; i++) frames.Add(new Sprite(_name + i));
        return frames;
    }
}
