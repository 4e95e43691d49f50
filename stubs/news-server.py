#!/usr/bin/env python3
# Stand-in for the news server (a timeline feed that no longer answers and can't be reached here).
# Usage: news-server.py TIMELINE PORT. Reached as the launcher's HTTP proxy (http_proxy), it answers
# GET .../statuses/user_timeline.xml?count=N with a <statuses> document made of the first N
# <status> elements (created_at, text) of the TIMELINE file. Port 0 takes a free port; the port
# taken is printed.
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs


class Timeline(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if not url.path.endswith('/statuses/user_timeline.xml'):
            return self.send_error(404)
        count = int(parse_qs(url.query).get('count', ['20'])[0])
        statuses = ET.Element('statuses', type='array')
        for status in ET.parse(sys.argv[1]).getroot().findall('status')[:count]:
            element = ET.SubElement(statuses, 'status')
            for name in ('created_at', 'text'):
                ET.SubElement(element, name).text = status.findtext(name)
        body = ET.tostring(statuses, encoding='utf-8', xml_declaration=True)
        self.send_response(200)
        self.send_header('Content-Type', 'application/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(('127.0.0.1', int(sys.argv[2])), Timeline)
print('news server on 127.0.0.1:%d' % server.server_port, flush=True)
server.serve_forever()
