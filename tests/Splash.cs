/*
 * Checks that the splash types its text letter by letter and then goes through Caricamento to the
 * menu or the privacy policy, depending on a saved consent key, and that accepting the policy
 * stores that key.
 */
using UnityEngine;
using Xunit;

public class Splash : Gioco
{
    [Theory]
    [InlineData(false, "privacypolicy")]
    [InlineData(true, "Menu")]
    public void Scrive_ENWT_Games_poi_apre_la_scena_dal_consenso(bool consenso, string destinazione)
    {
        if (consenso) PlayerPrefs.SetInt("privacypolicy", 1);
        Apri("splash");
        // At 0.25 s only E is shown, at 2.15 s the whole text, and at 3.35 s the scene is still
        // splash.
        Aspetta(0.25f);
        Assert.Equal("E", Testo("scritta"));
        Aspetta(1.9f);
        Assert.Equal("ENWT Games", Testo("scritta"));
        Aspetta(1.2f);
        Assert.Equal("splash", Scena);
        Aspetta(1);
        Assert.Equal(new[] { "splash", "Caricamento", destinazione }, Scene);
    }

    [Fact]
    public void Il_consenso_salva_la_chiave_e_porta_al_menu()
    {
        Apri("privacypolicy");
        // Accepting stores privacypolicy as 1 before moving on through Caricamento.
        Tocca("accetta");
        Assert.Equal(1, PlayerPrefs.GetInt("privacypolicy"));
        Aspetta(1);
        Assert.Equal(new[] { "privacypolicy", "Caricamento", "Menu" }, Scene);
    }
}
