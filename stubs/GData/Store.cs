// Stand-in for Google's servers behind the GData .NET client: one local folder (the "store")
// plays Google Apps. This file holds the store's plumbing shared by the stand-in services:
// where the folder is, the accounts file, the tokens file, file numbering and the checks that
// turn a bad request into a GDataRequestException.
//
// Store layout (all plain text, readable by a person):
//   <store>/accounts                        "user@domain password" a line; a domain is known when an account names it
//   <store>/tokens                          "token user@domain" a line, one per QueryAuthenticationToken
//   <store>/<user@domain>/mail/<label>/NNNN.eml         the rfc822 text exactly as sent
//   <store>/<user@domain>/mail/<label>/NNNN.properties  labels, mail item properties, batch id
//   <store>/<user@domain>/contacts/NNNN.xml  one contact; its photo beside it as NNNN.jpg/.png/...
//   <store>/<user@domain>/groups/NNNN.xml    one contact group; NNNN.members: "NNNN title" of each contact in it
//   <store>/<user@domain>/calendar/NNNN.xml  one calendar event
//   <store>/<domain>/shared-contacts/NNNN.xml  written by the web stand-in (stubs/web/google_standin.py)
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Google.GData.Client;

namespace Google.GData
{
    internal static class Store
    {
        internal static readonly object Sync = new object();
        internal static readonly Encoding Utf8 = new UTF8Encoding(false);

        /// <summary>GOOGLEAPPS_STORE, or "GoogleAppsStore" beside the running program.</summary>
        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("GOOGLEAPPS_STORE");
                if (String.IsNullOrEmpty(root))
                {
                    root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GoogleAppsStore");
                }
                return root;
            }
        }

        /// <summary>Reads the accounts file: address (as written there) to password.</summary>
        internal static Dictionary<string, string> Accounts()
        {
            var accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string path = Path.Combine(Root, "accounts");
            if (!File.Exists(path))
            {
                return accounts;
            }
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int space = line.IndexOfAny(new[] { ' ', '\t' });
                string user = space < 0 ? line : line.Substring(0, space);
                string password = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (user.Contains("@") && !accounts.ContainsKey(user))
                {
                    accounts.Add(user, password);
                }
            }
            return accounts;
        }

        /// <summary>The account as written in the accounts file, or null when it is not there.</summary>
        internal static string FindAccount(string user)
        {
            if (String.IsNullOrEmpty(user))
            {
                return null;
            }
            foreach (string account in Accounts().Keys)
            {
                if (String.Equals(account, user.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>Checks user and password against the accounts file; returns the account.</summary>
        internal static string SignIn(string user, string password)
        {
            string account = FindAccount(user);
            if (account == null)
            {
                throw new GDataRequestException("Invalid credentials: unknown account '" + user + "'", "Error=BadAuthentication", 403);
            }
            if (Accounts()[account] != (password ?? ""))
            {
                throw new GDataRequestException("Invalid credentials: wrong password for '" + account + "'", "Error=BadAuthentication", 403);
            }
            return account;
        }

        /// <summary>Hands out a new token for the account and records it in the tokens file.</summary>
        internal static string IssueToken(string account)
        {
            byte[] bytes = new byte[24];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            string token = BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
            lock (Sync)
            {
                Directory.CreateDirectory(Root);
                File.AppendAllText(Path.Combine(Root, "tokens"), token + " " + account + "\n", Utf8);
            }
            return token;
        }

        /// <summary>The account a recorded token was handed out for, or null.</summary>
        internal static string AccountOfToken(string token)
        {
            string path = Path.Combine(Root, "tokens");
            if (String.IsNullOrEmpty(token) || !File.Exists(path))
            {
                return null;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && parts[0] == token.Trim())
                {
                    return FindAccount(parts[1]);
                }
            }
            return null;
        }

        /// <summary>
        /// The account a feed URI names: the path segment that follows the two segments given in
        /// "before" (e.g. "feeds/contacts" for /m8/feeds/contacts/USER/full, "calendar/feeds" for
        /// /calendar/feeds/USER/private/full); "default" means the signed-in account. The request is
        /// refused unless it names the signed-in account.
        /// </summary>
        internal static string TargetOfUri(Uri uri, string before, string signedIn)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            string[] want = before.Split('/');
            string[] segments = uri.AbsolutePath.Trim('/').Split('/');
            string user = null;
            for (int i = 0; i + 2 < segments.Length; i++)
            {
                if (segments[i] == want[0] && segments[i + 1] == want[1])
                {
                    user = Uri.UnescapeDataString(segments[i + 2]).Trim();
                    break;
                }
            }
            if (String.IsNullOrEmpty(user))
            {
                throw new GDataRequestException("Not found: " + uri, "No " + before + " feed at " + uri.AbsolutePath, 404);
            }
            if (user == "default")
            {
                return signedIn;
            }
            string account = FindAccount(user);
            if (account == null)
            {
                throw new GDataRequestException("Not found: no account " + user, "Unknown user " + user, 404);
            }
            if (!String.Equals(account, signedIn, StringComparison.OrdinalIgnoreCase))
            {
                throw new GDataRequestException("Forbidden: " + signedIn + " may not use the feed of " + account, "Forbidden", 403);
            }
            return account;
        }

        internal static string UserFolder(string account, string part)
        {
            string path = Path.Combine(Path.Combine(Root, account), part);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Next number to try per folder, so a folder is listed only once per run.</summary>
        private static readonly Dictionary<string, int> nextNumber = new Dictionary<string, int>();

        /// <summary>
        /// Writes text into the folder under the next free number NNNN, with the given extension;
        /// returns the number. The file is created new, so two writers never share a number.
        /// </summary>
        internal static int WriteNumbered(string folder, string extension, string text)
        {
            lock (Sync)
            {
                Directory.CreateDirectory(folder);
                string key = Path.GetFullPath(folder) + "|" + extension;
                int n;
                // The remembered number is trusted only while the file before it is still there (a
                // store folder emptied by a test starts again at 0001).
                if (!nextNumber.TryGetValue(key, out n) || n > 1 && !File.Exists(Path.Combine(folder, (n - 1).ToString("0000") + extension)))
                {
                    n = Directory.GetFiles(folder, "*" + extension).Length + 1;
                }
                while (true)
                {
                    string path = Path.Combine(folder, n.ToString("0000") + extension);
                    try
                    {
                        using (var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
                        {
                            byte[] bytes = Utf8.GetBytes(text);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        nextNumber[key] = n + 1;
                        return n;
                    }
                    catch (IOException)
                    {
                        if (!File.Exists(path))
                        {
                            throw;
                        }
                        n++;
                    }
                }
            }
        }
    }
}
