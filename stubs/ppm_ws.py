#!/usr/bin/env python3
# Stand-in for the maker's update service (ppm-ws.php), which can't be had here.
# It answers the program's SOAP call CheckUpdate(version) with "true" when the version sent is
# lower than the latest version this stand-in was started with, and "false" otherwise.
# Usage: python3 stubs/ppm_ws.py PORT LATEST_VERSION   (listens on 127.0.0.1:PORT)
import re
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

RESPONSE = """<?xml version="1.0" encoding="utf-8"?>
<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">
<soap:Body><CheckUpdateResponse xmlns="urn:PPM_WebService"><CheckUpdateResult>{}</CheckUpdateResult></CheckUpdateResponse></soap:Body>
</soap:Envelope>"""


def numbers(version):
    """1.2.3 (and 1.2.3+build) as a tuple of numbers."""
    return tuple(int(n) for n in re.match(r"\d+(?:\.\d+)*", version.strip()).group(0).split("."))


class CheckUpdate(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        sent = re.search(r"<(?:\w+:)?version[^>]*>([^<]*)<", body)
        if sent is None:
            self.send_error(400, "no version in the request")
            return
        answer = "true" if numbers(sent.group(1)) < numbers(LATEST) else "false"
        data = RESPONSE.format(answer).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    LATEST = sys.argv[2]
    HTTPServer(("127.0.0.1", int(sys.argv[1])), CheckUpdate).serve_forever()
