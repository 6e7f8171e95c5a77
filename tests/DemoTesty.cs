/*
 * Drives the effects demo through the Rozgrywka helpers and checks three things: which single
 * effect object is on the field after each key press, how the light's intensity changes over
 * waited time, and that "explozja" is hidden once the scene has started.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>Program 3, the effects demo: X, Z and C pick the effect.</summary>
    public class DemoTesty : Rozgrywka
    {
        static string Efekt()
        {
            // The test fails unless exactly one object name starts with "efekt", so each check
            // also proves that the previous effect is gone.
            var efekty = World.Objects.Where(go => go.name.StartsWith("efekt")).ToList();
            Assert.Single(efekty);
            return efekty[0].name;
        }

        [Fact]
        public void KeysStepWrapAndReplayOneEffectAtATime()
        {
            Uruchom("Demo");
            Assert.Equal("efekt1(Clone)", Efekt());
            GameObject pierwszy = Obiekt("efekt1(Clone)");
            Rob("press X");
            Assert.Equal("efekt2(Clone)", Efekt());
            Assert.True(pierwszy == null);
            // X wraps forward: from efekt2, two presses pass efekt3 and land on efekt1. Z then
            // steps back from 1 to 3 and on to 2.
            Rob("press X", "press X");
            Assert.Equal("efekt1(Clone)", Efekt());
            Rob("press Z");
            Assert.Equal("efekt3(Clone)", Efekt());
            Rob("press Z");
            Assert.Equal("efekt2(Clone)", Efekt());
            GameObject ten = Obiekt("efekt2(Clone)");
            // C replays the current effect. The name stays efekt2(Clone), but the object captured
            // before the press now compares equal to null, so a new instance took its place.
            Rob("press C");
            Assert.Equal("efekt2(Clone)", Efekt());
            Assert.True(ten == null);
        }

        [Fact]
        public void LightFadesAfterItsDelayAndStopsAtZero()
        {
            Uruchom("Demo");
            Light swiatlo = Obiekt("efekt1(Clone)").GetComponent<Light>();
            Assert.Same(swiatlo, Obiekt("efekt1(Clone)").GetComponent<csLightControl>()._lihgt);
            Rob("wait 0.4");
            // After 0.4 s the intensity is still 2. After 1.1 s more it is about 1, checked to one
            // decimal place. After 3 s more it is exactly 0.
            Assert.Equal(2, swiatlo.intensity);
            Rob("wait 1.1");
            Assert.Equal(1, swiatlo.intensity, 1);
            Rob("wait 3");
            Assert.Equal(0, swiatlo.intensity);
        }

        [Fact]
        public void TestHidesItsObjectAtTheStart()
        {
            Uruchom("Demo");
            Assert.False(Widac("explozja"));
        }
    }
}
