using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Przyklad;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world per process: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testy
{
    /// <summary>Plays the example's scenes through its own typed commands, each test with its own prefs file.</summary>
    public abstract class Rozgrywka : IDisposable
    {
        protected readonly string plikUstawien = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        readonly StringWriter wyjscie = new StringWriter();
        protected Gra gra;

        static Rozgrywka()
        {
            Console.SetError(TextWriter.Null);
        }

        protected Rozgrywka()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>A new run of the example: the scripts' statics as a new process has them, prefs read again, Random seeded.</summary>
        protected void Uruchom(string scena, int ziarno = 1)
        {
            foreach (Type typ in typeof(MenuScript).Assembly.GetTypes())
                foreach (FieldInfo pole in typ.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!pole.IsLiteral && !pole.IsInitOnly) pole.SetValue(null, pole.FieldType.IsValueType ? Activator.CreateInstance(pole.FieldType) : null);
            ustawieniaMenu.LiczbaProb = 10;
            gra = new Gra(plikUstawien, ziarno, wyjscie);
            gra.Wczytaj(scena);
        }

        /// <summary>Carries out the commands and gives what they printed.</summary>
        protected string Rob(params string[] komendy)
        {
            wyjscie.GetStringBuilder().Clear();
            foreach (string k in komendy) gra.Wykonaj(k);
            return wyjscie.ToString();
        }

        protected static GameObject Obiekt(string nazwa) => World.Objects.FirstOrDefault(go => go.name == nazwa);
        protected static bool Widac(string nazwa) => Obiekt(nazwa)?.activeSelf == true;
        protected static string Tekst(string nazwa) => Obiekt(nazwa).GetComponent<Text>().text;
        protected static int Ile(string tag) => World.Objects.Count(go => go.activeSelf && go.tag == tag);
        protected static string Scena => World.SceneName;

        public void Dispose() => File.Delete(plikUstawien);
    }
}
