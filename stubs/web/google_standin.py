#!/usr/bin/env python3
"""Stand-in for www.google.com, for the two addresses LotusToCloud calls directly.

  GET  http://www.google.com/a/<domain>/            the Google Apps login page of a domain:
       a known domain (one that an account in <store>/accounts names) gets a page naming it;
       any other gets a page holding the ServerError text of the program's config file.
  POST https://www.google.com/m8/feeds/contacts/<domain>/full   a domain shared contact:
       with "Authorization: GoogleLogin auth=<token>", the token one that the GData stand-in's
       QueryAuthenticationToken recorded in <store>/tokens for an account of <domain>, the posted
       Atom entry is saved as <store>/<domain>/shared-contacts/NNNN.xml and 201 is answered;
       a missing or wrong token gets 401 and nothing is saved.

www.google.com is pointed at 127.0.0.1 by a hosts entry (see setup.sh). Standard library only.

  google_standin.py [--store DIR] [--config FILE] [--http-port 80] [--https-port 443]
                    [--cert FILE --key FILE] [--bind 127.0.0.1] [--pidfile FILE]

--store defaults to $GOOGLEAPPS_STORE. --config is the program's .config (App.config); its
<appSettings> ServerError value is read on every request. HTTPS is served only when --cert and
--key are given; --https-port 0 or --http-port 0 turns that side off.
"""
import argparse
import html
import os
import re
import ssl
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

DEFAULT_SERVER_ERROR = "Sorry, you've reached a login page for a domain that isn't using Google Apps."
WRITE_LOCK = threading.Lock()


def read_accounts(store):
    """The accounts file: {address: password}, addresses lower-cased."""
    accounts = {}
    try:
        with open(os.path.join(store, "accounts"), encoding="utf-8") as f:
            for line in f:
                line = line.strip()
                if not line or line.startswith("#"):
                    continue
                parts = line.split(None, 1)
                if "@" in parts[0]:
                    accounts.setdefault(parts[0].lower(), parts[1].strip() if len(parts) > 1 else "")
    except FileNotFoundError:
        pass
    return accounts


def known_domain(store, domain):
    domain = domain.strip().lower()
    return any(a.rsplit("@", 1)[1] == domain for a in read_accounts(store))


def account_of_token(store, token):
    """The account a recorded token belongs to (it must still be in the accounts file), or None."""
    try:
        with open(os.path.join(store, "tokens"), encoding="utf-8") as f:
            for line in f:
                parts = line.split()
                if len(parts) == 2 and parts[0] == token:
                    account = parts[1].lower()
                    return account if account in read_accounts(store) else None
    except FileNotFoundError:
        pass
    return None


def server_error_text(config):
    """The ServerError value of <configuration><appSettings> in the program's config file."""
    try:
        root = ET.parse(config).getroot()
        for add in root.iter("add"):
            if add.get("key") == "ServerError" and add.get("value") is not None:
                return add.get("value")
    except (OSError, ET.ParseError, TypeError):
        pass
    return DEFAULT_SERVER_ERROR


def save_numbered(folder, data):
    """Saves data as the next free NNNN.xml in folder; returns the file's path."""
    with WRITE_LOCK:
        os.makedirs(folder, exist_ok=True)
        n = len([f for f in os.listdir(folder) if f.endswith(".xml")]) + 1
        while True:
            path = os.path.join(folder, "%04d.xml" % n)
            try:
                with open(path, "xb") as f:
                    f.write(data)
                return path
            except FileExistsError:
                n += 1


