/*
 * Gameplay tests for the first level, each opening livello1 through Apri and driving it with taps,
 * waits and frames. They cover money and the clock, ally spawns and the covers that time their
 * buttons, refused spawns, zombie waves and the boss, melee combat and queuing, victory and defeat
 * at the bases, the trap, pause and speed, the tutorial and the exit zone. Zombie places clones of
 * the spawner's first prefab directly.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Livello : Gioco
{
    static readonly string[] Copri = { "copri1", "copri2", "copri3", "copri4", "copri5", "copri6" };

    static GameObject Zombie(float x, float z = 0) =>
        Object.Instantiate(Di<SpawnNemici>("spawnNemici").zombieNormali[0], new Vector3(x, 0, z), Quaternion.identity);

    [Fact]
    public void L_orologio_segna_il_tempo_e_ogni_minuto_vale_50_monete()
    {
        Apri("livello1");
        Assert.Equal(("150", "00:00"), (Testo("monete"), Testo("orologio")));
        // Raising the base's health keeps the starting zombies from ending the level during the 61
        // seconds.
        Di<dannoBase>("baseAmica").salute = 100000;
        Aspetta(61);
        // 150 starting coins plus 50 for the one completed minute give 200; taking 300 from 200
        // then shows 0.
        Assert.Equal(("01:01", 200), (Testo("orologio"), Soldi));
        Di<soldi>("soldi").togliSoldi(300);
        Host.Frame(0);
        Assert.Equal("0", Testo("monete"));

        PlayerPrefs.SetInt("soldipartenza", 300);
        Apri("livello1");
        Assert.Equal(300, Soldi);
    }

    [Fact]
    public void Un_alleato_compare_cammina_paga_e_copre_i_tasti_per_l_attesa()
    {
        Apri("livello1");
        Tocca("spawn5");
        GameObject alleato = Unita("alleato").Single();
        Assert.Equal(145, Soldi);
        Assert.All(Copri, c => Assert.Equal(1, Riempimento(c)));
        Aspetta(1);
        Assert.True(alleato.transform.position.x > 31);
        // One second into a four-second wait every cover is at 1 - 1/4 = 0.75; after the wait
        // copri5 is open while copri1 stays at 1, as spawn1 starts locked.
        Assert.All(Copri, c => Assert.Equal(0.75f, Riempimento(c)));
        Aspetta(3);
        Assert.Equal((0, 1), (Riempimento("copri5"), Riempimento("copri1")));

        PlayerPrefs.SetInt("tempoattesa", 2);
        Apri("livello1");
        Tocca("spawn5");
        Aspetta(1);
        // tempoattesa 2 halves the wait, so after one second the cover is at 0.5.
        Assert.Equal(0.5f, Riempimento("copri5"));
    }

    [Fact]
    public void Lo_spawn_e_rifiutato_senza_sblocco_senza_soldi_o_col_punto_occupato()
    {
        Apri("livello1");
        Assert.Equal((1, 0), (Riempimento("copri1"), Riempimento("copri5")));
        Tocca("spawn1");
        Assert.Equal("buzz", Suonato.name);
        Assert.Empty(Unita("alleato"));
        Assert.Equal(0, Riempimento("copri5"));

        Di<soldi>("soldi").soldiPartenza = 4;
        Tocca("spawn5");
        Assert.Empty(Unita("alleato"));
        Host.Frame(0);
        // With 4 coins, below spawn5's cost of 5, the tap does nothing, and after a frame its
        // cover closes.
        Assert.Equal(1, Riempimento("copri5"));

        Di<soldi>("soldi").soldiPartenza = 5;
        // A zombie placed at x 30 stands on the ally spawn point: the cover opens because the
        // money suffices, yet the tap is refused.
        GameObject intruso = Zombie(30);
        Host.Frame(0);
        Assert.Equal(0, Riempimento("copri5"));
        Tocca("spawn5");
        Assert.Empty(Unita("alleato"));
        Object.Destroy(intruso);
        Host.Frame(0);
        Host.Frame(0);
        Tocca("spawn5");
        Assert.Single(Unita("alleato"));
        // spawn5 costs 5, so this spawn spends the last coins.
        Assert.Equal(0, Soldi);
    }

    [Fact]
    public void Gli_zombie_arrivano_uno_alla_volta_e_nei_minuti_pari_il_boss()
    {
        Apri("livello1");
        Aspetta(0.1f);
        // One zombie is out within 0.1 seconds and a second one by 4.6 seconds.
        Assert.Single(Unita("nemico"));
        Aspetta(4.5f);
        Assert.Equal(2, Unita("nemico").Length);

        // Forcing minuti to 2, an even minute, brings the boss announcement within 5 seconds, with
        // its looping music on the camera's second AudioSource.
        Di<timerGui>("gioco").minuti = 2;
        Finche(() => Visibile("scrittaBoss"), 5);
        AudioSource musica = Camera.main.GetComponents<AudioSource>()[1];
        Assert.Equal(("arrivo boss", true, true), (musica.clip.name, musica.loop, musica.isPlaying));
        Aspetta(2.6f);
        Assert.False(Visibile("scrittaBoss"));
        Assert.True(Camera.main.GetComponent<musichette>().boss);
        GameObject capo = Trova("boss(Clone)");
        Aspetta(5);
        Assert.Equal(3, Unita("nemico").Length);

        int prima = Soldi;
        capo.GetComponent<vita>().togliVita(1000);
        Host.Frame(0);
        // Killing the boss pays 202 and stops its music; one frame later the spawner clears its
        // boss flag, and the frame after that three zombie clones are tagged nemico.
        Assert.Equal(prima + 202, Soldi);
        Assert.False(musica.isPlaying);
        Host.Frame(0);
        Assert.False(Di<SpawnNemici>("spawnNemici").boss);
        Host.Frame(0);
        Assert.Equal(3, Host.Objects.Count(o => o.name == "zombie(Clone)" && o.tag == "nemico"));
    }

    [Fact]
    public void Alleato_e_zombie_si_fermano_combattono_e_il_morto_se_ne_va()
    {
        Apri("livello1");
        GameObject zombie = Unita("nemico").Single();
        Tocca("spawn5");
        GameObject alleato = Unita("alleato").Single();
        Finche(() => alleato.GetComponent<attaccaMelee>().attaccando, 30);
        Assert.True(zombie.GetComponent<attaccaMelee>().attaccando);
        Assert.True(alleato.GetComponent<cammina>().nonCamminare && zombie.GetComponent<cammina>().nonCamminare);

        bool sangue = false;
        Finche(() =>
        {
            sangue |= Host.Objects.Any(o => o.name.StartsWith("sangue") && o.name.EndsWith("(Clone)"));
            return zombie.GetComponent<vita>().salute < 20;
        }, 1);
        // The zombie's health, 20 at the start, falls to 10 within a second, while the ally's is
        // at 15.
        Assert.Equal((10, 15), (zombie.GetComponent<vita>().salute, alleato.GetComponent<vita>().salute));
        int prima = Soldi;
        Finche(() =>
        {
            sangue |= Host.Objects.Any(o => o.name.StartsWith("sangue") && o.name.EndsWith("(Clone)"));
            return !zombie.GetComponent<vita>().nonMorto;
        }, 1);
        Assert.True(sangue);
        // A dead zombie loses its tag, plays Muori, pays 2 and disables its box colliders. A frame
        // later the ally walks on, and 2.6 seconds later the zombie is destroyed, so it equals
        // null.
        Assert.Equal(("noTag", "Muori", prima + 2), (zombie.tag, zombie.GetComponent<Animator>().state, Soldi));
        Assert.All(zombie.GetComponents<BoxCollider>(), b => Assert.False(b.enabled));
        Host.Frame(0);
        Assert.False(alleato.GetComponent<cammina>().nonCamminare);
        Aspetta(2.6f);
        Assert.True(zombie == null);

        alleato.GetComponent<vita>().togliVita(100);
        Host.Frame(0);
        Assert.Equal(("noTag", prima + 2), (alleato.tag, Soldi));
    }

    [Fact]
    public void Un_alleato_si_mette_in_fila_dietro_uno_fermo()
    {
        Apri("livello1");
        Tocca("spawn5");
        GameObject primo = Unita("alleato").Single();
        Aspetta(4.1f);
        Tocca("spawn5");
        GameObject secondo = Unita("alleato").Last();
        // A zombie two units ahead with 10000 health holds the first ally in combat.
        Zombie(primo.transform.position.x + 2).GetComponent<vita>().salute = 10000;
        Finche(() => primo.GetComponent<attaccaMelee>().attaccando, 2);
        Finche(() => secondo.GetComponent<cammina>().nonCamminare, 10);
        Assert.Equal(primo, secondo.GetComponent<attaccaMelee>().chi.gameObject);
        Assert.False(secondo.GetComponent<attaccaMelee>().attaccando);
    }

    [Fact]
    public void Un_alleato_alla_base_zombie_la_abbatte_ed_e_vittoria()
    {
        Apri("livello1");
        Trova("spawnNemici").SetActive(false);
        // With the spawner off and the starting zombies removed, nothing stands between the ally
        // and the zombie base.
        foreach (GameObject z in Unita("nemico")) Object.Destroy(z);
        Tocca("spawn5");
        GameObject alleato = Unita("alleato").Single();
        Finche(() => alleato.GetComponent<attaccaBase>().stoAttaccando, 45);
        Aspetta(1.05f);
        // About 1.05 seconds of attack takes the zombie base to 0.9, checked to 3 decimals, while
        // the friendly base stays full.
        Assert.Equal(0.9f, Riempimento("vitaBaseZombie"), 3);
        Assert.Equal(1, Riempimento("vitaBaseAmica"));
        Finche(() => PlayerPrefs.HasKey("vittoria"), 10);
        // Victory saves more than 40 seconds of play, destroys the hidden banner and halves the
        // game speed before the credits and the end scene.
        Assert.True(PlayerPrefs.GetInt("minuti") * 60 + PlayerPrefs.GetInt("secondi") > 40);
        AdStandIn banner = AdStandIn.Created.Single();
        Assert.True(banner.Destroyed && !banner.Shown);
        Assert.True(Visibile("scritta baseZombie"));
        Assert.Equal(0.5f, Time.timeScale);
        Finche(() => Visibile("creditiVittoria"), 10);
        Finche(() => Scena == "gameOver", 10);
    }

    [Fact]
    public void Uno_zombie_alla_base_amica_la_abbatte_ed_e_sconfitta()
    {
        Apri("livello1");
        GameObject zombie = Unita("nemico").Single();
        Finche(() => zombie.GetComponent<attaccaBase>().stoAttaccando, 45);
        Aspetta(1.05f);
        Assert.Equal(0.9f, Riempimento("vitaBaseAmica"), 3);
        Finche(() => Visibile("scritta baseAmica"), 10);
        // A defeat saves the time but no vittoria key.
        Assert.False(PlayerPrefs.HasKey("vittoria"));
        Assert.True(PlayerPrefs.HasKey("minuti"));
        Assert.True(AdStandIn.Created.Single().Destroyed);
        Finche(() => Scena == "gameOver", 10);
    }

    [Fact]
    public void La_trappola_colpisce_al_massimo_due_zombie_a_trappola_nella_zona()
    {
        PlayerPrefs.SetInt("trappola", 1);
        Apri("livello1");
        Assert.Equal((true, false, false), (Visibile("difesa1"), Visibile("difesa2"), Visibile("trappolaBloccata")));
        Di<dannoBase>("baseAmica").salute = 100000;
        GameObject[] fuori = { Zombie(49), Zombie(59), Zombie(55, 2), Zombie(55, -2) };
        GameObject[] dentro = { Zombie(50), Zombie(58, 1.9f), Zombie(55) };
        Tocca("trappola");
        // The trap deals 100 to at most two zombies in its zone, so two fall from 20 to -80 and
        // the third one inside keeps 20. Zombies at x 49 or 59, or at z 2 or -2, are outside,
        // while x 50, 58 and z 1.9 are inside.
        Assert.Equal(new[] { -80, -80, 20 }, dentro.Select(z => z.GetComponent<vita>().salute));
        Assert.All(fuori, z => Assert.Equal(20, z.GetComponent<vita>().salute));
        Assert.Equal((true, 1f), (Visibile("sparo1"), Riempimento("ricaricaTrappola")));
        Tocca("trappola");
        Assert.Equal("buzz", Suonato.name);
        Assert.Equal(20, dentro[2].GetComponent<vita>().salute);
        Aspetta(1.6f);
        Assert.False(Visibile("sparo1"));
        Aspetta(59);
        // After 60.6 seconds in all the reload cover is empty, and the trap fires again.
        Assert.Equal(0, Riempimento("ricaricaTrappola"));
        Tocca("trappola");
        Assert.Equal(1, Riempimento("ricaricaTrappola"));
    }

    [Fact]
    public void Senza_trappole_il_tasto_e_coperto_e_ronza()
    {
        Apri("livello1");
        Assert.True(Visibile("trappolaBloccata"));
        Assert.False(Visibile("difesa1"));
        Tocca("trappola");
        Assert.Equal("buzz", Suonato.name);
        Assert.Equal(0, Riempimento("ricaricaTrappola"));
    }

    [Fact]
    public void Pausa_veloce_menu_e_resa()
    {
        Apri("livello1");
        Tocca("pausa");
        // Pausing sets time and volume to 0 and swaps the button sprite; fast speed cannot lift
        // the pause.
        Assert.Equal((0f, 0f, "pausa premuta"), (Time.timeScale, AudioListener.volume, Di<Image>("pausa").sprite.name));
        Tocca("veloce");
        Assert.Equal(0, Time.timeScale);
        Tocca("pausa");
        Assert.Equal((1f, 1f, "pausa"), (Time.timeScale, AudioListener.volume, Di<Image>("pausa").sprite.name));
        Tocca("veloce");
        Assert.Equal((2f, "veloce attivo"), (Time.timeScale, Di<Image>("veloce").sprite.name));
        Tocca("pausa");
        Tocca("pausa");
        // Pausing and unpausing returns to the speed chosen before, 2, and veloce toggles it back
        // to 1.
        Assert.Equal(2, Time.timeScale);
        Tocca("veloce");
        Assert.Equal(1, Time.timeScale);

        Tocca("menu");
        Assert.Equal((true, 0f), (Visibile("menuPausa"), Time.timeScale));
        Tocca("riprendi");
        Assert.Equal((false, 1f), (Visibile("menuPausa"), Time.timeScale));
        Tocca("menu");
        Tocca("opzioni");
        Tocca("riprendi");
        Tocca("menu");
        Tocca("opzioni");
        Assert.True(Visibile("pannelloOpzioni"));
        Tocca("riprendi");

        Aspetta(3.01f);
        Tocca("pausa");
        Tocca("menu");
        Tocca("arrenditi");
        // Surrendering after 3 seconds saves 0 minutes and 3 seconds. One second later the game
        // has gone through the loading scene to gameOver, with volume back to 1.
        Assert.Equal((0, 3), (PlayerPrefs.GetInt("minuti"), PlayerPrefs.GetInt("secondi")));
        Aspetta(1);
        Assert.Equal(new[] { "livello1", "Caricamento", "gameOver" }, Scene);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Il_tutorial_si_mostra_una_volta_nella_lingua_salvata()
    {
        PlayerPrefs.SetInt("lingua", 0);
        Apri("livello1");
        Assert.Equal((true, false), (Visibile("tooltipITA"), Visibile("tooltipENG")));
        Tocca("chiudiTutorial");
        Assert.False(Visibile("tooltipITA"));
        Apri("livello1");
        Assert.False(Visibile("tooltipITA"));
    }

    [Fact]
    public void Cio_che_entra_nella_zona_di_uscita_e_distrutto()
    {
        Apri("livello1");
        GameObject zombie = Zombie(20);
        Host.Frame(global::Scene.Passo);
        // A zombie placed at x 20 is destroyed within one frame.
        Assert.True(zombie == null);
    }
}
