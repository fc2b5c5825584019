/*
 * Replaces how the game builds its player and what the mecha window shows, using Harmony patches
 * registered when the BepInEx plugin wakes. The player prefix builds the whole Player from a
 * prefab in the streaming-assets bundle named "player" and fully replaces the original method. The
 * portrait postfix runs after the mecha window opens and swaps its portrait image for a sprite
 * from the "portrait" bundle.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;
using System;
using System.Reflection;
using UnityEngine.UI;

namespace JalriRia
{
    [BepInPlugin("com.ralriRix.JalriRia", "JalriRia", "1.0.1")]
    public class JalriRia : BaseUnityPlugin
    {
        void Awake()
        {
            PatchModel.Patch();
            PatchPortrait.Patch();
        }
    }

    public class PatchModel
    {
        public static void Patch()
        {
            Harmony.CreateAndPatchAll(typeof(PatchModel));
        }

        /// <summary>
        /// Returns false on both paths, so the original Player.Create never runs and __result alone
        /// decides what the caller receives.
        /// </summary>
        [HarmonyPatch(typeof(Player), "Create")]
        [HarmonyPrefix]
        static bool Create(GameData gameData, int protoId, ref Player __result)
        {
            if (LDB.players.Select(protoId) != null)
            {
                // Unload(false) frees the bundle but keeps assets already loaded from it, so the
                // prefab can still be instantiated below.
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + "player");
                GameObject original = assetBundle.LoadAsset<GameObject>("Player");
                assetBundle.Unload(false);
                GameObject gameObject = UnityEngine.Object.Instantiate(original);
                gameObject.name = original.name;
                Player player = new Player();
                BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.Public;
                Type type = player.GetType();
                // Each property is looked up by name at runtime; if a name is missing, GetProperty
                // returns null and the SetValue call throws.
                type.GetProperty("gameObject", bindingAttr).SetValue(player, gameObject, null);
                type.GetProperty("transform", bindingAttr).SetValue(player, gameObject.transform, null);
                GameObject cameraTarget = new GameObject("Camera Target");
                // Parented to the player, so the camera target moves with it; buildTarget below
                // gets a null parent and stays in world space.
                cameraTarget.transform.SetParent(player.transform, false);
                type.GetProperty("cameraTarget", bindingAttr).SetValue(player, cameraTarget.transform, null);
                GameObject buildTarget = new GameObject("Build Target");
                buildTarget.transform.SetParent(null, false);
                player.uRotation = Quaternion.identity;
                // The mecha must be assigned before Init(player) and before controller.mecha
                // copies it.
                type.GetProperty("mecha", bindingAttr).SetValue(player, new Mecha(), null);
                player.mecha.Init(player);
                type.GetProperty("buildTarget", bindingAttr).SetValue(player, buildTarget.transform, null);
                // The controller, animator, audio and effect come from components on the prefab;
                // each back-reference is set right after its own assignment.
                type.GetProperty("controller", bindingAttr).SetValue(player, gameObject.GetComponent<PlayerController>(), null);
                type.GetProperty("animator", bindingAttr).SetValue(player, gameObject.GetComponent<PlayerAnimator>(), null);
                player.animator.player = player;
                type.GetProperty("audio", bindingAttr).SetValue(player, gameObject.GetComponent<PlayerAudio>(), null);
                player.audio.player = player;
                type.GetProperty("effect", bindingAttr).SetValue(player, gameObject.GetComponent<PlayerEffect>(), null);
                player.effect.player = player;
                type.GetProperty("orders", bindingAttr).SetValue(player, new PlayerOrder(player), null);
                player.controller.gameData = gameData;
                player.controller.player = player;
                player.controller.mecha = player.mecha;
                type.GetProperty("gizmo", bindingAttr).SetValue(player, new PlayerControlGizmo(player), null);
                type.GetProperty("navigation", bindingAttr).SetValue(player, new PlayerNavigation(gameData, player), null);
                player.navigation.Init();
                type.GetProperty("sandCount", bindingAttr).SetValue(player, 0, null);
                // Runs last, after gameData, player and mecha are on the controller.
                player.controller.Init();
                __result = player;
                return false;
            }
            // An unknown protoId yields null instead of falling back to the game's own creation.
            __result = null;
            return false;
        }
    }
    class PatchPortrait
    {
        public static void Patch()
        {
            Harmony.CreateAndPatchAll(typeof(PatchPortrait));
        }

        [HarmonyPatch(typeof(UIMechaWindow), "_OnOpen")]
        [HarmonyPostfix]
        static void _OnOpen(UIMechaWindow __instance)
        {
            AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + "portrait");
            // Runs on every window open, loading the bundle and replacing the sprite each time.
            __instance.transform.FindChild("mecha-group/mecha-portrait").GetComponent<Image>().sprite = assetBundle.LoadAsset<Sprite>("portrait");
            assetBundle.Unload(false);
        }
    }

}
