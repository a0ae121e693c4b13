"""Stand-in for the vendor's web server, which cannot be had here.

Bound to 127.0.0.1 on the port it is given, it answers the calls that Rentalor.Utilities'
ServerConnect makes, from the arguments it was started with:

    python3 stubs/server.py PORT UPLOAD_FOLDER [CHANNEL=VERSION=INSTALLER_FILE ...]

GET / answers 200; GET api/v2/updates/latest?channel=C answers the newest release given for C
(404 when there is none), its download served here; POST api/v2/reports/upload keeps the file
in UPLOAD_FOLDER; the licence and trial calls are always refused with 403.
"""
import email.parser
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

PORT, UPLOADS = int(sys.argv[1]), sys.argv[2]
RELEASES = [tuple(arg.split("=", 2)) for arg in sys.argv[3:]]
DOWNLOADS = {os.path.basename(path): path for _, _, path in RELEASES}


def version_key(version):
    return tuple(int(part) for part in version.split("."))


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body=b"", content_type="application/json"):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def refuse(self):
        self.answer(403, b'{"error": "Licensing is not available on this server."}')

    def do_GET(self):
        url = urlparse(self.path)
        if url.path == "/":
            self.answer(200, b"Rentalor server stand-in", "text/plain")
        elif url.path == "/api/v2/updates/latest":
            channel = parse_qs(url.query).get("channel", [""])[0]
            found = sorted((r for r in RELEASES if r[0] == channel), key=lambda r: version_key(r[1]))
            if not found:
                return self.answer(404, b'{"error": "No release on this channel."}')
            _, version, path = found[-1]
            base = "http://127.0.0.1:%d/" % PORT
            release = {"Version": version, "DownloadUrl": base + "downloads/" + os.path.basename(path),
                       "ChangelogUrl": base + "changelog/" + version}
            self.answer(200, json.dumps(release).encode())
        elif url.path.startswith("/downloads/") and url.path[11:] in DOWNLOADS:
            with open(DOWNLOADS[url.path[11:]], "rb") as download:
                self.answer(200, download.read(), "application/octet-stream")
        elif url.path.startswith("/api/v2/trial/"):
            self.refuse()
        else:
            self.answer(404)

    def do_POST(self):
        path = urlparse(self.path).path
        if path != "/api/v2/reports/upload":
            return self.refuse() if path.startswith("/api/v2/licenses/") else self.answer(404)
        body = self.rfile.read(int(self.headers["Content-Length"]))
        form = email.parser.BytesParser().parsebytes(
            b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + body)
        fields = {part.get_param("name", header="content-disposition"): part for part in form.get_payload()}
        if "reportType" not in fields or "reportfile" not in fields:
            return self.answer(400, b'{"error": "reportType and reportfile are required."}')
        name = "%s-%s" % (fields["reportType"].get_payload(decode=True).decode(),
                          os.path.basename(fields["reportfile"].get_filename() or "report"))
        with open(os.path.join(UPLOADS, name), "wb") as report:
            report.write(fields["reportfile"].get_payload(decode=True))
        self.answer(200, b'{"status": "received"}')

    def do_DELETE(self):
        self.refuse() if urlparse(self.path).path.startswith("/api/v2/licenses/") else self.answer(404)


os.makedirs(UPLOADS, exist_ok=True)
ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
