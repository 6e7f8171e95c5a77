using Xunit;

namespace Testy
{
    public class UstawieniaTesty : Rozgrywka
    {
        [Fact]
        public void TriesAndSoundAreSavedAndComeBack()
        {
            Uruchom("MenuKulka");
            Rob("button UstawieniaMenu");
            Assert.Equal("ustawienia", Scena);
            Rob("button plus10", "button plus10", "button dzwiek_OnOff");
            Assert.Equal("30", Tekst("liczbaProb_disp"));
            Assert.False(Widac("dzwiek_button_on"));
            Assert.True(Widac("dzwiek_button_off"));
            Rob("button GoToMenu_frmUstawienia");
            Assert.Equal("MenuKulka", Scena);

            Uruchom("MenuKulka");
            Rob("button UstawieniaMenu", "wait 0.1");
            Assert.Equal("30", Tekst("liczbaProb_disp"));
            Assert.True(Widac("dzwiek_button_off"));
        }
    }
}
