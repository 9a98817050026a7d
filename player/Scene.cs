// The scenes the game loads, built in code as the host would load them (no scene files), with
// their buttons; the healths, damages and prices are this player's own scene data.
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public const float Passo = 1 / 32f;
    static readonly Dictionary<string, (GameObject oggetto, Action azione)> tasti = new Dictionary<string, (GameObject, Action)>();

    public static void Registra()
    {
        Costruisci("splash", Splash);
        Costruisci("Caricamento", Caricamento);
        Costruisci("privacypolicy", Privacy);
        Costruisci("Menu", Menu);
        Costruisci("store", Store);
        Costruisci("livello1", Livello);
        Costruisci("gameOver", FineGioco);
    }

    static void Costruisci(string nome, Action scena) => Host.Scene(nome, () =>
    {
        tasti.Clear();
        Telecamera();
        scena();
    });

    /// <summary>Does what the button's onClick does, naming the sound it played on the main camera; a hidden button can't be tapped.</summary>
    public static string Tocca(string nome)
    {
        if (!tasti.TryGetValue(nome, out var tasto)) return "no button " + nome + "; here: " + string.Join(" ", tasti.Keys);
        if (!tasto.oggetto.activeInHierarchy) return nome + " is hidden";
        AudioSource suono = Camera.main.GetComponent<AudioSource>();
        suono.lastOneShot = null;
        tasto.azione();
        return "tapped " + nome + (suono.lastOneShot != null ? ": " + suono.lastOneShot.name : "");
    }

    public static void Aspetta(float secondi)
    {
        for (int i = 0; i < Math.Round(secondi / Passo) && !Host.quit; i++) Host.Frame(Passo);
    }

    public static IEnumerable<string> Mostra() =>
        Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => new[]
        {
            o.GetComponent<Text>() is Text t ? o.name + ": " + t.text : null,
            o.GetComponent<Image>() is Image i ? o.name + ": fill " + i.fillAmount.ToString("0.##") + " " + i.sprite?.name : null,
            o.GetComponent<Animator>() is Animator a
                ? o.name + ": x " + o.transform.position.x.ToString("0.#") + " " + a.state + (o.GetComponent<vita>() is vita v ? " " + v.salute : "")
                : null
        }).Where(l => l != null);

    static GameObject Oggetto(string nome, float x = 0, GameObject padre = null, string tag = "Untagged", bool attivo = true)
    {
        var o = new GameObject(nome) { tag = tag };
        o.transform.position = new Vector3(x, 0, 0);
        if (padre != null) o.transform.parent = padre.transform;
        o.SetActive(attivo);
        return o;
    }

    static Text Testo(string nome, string testo = "", GameObject padre = null, bool attivo = true)
    {
        Text t = Oggetto(nome, padre: padre, attivo: attivo).AddComponent<Text>();
        t.text = testo;
        return t;
    }

    static Image Immagine(string nome, float riempimento, GameObject padre = null)
    {
        Image i = Oggetto(nome, padre: padre).AddComponent<Image>();
        i.fillAmount = riempimento;
        return i;
    }

    static GameObject Tasto(string nome, GameObject oggetto, Action azione)
    {
        tasti[nome] = (oggetto, azione);
        return oggetto;
    }

    static BoxCollider Scatola(GameObject o, bool trigger, float larghezza = 1)
    {
        var b = o.AddComponent<BoxCollider>();
        b.isTrigger = trigger;
        b.size = new Vector3(larghezza, 2, 1);
        return b;
    }

    static GameObject Telecamera()
    {
        GameObject c = Oggetto("Main Camera", tag: "MainCamera");
        c.AddComponent<Camera>();
        c.AddComponent<AudioSource>();
        c.AddComponent<AudioSource>();
        return c;
    }

    static void Banner(string unitID, bool normale, bool sottoGrande)
    {
        var b = Oggetto("banner").AddComponent<bannerAdmob>();
        b.unitID = unitID;
        b.normale = normale;
        b.sottoGrande = sottoGrande;
    }

    static void Splash() => Oggetto("splash").AddComponent<splashScreen>().t = Testo("scritta");

    static void Caricamento()
    {
        var c = Oggetto("caricamento").AddComponent<caricamento>();
        c.testoIntro = Testo("intro");
        c.testoCaricamento = Testo("testoCaricamento");
        c.testoPercentuale = Testo("percentuale");
        c.barra = Immagine("barra", 0);
    }

    static void Privacy()
    {
        Testo("informativa", "Privacy policy");
        GameObject accetta = Testo("accetta", "OK").gameObject;
        Tasto("accetta", accetta, accetta.AddComponent<privacy>().premuto);
    }

    /// <summary>The options panel of the menu and of the level.</summary>
    static void Opzioni(vaiAlGioco vai, traduttore traduci)
    {
        vai.opzioni = Oggetto("pannelloOpzioni");
        vai.opzioni.AddComponent<Animator>();
        traduci.opzioni2 = Testo("titoloOpzioni", "Opzioni", vai.opzioni);
        vai.pulsanteAudio = Tasto("audio", Immagine("audio", 1, vai.opzioni).gameObject, vai.audio);
        vai.rosso = new Sprite("rosso");
        vai.verde = new Sprite("verde");
        Tasto("italiano", Testo("italiano", "Italiano", vai.opzioni).gameObject, () => vai.cambiaLingua(0));
        Tasto("english", Testo("english", "English", vai.opzioni).gameObject, () => vai.cambiaLingua(1));
        Tasto("chiudi", Testo("chiudi", "X", vai.opzioni).gameObject, vai.chiudiOpzioni);
    }

    static void Menu()
    {
        GameObject menu = Oggetto("menu");
        var vai = menu.AddComponent<vaiAlGioco>();
        var traduci = menu.AddComponent<traduttore>();
        var stat = menu.AddComponent<statistiche>();
        traduci.credits = Testo("crediti");
        traduci.gioca = Testo("gioca", "Gioca");
        traduci.negozio = Testo("negozio", "Negozio");
        traduci.opzioni = Testo("opzioni", "Opzioni");
        traduci.esci = Testo("esci", "Esci");
        Tasto("gioca", traduci.gioca.gameObject, vai.vaiScenaPrincipale);
        Tasto("negozio", traduci.negozio.gameObject, vai.vaiAlloStore);
        Tasto("opzioni", traduci.opzioni.gameObject, vai.mostraOpzioni);
        Tasto("esci", traduci.esci.gameObject, vai.chiudiTutto);
        Opzioni(vai, traduci);
        traduci.infoReset = Testo("reset", "Cancella i progressi di gioco", vai.opzioni);
        Tasto("reset", traduci.infoReset.gameObject, vai.resettaGioco);
        stat.boxStatistiche = Oggetto("boxStatistiche", attivo: false);
        stat.sconfitte = Testo("sconfitte", "", stat.boxStatistiche);
        stat.vittorie = Testo("vittorie", "", stat.boxStatistiche);
        stat.tempo = Testo("tempo", "", stat.boxStatistiche);

        GameObject zombie = Oggetto("zombieMenu", 80, tag: "nemico");
        zombie.AddComponent<camminaMenu>();
        zombie.AddComponent<Animator>();
        Scatola(zombie, false);
        GameObject spawn = Oggetto("spawnMENU", 80);
        Scatola(spawn, true);
        spawn.AddComponent<spawnMENU>().zombieNormali = new[] { Host.Prefab(zombie) };
        GameObject uscita = Oggetto("distruggili", 0);
        Scatola(uscita, true, 4);
        uscita.AddComponent<distruggili>();
        Banner("menu-banner", true, false);
    }

    static void Store()
    {
        GameObject cassa = Oggetto("soldoni");
        cassa.AddComponent<Text>();
        cassa.AddComponent<soldiStore>();
        var buzz = new AudioClip("buzz");
        var acquisto = new AudioClip("acquisto");

        void Riga(string chiave, int[] valori, int[] prezzi, string it, string en, bool alContrario = false)
        {
            var titolo = Oggetto("traduttore " + chiave).AddComponent<traduttoreShop>();
            titolo.titolo = Testo("titolo " + chiave, "", titolo.gameObject);
            titolo.descrizione = Testo("descrizione " + chiave, "", titolo.gameObject);
            (titolo.TitoloItaliano, titolo.TitoloInglese) = (it, en);
            (titolo.descItaliana, titolo.descInglese) = (it + ": " + string.Join(", ", valori), en + ": " + string.Join(", ", valori));
            var riga = Oggetto(chiave).AddComponent<compraShop>();
            Tasto(chiave, riga.gameObject, riga.compra);
            Testo("prezzo " + chiave, "", riga.gameObject);
            riga.chiave = chiave;
            riga.iSordi = cassa;
            riga.valori = valori;
            riga.prezzi = prezzi;
            riga.alContrario = alContrario;
            riga.tacchette = valori.Select((v, i) => Testo("tacca " + chiave + " " + (i + 1), "#", attivo: false).gameObject).ToArray();
            riga.tacchettaAcquistato = Testo("completo " + chiave, "OK", attivo: false).gameObject;
            riga.buzz = buzz;
            riga.acquisto = acquisto;
        }

        Riga("mazza", new[] { 1 }, new[] { 40 }, "Mazza", "Club");
        Riga("coltello", new[] { 1 }, new[] { 60 }, "Coltello", "Knife");
        Riga("mannaia", new[] { 1 }, new[] { 80 }, "Mannaia", "Cleaver");
        Riga("pistola", new[] { 1 }, new[] { 150 }, "Pistola", "Pistol");
        Riga("fucile", new[] { 1 }, new[] { 250 }, "Fucile", "Shotgun");
        Riga("soldipartenza", new[] { 200, 300, 500 }, new[] { 50, 150, 300 }, "Soldi di partenza", "Starting coins");
        Riga("tempoattesa", new[] { 3, 2, 1 }, new[] { 60, 150, 300 }, "Tempo di attesa", "Waiting time", true);
        Riga("zombiemorto", new[] { 4, 6, 10 }, new[] { 50, 120, 250 }, "Soldi per zombie", "Coins per zombie");
        Riga("moltiplicatore", new[] { 2, 3, 4 }, new[] { 100, 250, 500 }, "Moltiplicatore", "Multiplier");
        Riga("trappola", new[] { 1, 2 }, new[] { 80, 200 }, "Trappole", "Traps");

        foreach ((string nome, bool store, bool gioco) in new[] { ("menu", true, false), ("gioca", false, true) })
        {
            var p = Oggetto(nome).AddComponent<pulsCont>();
            (p.store, p.gioco) = (store, gioco);
            Testo("etichetta " + nome, nome, p.gameObject);
            Tasto(nome, p.gameObject, p.vaiAlloStore);
        }
    }

    /// <summary>A unit prefab: an ally walks right, a zombie left.</summary>
    static GameObject Unita(string nome, bool zombie, int salute, int danno, int dannoBase, bool pistola = false, bool fucile = false)
    {
        GameObject u = Oggetto(nome, tag: zombie ? "nemico" : "alleato");
        u.AddComponent<cammina>().zombie = zombie;
        u.AddComponent<vita>().salute = salute;
        Scatola(u, true, 1.5f);
        Scatola(u, false);
        var attacco = u.AddComponent<attaccaBase>();
        (attacco.zombie, attacco.dannoAllaBase, attacco.pistola, attacco.fucile) = (zombie, dannoBase, pistola, fucile);
        var mischia = u.AddComponent<attaccaMelee>();
        (mischia.zombie, mischia.quantoDannoFaccio, mischia.haPistola, mischia.haShotgun) = (zombie, danno, pistola, fucile);
        u.AddComponent<suoni>();
        u.AddComponent<Animator>();
        u.AddComponent<Rigidbody>();
        u.AddComponent<AudioSource>();
        if (pistola || fucile) u.AddComponent<spara>().flash = Oggetto("flash", padre: u);
        return Host.Prefab(u);
    }

    static void Livello()
    {
        var musica = Camera.main.gameObject.AddComponent<musichette>();
        musica.musiche = new[] { new AudioClip("musica 1"), new AudioClip("musica 2") };
        musica.musicaBoss = new AudioClip("musica boss");
        var buzz = new AudioClip("buzz");
        foreach (string colore in new[] { "sangueRosso", "sangueVerde" })
        {
            GameObject sangue = Oggetto(colore, tag: colore);
            sangue.transform.position = new Vector3(0, -100, 0);
            sangue.AddComponent<Rigidbody>();
        }

        GameObject cassa = Oggetto("soldi", tag: "tracciaSoldiPartita");
        cassa.AddComponent<soldi>();
        Testo("monete", "", cassa);

        GameObject gioco = Oggetto("gioco");
        gioco.AddComponent<timerGui>().scritta = Testo("orologio").gameObject;
        var pausa = gioco.AddComponent<pausaGioco>();
        pausa.iconaPausa = Tasto("pausa", Immagine("pausa", 1).gameObject, pausa.mettiPausa);
        (pausa.normale, pausa.premuto) = (new Sprite("pausa"), new Sprite("pausa premuta"));
        var veloce = gioco.AddComponent<fastForward>();
        veloce.tasto = Tasto("veloce", Immagine("veloce", 1).gameObject, veloce.applicaForward);
        veloce.immagini = new[] { new Sprite("veloce attivo"), new Sprite("veloce") };
        var traduci = gioco.AddComponent<traduttore>();
        traduci.sulLivello = true;
        var vai = gioco.AddComponent<vaiAlGioco>();
        vai.menu = Oggetto("menuPausa");
        Tasto("menu", Testo("tastoMenu", "II").gameObject, vai.mostraMenuLivello);
        traduci.gioca = Testo("riprendi", "Riprendi", vai.menu);
        traduci.esci = Testo("arrenditi", "Arrenditi", vai.menu);
        traduci.credits = Testo("crediti", "", vai.menu);
        traduci.opzioni = Testo("opzioni", "Opzioni", vai.menu);
        Tasto("riprendi", traduci.gioca.gameObject, vai.riprendi);
        Tasto("arrenditi", traduci.esci.gameObject, pausa.arrenditi);
        Tasto("opzioni", traduci.opzioni.gameObject, vai.mostraOpzioni);
        Opzioni(vai, traduci);

        GameObject banner = Oggetto("banner");
        var ad = banner.AddComponent<bannerAdmob>();
        (ad.unitID, ad.sottoGrande) = ("level-banner", true);
        Image barraAlleati = Immagine("vitaBaseAmica", 1), barraZombie = Immagine("vitaBaseZombie", 1);
        GameObject blocco = Oggetto("bloccoTasti", attivo: false);
        Text crediti = Testo("creditiVittoria", "", attivo: false);
        foreach ((string tag, float x, string scritta) in new[] { ("baseAmica", 31f, "Game Over"), ("baseZombie", 77f, "Victory!") })
        {
            var b = Oggetto(tag, x, tag: tag).AddComponent<dannoBase>();
            (b.baseZombie, b.salute, b.barraAlleati, b.barraZombie) = (tag == "baseZombie", 100, barraAlleati.gameObject, barraZombie.gameObject);
            (b.timerGioco, b.bloccoTasti, b.banner, b.creditiVictory) = (gioco, blocco, banner, crediti.gameObject);
            b.scrittaGameOver = Testo("scritta " + tag, scritta, attivo: false).gameObject;
            b.scrittaGameOver.AddComponent<Animation>();
            b.suonoGameOver = new AudioClip("game over");
        }

        GameObject spawnAlleati = Oggetto("spawnAlleati", 30);
        Scatola(spawnAlleati, true);
        var alleati = spawnAlleati.AddComponent<SpawnAlleati>();
        alleati.audioBuzz = buzz;
        alleati.alleatoMazza = new[] { Unita("mazza", false, 30, 12, 10) };
        alleati.alleatoColtello = new[] { Unita("coltello", false, 35, 15, 10) };
        alleati.alleatoPistola = new[] { Unita("pistola", false, 40, 20, 15, pistola: true) };
        alleati.alleatoMannaia = new[] { Unita("mannaia", false, 40, 18, 10) };
        alleati.alleatoBaseball = new[] { Unita("baseball", false, 20, 10, 10) };
        alleati.alleatoFucile = new[] { Unita("fucile", false, 60, 30, 20, fucile: true) };
        var premi = Oggetto("premiSpawna").AddComponent<premiSpawna>();
        premi.spawnAlleati = spawnAlleati;
        string[] chiavi = { "mazza", "coltello", "pistola", "mannaia", "baseball", "fucile" };
        int[] prezzi = { 15, 25, 50, 35, 5, 75 };
        GameObject[] copri = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            int tipo = i + 1;
            var hover = Immagine("copri" + tipo, 0).gameObject.AddComponent<hoverNonSoldi>();
            (hover.mioPrezzo, hover.nomePref) = (prezzi[i], chiavi[i]);
            copri[i] = Tasto("spawn" + tipo, hover.gameObject, () =>
            {
                premi.spawnalo(tipo);
                premi.bloccaloSpawn();
            });
        }
        (premi.hoverSpawn1, premi.hoverSpawn2, premi.hoverSpawn3) = (copri[0], copri[1], copri[2]);
        (premi.hoverSpawn4, premi.hoverSpawn5, premi.hoverSpawn6) = (copri[3], copri[4], copri[5]);

        GameObject spawnNemici = Oggetto("spawnNemici", 80);
        Scatola(spawnNemici, true);
        var nemici = spawnNemici.AddComponent<SpawnNemici>();
        nemici.zombieNormali = new[] { Unita("zombie", true, 20, 5, 10) };
        GameObject capo = Unita("boss", true, 150, 10, 20);
        capo.AddComponent<boss>().spawn = spawnNemici;
        nemici.zombieBOSS = new[] { capo };
        nemici.timer = gioco;
        nemici.scrittaBoss = Testo("scrittaBoss", "BOSS!", attivo: false).gameObject;
        nemici.clipArrivoBoss = new AudioClip("arrivo boss");

        for (int i = 1; i <= 2; i++)
        {
            GameObject difesa = Oggetto("difesa" + i, 54, tag: "difesa");
            difesa.AddComponent<AudioSource>();
            difesa.AddComponent<effettosparo>().effetto = Testo("sparo" + i, "BANG!", difesa).gameObject;
        }
        var trappola = Oggetto("trappola").AddComponent<trappolaDanno>();
        Tasto("trappola", trappola.gameObject, trappola.vaiTrappola);
        trappola.hover = Immagine("ricaricaTrappola", 0).gameObject;
        trappola.hover2 = Immagine("trappolaBloccata", 1).gameObject;
        (trappola.sparo, trappola.buzz) = (new AudioClip("sparo"), buzz);

        var tutorial = Oggetto("tutorial").AddComponent<inizioGiocoTutorial>();
        tutorial.tooltipsITA = Testo("tooltipITA", "Tocca un alleato in basso per schierarlo", attivo: false).gameObject;
        tutorial.tooltipsENG = Testo("tooltipENG", "Tap an ally below to deploy it", attivo: false).gameObject;
        Tasto("chiudiTutorial", tutorial.gameObject, tutorial.chiudiTutorial);
        GameObject uscita = Oggetto("distruggili", 20);
        Scatola(uscita, true, 4);
        uscita.AddComponent<distruggili>();
    }

    static void FineGioco()
    {
        var fine = Oggetto("gameOver").AddComponent<gameOver>();
        fine.titolo = Testo("titolo", "Game Over");
        fine.resistito = Testo("resistito");
        fine.testoMoltiplicatore = Testo("moltiplicatore").gameObject;
        fine.testoMoltiplicatore.AddComponent<Animation>();
        fine.totale = Oggetto("totale");
        fine.totale.AddComponent<Animation>();
        Testo("soldiGuadagnati", "", fine.totale);
        (fine.sbam, fine.tic) = (new AudioClip("sbam"), new AudioClip("tic"));

        var condividi = Oggetto("condividi").AddComponent<condividiFacebook>();
        Tasto("condividi", condividi.gameObject, condividi.condividiRisultato);
        condividi.linkGooglePlay = "https://example.com/share";
        condividi.immagineblocco = Oggetto("immagineBlocco", attivo: false);
        condividi.aspetta = Testo("aspetta", "", attivo: false).gameObject;
        condividi.aspetta.AddComponent<Outline>();
        fine.facebook = condividi.gameObject;

        var continua = Oggetto("continua").AddComponent<pulsCont>();
        Testo("etichetta continua", "", continua.gameObject);
        Tasto("continua", continua.gameObject, continua.vaiAlloStore);
        Banner("gameover-interstitial", false, false);
    }
}