class Handler(BaseHTTPRequestHandler):
    server_version = "GoogleStandIn/1.0"
    protocol_version = "HTTP/1.1"
    timeout = 60  # an idle kept-alive connection is closed after this many seconds

    def log_message(self, fmt, *args):
        tls = self.connection.version() if hasattr(self.connection, "version") else "http"
        sys.stderr.write("%s [%s] %s\n" % (self.log_date_time_string(), tls, fmt % args))

    def answer(self, status, body, content_type="text/html; charset=utf-8", headers=()):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)

    def do_GET(self):
        path = urlsplit(self.path).path
        m = re.fullmatch(r"/a/([^/]+)/?", path)
        if not m:
            return self.answer(404, "<html><body><h1>404 Not Found</h1></body></html>")
        domain = unquote(m.group(1)).strip()
        safe = html.escape(domain)
        if known_domain(self.server.store, domain):
            page = ("<html><head><title>Google Apps - %s</title></head><body>"
                    "<h1>%s</h1><p>Sign in to your Google Apps account at %s.</p>"
                    "<form method=\"post\" action=\"/a/%s/LoginAction2\">"
                    "Username: <input name=\"Email\"> @%s<br>Password: <input name=\"Passwd\" type=\"password\">"
                    "<input type=\"submit\" value=\"Sign in\"></form></body></html>") % (safe, safe, safe, safe, safe)
        else:
            page = ("<html><head><title>Google Apps</title></head><body><p>%s</p>"
                    "<p>Domain: %s</p></body></html>") % (html.escape(server_error_text(self.server.config), quote=False), safe)
        self.answer(200, page)

    do_HEAD = do_GET

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length > 0 else b""
        path = urlsplit(self.path).path
        m = re.fullmatch(r"/m8/feeds/contacts/([^/]+)/full", path)
        if not m or not self.server.secure:
            return self.answer(404, "Not found", "text/plain; charset=utf-8")
        domain = unquote(m.group(1)).strip().lower()
        auth = self.headers.get("Authorization") or ""
        am = re.fullmatch(r"\s*GoogleLogin\s+auth=(\S+)\s*", auth)
        account = account_of_token(self.server.store, am.group(1)) if am else None
        if account is None or account.rsplit("@", 1)[1] != domain:
            return self.answer(401, "Token invalid", "text/plain; charset=utf-8",
                               [("WWW-Authenticate", "GoogleLogin realm=\"https://www.google.com/accounts/ClientLogin\"")])
        try:
            ET.fromstring(body)
        except ET.ParseError as e:
            return self.answer(400, "Bad Request: the entry is not XML: %s" % e, "text/plain; charset=utf-8")
        saved = save_numbered(os.path.join(self.server.store, domain, "shared-contacts"), body)
        number = os.path.splitext(os.path.basename(saved))[0]
        location = "https://www.google.com/m8/feeds/contacts/%s/full/%s" % (domain, number)
        self.answer(201, body, "application/atom+xml; charset=UTF-8", [("Location", location)])


class StandInServer(ThreadingHTTPServer):
    daemon_threads = True

    def __init__(self, address, args, context=None):
        ThreadingHTTPServer.__init__(self, address, Handler)
        self.store = args.store
        self.config = args.config
        self.context = context
        self.secure = context is not None

    def finish_request(self, request, client_address):
        # The TLS handshake runs here, in the connection's own thread, so a slow or broken
        # client never holds up the accept loop.
        if self.context is not None:
            try:
                request.settimeout(30)
                request = self.context.wrap_socket(request, server_side=True)
            except (ssl.SSLError, OSError) as e:
                sys.stderr.write("TLS handshake with %s failed: %s\n" % (client_address[0], e))
                return
            try:
                ThreadingHTTPServer.finish_request(self, request, client_address)
            finally:
                self.shutdown_request(request)
            return
        ThreadingHTTPServer.finish_request(self, request, client_address)


def main():
    p = argparse.ArgumentParser(description="Stand-in for www.google.com (domain page, shared contacts).")
    p.add_argument("--store", default=os.environ.get("GOOGLEAPPS_STORE"))
    p.add_argument("--config", help="the program's .config file holding the ServerError setting")
    p.add_argument("--http-port", type=int, default=80)
    p.add_argument("--https-port", type=int, default=443)
    p.add_argument("--cert")
    p.add_argument("--key")
    p.add_argument("--bind", default="127.0.0.1")
    p.add_argument("--pidfile", help="write the server's process id here")
    args = p.parse_args()
    if not args.store:
        p.error("no store: give --store or set GOOGLEAPPS_STORE")
    args.store = os.path.abspath(args.store)
    os.makedirs(args.store, exist_ok=True)

    servers = []
    if args.http_port:
        servers.append(StandInServer((args.bind, args.http_port), args))
    if args.https_port and args.cert and args.key:
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        # Mono 6.8 here (arm64, btls) speaks TLS 1.2, also with MONO_TLS_PROVIDER=legacy
        # (seen with a HttpWebRequest under mono); OpenSSL's default ciphers suit it.
        context.minimum_version = ssl.TLSVersion.TLSv1_2
        context.load_cert_chain(args.cert, args.key)
        servers.append(StandInServer((args.bind, args.https_port), args, context))
    if not servers:
        p.error("nothing to serve")
    if args.pidfile:
        with open(args.pidfile, "w") as f:
            f.write("%d\n" % os.getpid())
    for s in servers[1:]:
        threading.Thread(target=s.serve_forever, daemon=True).start()
    sys.stderr.write("google_standin: store %s, config %s, http %s, https %s\n"
                     % (args.store, args.config, args.http_port, args.https_port if args.cert else 0))
    sys.stderr.flush()
    try:
        servers[0].serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
