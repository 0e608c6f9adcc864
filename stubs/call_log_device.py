#!/usr/bin/env python3
"""Stand-in for the call-logging device, which these machines lack (not the real device).

It answers the POST that McHttpCl.PostToDownload sends, as that method reads the reply, in UTF-8:
  the 2-character result code and CRLF;
  on 00, the date and time from which the records being sent were collected (yyyyMMddHHmm) and
  CRLF, the header line, then each record not yet sent, each with CRLF;
  01 when user or password don't match, 02 when no record is left to send, 03 when a field is
  missing.
The records are the lines of a CSV file, the first being the header; the file is read again at
each request, so records appended to it are sent at the next download.

Usage: python3 call_log_device.py PORT USER PASSWORD CSV_FILE   (listens on 127.0.0.1 only)
"""
import sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs


def main():
    port, user, password, csv_path = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
    sent = {"count": 0, "since": datetime.now()}

    def reply(form):
        if "user" not in form or "passwd" not in form:
            return "03\r\n"
        if form["user"][0] != user or form["passwd"][0] != password:
            return "01\r\n"
        with open(csv_path, encoding="utf-8") as f:
            lines = [line for line in f.read().splitlines() if line]
        records = lines[1:][sent["count"]:]
        if not records:
            return "02\r\n"
        body = "00\r\n" + sent["since"].strftime("%Y%m%d%H%M") + "\r\n" + lines[0] + "\r\n"
        body += "".join(record + "\r\n" for record in records)
        sent["count"] += len(records)
        sent["since"] = datetime.now()
        return body

    class Handler(BaseHTTPRequestHandler):
        def do_POST(self):
            data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
            body = reply(parse_qs(data.decode("ascii"), keep_blank_values=True)).encode("utf-8")
            self.send_response(200)
            self.send_header("Content-Type", "text/plain; charset=utf-8")
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

    HTTPServer(("127.0.0.1", port), Handler).serve_forever()


if __name__ == "__main__":
    main()
