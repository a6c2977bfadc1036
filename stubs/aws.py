# Stand-in for the item lookup web service, not the service: answers ItemLookup from stubs/items.tsv.
# Usage: python3 stubs/aws.py PORT, then run the program with http_proxy=http://127.0.0.1:PORT
import os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

TSV = os.path.join(os.path.dirname(os.path.abspath(__file__)), "items.tsv")


class Handler(BaseHTTPRequestHandler):
	def do_GET(self):
		item_id = parse_qs(urlsplit(self.path).query).get("ItemId", [""])[0]
		items = ""
		with open(TSV, encoding="utf-8") as f:
			for line in f:
				fields = line.rstrip("\n").split("\t")
				if fields[0] == item_id:
					items = ("<Item><DetailPageURL>%s</DetailPageURL><Offers><Offer><Price>%s</Price></Offer></Offers></Item>"
						% (escape(fields[2]), escape(fields[1])))
		body = ("<ItemLookupResponse><Items>%s</Items></ItemLookupResponse>" % items).encode("utf-8")
		self.send_response(200)
		self.send_header("Content-Type", "text/xml; charset=utf-8")
		self.send_header("Content-Length", str(len(body)))
		self.end_headers()
		self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
