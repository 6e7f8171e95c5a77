using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Przyklad
{
    /// <summary>The host: runs frames of 1/30 s and carries out the player's typed commands.</summary>
    public class Gra
    {
        public const float Klatka = 1f / 30;
        readonly TextWriter wyjscie;

        public Gra(string plikUstawien, int? ziarno, TextWriter wyjscie)
        {
            this.wyjscie = wyjscie;
            World.Reset();
            PlayerPrefs.Open(plikUstawien);
            if (ziarno.HasValue) UnityEngine.Random.InitState(ziarno.Value);
            World.Builder = nazwa =>
            {
                if (Sceny.Zbuduj(nazwa)) return true;
                wyjscie.WriteLine("unknown scene: " + nazwa);
                return false;
            };
        }

        /// <summary>Application.Quit was called.</summary>
        public bool Koniec => Application.quitRequested;

        public void Wczytaj(string scena) => World.Load(scena);

        /// <summary>As Unity does when the application ends, the settings are written out.</summary>
        public void Zakoncz() => PlayerPrefs.Save();

        void Klatki(float sekundy)
        {
            for (int i = (int)Math.Round(sekundy / Klatka); i > 0 && !Koniec; i--)
                World.Frame(Klatka);
        }

        public void Wykonaj(string linia)
        {
            string[] s = linia.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length == 0) return;
            string nazwa = s.Length > 1 ? s[1] : "";
            switch (s[0])
            {
                case "wait" when s.Length == 2 && float.TryParse(s[1], out float t):
                    Klatki(t);
                    return;
                case "click" when s.Length == 3 && float.TryParse(s[1], out float x) && float.TryParse(s[2], out float y):
                    Input.Click(new Vector3(x, y, 0));
                    break;
                case "click" when s.Length == 2:
                    GameObject cel = Aktywne(nazwa).FirstOrDefault();
                    if (cel is null)
                    {
                        wyjscie.WriteLine("no active object " + nazwa);
                        return;
                    }
                    Input.Click(cel.transform.position);
                    break;
                case "press" when Enum.TryParse(nazwa, out KeyCode klawisz) && nazwa.Length == 1:
                    Input.PressKey(klawisz);
                    break;
                case "press" when nazwa == "Jump" || nazwa == "Cancel":
                    Input.PressButton(nazwa);
                    break;
                case "axis" when s.Length == 3 && (nazwa == "Horizontal" || nazwa == "Vertical") && float.TryParse(s[2], out float v):
                    Input.SetAxis(nazwa, v);
                    return;
                case "button" when s.Length == 2:
                    if (!Przycisk(nazwa)) return;
                    break;
                case "show" when s.Length == 1:
                    Pokaz();
                    return;
                case "where" when s.Length == 2:
                    foreach (GameObject go in Aktywne(nazwa))
                        wyjscie.WriteLine(go.name + " " + go.transform.position);
                    return;
                case "prefs" when s.Length == 1:
                    foreach (var para in PlayerPrefs.Entries())
                        wyjscie.WriteLine(para.Key + " = " + para.Value.Replace("\n", "\\n"));
                    return;
                default:
                    wyjscie.WriteLine("unknown command: " + linia.Trim());
                    return;
            }
            Klatki(Klatka);
        }

        // Active objects named NAME first, then those tagged NAME.
        static IEnumerable<GameObject> Aktywne(string nazwa)
        {
            var aktywne = World.Objects.Where(go => go.activeSelf).ToList();
            return aktywne.Where(go => go.name == nazwa).Concat(aktywne.Where(go => go.tag == nazwa && go.name != nazwa));
        }

        // As the scene's UI button would: the public method of the script in the scene that has it.
        bool Przycisk(string metoda)
        {
            foreach (GameObject go in World.Objects.Where(go => go.activeSelf))
                foreach (MonoBehaviour skrypt in go.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = skrypt.GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
                    if (m == null) continue;
                    try
                    {
                        m.Invoke(skrypt, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        // As in Unity, a handler's exception is logged and the game goes on.
                        Debug.LogError(metoda + ": " + e.InnerException);
                    }
                    return true;
                }
            wyjscie.WriteLine("no button " + metoda + " in this scene");
            return false;
        }

        void Pokaz()
        {
            wyjscie.WriteLine("scene " + (World.SceneName ?? "(none)"));
            var aktywne = World.Objects.Where(go => go.activeSelf).ToList();
            foreach (GameObject go in aktywne)
            {
                Text tekst = go.GetComponent<Text>();
                if (tekst != null)
                    wyjscie.WriteLine("text " + go.name + ": " + (tekst.text ?? "").Replace("\n", "\\n")
                        + (tekst.color.Equals(Color.white) ? "" : " " + tekst.color));
                Image obraz = go.GetComponent<Image>();
                if (obraz != null) wyjscie.WriteLine("image " + go.name + ": " + obraz.color);
                Light swiatlo = go.GetComponent<Light>();
                if (swiatlo != null) wyjscie.WriteLine("light " + go.name + ": " + swiatlo.intensity.ToString("0.###"));
            }
            wyjscie.WriteLine("tags: " + string.Join(", ", aktywne.Where(go => go.tag != "Untagged")
                .GroupBy(go => go.tag).Select(g => g.Key + " " + g.Count())));
            // Repeats in a row are told once, with their count.
            var slyszane = new List<string>();
            for (int i = 0; i < World.Heard.Count; i++)
            {
                int n = 1;
                while (i + 1 < World.Heard.Count && World.Heard[i + 1] == World.Heard[i]) { n++; i++; }
                slyszane.Add(n > 1 ? World.Heard[i] + " x" + n : World.Heard[i]);
            }
            World.Heard.Clear();
            wyjscie.WriteLine("heard: " + string.Join(", ", slyszane));
        }
    }
}
