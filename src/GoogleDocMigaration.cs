/*
 * Uploads the contents of a local file to the Google Docs feed in a chunked POST, using
 * credentials from the app settings. WriteInputStreamToRequest copies the file into the request
 * stream, and then the response is opened. Any exception along the way is shown to the user in a
 * message box rather than thrown.
 */
using System.Net;
using System;
using System.Configuration;


using System.IO;

using System.Windows.Forms;

namespace LotusToCloud
{
    class GoogleDocMigaration
    {
        public void UploadGoogleDocument()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://docs.google.com/feeds/default/private/full");
                // The value is in milliseconds: 170000000 ms is about 47 hours.
                request.Timeout = 170000000;
                // The account is read from the program's .config (DocsUserName, DocsPassword,
                // DocsDomain), not kept in the code.
                request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["DocsUserName"], ConfigurationManager.AppSettings["DocsPassword"], ConfigurationManager.AppSettings["DocsDomain"]);

                request.KeepAlive = false;
                request.Method = "POST";
                // Selects version 3.0 of the GData protocol for the feed.
                request.Headers.Add("GData-Version","3.0");

                using (FileStream fileIn = new FileStream("E:\\url.txt", FileMode.Open, FileAccess.Read,FileShare.ReadWrite))
                {
                    request.ContentLength = fileIn.Length;
                    request.SendChunked = true;

                    // Closing the request stream sends the last chunk, so it is closed before the
                    // response is read.
                    using (Stream post = request.GetRequestStream())
                    {
                        WriteInputStreamToRequest(fileIn, post);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response == null)
                    {
                        MessageBox.Show("No response");
                    }
                    // Disposing the response closes the stream the reader holds.
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);

            }
        }
        /// <summary>
        /// Copies input until Read returns 0, writing only bytesRead bytes each pass so stale
        /// buffer bytes are never sent. For example, a 10,000-byte file goes out as 4096, 4096,
        /// then 1808 bytes.
        /// </summary>
        protected void WriteInputStreamToRequest(Stream input, Stream output)
        {
            BinaryWriter writer = new BinaryWriter(output);

            byte[] buffer = new byte[4096];
            int bytesRead = 0;

            while ((bytesRead = input.Read(buffer, 0, 4096)) > 0)
            {
                writer.Write(buffer, 0, bytesRead);
            }
            // Flushes the writer without disposing it, so the output stream stays open for the
            // caller's using block to close.
            writer.Flush();
        }
    }
}
