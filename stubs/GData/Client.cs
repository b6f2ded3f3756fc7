// Stand-in for the GData .NET client's Google.GData.Client namespace: the sign-in, the Atom entry
// parts and the errors that LotusToCloud's code uses, written from its callers. Sign-in is
// checked against the accounts file of the local store (see Store.cs), not against Google.
using System;
using System.Collections.Generic;
using Google.GData;

namespace Google.GData.Client
{
    /// <summary>A request the (stand-in) server refused: bad sign-in, wrong account, bad entry.</summary>
    public class GDataRequestException : Exception
    {
        private readonly string responseString;

        internal GDataRequestException(string message, string responseString, int statusCode)
            : base("Execution of request failed: (" + statusCode + ") " + message)
        {
            this.responseString = responseString;
        }

        /// <summary>The body the server answered with.</summary>
        public string ResponseString
        {
            get { return responseString; }
        }
    }

    /// <summary>
    /// Base of the stand-in services: holds who is signed in, by user and password or by token, and
    /// checks it again against the store for every request.
    /// </summary>
    public class Service
    {
        private string userName;
        private string password;
        private string token;

        internal Service(string applicationName)
        {
        }

        /// <summary>Signs in; an unknown account or a wrong password throws.</summary>
        public void setUserCredentials(string username, string password)
        {
            Store.SignIn(username, password);
            this.userName = username;
            this.password = password;
            this.token = null;
        }

        /// <summary>Checks the credentials again and hands out a token recorded in the store.</summary>
        public string QueryAuthenticationToken()
        {
            if (userName == null)
            {
                throw new GDataRequestException("Unauthorized: no credentials set", "Error=BadAuthentication", 401);
            }
            return Store.IssueToken(Store.SignIn(userName, password));
        }

        /// <summary>Signs in with a token from QueryAuthenticationToken; an unknown token throws.</summary>
        public void SetAuthenticationToken(string token)
        {
            if (Store.AccountOfToken(token) == null)
            {
                throw new GDataRequestException("Unauthorized: unknown token", "Token invalid", 401);
            }
            this.token = token;
            this.userName = null;
            this.password = null;
        }

        /// <summary>The signed-in account, checked against the store now.</summary>
        internal string SignedInAccount()
        {
            if (token != null)
            {
                string account = Store.AccountOfToken(token);
                if (account == null)
                {
                    throw new GDataRequestException("Unauthorized: unknown token", "Token invalid", 401);
                }
                return account;
            }
            if (userName == null)
            {
                throw new GDataRequestException("Unauthorized: not signed in", "Error=BadAuthentication", 401);
            }
            return Store.SignIn(userName, password);
        }
    }

    /// <summary>Sign-in settings for a request object such as Google.Contacts.ContactsRequest.</summary>
    public class RequestSettings
    {
        private readonly string userName;
        private readonly string password;

        /// <summary>Checks the account against the store; an unknown account or a wrong password throws.</summary>
        public RequestSettings(string applicationName, string userName, string password)
        {
            Store.SignIn(userName, password);
            this.userName = userName;
            this.password = password;
        }

        /// <summary>Read every page of a feed. The store answers with everything at once anyway.</summary>
        public bool AutoPaging { get; set; }

        internal string SignedInAccount()
        {
            return Store.SignIn(userName, password);
        }
    }

    /// <summary>A feed read back from the store.</summary>
    public class Feed<T>
    {
        private readonly List<T> entries;

        internal Feed(List<T> entries)
        {
            this.entries = entries;
        }

        public IEnumerable<T> Entries
        {
            get { return entries; }
        }
    }

    /// <summary>Common part of a contact, contact group and calendar event.</summary>
    public class AtomEntry
    {
        private readonly AtomTextConstruct title = new AtomTextConstruct();
        private readonly AtomContent content = new AtomContent();

        public AtomTextConstruct Title
        {
            get { return title; }
        }

        public AtomContent Content
        {
            get { return content; }
        }

        /// <summary>Set by the store when the entry was saved or read back; null before.</summary>
        public AtomId Id { get; internal set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }

    /// <summary>The id the store gave an entry, e.g. http://www.google.com/m8/feeds/groups/USER/base/0001.</summary>
    public class AtomId
    {
        private readonly string uri;

        internal AtomId(string uri)
        {
            this.uri = uri;
        }

        public string AbsoluteUri
        {
            get { return uri; }
        }

        public override string ToString()
        {
            return uri;
        }
    }

    /// <summary>Batch data of a mail item: its id within the batch.</summary>
    public class GDataBatchEntryData
    {
        public string Id { get; set; }
    }
}
