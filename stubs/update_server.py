#!/usr/bin/env python3
# Stand-in for the update server that Hyperion.Updates.UpdateManager asks for the program's latest
# version. The program reaches it through http_proxy=http://127.0.0.1:PORT (Mono sends the request
# here with the absolute URL as its path); every GET is answered with the XML CheckForLatestVersion
# reads: a root element named after the application id, then Version, URL and Installer.
#
#   python3 stubs/update_server.py VERSION [--port 8080] [--app EmeterV2Suite]
#
# Prints "ready PORT" once it listens. The URL answered is the address the program asked for.
import argparse
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


def main():
	parser = argparse.ArgumentParser()
	parser.add_argument("version")
	parser.add_argument("--port", type=int, default=8080)
	parser.add_argument("--app", default="EmeterV2Suite")
	args = parser.parse_args()

	class Handler(BaseHTTPRequestHandler):
		def do_GET(self):
			body = ("<?xml version=\"1.0\"?>\n<%s>\n  <Version>%s</Version>\n  <URL>%s</URL>\n"
				"  <Installer>setup.exe</Installer>\n</%s>\n" % (args.app, args.version, self.path, args.app)).encode()
			self.send_response(200)
			self.send_header("Content-Type", "text/xml")
			self.send_header("Content-Length", str(len(body)))
			self.end_headers()
			self.wfile.write(body)

		def log_message(self, fmt, *a):
			sys.stderr.write("update_server: " + (fmt % a) + "\n")

	server = HTTPServer(("127.0.0.1", args.port), Handler)
	print("ready %d" % args.port, flush=True)
	try:
		server.serve_forever()
	except KeyboardInterrupt:
		pass


if __name__ == "__main__":
	main()
