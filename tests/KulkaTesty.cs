/*
 * Plays the reflex game scene by scene with command strings passed to Rob. Results are read from
 * shown texts through Tekst and Wynik, and from saved values through PlayerPrefs and the "prefs"
 * command. Several tests depend on state that outlives one Uruchom call: PlayerPrefs saved in one
 * run are read in the next, and the static KalkulacjaWyniku.wynik_calkowity is preset before a
 * level to show whether that level replaces or adds to it. KlikajDoKonca alternates clicks and
 * waits until an end button shows, with a cap on rounds.
 */
using System;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>Program 1, the reflex game, played from its scenes with typed commands.</summary>
    public class KulkaTesty : Rozgrywka
    {
        // Clicks the ball named or tagged NAZWA whenever one is shown, until the level ends.
        void KlikajDoKonca(string nazwa, string koniec = "koniecButton")
        {
            // Each round clicks when the named object exists or any object counts as "kulka", and
            // waits 0.1 otherwise; a wait of 0.1 always follows. The 400-round cap stops a level
            // that never ends from looping forever, and the assert after the loop then fails.
            for (int i = 0; i < 400 && !Widac(koniec); i++)
                Rob(Obiekt(nazwa) != null || Ile("kulka") > 0 ? "click " + nazwa : "wait 0.1", "wait 0.1");
            Assert.True(Widac(koniec));
        }

        /// <summary>
        /// int.Parse throws on a blank or non-numeric text, so an empty display fails the test
        /// instead of reading as 0.
        /// </summary>
        static int Wynik(string nazwa) => int.Parse(Tekst(nazwa));

        [Fact]
        public void TriesAndSoundAreSavedAndComeBack()
        {
            Uruchom("MenuKulka");
            Rob("button UstawieniaMenu", "button plus10", "button plus10", "button dzwiek_OnOff");
            // Two plus10 presses must show 30, and the sound switch must swap the on image for the
            // off image.
            Assert.Equal("30", Tekst("liczbaProb_disp"));
            Assert.False(Widac("dzwiek_button_on"));
            Assert.True(Widac("dzwiek_button_off"));
            Rob("button GoToMenu_frmUstawienia");
            Assert.Equal("MenuKulka", Scena);

            // A second run opens the settings again, and the 30 and the sound-off state must still
            // be there, carried by what was saved when leaving through GoToMenu_frmUstawienia.
            Uruchom("MenuKulka");
            Rob("button UstawieniaMenu", "wait 0.1");
            Assert.Equal("30", Tekst("liczbaProb_disp"));
            Assert.True(Widac("dzwiek_button_off"));
        }

        [Fact]
        public void TriesNeverFallUnderTen()
        {
            Uruchom("ustawienia");
            // One plus10 followed by three minus10 presses would go below the starting value, yet
            // the display must hold at 10, its floor.
            Rob("button plus10", "button minus10", "button minus10", "button minus10", "wait 0.1");
            Assert.Equal("10", Tekst("liczbaProb_disp"));
        }

        [Fact]
        public void PracticeRoundEndsAtTheLimitAndStatsShowIt()
        {
            Uruchom("MenuKulka");
            // Three hits, then seven clicks at the empty point -9 -4.5, each a miss: 3 + 7 = 10
            // clicks reach the limit of 10 tries, and the round ends with the ball hidden.
            Rob("button Cwiczenia_GraKulka", "click kulka", "click kulka", "click kulka");
            for (int i = 0; i < 7; i++) Rob("click -9 -4.5");
            Rob("wait 0.1");
            Assert.True(Widac("koniecButton"));
            Assert.False(Widac("kulka"));
            Rob("button koniecGryButton");
            Assert.Equal("Stats", Scena);
            Assert.Equal(3, Wynik("Wynik"));
            Assert.Equal(7, Wynik("NieTrafione"));
            Assert.Equal(10, Wynik("LiczbaProb"));
            // The date text holds a line break, in the same form as the "01 01, 2030 \n 10:00:00"
            // value saved further down.
            Assert.Contains("\n", Tekst("DataGry"));
            Rob("button GoToMenu_");
            Assert.Equal("MenuKulka", Scena);
        }

        [Fact]
        public void SavedLimitOfThirtyWinsInAFreshRound()
        {
            Uruchom("ustawienia");
            // This run only saves the limit of 30; the round is played in a fresh run.
            Rob("button plus10", "button plus10", "button GoToMenu_frmUstawienia");

            Uruchom("MenuKulka");
            Rob("button Cwiczenia_GraKulka");
            for (int i = 0; i < 10; i++) Rob("click kulka");
            // After 10 hits the round must still be going, which shows the saved 30 replaced the
            // default; the next 20 hits reach it.
            Assert.False(Widac("koniecButton"));
            for (int i = 0; i < 20; i++) Rob("click kulka");
            Rob("wait 0.1");
            Assert.True(Widac("koniecButton"));
            Rob("button koniecGryButton");
            Assert.Equal(30, Wynik("Wynik"));
        }

        [Fact]
        public void StatsShiftANewResultAndClearAll()
        {
            Uruchom("Cwiczenia_GraKulka");
            for (int i = 0; i < 10; i++) Rob("click kulka");
            Rob("button koniecGryButton");
            Assert.Equal(10, Wynik("Wynik"));

            // A later round's result, saved as koniecGryButton saves it.
            PlayerPrefs.SetString("DataGry_new", "01 01, 2030 \n 10:00:00");
            PlayerPrefs.SetInt("Wynik_new", 4);
            PlayerPrefs.Save();
            // Opening Stats moves the new result of 4 into Wynik and shifts the earlier 10 into
            // Wynik_1.
            Uruchom("Stats");
            Rob("wait 0.1");
            Assert.Equal(4, Wynik("Wynik"));
            Assert.Equal(10, Wynik("Wynik_1"));
            // Opening Stats a second time must not shift again: Wynik_2 stays 0, so a saved new
            // result is moved in only once.
            Uruchom("Stats");
            Rob("wait 0.1");
            Assert.Equal(4, Wynik("Wynik"));
            Assert.Equal(10, Wynik("Wynik_1"));
            Assert.Equal(0, Wynik("Wynik_2"));

            // ZerujWyniki clears the shown values at once, and the fresh Stats run afterwards
            // shows 0 and an empty date, so the saved values were cleared too.
            Rob("button ZerujWyniki");
            Assert.Equal(0, Wynik("Wynik"));
            Assert.Equal(0, Wynik("Wynik_1"));
            Uruchom("Stats");
            Rob("wait 0.1");
            Assert.Equal(0, Wynik("Wynik"));
            Assert.Equal("", Tekst("DataGry"));
        }

        [Fact]
        public void L1EndsAtTenHitsWithHitsPerSecondAsScore()
        {
            Uruchom("MenuKulka");
            // The preset 500 must not survive: once the level ends, the total equals the level's
            // own sum, so L1 replaces the total instead of adding to it.
            KalkulacjaWyniku.wynik_calkowity = 500;
            Rob("button GoTo_L1_Jedna_Static");
            KlikajDoKonca("kulka");
            Assert.Equal(10, Wynik("display_score"));
            // The score is taken in the frame of the tenth hit, before the hit is counted.
            float czas = float.Parse(Tekst("display_time"));
            // For 10 hits in czas seconds, the score lies between 9/czas*100 and 10/czas*100; for
            // example, czas 5 allows 180 to 200.
            Assert.InRange(Wynik("L1_total_score"), (int)(9 / czas * 100), (int)(10 / czas * 100));
            Assert.Equal(L1_Jedna_Static.L1_suma_punktow, KalkulacjaWyniku.wynik_calkowity);
            // A further second must leave the total unchanged, so the level sets it once, at its
            // end.
            Rob("wait 1");
            Assert.Equal(L1_Jedna_Static.L1_suma_punktow, KalkulacjaWyniku.wynik_calkowity);
            Rob("button GoTo_L2_Jedna_Ruch");
            Assert.Equal("L2_Jedna_Ruch", Scena);
        }

        [Fact]
        public void ClickOnNothingIsAMissAndCountsAClick()
        {
            Uruchom("L1_Jedna_Static");
            // The miss uses one of the 10 clicks (9 are left), scores 0, and still plays
            // strzal_dzwiek.
            Rob("wait 0.1", "click -9 -4.5");
            Assert.Equal(9, Wynik("pozostalo_klikniec"));
            Assert.Equal(0, Wynik("display_score"));
            Assert.Contains("heard: strzal_dzwiek", Rob("show"));
        }

        [Fact]
        public void L2MovingBallAddsItsScoreToTheTotal()
        {
            Uruchom("L2_Jedna_Ruch");
            // Unlike L1, L2 adds its sum to the preset: 100 plus L2_suma_punktow.
            KalkulacjaWyniku.wynik_calkowity = 100;
            KlikajDoKonca("kulka");
            Assert.Equal(10, Wynik("display_trafionych"));
            Assert.True(L2_Jedna_Ruch.L2_suma_punktow > 0);
            Assert.Equal(100 + L2_Jedna_Ruch.L2_suma_punktow, KalkulacjaWyniku.wynik_calkowity);
            Rob("button GoTo_L3_Wiele_Static");
            Assert.Equal("L3_Wiele_Static", Scena);
        }

        [Fact]
        public void L3HidesEachOfTenBallsAndEnds()
        {
            Uruchom("L3_Wiele_Static");
            Assert.Equal(10, Ile("kulka"));
            // The shown time is the game's time, counted once a frame.
            Rob("wait 1");
            Assert.InRange(float.Parse(Tekst("display_time")), 0.95f, 1.05f);
            // Ten rounds of clicking and waiting must leave no ball counted and the score at 10.
            for (int i = 0; i < 10; i++) Rob("click kulka", "wait 0.6");
            Assert.Equal(0, Ile("kulka"));
            Assert.True(Widac("koniecButton"));
            Assert.Equal(10, Wynik("display_score"));
            Assert.Equal(L3_Wiele_Static.L3_suma_punktow, KalkulacjaWyniku.wynik_calkowity);
            Rob("button GoTo_L4_Wiele_Ruch");
            Assert.Equal("L4_Wiele_Ruch", Scena);
        }

        [Fact]
        public void L4SavesABetterTotalAsBestScoreAndTheMenuShowsIt()
        {
            Uruchom("MenuKulka");
            Rob("button GoTo_L4_Wiele_Ruch");
            Assert.Equal(10, Ile("kulka"));
            Rob("wait 1");
            Assert.InRange(float.Parse(Tekst("display_time")), 0.95f, 1.1f);
            KlikajDoKonca("kulka");
            Assert.Equal(0, Ile("kulka"));
            // With no preset in this run, the first positive total is both shown with "BEST SCORE
            // !!!" and saved as NajlepszyWynik_Calkowity.
            float suma = KalkulacjaWyniku.wynik_calkowity;
            Assert.True(suma > 0);
            Assert.Equal("Total Score " + suma + " points \nBEST SCORE !!!", Tekst("wynikGry"));
            Assert.Contains("NajlepszyWynik_Calkowity = " + suma, Rob("prefs"));

            Rob("button GoToMenu_");
            Assert.Equal("Najlepszy wynik to \n" + suma, Tekst("BestScore_string"));
            Rob("button GoTo_L4_Wiele_Ruch");
            // A preset of -1000 pushes the next total below the saved best. The text must then end
            // without the best-score line, and the saved best must stay suma.
            KalkulacjaWyniku.wynik_calkowity = -1000;
            KlikajDoKonca("kulka");
            Assert.EndsWith("points \n ", Tekst("wynikGry"));
            Assert.Contains("NajlepszyWynik_Calkowity = " + suma, Rob("prefs"));
            Rob("button GoTo_Level5");
            Assert.Equal("L5_Cykliczna", Scena);
        }

        [Fact]
        public void L5EndsWithFiftyBallsOnTheFieldAndACountdown()
        {
            Uruchom("MenuKulka");
            Rob("button GoTo_Level5", "click L5_kulka");
            // The template off the field is no ball in play: it stays, and clicking it is no hit.
            Assert.NotNull(Obiekt("L5_kulka"));
            Assert.Equal(0, Wynik("display_HitScore"));
            // Once 3 s have passed, clones exist, and five clicks on them give a hit score of 5.
            Rob("wait 3");
            for (int i = 0; i < 5; i++) Rob("click L5_kulka(Clone)");
            Assert.Equal(5, Wynik("display_HitScore"));
            // Waits up to 60 s, in steps of 0.1, for GameOver_button. By then 50 balls must be on
            // the field, while the end button is not shown yet.
            for (int i = 0; i < 600 && !Widac("GameOver_button"); i++) Rob("wait 0.1");
            Assert.Equal(50, Ile("kulka"));
            Assert.False(Widac("koniecButton"));
            Rob("wait 1");
            // One second into the countdown it shows "2"; 2.1 s later the end button appears.
            Assert.Equal("2", Tekst("GameOver_button_clock"));
            Rob("wait 2.1");
            Assert.True(Widac("koniecButton"));
            Assert.Equal(L5_Cykliczna.L5_suma_punktow, KalkulacjaWyniku.wynik_calkowity);
            Assert.Equal("Total Score " + KalkulacjaWyniku.wynik_calkowity + " points \nBEST SCORE !!!", Tekst("wynikGry"));
            Rob("button GoStatsMenu_");
            Assert.Equal("Stats", Scena);
        }

        [Fact]
        public void MenuButtonsOpenTheirScenes()
        {
            // Pairs of a menu button and the scene it must open; each pair starts from a fresh
            // MenuKulka run.
            var przyciski = new[]
            {
                ("Cwiczenia_GraKulka", "Cwiczenia_GraKulka"), ("GoToInfoMenu", "Info"), ("UstawieniaMenu", "ustawienia"),
                ("GoTo_L1_Jedna_Static", "L1_Jedna_Static"), ("GoTo_L2_Jedna_Ruch", "L2_Jedna_Ruch"),
                ("GoTo_L3_Wiele_Static", "L3_Wiele_Static"), ("GoTo_L4_Wiele_Ruch", "L4_Wiele_Ruch"),
                ("GoStatsMenu_", "Stats"), ("GoTo_Level5", "L5_Cykliczna"),
            };
            foreach (var (metoda, scena) in przyciski)
            {
                Uruchom("MenuKulka");
                Rob("button " + metoda);
                Assert.Equal(scena, Scena);
            }
            // The last pair left the game in L5_Cykliczna, so this checks GoToMenu_ from there.
            Rob("button GoToMenu_");
            Assert.Equal("MenuKulka", Scena);

            // The preset 77 makes it visible that ResetBestScore writes 0.
            PlayerPrefs.SetFloat("NajlepszyWynik_Calkowity", 77);
            Rob("button ResetBestScore");
            Assert.Contains("NajlepszyWynik_Calkowity = 0", Rob("prefs"));
            Rob("button ExitGame");
            Assert.True(gra.Koniec);
        }

        [Fact]
        public void SoundSwitchedOffSilencesTheGameUntilSwitchedOn()
        {
            Uruchom("MenuKulka");
            Rob("button UstawieniaMenu", "button dzwiek_OnOff", "button GoToMenu_frmUstawienia");

            Uruchom("MenuKulka");
            // The first "show" comes before the level, so the later output covers only the miss
            // and the hit; with sound off, its second-to-last line must be "heard: " with nothing
            // after it. TrimEnd strips a carriage return left by Windows line endings.
            Rob("show", "button GoTo_L1_Jedna_Static", "wait 0.1", "click -9 -4.5", "click kulka");
            Assert.Equal("heard: ", Rob("show").Split('\n')[^2].TrimEnd('\r'));

            // The sound is switched back on through the settings, and a miss must play
            // strzal_dzwiek again.
            Rob("button GoMenu", "button UstawieniaMenu", "button dzwiek_OnOff", "button GoToMenu_frmUstawienia");
            Rob("button GoTo_L1_Jedna_Static", "wait 0.1", "click -9 -4.5");
            Assert.Contains("heard: strzal_dzwiek", Rob("show"));
        }
    }
}
