/*
 * Attaches the plugin component as the host would, prints what Player.Create builds for each proto
 * ID argument, then prints the sprite shown by the opened mecha window's portrait.
 */
#:project ../src
#:property PublishAot=false
// The host's part: BepInEx loads the plugin, then the game calls it.
using UnityEngine;
using UnityEngine.UI;

new GameObject("BepInEx").AddComponent(typeof(JalriRia.JalriRia));
foreach (string id in args)
{
    // int.Parse throws on an argument that is not a whole number.
    Player player = Player.Create(new GameData(), int.Parse(id));
    Console.WriteLine(player == null ? $"proto {id}: no player"
        : $"proto {id}: {player.gameObject.name}, {player.controller}, {player.animator}, {player.audio}, {player.effect}");
}
UIMechaWindow window = (UIMechaWindow)new GameObject("UIMechaWindow").AddComponent(typeof(UIMechaWindow));
window._Open();
Console.WriteLine("portrait: " + window.transform.FindChild("mecha-group/mecha-portrait").GetComponent<Image>().sprite.name);
