using System;
using System.Globalization;
using UnityEngine;

// The host: builds the scene, runs the frames until the loading screen is gone, then takes one command a line.
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        for (int i = 0; i < 600 && !(DataManager.Instance.DataLoadFinished && !DataManager.Instance.LoadingScene.activeSelf); i++) EngineHost.Run(1f / 60f);
        Console.WriteLine("loaded (loading bar " + DataManager.Instance.LoadingBar.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)
            + ", game time " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s)");
        Console.WriteLine(Shell.Help);
        var shell = new Shell();
        string line;
        while (!shell.Quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line.Trim());
            Console.Write(shell.Execute(line));
        }
        if (!shell.Quit) Console.Write(shell.Execute("quit"));
    }
}
