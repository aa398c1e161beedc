# Stand-in for the trial web service, on localhost:8730.
import html, re, uuid
from http.server import BaseHTTPRequestHandler, HTTPServer

runs = {}


class Trial(BaseHTTPRequestHandler):
    def do_POST(self):
        method, value = re.search(r'<(t\d) .*?><.*?>(.*?)<', self.rfile.read(int(self.headers['Content-Length'])).decode()).groups()
        if method == 't1':
            value = uuid.uuid4().hex
            runs[value] = 0
        elif value not in runs:
            return self.send_error(500)
        elif method == 't2':
            runs[value] += 1
        else:
            value = '<html>Trial %s, runs: %d</html>' % (value, runs[value])
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml')
        self.end_headers()
        self.wfile.write('<Envelope xmlns="http://schemas.xmlsoap.org/soap/envelope/"><Body><{0}Response xmlns="http://tempuri.org/"><{0}Result>{1}</{0}Result></{0}Response></Body></Envelope>'.format(method, html.escape(value)).encode())


HTTPServer(('localhost', 8730), Trial).serve_forever()
