#!/usr/bin/env python3
"""Stand-in for the PelreZa authentication server, which Test Connection calls.

It is not the sign-in service: it answers only the server check that the program sends,
GET /AuthServer/ValidateOTP.aspx?PLN=<key id>&PLP=<key>&PUL=VERIFY_SERVER&PS=&O=VER, over HTTPS
on localhost, with the application key id and key it was started with.

The answer is six lines split by '\n': operation, key id, status code, message and two empty
lines. 9001: the key id and key match; 9131: they do not; 9100: a request it does not serve.

Usage: authserver.py PORT CERT_FILE KEY_FILE, with AUTHSERVER_KEY_ID and AUTHSERVER_KEY set.
stubs/authserver/start makes the certificate, has this machine trust it and starts this.
"""
import http.server
import os
import ssl
import sys
import urllib.parse

VALID_SERVER = "9001"
INVALID_APPLICATION_KEY = "9131"
NOT_SERVED = "9100"


def answer(path, key_id, key):
    """Returns the status code and message for one request path."""
    url = urllib.parse.urlsplit(path)
    query = urllib.parse.parse_qs(url.query, keep_blank_values=True)
    field = lambda name: query.get(name, [""])[0]
    if url.path != "/AuthServer/ValidateOTP.aspx" or field("PUL") != "VERIFY_SERVER" or field("O") != "VER":
        return NOT_SERVED, "Request not served by this server"
    if field("PLN") != key_id or field("PLP") != key:
        return INVALID_APPLICATION_KEY, "Invalid application key"
    return VALID_SERVER, "Valid server"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        code, message = answer(self.path, os.environ["AUTHSERVER_KEY_ID"], os.environ["AUTHSERVER_KEY"])
        query = urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query)
        body = "\n".join([query.get("O", [""])[0], query.get("PLN", [""])[0], code, message, "", ""]).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    port, cert_file, key_file = int(sys.argv[1]), sys.argv[2], sys.argv[3]
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert_file, key_file)
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
