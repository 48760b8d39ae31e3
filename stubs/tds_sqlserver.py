#!/usr/bin/env python3
# Stand-in for the ERP's SQL Server: a small TDS server on 127.0.0.1 that runs the setup's own
# T-SQL queries on SQLite (table SESSAOAPLICATIVO (EXECUTAVEL, INICIO), loaded from a seed file)
# and returns what they compute. Every column is sent as NVARCHAR(MAX).
#   python3 tds_sqlserver.py PORT SEED.tsv    (PORT 0: any free port; the port is printed first)
# Seed file: one row a line, EXECUTAVEL <tab> days before now that the session started (INICIO).
import re, socketserver, sqlite3, struct, sys, unicodedata

porta, semente = int(sys.argv[1]), sys.argv[2]
linhas = [l.rstrip("\n").split("\t") for l in open(semente, encoding="utf-8") if l.strip()]


def sem_acento(texto):
    return "".join(c for c in unicodedata.normalize("NFKD", texto) if not unicodedata.combining(c)).casefold()


def like(padrao, valor):
    # SQL Server's default collation: LIKE ignores case and accents.
    if padrao is None or valor is None:
        return None
    regex = "".join(".*" if c == "%" else "." if c == "_" else re.escape(c) for c in sem_acento(padrao))
    return re.fullmatch(regex, sem_acento(valor), re.S) is not None


def charindex(procurado, texto):
    return sem_acento(texto).find(sem_acento(procurado)) + 1


def banco():
    db = sqlite3.connect(":memory:")
    db.create_function("like", 2, like)
    db.create_function("CHARINDEX", 2, charindex)
    db.execute("CREATE TABLE SESSAOAPLICATIVO (EXECUTAVEL TEXT, INICIO TEXT)")
    db.executemany("INSERT INTO SESSAOAPLICATIVO (EXECUTAVEL, INICIO) VALUES (?, datetime('now', 'localtime', ?))",
                   [(executavel, "-%s days" % dias) for executavel, dias in linhas])
    return db


def para_sqlite(sql):
    sql = re.sub(r"GETDATE\(\)\s*-\s*(\d+)", r"datetime('now', 'localtime', '-\1 days')", sql, flags=re.I)
    topo = re.match(r"\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", sql, re.I | re.S)
    return "SELECT %s LIMIT %s" % (topo.group(2).rstrip().rstrip(";"), topo.group(1)) if topo else sql


def b_varchar(texto):
    return bytes([len(texto)]) + texto.encode("utf-16-le")


def done(status, total=0):
    return b"\xfd" + struct.pack("<HHQ", status, 0xC1, total)


def resultado(cursor):
    colunas = [c[0] for c in cursor.description]
    saida = bytearray(b"\x81" + struct.pack("<H", len(colunas)))
    for nome in colunas:
        saida += struct.pack("<IHBH", 0, 1, 0xE7, 0xFFFF) + b"\x09\x04\xd0\x00\x34" + b_varchar(nome)
    total = 0
    for linha in cursor:
        saida += b"\xd1"
        for valor in linha:
            if valor is None:
                saida += b"\xff" * 8
            else:
                dados = str(valor).encode("utf-16-le")
                saida += struct.pack("<QI", len(dados), len(dados)) + dados + b"\0\0\0\0" if dados else b"\0" * 12
        total += 1
    return bytes(saida) + done(0x10, total)


def erro(mensagem):
    corpo = struct.pack("<iBBH", 50000, 1, 16, len(mensagem)) + mensagem.encode("utf-16-le") + b_varchar("") + b_varchar("") + struct.pack("<i", 1)
    return b"\xaa" + struct.pack("<H", len(corpo)) + corpo + done(0x02)


class Sessao(socketserver.BaseRequestHandler):
    def ler(self, n):
        dados = b""
        while len(dados) < n:
            parte = self.request.recv(n - len(dados))
            if not parte:
                raise EOFError
            dados += parte
        return dados

    def mensagem(self):
        dados = b""
        while True:
            tipo, status, tamanho = struct.unpack(">BBH", self.ler(8)[:4])
            dados += self.ler(tamanho - 8)
            if status & 0x01:
                return tipo, dados

    def responder(self, dados):
        for i in range(0, len(dados), 4088):
            parte = dados[i:i + 4088]
            fim = 1 if i + 4088 >= len(dados) else 0
            self.request.sendall(struct.pack(">BBHHBB", 0x04, fim, len(parte) + 8, 0, 1, 0) + parte)

    def handle(self):
        db = banco()
        try:
            while True:
                tipo, dados = self.mensagem()
                if tipo == 0x12:  # PRELOGIN: version, encryption not supported
                    self.responder(b"\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff" + b"\x0f\x00\x07\xd0\x00\x00" + b"\x02")
                elif tipo == 0x10:  # LOGIN7
                    corpo = b"\x01\x74\x00\x00\x04" + b_varchar("SQL Server") + b"\x0f\x00\x07\xd0"
                    self.responder(b"\xad" + struct.pack("<H", len(corpo)) + corpo + done(0))
                elif tipo == 0x01:  # SQL batch: ALL_HEADERS, then the query in UTF-16LE
                    sql = dados[struct.unpack("<I", dados[:4])[0]:].decode("utf-16-le")
                    try:
                        cursor = db.execute(para_sqlite(sql))
                        self.responder(resultado(cursor) if cursor.description else done(0x10, max(cursor.rowcount, 0)))
                    except sqlite3.Error as exc:
                        self.responder(erro(str(exc)))
                else:
                    self.responder(erro("Mensagem TDS não suportada: %d" % tipo))
        except (EOFError, ConnectionError):
            pass


class Servidor(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


with Servidor(("127.0.0.1", porta), Sessao) as servidor:
    print(servidor.server_address[1], flush=True)
    servidor.serve_forever()
