#!/usr/bin/env python3
"""Stand-in for the rule server: answers every GET with RULE. Usage: api_server.py RULE PORT"""
import http.server, sys

RULE = sys.argv[1].encode()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Length", str(len(RULE)))
        self.end_headers()
        self.wfile.write(RULE)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[2])), Handler).serve_forever()
