#!/usr/bin/env python3
"""Stand-in for the outside servers that BelviTro talks to, reached as its HTTP proxy.

- The list server, the channel hosts and the update server: files under www/<host>/<path>;
  anything else is a 404.
- The short-address service (api.ft12.com/api.php?url=...): stores the address under a new short
  one on its own host and answers with it; the short one redirects to the stored address.
- The QR image service (qr.liantu.com/api.php?text=...): a PNG of the text's QR code, made by
  Debian's qrencode.

Usage: server.py PORT (listens on 127.0.0.1)."""
import os
import subprocess
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
SHORT_HOST = "api.ft12.com"
short = {}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).split(":")[0]
        query = parse_qs(url.query)
        if host == SHORT_HOST and url.path == "/api.php" and "url" in query:
            short[str(len(short) + 1)] = query["url"][0]
            return self.answer(200, "http://%s/%d" % (SHORT_HOST, len(short)), "text/plain")
        if host == SHORT_HOST and url.path[1:] in short:
            self.send_response(302)
            self.send_header("Location", short[url.path[1:]])
            self.send_header("Content-Length", "0")
            return self.end_headers()
        if host == "qr.liantu.com" and url.path == "/api.php" and "text" in query:
            png = subprocess.run(["qrencode", "-o", "-", "-t", "PNG", "-s", "8", query["text"][0]],
                                 capture_output=True, check=True).stdout
            return self.answer(200, png, "image/png")
        path = os.path.normpath(os.path.join(ROOT, host, url.path.lstrip("/")))
        if not path.startswith(os.path.join(ROOT, host) + os.sep) or not os.path.isfile(path):
            return self.answer(404, "not found", "text/plain")
        with open(path, "rb") as f:
            self.answer(200, f.read(), "application/octet-stream")

    def answer(self, status, body, kind):
        body = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
