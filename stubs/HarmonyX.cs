// Stand-in for HarmonyX: hands each patch to Lib.Harmony, which does the patching.
extern alias Lib;
using System.Reflection;
using Lib::HarmonyLib;

namespace HarmonyLib;

public class Harmony
{
    public static void CreateAndPatchAll(Type type)
    {
        Lib::HarmonyLib.Harmony harmony = new Lib::HarmonyLib.Harmony(type.FullName);
        // Only method attributes mark patches here; HarmonyX also takes a class-level HarmonyPatch
        // and methods named Prefix or Postfix.
        foreach (MethodInfo method in AccessTools.GetDeclaredMethods(type))
        {
            HarmonyPatch target = method.GetCustomAttribute<HarmonyPatch>();
            if (target != null)
            {
                HarmonyMethod patch = new HarmonyMethod(method);
                harmony.Patch(AccessTools.Method(target.declaringType, target.methodName),
                    method.IsDefined(typeof(HarmonyPrefix)) ? patch : null,
                    method.IsDefined(typeof(HarmonyPostfix)) ? patch : null);
            }
        }
    }
}

public class HarmonyPatch(Type declaringType, string methodName) : Attribute
{
    public Type declaringType = declaringType;
    public string methodName = methodName;
}

public class HarmonyPrefix : Attribute { }

public class HarmonyPostfix : Attribute { }
