// Stand-in for the Tenjin attribution SDK: one instance per API key that counts its connects.
using System.Collections.Generic;

public abstract class BaseTenjin
{
    public string ApiKey;
    public int Connections;
    public abstract void Connect();
}

public class Tenjin : BaseTenjin
{
    private static readonly Dictionary<string, BaseTenjin> instances = new Dictionary<string, BaseTenjin>();

    public static BaseTenjin getInstance(string apiKey)
    {
        if (!instances.TryGetValue(apiKey, out BaseTenjin instance))
        {
            instance = new Tenjin { ApiKey = apiKey };
            instances[apiKey] = instance;
        }
        return instance;
    }

    public override void Connect()
    {
        Connections++;
    }
}
