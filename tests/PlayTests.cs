/*
 * Drives the game through the example scene as a player would, using taps at screen points, Back
 * presses and frames of the host's clock. It then checks the scene's objects, sprites, sounds,
 * analytics hits and device lines. Each test begins on Game's fresh start, with the menu showing
 * after one frame. The tests cover start-up, language logos, the delayed switch to the game,
 * balloon birth, rise, removal and popping, prize birds, the wasp, day and night, sound and ad
 * settings kept across starts, the interstitial's rate limit, the triple-Back quit, store links,
 * the button press animation and edge snapping.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

//What the player sees and does, through the example's scene, driven by taps, keys and frames
public class PlayTests : Game
{
    [Fact]
    public void Start_SetsAdsAnalyticsAndServiceGoing_AndShowsTheMenu()
    {
        Player.f_Frame();
        Assert.Single(f_Hits(), h => h["sc"] == "start");
        // Position 4 is the DownCenter value ManagerGoogle passes, with both offsets 0.
        Assert.Contains("[admob] banner ca-app-pub-0000000000000000/0000000000 inited at position 4, offset 0 0", f_Lines());
        Assert.Equal(1.08f, Object.FindObjectsOfType<C_Ads_Bg_AutoSize>()[0].transform.localScale.y, 3);
        string lines = f_Lines();
        // InRange from 0 checks both that the init line exists and that it precedes the loaded
        // line; the service check below works the same way.
        Assert.InRange(lines.IndexOf("[admob] interstitial ca-app-pub"), 0, lines.IndexOf("[admob] interstitial loaded"));
        Assert.InRange(lines.IndexOf("[service] registered game 0"), 0, lines.IndexOf("[service] started for game 0"));
        Assert.True(m_view.m_objMenu.activeInHierarchy);
        Assert.False(m_view.m_objGame.activeInHierarchy);
        Assert.Equal("logo_en", m_view.mc_dbLanguege.m_spRen_nameApp.sprite.name);
        Assert.Equal("music_on", m_view.Img_sound.sprite.name);
        Assert.True(m_view.mc_audio.audio_fon.isPlaying);
    }

    [Theory]
    [InlineData("ru-RU", "logo_ru")]
    [InlineData("de-DE", "logo_ger")]
    [InlineData("nl-NL", "logo_gol")]
    [InlineData("fr-FR", "logo_en")]
    public void Start_ShowsTheLogoOfTheDevicesLanguage(string _culture, string _logo)
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // The logo is picked at start, so the culture is set before the restart and restored in
        // finally so that later tests see the host's culture.
        CultureInfo.CurrentUICulture = new CultureInfo(_culture);
        try { f_Restart(); }
        finally { CultureInfo.CurrentUICulture = culture; }
        Assert.Equal(_logo, m_view.mc_dbLanguege.m_spRen_nameApp.sprite.name);
    }

    [Fact]
    public void Play_ShowsTheGameASecondLater_AndBalloonsAreBornAndRise()
    {
        f_Tap(Enums.ButType.play);
        Assert.True(m_view.mc_audio.audio_butGoGame.isPlaying);
        // The tap's sound plays at once, but the switch waits about a second: the menu still shows
        // at 0.9 s and is gone at 1.1 s, with one appview hit.
        Player.f_Wait(0.9f);
        Assert.True(m_view.m_objMenu.activeInHierarchy);
        Player.f_Wait(0.2f);
        Assert.False(m_view.m_objMenu.activeInHierarchy);
        Assert.True(m_view.m_objGame.activeInHierarchy);
        Assert.Single(f_Hits(), h => h["t"] == "appview");
        Assert.NotEqual(m_view.mc_movingUP.color_den.sprite, m_view.mc_movingUP.color_noch.sprite);

        Dictionary<BallData, (float time, Vector3 position)> born = new Dictionary<BallData, (float, Vector3)>();
        // Balls already present have no known birth time, so only ones first seen during the loop
        // are recorded, at the frame time they appear.
        BallData[] early = Object.FindObjectsOfType<BallData>();
        for (int i = 0; i < 300; i++)
        {
            Player.f_Frame();
            foreach (BallData ball in Object.FindObjectsOfType<BallData>().Where(b => !born.ContainsKey(b) && !early.Contains(b)))
                born[ball] = (Time.time, ball.transform.position);
        }
        float[] births = born.Values.Select(b => b.time).ToArray();
        // Births are seen only at frame times, so each gap between births is checked with 0.08 to
        // 0.8 s widened by one frame step.
        Assert.All(births.Skip(1).Zip(births, (b, a) => b - a), interval => Assert.InRange(interval, 0.08f - Player.m_step, 0.8f + Player.m_step));
        // New balls start at y about -1.54 and x within 2.235 of centre.
        Assert.All(born.Values, b => Assert.InRange(b.position.y, -1.55f, -1.53f));
        Assert.All(born.Values, b => Assert.InRange(b.position.x, -2.235f, 2.235f));
        // Only balls still alive after more than a second are checked: they rise at 0.33 to 0.85
        // units a second, and wiggling ones have moved sideways.
        foreach (KeyValuePair<BallData, (float time, Vector3 position)> b in born.Where(b => b.Key.gameObject.activeInHierarchy && Time.time - b.Value.time > 1))
        {
            Assert.InRange((b.Key.transform.position.y - b.Value.position.y) / (Time.time - b.Value.time), 0.33f, 0.85f);
            if (b.Key.m_isWiggle) Assert.NotEqual(b.Value.position.x, b.Key.transform.position.x);
        }
    }

    [Fact]
    public void Play_RemovesABalloonAboveSevenWithoutAPop()
    {
        f_Play();
        Player.f_Wait(1);
        BallData ball = Object.FindObjectsOfType<BallData>()[0];
        int bangs = Object.FindObjectsOfType<C_BaxAnimator>().Length;
        // Just above 7, one frame removes the ball; no new C_BaxAnimator means no pop animation
        // was made.
        ball.transform.localPosition = new Vector3(0, 7.01f, -2);
        Player.f_Frame();
        Assert.False(ball.gameObject.activeInHierarchy);
        Assert.Equal(bangs, Object.FindObjectsOfType<C_BaxAnimator>().Length);
    }

    [Fact]
    public void Play_NeverPicksTheBackgroundPickedJustBefore()
    {
        Sprite last = null;
        for (int i = 0; i < 20; i++)
        {
            // Ten games alternate with Back to the menu; each game's day background must differ
            // from the last game's night background and from its own night background.
            if (i % 2 == 0) f_Play(); else Player.f_Key(KeyCode.Escape);
            Assert.NotEqual(last, m_view.mc_movingUP.color_den.sprite);
            Assert.NotEqual(m_view.mc_movingUP.color_den.sprite, m_view.mc_movingUP.color_noch.sprite);
            last = m_view.mc_movingUP.color_noch.sprite;
        }
    }

    [Fact]
    public void Pop_ATappedBalloonBangsAndThrowsTenBubblesOfItsColour()
    {
        f_Play();
        Player.f_Wait(2);
        BallData[] balls = Object.FindObjectsOfType<BallData>();
        DestoyMiniBall[] before = Object.FindObjectsOfType<DestoyMiniBall>();
        // After 2 s some balls have risen into the band from -1.3 to 0.8, and one of them is
        // tapped at its own position.
        f_Tap(balls.First(b => b.transform.position.y > -1.3f && b.transform.position.y < 0.8f).transform.position);
        // Single checks that exactly one ball went inactive.
        BallData ball = balls.Single(b => !b.gameObject.activeInHierarchy);
        Assert.Contains(m_view.mc_audio.ml_soundsBallBax, s => s.isPlaying);
        C_BaxAnimator bang = Object.FindObjectsOfType<C_BaxAnimator>().Last();
        DestoyMiniBall[] bubbles = Object.FindObjectsOfType<DestoyMiniBall>().Except(before).ToArray();
        Assert.Equal(10, bubbles.Length);
        Vector3[] from = bubbles.Select(b => b.transform.position).ToArray();
        // Colours are compared as Color32, so only 8-bit differences count.
        Assert.All(bubbles, b => Assert.Equal((Color32)ball.m_color, (Color32)b.GetComponent<SpriteRenderer>().color));
        // Timeline from the tap: the bang shows bang_2 at 0.05 s and is gone by 0.35 s; the
        // bubbles are still alive and have moved at 1.15 s, and are all gone by 1.35 s.
        Player.f_Wait(0.05f);
        Assert.Equal("bang_2", bang.m_spRen.sprite.name);
        Player.f_Wait(0.3f);
        Assert.False(bang.gameObject.activeInHierarchy);
        Player.f_Wait(0.8f);
        Assert.True(bubbles[0].gameObject.activeInHierarchy);
        Assert.All(bubbles.Zip(from), b => Assert.NotEqual(b.Second, b.First.transform.position));
        Player.f_Wait(0.2f);
        Assert.All(bubbles, b => Assert.False(b.gameObject.activeInHierarchy));
    }

    [Fact]
    public void Pop_ThrowsAnAnimatedPrizeBird13TimesIn100()
    {
        f_Play();
        ControlAnimator animator = m_view.m_objGame.GetComponent<ControlAnimator>();
        // Out of 2000 calls, 13 in 100 would give 260 birds; 200 to 320 allows for chance.
        for (int i = 0; i < 2000; i++) animator.f_CreatePriza(Vector3.zero);
        AnimaPtiza[] birds = Object.FindObjectsOfType<AnimaPtiza>();
        Assert.InRange(birds.Length, 200, 320);
        Assert.Contains(m_view.mc_audio.ml_sounds_prize, s => s.isPlaying);
        Player.f_Wait(0.25f);
        Assert.Equal("bird_1_2", Object.FindObjectsOfType<AnimaPtiza>().First(b => b.gameObject.name.StartsWith("bird_1")).m_spRen.sprite.name);
        // Birds are alive at 3.35 s and gone by 3.45 s.
        Player.f_Wait(3.1f);
        Assert.All(birds, b => Assert.True(b.gameObject.activeInHierarchy));
        Player.f_Wait(0.1f);
        Assert.All(birds, b => Assert.False(b.gameObject.activeInHierarchy));
    }

    [Fact]
    public void Wasp_CrossesLeftToRightBuzzing_AndPopsTheBalloonsItTouches()
    {
        f_Play();
        GameObject wasp = m_view.mc_wasp._objWasp;
        // The wasp appears within 9 s at x -2.5, buzzing.
        Assert.True(f_WaitUntil(() => wasp.activeInHierarchy, 9));
        Assert.Equal(-2.5f, wasp.transform.position.x, 2);
        Assert.True(m_view.mc_audio.audio_wasp.isPlaying);
        // The right edge starts at -3, below any position the wasp takes, and keeps the largest x
        // seen until the wasp leaves.
        float right = -3;
        Assert.True(f_WaitUntil(() => { right = System.Math.Max(right, wasp.transform.position.x); return !wasp.activeInHierarchy; }, 4));
        Assert.Equal(2.5f, right, 2);
        Assert.False(m_view.mc_audio.audio_wasp.isPlaying);
        int popped = m_view.mc_movingUP.m_countBallBaxx;
        // No taps are made here, so a rise in the pop count within 60 s is put down to the wasp.
        Assert.True(f_WaitUntil(() => m_view.mc_movingUP.m_countBallBaxx > popped, 60));
        Assert.NotEmpty(Object.FindObjectsOfType<C_BaxAnimator>());
    }

    [Fact]
    public void DayAndNight_TurnEvery13SecondsOver2()
    {
        f_Play();
        SpriteRenderer day = m_view.mc_movingUP.color_den, night = m_view.mc_movingUP.color_noch;
        // At 12.5 s, day is fully shown. At 14 s the fade is midway, and at 15.5 s night is fully
        // shown. Then at 29 s night is fading, and at 30.5 s day is back.
        Player.f_Wait(12.5f);
        Assert.Equal((1f, 0f), (day.color.a, night.color.a));
        Player.f_Wait(1.5f);
        Assert.InRange(day.color.a, 0.2f, 0.8f);
        Player.f_Wait(1.5f);
        Assert.InRange(day.color.a, -0.05f, 0.05f);
        Assert.InRange(night.color.a, 0.95f, 1.05f);
        Player.f_Wait(13.5f);
        Assert.InRange(night.color.a, 0.2f, 0.8f);
        Player.f_Wait(1.5f);
        Assert.InRange(day.color.a, 0.95f, 1.05f);
        Assert.InRange(night.color.a, -0.05f, 0.05f);
    }

    [Fact]
    public void Sound_SwitchesAllSoundAndIsKeptAcrossStarts()
    {
        // Switching off still plays the click, but stops the background music.
        f_Tap(Enums.ButType.music);
        Assert.True(m_view.mc_audio.audio_butClick.isPlaying);
        Assert.False(m_view.mc_audio.audio_fon.isPlaying);
        Assert.Equal("music_off", m_view.Img_sound.sprite.name);
        // The choice survives a restart, so even the play button stays silent.
        f_Restart();
        Assert.Equal("music_off", m_view.Img_sound.sprite.name);
        Assert.False(m_view.mc_audio.audio_fon.isPlaying);
        f_Tap(Enums.ButType.play);
        Assert.False(m_view.mc_audio.audio_butGoGame.isPlaying);
        Player.f_Wait(1.1f);
        // The music button is on the menu, so the game is left first.
        f_Tap(Enums.ButType.goMenu);
        f_Tap(Enums.ButType.music);
        Assert.Equal("music_on", m_view.Img_sound.sprite.name);
        Assert.True(m_view.mc_audio.audio_fon.isPlaying);
    }

    [Fact]
    public void Menu_BackOrTheMenuButtonStopsTheGame_AndShowsAnInterstitialAtMostOnceIn34Seconds()
    {
        f_Play();
        // Waiting for the wasp lets the Back press be checked for hiding and silencing it.
        Assert.True(f_WaitUntil(() => m_view.mc_wasp._objWasp.activeInHierarchy, 9));
        BallData ball = Object.FindObjectsOfType<BallData>()[0];
        Player.f_Key(KeyCode.Escape);
        Assert.True(m_view.m_objMenu.activeInHierarchy);
        Assert.False(m_view.m_objGame.activeInHierarchy);
        Assert.False(m_view.mc_wasp._objWasp.activeSelf);
        Assert.False(m_view.mc_audio.audio_wasp.isPlaying);
        Assert.Equal(1, f_Count("[admob] interstitial shown"));
        float y = ball.transform.position.y;
        // While the menu shows, balls stay still and the wasp stays hidden.
        Player.f_Wait(20);
        Assert.Equal(y, ball.transform.position.y);
        Assert.False(m_view.mc_wasp._objWasp.activeSelf);
        // The next return to the menu comes about 21 s after the first ad and shows none. The one
        // after, about 34 s after it, shows the second ad.
        f_Play();
        f_Tap(Enums.ButType.goMenu);
        Assert.True(m_view.m_objMenu.activeInHierarchy);
        Assert.Equal(1, f_Count("[admob] interstitial shown"));
        Player.f_Wait(12);
        f_Play();
        f_Tap(Enums.ButType.goMenu);
        Assert.Equal(2, f_Count("[admob] interstitial shown"));
    }

    [Fact]
    public void Quit_ThreeBacksOnTheMenuSendTheSessionEndAndQuit()
    {
        // Three presses in a row on the menu send the session end hit and quit.
        Player.f_Key(KeyCode.Escape);
        Player.f_Key(KeyCode.Escape);
        Assert.False(Player.f_IsQuit());
        Player.f_Key(KeyCode.Escape);
        Assert.Single(f_Hits(), h => h["sc"] == "end");
        Assert.True(Player.f_IsQuit());
    }

    [Fact]
    public void Quit_APressLaterThan089SecondsAfterTheFirstShowsTheToastAndStartsAgain()
    {
        // Presses at 0, 0.5 and 0.9 s: the third is late, so it shows the toast instead of
        // quitting.
        Player.f_Key(KeyCode.Escape);
        Player.f_Wait(0.5f);
        Player.f_Key(KeyCode.Escape);
        Player.f_Wait(0.4f);
        Player.f_Key(KeyCode.Escape);
        Assert.Contains("[android] toast: Tap 3 times to return on home screen", f_Lines());
        Assert.False(Player.f_IsQuit());
        // The late press does not count, so two more presses don't quit; a third one does.
        Player.f_Key(KeyCode.Escape);
        Player.f_Key(KeyCode.Escape);
        Assert.False(Player.f_IsQuit());
        Player.f_Key(KeyCode.Escape);
        Assert.True(Player.f_IsQuit());
    }

    [Fact]
    public void RateAndMoreApps_OpenTheStorePages()
    {
        f_Tap(Enums.ButType.rate);
        // Rate opens this package's store page; the other button opens ManagerGoogle's search
        // link.
        Assert.Contains("[android] open market://details?id=com.ralvoro.balloons", f_Lines());
        f_Tap(Enums.ButType.ralvoroApp);
        Assert.Contains("[android] open market://search?q=pub:Ralvoro", f_Lines());
    }

    [Fact]
    public void RemoveAds_UnpaidChangesNothing_PaidHidesTheAdsForGood()
    {
        // The billing answer is a message delivered on a frame, so a frame follows each tap.
        Player.f_Frame();
        f_Tap(Enums.ButType.admob);
        Player.f_Frame();
        Assert.Contains("[store] buy admob: unpaid", f_Lines());
        Assert.True(m_view.But_Admob_obj.activeSelf);
        Assert.DoesNotContain("[admob] banner hidden", f_Lines());
        // An unpaid try leaves the button, the banner and the settings as they were.
        Assert.False(PlayerPrefs.HasKey("admob"));
        com.ralvoro.billing.Billing.m_paid = true;
        f_Tap(Enums.ButType.admob);
        Player.f_Frame();
        Assert.Contains("[admob] banner hidden", f_Lines());
        Assert.False(m_view.But_Admob_obj.activeSelf);
        // After a paid purchase a restart never sets up the banner, because Start reads the stored
        // "admob" setting.
        f_Restart();
        Assert.DoesNotContain("[admob] banner", f_Lines());
        Assert.False(m_view.But_Admob_obj.activeSelf);
    }

    [Fact]
    public void ButtonPress_ShrinksTo092AndSpringsBackTo1()
    {
        Transform button = Object.FindObjectsOfType<ButtonType>().First(b => b.m_butType == Enums.ButType.rate).transform;
        f_Tap(button.position);
        float least = 1;
        // Over 30 frames the smallest scale is 0.9 to 0.92, and the button ends back at about 1.
        for (int i = 0; i < 30; i++, Player.f_Frame()) least = System.Math.Min(least, button.localScale.x);
        Assert.InRange(least, 0.9f, 0.92f);
        Assert.InRange(button.localScale.x, 0.999f, 1.011f);
    }

    [Fact]
    public void EdgeSnapping_MovesToTheEdgeAtStartAndWhenAsked()
    {
        // The padding sits at y -1.5 from start. Moved to 0, it stays there until
        // m_autoMovePosition is set; then the next frame snaps it back.
        AutoPadding padding = Object.FindObjectsOfType<AutoPadding>()[0];
        Assert.Equal(-1.5f, padding.transform.position.y, 3);
        padding.transform.position = Vector3.zero;
        Player.f_Frame();
        Assert.Equal(0, padding.transform.position.y);
        padding.m_autoMovePosition = true;
        Player.f_Frame();
        Assert.Equal(-1.5f, padding.transform.position.y, 3);
    }
}
