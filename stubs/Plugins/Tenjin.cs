// Stand-in for the Tenjin attribution SDK: records each time the app reports its opening (Connect).
public abstract class BaseTenjin
{
    public abstract void Connect();
}

public class Tenjin : BaseTenjin
{
    public static int Connections;

    public static BaseTenjin getInstance(string apiKey) { return new Tenjin(); }

    public override void Connect() { Connections++; }
}
