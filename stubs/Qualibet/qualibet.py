#!/usr/bin/env python3
"""Stand-in for the Qualibet REST service, which cannot be had here; a small working replacement.

Started with the two keys and the member numbers of its companies, on 127.0.0.1:
    python3 qualibet.py --port 8734 --access-key A --secret-key S --firma 4711 --firma 4712
Every call must carry the headers access-key and secret-key with the keys it was started with.
GET  /company/{member number}: the company, or {} for an unknown one.
POST /user (JSON: organisation_number, username, password, email, first_name, last_name,
     is_active): creates the user with a new id; an unknown company or a taken username is refused
     with an "error".
"""
import argparse
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8734)
parser.add_argument("--access-key", required=True)
parser.add_argument("--secret-key", required=True)
parser.add_argument("--firma", action="append", default=[])
args = parser.parse_args()
firmen = {nummer: {"id": i + 1, "organisation_number": nummer} for i, nummer in enumerate(args.firma)}
benutzer = {}


class Qualibet(BaseHTTPRequestHandler):
    def _antworte(self, status, daten):
        text = json.dumps(daten).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(text)))
        self.end_headers()
        self.wfile.write(text)

    def _berechtigt(self):
        if self.headers.get("access-key") == args.access_key and self.headers.get("secret-key") == args.secret_key:
            return True
        self._antworte(401, {"error": "invalid access-key or secret-key"})
        return False

    def do_GET(self):
        if not self._berechtigt():
            return
        teile = self.path.strip("/").split("/")
        if len(teile) == 2 and teile[0] == "company":
            self._antworte(200, firmen.get(teile[1], {}))
        else:
            self._antworte(404, {"error": "not found"})

    def do_POST(self):
        if not self._berechtigt():
            return
        if self.path.strip("/") != "user":
            return self._antworte(404, {"error": "not found"})
        try:
            daten = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))))
        except ValueError:
            return self._antworte(400, {"error": "invalid JSON"})
        if daten.get("organisation_number") not in firmen:
            return self._antworte(400, {"error": "unknown company"})
        if not daten.get("username") or daten["username"] in benutzer:
            return self._antworte(400, {"error": "username missing or taken"})
        neu = dict(daten, id=len(benutzer) + 1)
        neu.pop("password", None)
        benutzer[daten["username"]] = neu
        self._antworte(201, neu)


ThreadingHTTPServer(("127.0.0.1", args.port), Qualibet).serve_forever()
