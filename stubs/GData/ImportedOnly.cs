// Stand-in for GData .NET client namespaces that LotusToCloud's src files import with `using` but
// from which they use no type. A `using` only compiles when its namespace exists, and a namespace
// only exists when it holds a type, so each gets one empty internal class and nothing else.
// (Google.GData.Apps and Google.GData.Extensions.Apps, also only imported, exist already as the
// parents of Google.GData.Apps.Migration and Google.GData.Extensions.Apps.Email.)

namespace Google.GData.Apps.Groups
{
    internal class ImportedOnly
    {
    }
}

namespace Google.GData.Groups
{
    internal class ImportedOnly
    {
    }
}

namespace Google.GData.Client.ResumableUpload
{
    internal class ImportedOnly
    {
    }
}

namespace Google.GData.Extensions.Apps.Email
{
    internal class ImportedOnly
    {
    }
}

namespace Google.GData.Extensions.MediaRss
{
    internal class ImportedOnly
    {
    }
}

namespace Google.GData.Extensions.Migration
{
    internal class ImportedOnly
    {
    }
}
