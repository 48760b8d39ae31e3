#!/usr/bin/env python3
# Stand-in for the vendor's download host: an HTTP proxy on 127.0.0.1 that serves a local folder
# by host and path (http://HOST/PATH is FOLDER/HOST/PATH), a folder as a listing of
# <a href="NAME"> links. The setup reaches it through the http_proxy environment variable.
#   python3 proxy_download.py PORT FOLDER    (PORT 0: any free port; the port is printed first)
import html, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import quote, unquote_to_bytes, urlsplit

porta, pasta = int(sys.argv[1]), os.path.abspath(sys.argv[2])


def texto(dados):
    # A path escaped as UTF-8 or, as the setup's Abastecimento URL is (%e1), as Latin-1.
    try:
        return dados.decode("utf-8")
    except UnicodeDecodeError:
        return dados.decode("latin-1")


class Download(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        partes = [texto(unquote_to_bytes(p)) for p in url.path.split("/") if p]
        caminho = os.path.join(pasta, url.hostname or "", *partes)
        if not os.path.exists(caminho):
            return self.send_error(404)
        if os.path.isdir(caminho):
            links = "".join('<a href="%s">%s</a><br>\n' % (quote(n + ("/" if os.path.isdir(os.path.join(caminho, n)) else "")), html.escape(n))
                            for n in sorted(os.listdir(caminho)))
            corpo, tipo = ("<html><body>\n%s</body></html>\n" % links).encode("utf-8"), "text/html; charset=utf-8"
        else:
            corpo, tipo = open(caminho, "rb").read(), "application/octet-stream"
        self.send_response(200)
        self.send_header("Content-Type", tipo)
        self.send_header("Content-Length", str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)


with ThreadingHTTPServer(("127.0.0.1", porta), Download) as servidor:
    print(servidor.server_address[1], flush=True)
    servidor.serve_forever()
