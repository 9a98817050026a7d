/*
 * Checks the loading screen, main menu, options panel, reset and stored statistics through helpers
 * inherited from Gioco. Each test sets PlayerPrefs or the system language first, then opens a
 * scene and asserts on texts, visibility, fill amounts, stored keys and the list of scenes opened.
 * The statistics test sets values and then opens Menu again before its box shows, so arrangement
 * has to come before the scene is opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Menu : Gioco
{
    [Theory]
    [InlineData(SystemLanguage.Italian, "Caricamento...", 0)]
    [InlineData(SystemLanguage.English, "Loading...", 1)]
    public void Il_caricamento_prende_la_lingua_dal_sistema_e_sale_al_100(SystemLanguage sistema, string testo, int lingua)
    {
        // The system language is set before loading starts, so with no saved choice it decides the
        // loading text and the stored lingua: Italian gives 0, English gives 1.
        Application.systemLanguage = sistema;
        caricamento.Vai("store");
        // A zero-length frame lets the scene apply its first texts without moving the progress
        // bar.
        Host.Frame(0);
        Assert.Equal(testo, Testo("testoCaricamento"));
        Assert.Equal(lingua, PlayerPrefs.GetInt("lingua", -1));
        Assert.NotEmpty(Testo("intro"));
        Assert.NotEqual("IXRARIA Games", Testo("intro"));
        // After five Passo intervals the text reads 50% and the fill is 0.5; four more intervals
        // reach 100% and a full bar.
        Aspetta(5 * global::Scene.Passo);
        Assert.Equal("50%", Testo("percentuale"));
        Assert.Equal(0.5f, Riempimento("barra"), 3);
        Aspetta(4 * global::Scene.Passo);
        Assert.Equal("100%", Testo("percentuale"));
        Assert.Equal(1, Riempimento("barra"));
        // Only after a further 0.1 s does the scene switch to the requested target, store.
        Aspetta(0.1f);
        Assert.Equal("store", Scena);
    }

    [Fact]
    public void Il_caricamento_del_menu_tiene_la_lingua_salvata()
    {
        // A saved lingua of 1 wins over the Italian system language, and loading Menu then shows
        // the fixed intro text instead of a varying one.
        PlayerPrefs.SetInt("lingua", 1);
        Application.systemLanguage = SystemLanguage.Italian;
        caricamento.Vai("Menu");
        Host.Frame(0);
        Assert.Equal("Loading...", Testo("testoCaricamento"));
        Assert.Equal("IXRARIA Games", Testo("intro"));
    }

    [Fact]
    public void La_lingua_cambia_i_testi_del_menu_e_delle_statistiche_e_si_salva()
    {
        // Stats are stored before opening, so the statistics box has values to show once the
        // language changes.
        PlayerPrefs.SetInt("quanteSconfitte", 2);
        PlayerPrefs.SetInt("quantiMinuti", 1);
        PlayerPrefs.SetInt("quantiSecondi", 5);
        Apri("Menu");
        Tocca("opzioni");
        Tocca("italiano");
        Assert.Equal(new[] { "Gioca", "Esci", "Negozio", "Opzioni", "Cancella i progressi di gioco" },
            new[] { "gioca", "esci", "negozio", "opzioni", "reset" }.Select(Testo));
        Assert.Equal("<color=\"red\">Sconfitte:</color> 2", Testo("sconfitte"));
        Assert.Equal(0, PlayerPrefs.GetInt("lingua"));
        Tocca("english");
        Assert.Equal("Play", Testo("gioca"));
        // Stored 1 minute and 5 seconds are written with two-digit padding as 01:05.
        Assert.Equal("Time Played: 01:05", Testo("tempo"));
        Assert.Equal(1, PlayerPrefs.GetInt("lingua"));

        // The same options panel inside a level also changes the pause menu texts.
        Apri("livello1");
        Tocca("menu");
        Tocca("opzioni");
        Tocca("italiano");
        Assert.Equal(new[] { "Riprendi", "Arrenditi" }, new[] { "riprendi", "arrenditi" }.Select(Testo));
    }

    [Fact]
    public void L_audio_si_spegne_e_riaccende_e_la_scelta_vale_all_apertura()
    {
        Apri("Menu");
        Assert.Equal(1, PlayerPrefs.GetInt("musica"));
        Tocca("opzioni");
        Tocca("audio");
        // Toggling audio off sets the red sprite, a volume of 0 and a musica value of 0 together,
        // and opening the level keeps that state.
        Assert.Equal(("rosso", 0f, 0), (Di<Image>("audio").sprite.name, AudioListener.volume, PlayerPrefs.GetInt("musica")));
        Apri("livello1");
        Assert.Equal(("rosso", 0f), (Di<Image>("audio").sprite.name, AudioListener.volume));
        Tocca("menu");
        Tocca("opzioni");
        Tocca("audio");
        Assert.Equal(("verde", 1f, 1), (Di<Image>("audio").sprite.name, AudioListener.volume, PlayerPrefs.GetInt("musica")));
    }

    [Fact]
    public void Il_pannello_opzioni_si_apre_animato_nel_menu_e_semplice_nel_livello()
    {
        Apri("Menu");
        Assert.False(Visibile("pannelloOpzioni"));
        Tocca("opzioni");
        // In Menu the panel shows and hides through its animator states compari and scompari.
        Assert.Equal("compari", Di<Animator>("pannelloOpzioni").state);
        Tocca("chiudi");
        Assert.Equal("scompari", Di<Animator>("pannelloOpzioni").state);

        Apri("livello1");
        Assert.False(Visibile("menuPausa"));
        Tocca("menu");
        Tocca("opzioni");
        Assert.True(Visibile("pannelloOpzioni"));
        // In the level the animator gets no state, so the panel is only shown and hidden.
        Assert.Null(Di<Animator>("pannelloOpzioni").state);
        Tocca("chiudi");
        Assert.False(Visibile("pannelloOpzioni"));
    }

    [Fact]
    public void Il_reset_tiene_solo_lingua_e_musica_dove_c_erano()
    {
        PlayerPrefs.SetInt("quanteVittorie", 1);
        PlayerPrefs.SetInt("quantiMinuti", 0);
        PlayerPrefs.SetInt("quantiSecondi", 7);
        PlayerPrefs.SetInt("soldoni", 300);
        // Only lingua is set here, while musica comes from opening Menu, as the audio test shows
        // with a value of 1.
        PlayerPrefs.SetInt("lingua", 0);
        Apri("Menu");
        Assert.True(Visibile("boxStatistiche"));
        Tocca("opzioni");
        Tocca("reset");
        Assert.False(Visibile("boxStatistiche"));
        // Reset vibrates once and clears victories, time and coins.
        Assert.Equal(1, Handheld.vibrations);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("lingua", -1), PlayerPrefs.GetInt("musica", -1)));
        Assert.DoesNotContain(new[] { "quanteVittorie", "quantiMinuti", "quantiSecondi", "soldoni" }, PlayerPrefs.HasKey);

        // Once musica is deleted, a second reset leaves it absent, so reset restores only keys
        // that existed beforehand.
        PlayerPrefs.DeleteKey("musica");
        Tocca("reset");
        Assert.True(PlayerPrefs.HasKey("lingua"));
        Assert.False(PlayerPrefs.HasKey("musica"));
    }

    [Fact]
    public void Le_statistiche_portano_i_secondi_nei_minuti_e_restano_nascoste_prima_di_una_partita()
    {
        Apri("Menu");
        // With no stored results the statistics box stays hidden.
        Assert.False(Visibile("boxStatistiche"));

        PlayerPrefs.SetInt("lingua", 0);
        PlayerPrefs.SetInt("quanteVittorie", 3);
        PlayerPrefs.SetInt("quantiMinuti", 5);
        // 130 seconds carry into minutes: 5 + 2 minutes with 10 seconds left gives 07:10.
        PlayerPrefs.SetInt("quantiSecondi", 130);
        Apri("Menu");
        Assert.True(Visibile("boxStatistiche"));
        Assert.Equal("Tempo di gioco: 07:10", Testo("tempo"));
        Assert.Equal("<color=\"green\">Vittorie:</color> 3", Testo("vittorie"));
        // Missing defeats are shown as 0.
        Assert.Equal("<color=\"red\">Sconfitte:</color> 0", Testo("sconfitte"));
    }

    [Theory]
    [InlineData("gioca", "livello1")]
    [InlineData("negozio", "store")]
    public void Il_menu_porta_alle_scene_passando_dal_caricamento(string tasto, string scena)
    {
        Apri("Menu");
        Tocca(tasto);
        Aspetta(1);
        // Both buttons pass through Caricamento before reaching their target.
        Assert.Equal(new[] { "Menu", "Caricamento", scena }, Scene);
    }

    [Fact]
    public void Esci_chiude_il_gioco()
    {
        Apri("Menu");
        Tocca("esci");
        Assert.True(Host.quit);
    }

    [Fact]
    public void Nel_menu_uno_zombie_cammina_a_sinistra_e_il_prossimo_arriva_dopo_x_75()
    {
        Apri("Menu");
        Aspetta(1);
        var zombie = Unita("nemico").Single();
        // One second after opening, exactly one zombie stands near x 79.3 and plays Cammina.
        Assert.Equal(79.3f, zombie.transform.position.x, 1);
        Assert.Equal("Cammina", zombie.GetComponent<Animator>().state);
        Aspetta(6);
        Assert.Single(Unita("nemico"));
        // Six more seconds still show a single zombie; two more bring a second one.
        Aspetta(2);
        Assert.Equal(2, Unita("nemico").Length);
    }
}
