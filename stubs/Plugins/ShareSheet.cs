// Stand-in for the share-sheet plug-in (the device's share dialog): prints each shared picture and keeps the list.
using System;
using System.Collections.Generic;

public static class ShareSheet
{
    public static readonly List<string> Shared = new List<string>();

    public static void Share(string picture)
    {
        Shared.Add(picture);
        Console.WriteLine("Share sheet: " + picture);
    }
}
