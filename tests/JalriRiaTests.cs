/*
 * With the plugin attached once for the class, checks that Player.Create fully wires proto 1 and
 * gives null for proto 2, and that the mecha window's portrait survives each opening.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JalriRiaTests
{
    // Loaded once, as BepInEx does.
    static JalriRiaTests() => new GameObject("BepInEx").AddComponent(typeof(JalriRia.JalriRia));

    [Fact]
    public void KnownProtoGetsThePlayerFromTheBundleEachTime()
    {
        GameData gameData = new GameData();
        // Two rounds show that a repeat call works, not just the first.
        for (int i = 0; i < 2; i++)
        {
            Player player = Player.Create(gameData, 1);
            Assert.Equal("Player", player.gameObject.name);
            Assert.Same(player.transform, player.cameraTarget.parent);
            Assert.Null(player.buildTarget.parent);
            Assert.Same(player, player.animator.player);
            Assert.Same(player, player.audio.player);
            Assert.Same(player, player.effect.player);
            Assert.Same(gameData, player.controller.gameData);
            Assert.Same(player.mecha, player.controller.mecha);
        }
    }

    /// <summary>
    /// The stub proto set holds only ID 1.
    /// </summary>
    [Fact]
    public void UnknownProtoGetsNoPlayer() => Assert.Null(Player.Create(new GameData(), 2));

    [Fact]
    public void MechaWindowShowsThePortraitEachTimeItOpens()
    {
        UIMechaWindow window = (UIMechaWindow)new GameObject("window").AddComponent(typeof(UIMechaWindow));
        // Each opening runs the game's _OnOpen, which sets an unnamed sprite, so the name has to
        // come back every time.
        for (int i = 0; i < 2; i++)
        {
            window._Open();
            Assert.Equal("portrait", window.transform.FindChild("mecha-group/mecha-portrait").GetComponent<Image>().sprite.name);
        }
    }
}
