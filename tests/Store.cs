/*
 * Checks store purchases, how stored upgrade levels appear as notches and prices, and the continue
 * buttons. Purchases change the saved level, the coins key and their display together, while a
 * purchase without enough coins changes none of them.
 */
using UnityEngine;
using Xunit;

public class Store : Gioco
{
    [Fact]
    public void Comprare_salva_il_livello_toglie_i_soldi_e_mostra_il_prossimo_prezzo()
    {
        PlayerPrefs.SetInt("soldoni", 1000);
        PlayerPrefs.SetInt("lingua", 1);
        Apri("store");
        Assert.Equal("Starting coins", Testo("titolo soldipartenza"));
        Assert.Equal("50", Testo("prezzo soldipartenza"));
        Tocca("soldipartenza");
        // Buying with 1000 coins spends the price of 50, leaving 950, and stores 200 under
        // soldipartenza while the first notch appears and the price becomes 150.
        Assert.Equal((200, 950), (PlayerPrefs.GetInt("soldipartenza"), PlayerPrefs.GetInt("soldoni")));
        Assert.Equal("950", Testo("soldoni"));
        Assert.True(Visibile("tacca soldipartenza 1"));
        Assert.False(Visibile("tacca soldipartenza 2"));
        Assert.Equal("150", Testo("prezzo soldipartenza"));
        Assert.Equal("acquisto", Suonato.name);

        // A single purchase of the knife completes it, so its button hides and the completo item
        // shows.
        Tocca("coltello");
        Assert.Equal(1, PlayerPrefs.GetInt("coltello"));
        Assert.False(Visibile("coltello"));
        Assert.True(Visibile("completo coltello"));
    }

    [Fact]
    public void Con_pochi_soldi_ronza_e_non_salva_niente()
    {
        // 49 coins are one short of the 50 price, so the buzz sound plays and nothing is stored or
        // shown.
        PlayerPrefs.SetInt("soldoni", 49);
        Apri("store");
        Tocca("soldipartenza");
        Assert.Equal("buzz", Suonato.name);
        Assert.False(PlayerPrefs.HasKey("soldipartenza"));
        Assert.Equal((49, "49"), (PlayerPrefs.GetInt("soldoni"), Testo("soldoni")));
        Assert.False(Visibile("tacca soldipartenza 1"));
    }

    [Fact]
    public void Le_righe_al_contrario_contano_i_livelli_scendendo_e_l_ultimo_nasconde_la_riga()
    {
        // Stored values are arranged before opening: tempoattesa 2 shows two notches at price 300,
        // zombiemorto 6 shows two notches at price 250, and trappola 2 hides its row behind
        // completo.
        PlayerPrefs.SetInt("tempoattesa", 2);
        PlayerPrefs.SetInt("zombiemorto", 6);
        PlayerPrefs.SetInt("trappola", 2);
        Apri("store");
        Assert.True(Visibile("tacca tempoattesa 2"));
        Assert.False(Visibile("tacca tempoattesa 3"));
        Assert.Equal("300", Testo("prezzo tempoattesa"));
        Assert.True(Visibile("tacca zombiemorto 2"));
        Assert.Equal("250", Testo("prezzo zombiemorto"));
        Assert.False(Visibile("trappola"));
        Assert.True(Visibile("completo trappola"));
        Assert.True(Visibile("tempoattesa"));
    }

    [Theory]
    [InlineData("menu", "Menu")]
    [InlineData("gioca", "livello1")]
    public void I_tasti_continua_del_negozio_portano_al_menu_e_al_livello(string tasto, string scena)
    {
        Apri("store");
        // One second after the tap, menu leads to Menu and gioca leads to livello1.
        Tocca(tasto);
        Aspetta(1);
        Assert.Equal(scena, Scena);
    }
}
