// Stand-in for the Tenjin attribution SDK: takes the app's report of its opening (Connect), which a device does not show.
public abstract class BaseTenjin
{
    public abstract void Connect();
}

public class Tenjin : BaseTenjin
{
    public static BaseTenjin getInstance(string apiKey) { return new Tenjin(); }

    public override void Connect() { }
}
