// Stand-in for the CAD host's design automation API (not the host's own code): the connection
// that PelraNia opens beside the kernel's.
namespace TopSolid.Cad.Design.Automating
{
    public static class TopSolidDesignHost
    {
        public static bool IsConnected { get; private set; }

        public static void Connect() => IsConnected = true;

        public static void Disconnect() => IsConnected = false;
    }
}
