// Stand-in for the licence server behind Activate Product, which can't be had here. It always
// refuses: no product key exists for it, so every run of the program is the Demo Version.
namespace PrinoVex.Gadgets
{
    internal static class LicenceServer
    {
        internal static bool Activate(string p_strProduct, string p_strKey, out string p_strReason)
        {
            p_strReason = "the licence server refused the product key.";
            return false;
        }
    }
}
