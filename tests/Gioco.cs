/*
 * Base for the xUnit game tests. The static constructor registers the scenes once and appends each
 * loaded scene name to Scene, and the instance constructor, run before every test, resets
 * PlayerPrefs and the shared statics. Helpers open scenes through the loading scene, tap buttons,
 * find objects by name and run frames until a condition holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and opens the player's scenes.</summary>
public abstract class Gioco
{
    protected static readonly List<string> Scene = new List<string>();

    static Gioco()
    {
        global::Scene.Registra();
        Host.SceneLoaded += Scene.Add;
    }

    protected Gioco()
    {
        // Setting path drops the cached keys, so DeleteAll loads any leftover file and then
        // empties it in memory.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt");
        PlayerPrefs.DeleteAll();
        Scene.Clear();
        (Time.timeScale, AudioListener.volume, Handheld.vibrations, Host.quit) = (1, 1, 0, false);
        Application.systemLanguage = SystemLanguage.English;
        AdStandIn.Created.Clear();
    }

    protected static string Scena => Scene.LastOrDefault();

    /// <summary>Opens a scene the way the game does, through the loading scene.</summary>
    protected static void Apri(string scena)
    {
        caricamento.Vai(scena);
        Scene.Clear();
        Finche(() => Scena == scena, 2);
        // Drops the first scene recorded since the clear, so Scene begins with the opened scene;
        // Livello's surrender test expects livello1 first, then Caricamento and gameOver.
        Scene.RemoveAt(0);
    }

    protected static void Aspetta(float secondi) => global::Scene.Aspetta(secondi);

    protected static void Tocca(string tasto) => Assert.StartsWith("tapped " + tasto, global::Scene.Tocca(tasto));

    protected static GameObject Trova(string nome) => Host.Objects.First(o => o.name == nome);

    protected static T Di<T>(string nome) => Trova(nome).GetComponent<T>();

    protected static string Testo(string nome) => Di<Text>(nome).text;

    protected static float Riempimento(string nome) => Di<Image>(nome).fillAmount;

    protected static bool Visibile(string nome) => Host.Objects.Any(o => o.name == nome && o.activeInHierarchy);

    protected static GameObject[] Unita(string tag) => GameObject.FindGameObjectsWithTag(tag);

    protected static int Soldi => Di<soldi>("soldi").soldiPartenza;

    protected static AudioClip Suonato => Camera.main.GetComponent<AudioSource>().lastOneShot;

    /// <summary>Runs frames until the condition holds, for at most that many seconds.</summary>
    protected static void Finche(System.Func<bool> condizione, float secondi)
    {
        // Frames run at global::Scene.Passo, up to 32 for each second of the limit, so 2 seconds
        // allow 64; no frame runs if the condition already holds.
        for (int i = 0; i < secondi * 32 && !condizione(); i++) Host.Frame(global::Scene.Passo);
        Assert.True(condizione());
    }
}
