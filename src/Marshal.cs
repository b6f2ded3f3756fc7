namespace LotusToCloud
{
    /// <summary>
    /// Found before System.Runtime.InteropServices.Marshal by the ReleaseComObject calls of this
    /// namespace. It releases only real COM objects: the Notes objects of a stand-in are plain
    /// .NET objects, which Mono refuses to release.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
            {
                return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
            return 0;
        }
    }
}
