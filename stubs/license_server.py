#!/usr/bin/env python3
"""Stand-in for the licence service, for runs and tests on this machine.

It always refuses: it never returns a licence. It listens on 127.0.0.1 at the port given as its
argument (0: any free port) and prints that port on start, then logs one line per request.
- POST /api/ActivateServerLicenseDirectly: a missing or empty RawLic, Key, MachineId or Purpose
  is answered 400 {"Message": "<field> is required"}; anything else 200 with a JSON refusal that
  has no _buffer.
- POST /toolkitlicensing/v180/generatelicense2.asmx (the SOAP licence generator): every operation,
  named by the SOAPAction header, is answered with a SOAP 1.1 Fault that refuses it.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape

ACTIVATE_PATH = "/api/ActivateServerLicenseDirectly"
SOAP_PATH = "/toolkitlicensing/v180/generatelicense2.asmx"
FIELDS = ("RawLic", "Key", "MachineId", "Purpose")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        self.refuse({})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.path == SOAP_PATH:
            self.soap_fault(self.headers.get("SOAPAction", "").strip('"').rsplit("/", 1)[-1])
            return
        try:
            args = json.loads(body or b"{}")
        except ValueError:
            args = {}
        if not isinstance(args, dict):
            args = {}
        if self.path == ACTIVATE_PATH:
            for field in FIELDS:
                if not args.get(field):
                    self.reply(400, "application/json", json.dumps({"Message": f"{field} is required"}), f"{field} is required")
                    return
        self.refuse(args)

    def refuse(self, args):
        machine_id, purpose = args.get("MachineId"), args.get("Purpose")
        self.reply(200, "application/json", json.dumps({
            "MachineId": machine_id,
            "Purpose": purpose,
            "Message": "Activation refused by the stand-in licence server",
        }), f"refused MachineId={machine_id} Purpose={purpose}")

    def soap_fault(self, operation):
        text = f"{operation} is refused by the stand-in licence server"
        self.reply(500, "text/xml; charset=utf-8",
                   '<?xml version="1.0" encoding="utf-8"?>'
                   '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
                   f'<soap:Fault><faultcode>soap:Server</faultcode><faultstring>{escape(text)}</faultstring>'
                   '</soap:Fault></soap:Body></soap:Envelope>', f"refused {operation}")

    def reply(self, status, content_type, text, note=""):
        print(f"{self.command} {self.path} {status} {note}".rstrip(), flush=True)
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print(f"listening on 127.0.0.1:{server.server_port}", flush=True)
    server.serve_forever()
