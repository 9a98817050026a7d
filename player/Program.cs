// The start: opens `splash` and runs the game, one typed command a line (see README.md).
using System;
using System.Globalization;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

Host.SceneLoaded += nome => Console.WriteLine("scene " + nome);
AdStandIn.Log = testo => Console.WriteLine("ad: " + testo);
FB.Log = testo => Console.WriteLine("share: " + testo);
Scene.Registra();
SceneManager.LoadScene("splash");
Host.Frame(0);

string riga;
while (!Host.quit && (riga = Console.ReadLine()) != null)
{
    string[] parti = riga.Trim().Split(' ', 2);
    switch (parti[0])
    {
        case "tap":
            Console.WriteLine(Scene.Tocca(parti[1]));
            break;
        case "wait":
            Scene.Aspetta(float.Parse(parti[1], CultureInfo.InvariantCulture));
            break;
        case "show":
            foreach (string linea in Scene.Mostra()) Console.WriteLine(linea);
            break;
        case "":
            break;
        default:
            Console.WriteLine("commands: tap BUTTON, wait SECONDS, show");
            break;
    }
}
PlayerPrefs.Save();
