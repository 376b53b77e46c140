"""Stand-in for the quote web sites that ChartForMobileDT reads (they can't be reached here).

Serves, on 127.0.0.1, the pages that Form1.GetValueJP/ChoseData, GetValueUS and GetChartImage
read, each made from the row of the asked code in quotes.tsv beside this file
(type, code, time, value, change, percent):
  /jp/CODE        JP quote page (EUC-JP), its 始値 table holding market, time, value, change, percent
  /us/CODE        US quote page (EUC-JP), its second table naming the code holding time, value,
                  an Up/Down word, change and percent
  /chart/CODE.png a blank chart image; 404 for a code not in the table
Usage: python3 quote_server.py [port]   (default 8765, the port the shipped settings name)
"""
import base64, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

QUOTES = {}
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "quotes.tsv"), encoding="utf-8") as f:
    for line in f:
        if line.strip():
            kbn, code, time, value, change, percent = line.rstrip("\n").split("\t")
            QUOTES[(kbn, code)] = (time, value, change, percent)

PNG = base64.b64decode("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==")


def jp_page(code):
    q = QUOTES.get(("J", code))
    if q is None:
        return "<html><body><p>一致する銘柄は見つかりませんでした。</p></body></html>"
    time, value, change, percent = q
    return ("<html><head><title>株価</title></head><body>"
            "<table class=\"quote\"><tr><th>コード</th><th>市場</th><th>時刻</th><th>現在値</th>"
            "<th>前日比</th><th>騰落率</th><th>始値</th></tr>"
            f"<tr><td>{code}</td><td>東証&nbsp;プライム</td><td>{time}</td><td>{value}</td>"
            f"<td>{change}</td><td>{percent}%</td><td>---</td></tr></table></body></html>")


def us_page(code):
    q = QUOTES.get(("U", code))
    if q is None:
        return f"<html><body><p>There are no All Markets results for {code}</p></body></html>"
    time, value, change, percent = q
    word = {"+": "Up", "-": "Down"}.get(change[0])
    arrow = f"<td><img src=\"/img/arrow.gif\" alt=\"{word}\"></td>" if word else ""
    return ("<html><head><title>Quote</title></head><body>"
            f"<table class=\"search\"><tr><td>Symbol</td><td>{code}</td></tr></table>"
            f"<table class=\"quote\"><tr><th>{code}</th></tr><tr><td>{time}</td><td>{value}</td>"
            f"{arrow}<td>{change.lstrip('+-')}</td><td>({percent.lstrip('+-')}%)</td></tr></table>"
            "</body></html>")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        kind, _, code = self.path.strip("/").partition("/")
        if kind == "jp":
            self.send(200, "text/html; charset=EUC-JP", jp_page(code).encode("euc_jp"))
        elif kind == "us":
            self.send(200, "text/html; charset=EUC-JP", us_page(code).encode("euc_jp"))
        elif kind == "chart" and code.endswith(".png") and any(c == code[:-4] for _, c in QUOTES):
            self.send(200, "image/png", PNG)
        else:
            self.send(404, "text/plain", b"not found")

    def send(self, status, ctype, body):
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
