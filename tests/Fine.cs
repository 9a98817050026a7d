/*
 * Tests for the end screen and the services it calls. Each test seeds PlayerPrefs, opens a scene
 * with Apri and checks texts, visibility and saved keys. They cover how a result turns saved time
 * into money and statistics, Facebook sharing in both languages, banner and interstitial ads seen
 * through AdStandIn, and the purchase plugin driven through AndroidJavaObject against the Java
 * class below.
 */
using System.Linq;
using Facebook.Unity;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Fine : Gioco
{
    [Fact]
    public void La_vittoria_incassa_il_tempo_per_il_moltiplicatore_e_conta_le_statistiche()
    {
        // 2:30 is 150 seconds, and times the multiplier 2 that earns 300, taking soldoni from 100
        // to 400.
        PlayerPrefs.SetInt("minuti", 2);
        PlayerPrefs.SetInt("secondi", 30);
        PlayerPrefs.SetInt("moltiplicatore", 2);
        PlayerPrefs.SetInt("soldoni", 100);
        PlayerPrefs.SetInt("vittoria", 1);
        // 50 plus this game's 30 gives 80, with no carry into minutes, while quantiMinuti goes
        // from 0 to 2.
        PlayerPrefs.SetInt("quantiSecondi", 50);
        Apri("gameOver");
        Assert.Equal((400, 1, false, false), (PlayerPrefs.GetInt("soldoni"), PlayerPrefs.GetInt("quanteVittorie"),
            PlayerPrefs.HasKey("quanteSconfitte"), PlayerPrefs.HasKey("vittoria")));
        Assert.Equal((2, 80), (PlayerPrefs.GetInt("quantiMinuti"), PlayerPrefs.GetInt("quantiSecondi")));
        Assert.Equal("Victory!", Testo("titolo"));
        Assert.False(Visibile("moltiplicatore") || Visibile("totale"));
        // One second in, the time still reads 00: minutes and the multiplier and total are hidden;
        // 02:30 shows only once the total does.
        Aspetta(1);
        Assert.Contains(">00:", Testo("resistito"));
        Finche(() => Visibile("totale"), 20);
        Assert.Equal("Time survived:  <color=\"#00FF56FF\">02:30</color>", Testo("resistito"));
        Assert.Equal("Score multiplier: <color=\"#00FF56FF\"> x2</color>", Testo("moltiplicatore"));
        Assert.Equal("300", Testo("soldiGuadagnati"));
        Assert.False(PlayerPrefs.HasKey("minuti"));

        // Without vittoria, and with minuti already consumed, the screen counts a defeat and adds
        // no money.
        Apri("gameOver");
        Assert.Equal((400, 1, 1), (PlayerPrefs.GetInt("soldoni"), PlayerPrefs.GetInt("quanteVittorie"), PlayerPrefs.GetInt("quanteSconfitte")));
        Assert.Equal("Game Over", Testo("titolo"));
    }

    [Fact]
    public void Condividere_manda_il_tempo_nella_lingua_salvata()
    {
        // lingua 1 gives English text and 0 gives Italian, as the two sharing tests show.
        PlayerPrefs.SetInt("lingua", 1);
        PlayerPrefs.SetInt("minuti", 3);
        PlayerPrefs.SetInt("secondi", 7);
        Apri("gameOver");
        Tocca("condividi");
        Assert.StartsWith("I just survived 3 minutes and 7 seconds", FB.LastText);
        Assert.Equal(("Shared!", Color.green), (Testo("aspetta"), Di<Outline>("aspetta").effectColor));
        Assert.False(Visibile("immagineBlocco"));
    }

    [Fact]
    public void Una_condivisione_fallita_si_mostra_in_rosso()
    {
        PlayerPrefs.SetInt("lingua", 0);
        Apri("gameOver");
        // Clearing FB.IsInitialized after the scene opens makes the share fail.
        FB.IsInitialized = false;
        Tocca("condividi");
        Assert.Equal(("Errore durante l'invio!", Color.red), (Testo("aspetta"), Di<Outline>("aspetta").effectColor));
        Assert.False(Visibile("immagineBlocco"));
    }

    [Fact]
    public void Il_banner_si_mostra_e_l_interstitial_appena_caricato()
    {
        Apri("Menu");
        Assert.Equal(("banner Banner BottomRight", true), (AdStandIn.Created.Single().Kind, AdStandIn.Created.Single().Shown));
        AdStandIn.Created.Clear();
        Apri("gameOver");
        AdStandIn inter = AdStandIn.Created.Single();
        Assert.Equal(("interstitial", true), (inter.Kind, inter.Shown));
        Di<bannerAdmob>("banner").cancellaInterstitial();
        Assert.True(inter.Destroyed && !inter.Shown);
    }

    [Fact]
    public void Uno_smart_banner_che_fallisce_ripiega_una_volta_sul_banner()
    {
        Apri("splash");
        // sottoGrande asks for a smart banner; its failure brings exactly one fallback banner, and
        // neither is shown.
        new GameObject("prova").AddComponent<bannerAdmob>().sottoGrande = true;
        Host.Frame(0);
        Assert.Equal(new[] { "banner SmartBanner Bottom", "banner Banner BottomRight" }, AdStandIn.Created.Select(a => a.Kind));
        Assert.DoesNotContain(AdStandIn.Created, a => a.Shown);
    }

    public class Java
    {
        public int risoluzione = -1;
        public string getProductId() => "monete";
        public void recordResolution(int r) => risoluzione = r;
    }

    [Fact]
    public void L_acquisto_del_plugin_legge_il_prodotto_e_manda_la_risoluzione()
    {
        var java = new Java();
        var acquisto = new CustomInAppPurchase(new AndroidJavaObject(java));
        Assert.Equal("monete", acquisto.ProductId);
        acquisto.RecordResolution(PurchaseResolutionType.Cancelled);
        // Cancelled reaches the Java side as 2.
        Assert.Equal(2, java.risoluzione);
    }
}
