// The start: stands in for the Unity host that loads the scene (see README).
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
