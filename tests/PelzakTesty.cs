/*
 * Plays the crawler game through the Rozgrywka helpers with axis, press, wait and button commands.
 * Results are read as object positions, counts from Ile, and sounds counted in World.Heard. Moves
 * hold an axis for a time worked out from the distance at 2 units a second, and turns use about
 * one frame of input. Waits for slow events loop in small steps under a cap, so a missing event
 * fails an assert instead of hanging the test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Testy
{
    /// <summary>Program 2, the crawler game, played with the axes, Jump and Cancel.</summary>
    public class PelzakTesty : Rozgrywka
    {
        static Vector3 Pozycja(string nazwa) => Obiekt(nazwa).transform.position;
        /// <summary>
        /// Every matching entry is counted, so a clip played twice counts 2.
        /// </summary>
        static int Slyszano(string dzwiek) => World.Heard.Count(d => d == dzwiek);

        // Holds one axis until the crawler has gone the distance at its speed of 2 a second.
        void Idz(string os, float odleglosc)
        {
            // Distances under 0.05 are skipped. For other distances the sign picks the axis
            // direction and the time is distance/2; for example, -3 holds -1 for 1.5 s.
            if (Math.Abs(odleglosc) < 0.05f) return;
            Rob("axis " + os + " " + Math.Sign(odleglosc), "wait " + Math.Abs(odleglosc) / 2, "axis " + os + " 0");
        }

        // Turns the crawler in one frame.
        void Patrz(int kierunek) => Rob("axis Horizontal " + kierunek, "wait 0.03", "axis Horizontal 0");

        [Fact]
        public void MenuFlaresFlyOutAndVanishAtTheWalls()
        {
            Uruchom("Menu");
            Rob("wait 0.55");
            var flary = World.Objects.Where(go => go.name == "flara(Clone)").ToList();
            // After 0.55 s there are exactly two flares, and the title is green.
            Assert.Equal(2, flary.Count);
            Assert.Equal(Color.green, Obiekt("tytul").GetComponent<Text>().color);
            Rob("wait 0.2");
            // A negative product of the two x values puts the flares on opposite sides of x = 0,
            // so they fly apart.
            Assert.True(flary[0].transform.position.x * flary[1].transform.position.x < 0);
            Rob("wait 1");
            // One second later both compare equal to null, so each has been destroyed.
            Assert.All(flary, f => Assert.True(f == null));
        }

        [Fact]
        public void ButtonsAndCancelSwitchScenes()
        {
            // For each of levels 1 to 6, the menu button must open the level and Cancel must
            // return to Menu.
            for (int i = 1; i <= 6; i++)
            {
                Uruchom("Menu");
                Rob("button GoToLevel_" + i);
                Assert.Equal("Level_" + i, Scena);
                Rob("press Cancel");
                Assert.Equal("Menu", Scena);
            }
            Rob("button ExxitGame");
            Assert.True(gra.Koniec);
        }

        [Fact]
        public void GrassIsClearedUnderGemsAndEatenByTheCrawlerThatCollectsAGem()
        {
            Uruchom("Level_1");
            Assert.Equal(3, Ile("kamienCzyszcczacy"));
            // A single short wait is enough for all three cleaning stones to be gone.
            Rob("wait 0.1");
            // Gems and cleaning stones have cleared the grass under them; the stones are gone.
            Assert.Equal(0, Ile("kamienCzyszcczacy"));
            Assert.DoesNotContain(World.Objects.Where(go => go.tag == "klejnot"), k => World.Objects.Any(t => t.tag == "trawa"
                && Math.Abs(t.transform.position.x - k.transform.position.x) < 0.3f && Math.Abs(t.transform.position.y - k.transform.position.y) < 0.3f));
            int trawa = Ile("trawa");
            Idz("Vertical", 1);
            // Moving one unit up must remove some grass and play pelzanieDzwiek at least once.
            Assert.True(Ile("trawa") < trawa);
            Assert.True(Slyszano("pelzanieDzwiek") > 0);

            Vector3 p = Pozycja("pelzak");
            // Picks the gem nearest in x and walks to it, vertically first. Nineteen gems left and
            // exactly one klejnot_sound mean exactly one gem was taken.
            Vector3 k = World.Objects.Where(go => go.tag == "klejnot").OrderBy(go => Math.Abs(go.transform.position.x - p.x)).First().transform.position;
            Idz("Vertical", k.y - p.y);
            Idz("Horizontal", k.x - p.x);
            Assert.Equal(19, Ile("klejnot"));
            Assert.Equal(1, Slyszano("klejnot_sound"));
        }

        [Fact]
        public void AllGemsCompleteTheLevel()
        {
            Uruchom("Level_1");
            // The alien is sent off, so that the walk is not cut short.
            Obiekt("alien").SetActive(false);
            // Up to 40 rounds, each walking to the nearest active gem by x + y distance,
            // horizontally first.
            for (int i = 0; i < 40 && Ile("klejnot") > 0; i++)
            {
                Vector3 p = Pozycja("pelzak");
                Vector3 k = World.Objects.Where(go => go.tag == "klejnot" && go.activeSelf)
                    .OrderBy(go => Math.Abs(go.transform.position.x - p.x) + Math.Abs(go.transform.position.y - p.y)).First().transform.position;
                Idz("Horizontal", k.x - p.x);
                Idz("Vertical", k.y - p.y);
            }
            Rob("wait 0.1");
            // After a last frame, the end button shows and the crawler is hidden.
            Assert.True(Widac("koniec_button"));
            Assert.False(Widac("pelzak"));
            Rob("button GoToLevel_2");
            Assert.Equal("Level_2", Scena);
        }

        [Fact]
        public void JumpShootsTheWayTheCrawlerFaces()
        {
            Uruchom("Level_1");
            // Faces right, then after a shot and 0.5 s the bullet must be more than 2 units right
            // of the crawler, with one "strzal" heard.
            Patrz(1);
            Rob("press Jump", "wait 0.5");
            Assert.True(Pozycja("KulaStrzal(Clone)").x > Pozycja("pelzak").x + 2);
            Assert.Equal(1, Slyszano("strzal"));
            // The first bullet is destroyed so that Obiekt finds only the second one.
            UnityEngine.Object.Destroy(Obiekt("KulaStrzal(Clone)"));
            Patrz(-1);
            Rob("press Jump", "wait 0.5");
            Assert.True(Pozycja("KulaStrzal(Clone)").x < Pozycja("pelzak").x - 2);
        }

        [Theory]
        [InlineData("Level_1")]
        [InlineData("Level_2")]
        [InlineData("Level_3")]
        public void ShotAlienGoesBackToItsStart(string poziom)
        {
            // For each level: shoot right and wait up to 6 s for obcy_bum. Then no pocisk may
            // remain, and the alien must be past x 9.5.
            Uruchom(poziom);
            Patrz(1);
            Rob("press Jump");
            for (int i = 0; i < 60 && Slyszano("obcy_bum") == 0; i++) Rob("wait 0.1");
            Assert.Equal(1, Slyszano("obcy_bum"));
            Assert.Equal(0, Ile("pocisk"));
            Assert.True(Pozycja("alien").x > 9.5f);
        }

        [Fact]
        public void ThirdTouchOfAnAlienEndsTheGame()
        {
            Uruchom("Level_1");
            // Live3's height is recorded first so its move down after the first lost_live can be
            // checked.
            float y = Pozycja("Live3").y;
            Rob("axis Horizontal 1");
            // Holds right for up to 10 s until the first lost_live; the crawler must then be past
            // x -9.5.
            for (int i = 0; i < 100 && Slyszano("lost_live") == 0; i++) Rob("wait 0.1");
            Assert.True(Pozycja("pelzak").x < -9.5f);
            Assert.True(Pozycja("Live3").y < y);
            Assert.False(Widac("GameOver_button"));
            // The axis stays held, so further touches follow. Within 20 s, exactly three lost_live
            // sounds must end the game and hide the crawler.
            for (int i = 0; i < 200 && !Widac("GameOver_button"); i++) Rob("wait 0.1");
            Assert.Equal(3, Slyszano("lost_live"));
            Assert.True(Widac("GameOver_button"));
            Assert.False(Widac("pelzak"));
        }

        [Fact]
        public void Level4AddsAliensOverTime()
        {
            Uruchom("Level_4");
            // Two aliens at the start, a third by 3.1 s, and three more by 10.1 s.
            Assert.Equal(2, Ile("alien"));
            Rob("wait 3.1");
            Assert.Equal(3, Ile("alien"));
            Rob("wait 7");
            Assert.Equal(6, Ile("alien"));
        }

        [Fact]
        public void AlienWandersBouncingThenChases()
        {
            Uruchom("Level_4");
            GameObject obcy = Obiekt("alien(Clone)");
            bool wPrawo = false, wLewo = false;
            // Over 65 steps of 0.1 s, the test records whether x ever rose and ever fell, showing
            // the bounce.
            for (int i = 0; i < 65; i++)
            {
                float x = obcy.transform.position.x;
                Rob("wait 0.1");
                wPrawo |= obcy.transform.position.x > x;
                wLewo |= obcy.transform.position.x < x;
            }
            Assert.True(wPrawo && wLewo);
            Rob("wait 1");
            // After 1 s more, the x + y distance to the crawler must shrink by more than 1 within
            // the next second.
            float odleglosc = Odleglosc(obcy, Obiekt("pelzak"));
            Rob("wait 1");
            Assert.True(Odleglosc(obcy, Obiekt("pelzak")) < odleglosc - 1);
        }

        static float Odleglosc(GameObject a, GameObject b) =>
            Math.Abs(a.transform.position.x - b.transform.position.x) + Math.Abs(a.transform.position.y - b.transform.position.y);

        [Fact]
        public void SpeedPickupMakesTheCrawlerFaster()
        {
            Uruchom("Level_5");
            Idz("Vertical", 1);
            // One unit at the base speed ends between 1.15 and 1.25.
            Assert.InRange(Pozycja("pelzak").y, 1.15f, 1.25f);
            Rob("axis Vertical -1");
            // Holds down until the speed pickup is gone, for at most 4 s.
            for (int i = 0; i < 40 && Obiekt("speed") != null; i++) Rob("wait 0.1");
            Rob("axis Vertical 0");
            float y = Pozycja("pelzak").y;
            Rob("axis Vertical 1", "wait 0.5", "axis Vertical 0");
            // Moving about 3 units in 0.5 s means a speed near 6, three times the base 2.
            Assert.InRange(Pozycja("pelzak").y - y, 2.9f, 3.1f);
        }

        [Fact]
        public void Level5AliensComeAfterThreeSecondsAndAShotDestroysOne()
        {
            Uruchom("Level_5");
            Rob("wait 2.9");
            Assert.Equal(1, Ile("alien"));
            Rob("wait 0.3");
            // One alien comes, beside the template off the field.
            int obcych = Ile("alien");
            Assert.Equal(2, obcych);
            Patrz(1);
            // Shoots every 0.5 s until obcy_bum is heard; the alien count must then drop by one.
            for (int i = 0; i < 60 && Slyszano("obcy_bum") == 0; i++) Rob("press Jump", "wait 0.5");
            Assert.Equal(obcych - 1, Ile("alien"));
        }

        [Fact]
        public void TwoBulletsThatMeetDestroyEachOther()
        {
            Uruchom("Level_5");
            Patrz(1);
            Rob("press Jump", "wait 0.5");
            Assert.Equal(1, Ile("pocisk"));
            // Three shots in all, yet one pocisk remains, because two of them met.
            Rob("press Jump", "press Jump", "wait 0.1");
            Assert.Equal(1, Ile("pocisk"));
        }

        [Fact]
        public void Level6AlienShrinksOnEachHitWithSoundsInTurn()
        {
            Uruchom("Level_6");
            // Seven seconds pass before shooting every 0.3 s until Dz_tr_2 is heard. The Dz_tr
            // clips must come in the order 1 then 2, and after those two hits the alien's x scale
            // must be 0.98, to three decimals, with one alien left.
            Rob("wait 7");
            Patrz(1);
            for (int i = 0; i < 60 && Slyszano("Dz_tr_2") == 0; i++) Rob("press Jump", "wait 0.3");
            Assert.Equal(new[] { "Dz_tr_1", "Dz_tr_2" }, World.Heard.Where(d => d.StartsWith("Dz_tr")));
            Assert.Equal(0.98f, Obiekt("alien").transform.localScale.x, 3);
            Assert.Equal(1, Ile("alien"));
        }
    }
}
