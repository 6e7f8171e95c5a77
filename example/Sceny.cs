using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Przyklad
{
    /// <summary>
    /// The scenes, built in code as the Unity editor would hold them: objects, the scripts of src/ and
    /// their public fields. Sizes and places are the plainest that let each job run.
    /// </summary>
    public static partial class Sceny
    {
        static readonly Dictionary<string, Action> sceny = new Dictionary<string, Action>
        {
            ["MenuKulka"] = MenuKulka,
            ["ustawienia"] = () => Uzupelnij(Obiekt("ustawienia").AddComponent<ustawieniaMenu>()),
            ["Info"] = () => Obiekt("info").AddComponent<GoToMenu>(),
            ["Cwiczenia_GraKulka"] = () => Uzupelnij(Obiekt("gra").AddComponent<GraKulka>()),
            ["Stats"] = () => Uzupelnij(Obiekt("statystyki").AddComponent<Statistics>()).gameObject.AddComponent<GoToMenu>(),
            ["L1_Jedna_Static"] = () => Uzupelnij(Obiekt("gra").AddComponent<L1_Jedna_Static>()).gameObject.AddComponent<ChangeScenes>(),
            ["L2_Jedna_Ruch"] = () => Uzupelnij(Obiekt("gra").AddComponent<L2_Jedna_Ruch>()).gameObject.AddComponent<ChangeScenes>(),
            ["L3_Wiele_Static"] = () => Uzupelnij(Obiekt("gra").AddComponent<L3_Wiele_Static>()).gameObject.AddComponent<ChangeScenes>(),
            ["L4_Wiele_Ruch"] = () => Uzupelnij(Obiekt("gra").AddComponent<L4_Wiele_Ruch>()).gameObject.AddComponent<GoToMenu>(),
            ["L5_Cykliczna"] = () => Uzupelnij(Obiekt("gra").AddComponent<L5_Cykliczna>()).gameObject.AddComponent<GoToMenu>(),
            ["Menu"] = Menu,
            ["Level_1"] = () => Poziom<Level_1, obcy>(typeof(KulaStrzal), 10),
            ["Level_2"] = () => Poziom<Level_2, obcy_L2>(typeof(KulaStrzal_L2), 10),
            ["Level_3"] = () => Poziom<Level_3, Obcy_L3>(typeof(Weapon_L3), 10),
            // In Level_4 and Level_5 the alien that the level copies is a scene object off the field.
            ["Level_4"] = () => Poziom<pelzak_L4, Monster_Cyveto>(null, 40),
            ["Level_5"] = () => Poziom<Pelzak_L5, Monster_Cyveto>(typeof(pocisk_L5), 40, true),
            ["Level_6"] = () => Poziom<Pelzak_L6, alien_L6>(typeof(pocisk_L6), 9, true),
            ["Demo"] = Demo,
        };

        /// <summary>Builds the named scene into the current one; false when there is no such scene.</summary>
        public static bool Zbuduj(string nazwa)
        {
            if (!sceny.TryGetValue(nazwa, out Action buduj)) return false;
            buduj();
            return true;
        }

        static void MenuKulka()
        {
            var menu = Obiekt("menu").AddComponent<MenuScript>();
            menu.gameObject.AddComponent<GoToMenu>();
            Uzupelnij(menu);
        }

        static GameObject Obiekt(string nazwa, float x = 0, float y = 0, string tag = "Untagged")
        {
            var go = new GameObject(nazwa) { tag = tag };
            go.transform.position = new Vector3(x, y, 0);
            return go;
        }

        static GameObject Napis(string nazwa)
        {
            GameObject go = Obiekt(nazwa);
            go.AddComponent<Text>();
            return go;
        }

        static GameObject Przycisk(string nazwa)
        {
            GameObject go = Obiekt(nazwa);
            go.AddComponent<Image>();
            return go;
        }

        // A square collider and a body that does not fall.
        static GameObject Cialo(GameObject go, float rozmiar)
        {
            go.AddComponent<BoxCollider2D>().size = new Vector2(rozmiar, rozmiar);
            go.AddComponent<Rigidbody2D>().gravityScale = 0;
            return go;
        }

        /// <summary>
        /// Fills each public field the scene left empty, after its name: balls (kulka…) tagged kulka with a
        /// collider, the ball template L5_kulka off the field, buttons with an Image, plain objects for the
        /// explosion and the background, a Text for everything else that shows a value; a sound source
        /// and a clip of half a second each.
        /// </summary>
        static T Uzupelnij<T>(T skrypt) where T : MonoBehaviour
        {
            foreach (FieldInfo pole in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                string n = pole.Name;
                if (pole.GetValue(skrypt) != null) continue;
                if (pole.FieldType == typeof(AudioSource)) pole.SetValue(skrypt, Obiekt(n).AddComponent<AudioSource>());
                else if (pole.FieldType == typeof(AudioClip)) pole.SetValue(skrypt, new AudioClip(n, 0.5f));
                else if (pole.FieldType != typeof(GameObject)) continue;
                else if (n.StartsWith("kulka") && n != "kulka_menu" || n == "L5_kulka")
                {
                    GameObject kulka = Obiekt(n, n == "L5_kulka" ? 30 : 0, n == "L5_kulka" ? 30 : 0, "kulka");
                    kulka.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
                    if (n == "L5_kulka") kulka.AddComponent<KulkiCykliczne>();
                    pole.SetValue(skrypt, kulka);
                }
                else if (n.ToLower().Contains("button") && !n.EndsWith("clock")) pole.SetValue(skrypt, Przycisk(n));
                else if (n == "eksplozja") pole.SetValue(skrypt, Obiekt(n, 0, 8));
                else if (n == "tlo_gry" || n == "kulka_menu" || n == "explozja") pole.SetValue(skrypt, Obiekt(n));
                else pole.SetValue(skrypt, Napis(n));
            }
            return skrypt;
        }
    }
}
