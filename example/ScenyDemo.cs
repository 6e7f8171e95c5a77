using UnityEngine;

namespace Przyklad
{
    /// <summary>Program 3, the effects demo.</summary>
    public static partial class Sceny
    {
        static void Demo()
        {
            var demo = Obiekt("demo").AddComponent<csDemoScenceControl>();
            demo.AllEffect = new GameObject[3];
            for (int i = 0; i < demo.AllEffect.Length; i++)
            {
                GameObject efekt = World.Prefab(Obiekt("efekt" + (i + 1), 2 * i, 0));
                efekt.AddComponent<DestroyEffect>();
                var swiatlo = efekt.AddComponent<csLightControl>();
                swiatlo._lihgt = efekt.AddComponent<Light>();
                swiatlo._lihgt.intensity = 2;
                swiatlo.Delay = 0.5f * (i + 1);
                demo.AllEffect[i] = efekt;
            }
            Obiekt("wybuch").AddComponent<test>().explozja = Obiekt("explozja", 0, 3);
        }
    }
}
