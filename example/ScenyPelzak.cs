using System;
using System.Reflection;
using UnityEngine;

namespace Przyklad
{
    /// <summary>Program 2, the crawler game: its menu and six levels.</summary>
    public static partial class Sceny
    {
        static void Menu()
        {
            var m = Obiekt("menu").AddComponent<menu>();
            m.gameObject.AddComponent<SwitchScenes>();
            m.flaraOrg = World.Prefab(Cialo(Obiekt("flara"), 0.3f));
            m.flaraOrg.AddComponent<flara_menu>();
            Sciany();
            Uzupelnij(m);
        }

        // Walls tagged sciana around the field: x from -11.3 to 11.3, y from -4.5 to 4.5.
        static void Sciany()
        {
            foreach (var (x, y, w, h) in new[] { (-11.8f, 0f, 1f, 12f), (11.8f, 0f, 1f, 12f), (0f, -5f, 24f, 1f), (0f, 5f, 24f, 1f) })
                Obiekt("sciana", x, y, "sciana").AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        }

        /// <summary>
        /// A level: the level script on the crawler (its pelzak), which does not fall; one alien of the
        /// level's kind in the scene, its potwor itself and its pelzak the crawler, also the level's alien
        /// template where it has one; templates for gems, grass, stones and the bullet; three life icons; the speed pickup where asked.
        /// </summary>
        static void Poziom<TPoziom, TObcy>(Type pocisk, float obcyX, bool szybkosc = false) where TPoziom : MonoBehaviour, new() where TObcy : MonoBehaviour, new()
        {
            Sciany();
            Obiekt("przyciski").AddComponent<SwitchScenes>();
            GameObject pelzak = Cialo(Obiekt("pelzak", -10, 0.2f), 0.3f);
            GameObject obcy = Cialo(Obiekt("alien", obcyX, 0.2f, "alien"), 0.5f);
            TObcy skryptObcego = obcy.AddComponent<TObcy>();
            typeof(TObcy).GetField("pelzak").SetValue(skryptObcego, pelzak);
            typeof(TObcy).GetField("potwor").SetValue(skryptObcego, obcy);
            Uzupelnij(skryptObcego);

            GameObject kula = World.Prefab(Cialo(Obiekt("KulaStrzal", 0, 0, "pocisk"), 0.25f));
            if (pocisk != null) kula.AddComponent(pocisk);
            TPoziom poziom = pelzak.AddComponent<TPoziom>();
            int zycie = 0;
            foreach (FieldInfo pole in typeof(TPoziom).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                string n = pole.Name;
                GameObject go = null;
                if (n == "pelzak") go = pelzak;
                else if (n == "alien") go = obcy;
                else if (n == "KulaStrzalOrg") go = kula;
                else if (n == "kamien") go = World.Prefab(Obiekt(n));
                else if (n.StartsWith("Klejnot"))
                {
                    go = World.Prefab(Cialo(Obiekt(n, 0, 0, "klejnot"), 0.4f));
                    go.AddComponent<klejnot>();
                }
                else if (n == "kamienCzyszczacy")
                {
                    go = World.Prefab(Cialo(Obiekt(n, 0, 0, "kamienCzyszcczacy"), 0.4f));
                    go.AddComponent<KamienCzyszczacy>();
                }
                else if (n == "trawa")
                {
                    go = World.Prefab(Obiekt(n, 0, 0, "trawa"));
                    go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
                    go.AddComponent<trawa>();
                }
                else if (n.StartsWith("Live"))
                {
                    go = Obiekt(n, -11 + 0.5f * zycie++, 4);
                    go.AddComponent<Rigidbody2D>().gravityScale = 0;
                }
                if (go != null) pole.SetValue(poziom, go);
            }
            Uzupelnij(poziom);
            if (szybkosc)
                Obiekt("speed", -10, -2, "speed").AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
        }
    }
}
