using System;
using System.Globalization;
using System.Threading;

namespace Przyklad
{
    /// <summary>dotnet run --project example -- [--prefs FILE] [--seed N] [SCENE]; commands come on standard input.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string prefs = "prefs.json", scena = "MenuKulka";
            int? ziarno = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
                else if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out int n)) { ziarno = n; i++; }
                else if (args[i].StartsWith("--"))
                {
                    Console.Error.WriteLine("usage: [--prefs FILE] [--seed N] [SCENE]");
                    return 2;
                }
                else scena = args[i];
            }

            var gra = new Gra(prefs, ziarno, Console.Out);
            gra.Wczytaj(scena);
            string linia;
            while (!gra.Koniec && (linia = Console.ReadLine()) != null)
                gra.Wykonaj(linia);
            gra.Zakoncz();
            return 0;
        }
    }
}
