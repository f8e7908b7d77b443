#!/usr/bin/env python3
# Stand-in for the servers IScanner talks to (not the real products; for running and testing here):
#  - a small SQL Server: speaks TDS 7.4 on 127.0.0.1 (default port 1433) to System.Data.SqlClient (prelogin without
#    encryption, login7, SQL batches, RPC calls of stored procedures and sp_executesql with OUTPUT parameters,
#    transactions through TM requests), keeps its data in SQLite and runs the program's schema.sql files: tables are
#    created in SQLite, stored procedures are kept and their simple T-SQL bodies run statement by statement.
#    Any user name and password sign in; every database name (PTracker, Security, ...) reaches the same data.
#  - the Cloud Scan web service (contract IScanner.PasswordSVC.ISyncSoap, SOAP 1.1, namespace http://tempuri.org/,
#    SOAPAction http://tempuri.org/<Operation>) at http://127.0.0.1:8089/Sync.asmx: AddUserInformation,
#    AddUserToExistingDealer and CheckSys2kNumberExists, registering dealers and users in the same data;
#    on the same port it serves the files under site/ (the terms pages the program downloads from its web host),
#    reached by setting http_proxy=http://127.0.0.1:8089 for the program.
# Start (all options may be left out; these are the defaults, ports also from ISCANNER_SQL_PORT / ISCANNER_SOAP_PORT):
#   python3 stubs/SqlServer/server.py --port 1433 --soap-port 8089 --db stubs/SqlServer/data/iscanner.db \
#       --schema 010_IScanner/Database/schema.sql --schema 011_NordaRix/Database/schema.sql \
#       --schema 002_CustomZipList/Database/schema.sql
# A new --db file gets the whole schema; an existing one keeps its data and gets the tables it lacks.
# Connection string: Data Source=127.0.0.1,1433;Initial Catalog=PTracker;User ID=sa;Password=x

import argparse
import datetime
import decimal
import http.server
import os
import re
import socketserver
import sqlite3
import struct
import threading
import urllib.parse
import uuid
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape as xml_escape

# ----------------------------------------------------------------------------------------------------------------
# T-SQL tokens and translation to SQLite
# ----------------------------------------------------------------------------------------------------------------

TOKEN_RE = re.compile(r"""
 (?P<ws>\s+)
|(?P<lc>--[^\n]*)
|(?P<bc>/\*.*?\*/)
|(?P<str>[Nn]?'(?:[^']|'')*')
|(?P<qid>\[[^\]]*\]|"[^"]*")
|(?P<var>@@?[A-Za-z_0-9#$]+)
|(?P<num>0[xX][0-9A-Fa-f]*|\d+(?:\.\d*)?(?:[eE][+-]?\d+)?|\.\d+)
|(?P<word>[A-Za-z_#][A-Za-z_0-9#$]*)
|(?P<op><>|!=|<=|>=|\|\||[-+*/%=<>(),.;~&|^!])
""", re.S | re.X)


class SqlError(Exception):
    def __init__(self, message, number=50000, klass=16):
        Exception.__init__(self, message)
        self.number = number
        self.klass = klass


class Tok(object):
    __slots__ = ('kind', 'text')

    def __init__(self, kind, text):
        self.kind = kind
        self.text = text

    @property
    def up(self):
        return self.text.upper() if self.kind == 'word' else None

    def __repr__(self):
        return self.text


def tokenize(text):
    toks = []
    pos = 0
    while pos < len(text):
        m = TOKEN_RE.match(text, pos)
        if not m:
            raise SqlError("Incorrect syntax near '%s'." % text[pos:pos + 20], 102, 15)
        pos = m.end()
        kind = m.lastgroup
        if kind in ('ws', 'lc', 'bc'):
            continue
        toks.append(Tok(kind, m.group()))
    return toks


def is_word(tok, *words):
    return tok is not None and tok.kind == 'word' and tok.text.upper() in words


def is_op(tok, op):
    return tok is not None and tok.kind == 'op' and tok.text == op


def split_top(toks, sep=','):
    parts, cur, depth = [], [], 0
    for t in toks:
        if t.kind == 'op' and t.text == '(':
            depth += 1
        elif t.kind == 'op' and t.text == ')':
            depth -= 1
        if depth == 0 and t.kind == 'op' and t.text == sep:
            parts.append(cur)
            cur = []
        else:
            cur.append(t)
    if cur:
        parts.append(cur)
    return parts


def translate(toks):
    """T-SQL tokens -> SQLite text (the few forms the schema and the program's command texts use)."""
    out = []
    limits = {}
    depth = 0
    i, n = 0, len(toks)
    while i < n:
        t = toks[i]
        nxt = toks[i + 1] if i + 1 < n else None
        up = t.up
        if up == 'DBO' and is_op(nxt, '.'):
            i += 2
            continue
        if t.kind == 'str':
            out.append(t.text[1:] if t.text[0] in 'Nn' else t.text)
        elif t.kind == 'num' and t.text[:2].lower() == '0x':
            out.append("X'%s'" % t.text[2:])
        elif t.kind == 'var':
            u = t.text.upper()
            if u == '@@IDENTITY':
                out.append('last_insert_rowid()')
            elif u == '@@ROWCOUNT':
                out.append('changes()')
            else:
                out.append(t.text)
        elif up == 'SCOPE_IDENTITY' and is_op(nxt, '('):
            out.append('last_insert_rowid()')
            i += 3
            continue
        elif up == 'GETDATE' and is_op(nxt, '('):
            out.append("strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')")
            i += 3
            continue
        elif up == 'ISNULL' and is_op(nxt, '('):
            out.append('IFNULL')
        elif up == 'LEN' and is_op(nxt, '('):
            out.append('LENGTH')
        elif up == 'TOP' and i > 0 and is_word(toks[i - 1], 'SELECT', 'DISTINCT'):
            if is_op(nxt, '('):
                j = i + 2
                expr = []
                while j < n and not is_op(toks[j], ')'):
                    expr.append(toks[j])
                    j += 1
                limits[depth] = ' '.join(x.text for x in expr)
                i = j + 1
            else:
                limits[depth] = nxt.text
                i += 2
            continue
        elif t.kind == 'op' and t.text == '(':
            depth += 1
            out.append('(')
        elif t.kind == 'op' and t.text == ')':
            if depth in limits:
                out.append('LIMIT ' + limits.pop(depth))
            depth -= 1
            out.append(')')
        else:
            out.append(t.text)
        i += 1
    if 0 in limits:
        out.append('LIMIT ' + limits.pop(0))
    return ' '.join(out)


COLUMN_WORDS = ('NOT', 'NULL', 'PRIMARY', 'UNIQUE', 'CONSTRAINT', 'COLLATE', 'IDENTITY', 'CHECK', 'REFERENCES')
CHAR_TYPES = ('char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext', 'sysname', 'uniqueidentifier', 'xml')


def translate_create_table(toks):
    # toks: CREATE TABLE name ( ... )
    i = 2
    name_toks = []
    while not is_op(toks[i], '('):
        name_toks.append(toks[i])
        i += 1
    name = [t for t in name_toks if not is_word(t, 'DBO') and not is_op(t, '.')][-1].text
    while is_op(toks[-1], ';'):
        toks = toks[:-1]
    body = toks[i + 1:-1]
    defs = []
    for part in split_top(body):
        if is_word(part[0], 'CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK', 'INDEX'):
            if is_word(part[0], 'CONSTRAINT'):
                part = part[2:]
            defs.append(' '.join(t.text for t in part if not is_word(t, 'CLUSTERED', 'NONCLUSTERED')))
            continue
        col = part[0].text
        j = 1
        type_text = part[j].text
        j += 1
        if j < len(part) and is_op(part[j], '('):
            args = []
            j += 1
            while not is_op(part[j], ')'):
                args.append('-1' if is_word(part[j], 'MAX') else part[j].text)
                j += 1
            j += 1
            type_text += '(' + ''.join(args) + ')'
        identity, notnull, pk, unique, default = False, False, False, False, None
        while j < len(part):
            t = part[j]
            if is_word(t, 'IDENTITY'):
                identity = True
                j += 1
                if j < len(part) and is_op(part[j], '('):
                    while not is_op(part[j], ')'):
                        j += 1
                    j += 1
                continue
            if is_word(t, 'NOT'):
                notnull = True
                j += 2
                continue
            if is_word(t, 'NULL', 'CLUSTERED', 'NONCLUSTERED', 'KEY'):
                j += 1
                continue
            if is_word(t, 'PRIMARY'):
                pk = True
                j += 1
                continue
            if is_word(t, 'UNIQUE'):
                unique = True
                j += 1
                continue
            if is_word(t, 'COLLATE'):
                j += 2
                continue
            if is_word(t, 'DEFAULT'):
                j += 1
                d, start = 0, j
                while j < len(part) and (d > 0 or not is_word(part[j], *COLUMN_WORDS)):
                    d += 1 if is_op(part[j], '(') else -1 if is_op(part[j], ')') else 0
                    j += 1
                default = translate(part[start:j])
                continue
            if is_word(t, 'CONSTRAINT'):
                j += 2
                continue
            raise SqlError("Incorrect syntax near '%s'." % t.text, 102, 15)
        if identity:
            defs.append('"%s" INTEGER PRIMARY KEY AUTOINCREMENT' % col.strip('[]"'))
            continue
        d = '"%s" %s' % (col.strip('[]"'), type_text)
        if notnull:
            d += ' NOT NULL'
        if default is not None:
            d += ' DEFAULT (%s)' % default
        if pk:
            d += ' PRIMARY KEY'
        if unique:
            d += ' UNIQUE'
        if type_text.split('(')[0].lower() in CHAR_TYPES:
            d += ' COLLATE NOCASE'
        defs.append(d)
    return 'CREATE TABLE IF NOT EXISTS "%s" (%s)' % (name.strip('[]"'), ', '.join(defs))


# ----------------------------------------------------------------------------------------------------------------
# Types: a column or parameter type as SQL Server knows it, its TDS encoding and its SQLite value
# ----------------------------------------------------------------------------------------------------------------

class TType(object):
    def __init__(self, kind, size=0, precision=0, scale=0):
        self.kind = kind        # int, bit, float, datetime, guid, nvarchar, varbinary, decimal
        self.size = size        # int: bytes; nvarchar/varbinary: length, -1 = max
        self.precision = precision
        self.scale = scale

    @property
    def is_max(self):
        return self.kind in ('nvarchar', 'varbinary') and (self.size < 0 or self.size > (4000 if self.kind == 'nvarchar' else 8000))


def ttype_from_decl(decl):
    if not decl:
        return None
    m = re.match(r'\s*([A-Za-z_]+)\s*(?:\(\s*(-?\d+|max|MAX)\s*(?:,\s*(\d+)\s*)?\))?', decl)
    if not m:
        return None
    base = m.group(1).lower()
    a1 = m.group(2)
    a1 = -1 if a1 is None or a1.lower() == 'max' else int(a1)
    if base in ('int', 'integer'):
        return TType('int', 4)
    if base == 'bigint':
        return TType('int', 8)
    if base == 'smallint':
        return TType('int', 2)
    if base == 'tinyint':
        return TType('int', 1)
    if base == 'bit':
        return TType('bit', 1)
    if base in ('float', 'real', 'double'):
        return TType('float', 8)
    if base in ('datetime', 'smalldatetime', 'date', 'datetime2'):
        return TType('datetime', 8)
    if base == 'uniqueidentifier':
        return TType('guid', 16)
    if base in ('char', 'varchar', 'nchar', 'nvarchar', 'sysname'):
        return TType('nvarchar', a1 if a1 > 0 else (1 if m.group(2) is None and base in ('char', 'nchar') else -1))
    if base in ('text', 'ntext', 'xml'):
        return TType('nvarchar', -1)
    if base in ('varbinary', 'binary'):
        return TType('varbinary', a1 if a1 > 0 else -1)
    if base in ('image', 'blob'):
        return TType('varbinary', -1)
    if base in ('decimal', 'numeric'):
        p = a1 if a1 > 0 else 18
        return TType('decimal', 0, p, int(m.group(3) or 0))
    if base == 'money':
        return TType('decimal', 0, 19, 4)
    if base == 'smallmoney':
        return TType('decimal', 0, 10, 4)
    return None


def ttype_from_values(values):
    kind = None
    for v in values:
        if v is None:
            continue
        if isinstance(v, bool) or isinstance(v, int):
            if kind in (None, 'int'):
                kind = 'int' if -2 ** 31 <= v < 2 ** 31 else 'bigint'
        elif isinstance(v, float):
            kind = 'float'
        elif isinstance(v, bytes):
            kind = 'varbinary'
        elif kind in (None, 'datetime') and isinstance(v, str) and DT_CANONICAL.match(v):
            kind = 'datetime'
        else:
            kind = 'nvarchar'
            break
    if kind == 'int':
        return TType('int', 4)
    if kind == 'bigint':
        return TType('int', 8)
    if kind == 'float':
        return TType('float', 8)
    if kind == 'varbinary':
        return TType('varbinary', -1)
    if kind == 'datetime':
        return TType('datetime', 8)
    longest = max([len(str(v)) for v in values if v is not None] or [0])
    return TType('nvarchar', 4000 if longest <= 4000 else -1)


DT_FORMATS = ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%dT%H:%M:%S.%f', '%Y-%m-%dT%H:%M:%S',
              '%Y-%m-%d %H:%M', '%Y-%m-%d', '%m/%d/%Y %H:%M:%S', '%m/%d/%Y')
EPOCH_1900 = datetime.datetime(1900, 1, 1)
DT_CANONICAL = re.compile(r'^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$')   # how datetime values are kept


def parse_datetime(v):
    if isinstance(v, datetime.datetime):
        return v
    s = str(v).strip()
    for f in DT_FORMATS:
        try:
            return datetime.datetime.strptime(s, f)
        except ValueError:
            pass
    raise SqlError('Conversion failed when converting date and/or time from character string.', 241)


def format_datetime(dt):
    return dt.strftime('%Y-%m-%d %H:%M:%S.') + '%03d' % (dt.microsecond // 1000)


def to_sqlite(v, tt):
    """A value as SQLite keeps it for a column/variable of type tt (None: keep as is)."""
    if v is None or tt is None:
        return v
    try:
        if tt.kind == 'int':
            return int(float(v)) if isinstance(v, str) else int(v)
        if tt.kind == 'bit':
            if isinstance(v, str):
                return 1 if v.strip().lower() in ('1', 'true') else 0
            return 1 if v else 0
        if tt.kind == 'float':
            return float(v)
        if tt.kind == 'decimal':
            return float(v)
        if tt.kind == 'datetime':
            return format_datetime(parse_datetime(v))
        if tt.kind == 'guid':
            return str(uuid.UUID(str(v)))
        if tt.kind == 'nvarchar':
            if isinstance(v, bytes):
                return v.decode('utf-16-le', 'replace')
            if isinstance(v, float) and v.is_integer():
                return str(int(v))
            return str(v)
        if tt.kind == 'varbinary':
            return bytes(v) if isinstance(v, (bytes, bytearray)) else str(v).encode('utf-8')
    except (ValueError, TypeError):
        raise SqlError("Conversion failed when converting the value '%s' to data type %s." % (v, tt.kind), 245)
    return v


COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])   # SQL_Latin1_General_CP1_CI_AS


def b_varchar(s):
    e = s.encode('utf-16-le')
    return struct.pack('<B', len(s)) + e


def us_varchar(s):
    return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def type_info(tt):
    k = tt.kind
    if k == 'int':
        return struct.pack('<BB', 0x26, tt.size)
    if k == 'bit':
        return b'\x68\x01'
    if k == 'float':
        return b'\x6D\x08'
    if k == 'datetime':
        return b'\x6F\x08'
    if k == 'guid':
        return b'\x24\x10'
    if k == 'decimal':
        return struct.pack('<BBBB', 0x6A, decimal_len(tt.precision), tt.precision, tt.scale)
    if k == 'nvarchar':
        return struct.pack('<BH', 0xE7, 0xFFFF if tt.is_max else tt.size * 2) + COLLATION
    if k == 'varbinary':
        return struct.pack('<BH', 0xA5, 0xFFFF if tt.is_max else tt.size)
    raise SqlError('Unsupported type ' + k)


def decimal_len(p):
    return 5 if p <= 9 else 9 if p <= 19 else 13 if p <= 28 else 17


def plp(data):
    if data is None:
        return b'\xFF' * 8
    out = [struct.pack('<Q', len(data))]
    for i in range(0, len(data), 65536):
        chunk = data[i:i + 65536]
        out.append(struct.pack('<I', len(chunk)))
        out.append(chunk)
    out.append(b'\x00\x00\x00\x00')
    return b''.join(out)


def encode_value(v, tt):
    k = tt.kind
    if k == 'nvarchar':
        data = None if v is None else to_sqlite(v, tt).encode('utf-16-le')
        if tt.is_max:
            return plp(data)
        if data is None:
            return b'\xFF\xFF'
        return struct.pack('<H', len(data)) + data
    if k == 'varbinary':
        data = None if v is None else to_sqlite(v, tt)
        if tt.is_max:
            return plp(data)
        if data is None:
            return b'\xFF\xFF'
        return struct.pack('<H', len(data)) + data
    if v is None:
        return b'\x00'
    if k == 'int':
        return struct.pack('<B', tt.size) + int(to_sqlite(v, tt)).to_bytes(tt.size, 'little', signed=True)
    if k == 'bit':
        return b'\x01' + bytes([to_sqlite(v, tt)])
    if k == 'float':
        return b'\x08' + struct.pack('<d', float(v))
    if k == 'datetime':
        dt = parse_datetime(v)
        days = (dt.date() - EPOCH_1900.date()).days
        secs = dt.hour * 3600 + dt.minute * 60 + dt.second + dt.microsecond / 1e6
        ticks = int(round(secs * 300))
        if ticks >= 25920000:
            days, ticks = days + 1, 0
        return b'\x08' + struct.pack('<iI', days, ticks)
    if k == 'guid':
        return b'\x10' + uuid.UUID(str(v)).bytes_le
    if k == 'decimal':
        d = decimal.Decimal(str(v)).scaleb(tt.scale).to_integral_value(rounding=decimal.ROUND_HALF_UP)
        ln = decimal_len(tt.precision)
        return struct.pack('<BB', ln, 1 if d >= 0 else 0) + int(abs(d)).to_bytes(ln - 1, 'little')
    raise SqlError('Unsupported type ' + k)


# ----------------------------------------------------------------------------------------------------------------
# Stored procedures and the statement interpreter
# ----------------------------------------------------------------------------------------------------------------

class CIDict(dict):
    """Variables by name without '@', any case (T-SQL names are case-insensitive)."""

    def __init__(self, items=()):
        dict.__init__(self)
        for k, v in dict(items).items():
            self[k] = v

    def __setitem__(self, k, v):
        dict.__setitem__(self, k.lower().lstrip('@'), v)

    def __getitem__(self, k):
        return dict.__getitem__(self, k.lower().lstrip('@'))

    def __contains__(self, k):
        return dict.__contains__(self, k.lower().lstrip('@'))

    def get(self, k, d=None):
        return dict.get(self, k.lower().lstrip('@'), d)


STMT_START = ('BEGIN', 'SET', 'INSERT', 'UPDATE', 'DELETE', 'SELECT', 'IF')


def parse_type(toks, i):
    """type tokens at i (word [ ( n [, m] ) ]) -> (decl text, next index)"""
    text = toks[i].text
    i += 1
    if i < len(toks) and is_op(toks[i], '('):
        j = i
        while not is_op(toks[j], ')'):
            j += 1
        text += '(' + ''.join(t.text for t in toks[i + 1:j]) + ')'
        i = j + 1
    return text, i


def parse_statements(toks):
    stmts = []
    i = 0
    while i < len(toks):
        if is_op(toks[i], ';'):
            i += 1
            continue
        st, i = parse_statement(toks, i)
        if st is not None:
            stmts.append(st)
    return stmts


def parse_statement(toks, i):
    t = toks[i]
    if is_word(t, 'BEGIN'):
        i += 1
        block = []
        while i < len(toks) and not is_word(toks[i], 'END'):
            if is_op(toks[i], ';'):
                i += 1
                continue
            st, i = parse_statement(toks, i)
            block.append(st)
        if i >= len(toks):
            raise SqlError("Incorrect syntax: BEGIN without END.", 102, 15)
        return ('block', block), i + 1
    if is_word(t, 'IF'):
        j, depth = i + 1, 0
        while j < len(toks):
            x = toks[j]
            if is_op(x, '('):
                depth += 1
            elif is_op(x, ')'):
                depth -= 1
            elif depth == 0 and x.kind == 'word' and x.text.upper() in STMT_START and j > i + 1:
                break
            j += 1
        cond = toks[i + 1:j]
        body, j = parse_statement(toks, j)
        while j < len(toks) and is_op(toks[j], ';'):
            j += 1
        other = None
        if j < len(toks) and is_word(toks[j], 'ELSE'):
            other, j = parse_statement(toks, j + 1)
        return ('if', cond, body, other), j
    # a simple statement: up to ';', the END/ELSE of the enclosing block (CASE ... END kept) or the next statement
    j, depth, cases = i, 0, 0
    while j < len(toks):
        x = toks[j]
        if is_op(x, '('):
            depth += 1
        elif is_op(x, ')'):
            depth -= 1
        elif depth == 0 and is_op(x, ';'):
            break
        elif depth == 0 and is_word(x, 'CASE'):
            cases += 1
        elif depth == 0 and is_word(x, 'END'):
            if cases == 0:
                break
            cases -= 1
        elif depth == 0 and cases == 0 and is_word(x, 'ELSE'):
            break
        elif depth == 0 and j > i and starts_statement(toks, i, j):
            break
        j += 1
    return classify(toks[i:j]), j


def starts_statement(toks, i, j):
    """Does the word at j begin a new statement (T-SQL needs no ';') rather than continue the one at i?"""
    w, prev, first = toks[j].up, toks[j - 1], toks[i].up
    if w not in STMT_START or first in ('CREATE', 'ALTER', 'DROP'):
        return False
    if w == 'SET':
        return first != 'UPDATE'
    if w == 'SELECT':
        if first == 'INSERT':
            depth = 0
            for t in toks[i:j]:
                depth += 1 if is_op(t, '(') else -1 if is_op(t, ')') else 0
                if depth == 0 and is_word(t, 'SELECT', 'VALUES'):
                    return True
            return False
        return not is_word(prev, 'UNION', 'ALL', 'EXCEPT', 'INTERSECT')
    return True


def classify(st):
    first = st[0].up
    if first == 'SET':
        if len(st) > 1 and st[1].kind == 'var':
            if not is_op(st[2], '='):
                raise SqlError("Incorrect syntax near '%s'." % st[2].text, 102, 15)
            return ('setvar', st[1].text, st[3:])
        return None      # SET NOCOUNT ON, SET TRANSACTION ISOLATION LEVEL ..., ...
    if first == 'CREATE' and len(st) > 1 and is_word(st[1], 'TABLE'):
        return ('ddl', translate_create_table(st))
    return ('sql', st)


WRITE_WORDS = ('INSERT', 'UPDATE', 'DELETE', 'CREATE', 'DROP', 'ALTER')


class Procedure(object):
    def __init__(self, name, params, body, writes):
        self.name = name
        self.params = params    # [(name with @, decl, TType, default tokens or None, is_output)]
        self.body = body
        self.writes = writes


def parse_procedure(toks):
    i = 1
    if is_word(toks[1], 'OR'):
        i = 3
    i += 1   # PROC / PROCEDURE
    name_parts = []
    while not (toks[i].kind == 'var' or is_word(toks[i], 'AS', 'WITH') or is_op(toks[i], '(')):
        name_parts.append(toks[i])
        i += 1
    name = [t for t in name_parts if not is_op(t, '.') and not is_word(t, 'DBO')][-1].text.strip('[]"')
    j = i
    while not is_word(toks[j], 'AS'):
        j += 1
    ptoks = toks[i:j]
    if ptoks and is_op(ptoks[0], '(') and is_op(ptoks[-1], ')'):
        ptoks = ptoks[1:-1]
    params = []
    for part in split_top(ptoks):
        if not part or is_word(part[0], 'WITH'):
            continue
        decl, k = parse_type(part, 1)
        default, out = None, False
        while k < len(part):
            if is_op(part[k], '='):
                default = [part[k + 1]]
                k += 2
            elif is_word(part[k], 'OUTPUT', 'OUT'):
                out = True
                k += 1
            else:
                k += 1
        params.append((part[0].text, decl, ttype_from_decl(decl), default, out))
    return Procedure(name, params, parse_statements(toks[j + 1:]), any(is_word(t, *WRITE_WORDS) for t in toks[j + 1:]))


class Result(object):
    """What one request produced, in order: result sets, row counts, errors; then the return status."""

    def __init__(self):
        self.events = []        # ('rows', [(name, TType)], rows, ) | ('count', n, curcmd) | ('error', SqlError)
        self.return_status = 0
        self.outputs = []       # [(ordinal, name as sent, TType, value)]


CURCMD = {'SELECT': 0xC1, 'INSERT': 0xC3, 'DELETE': 0xC4, 'UPDATE': 0xC5}


class Engine(object):
    def __init__(self, path):
        self.path = path
        self.procs = {}
        self.lock = threading.Lock()
        self.meta = self.connect()
        self.meta_cache = {}

    def connect(self):
        db = sqlite3.connect(self.path, timeout=20, isolation_level=None, check_same_thread=False)
        db.execute('PRAGMA journal_mode=WAL')
        return db

    def load_schema(self, path, fresh):
        with open(path, encoding='utf-8-sig') as f:
            text = f.read()
        session = Session(self)
        for batch in re.split(r'(?im)^\s*GO\s*$', text):
            toks = tokenize(batch)
            if not toks:
                continue
            if is_word(toks[0], 'CREATE', 'ALTER') and any(is_word(t, 'PROC', 'PROCEDURE') for t in toks[1:4]):
                p = parse_procedure(toks)
                self.procs[p.name.lower()] = p
            elif is_word(toks[0], 'CREATE') or fresh:
                res = session.run_batch(batch, CIDict())
                for ev in res.events:
                    if ev[0] == 'error':
                        raise ev[1]
        session.close()

    def column_types(self, sql, cols, rows):
        key = sql
        with self.lock:
            decls = self.meta_cache.get(key)
            if decls is None:
                decls = []
                try:
                    view_sql = re.sub(r'(?<![@\w])@\w+', 'NULL', sql)
                    self.meta.execute('CREATE TEMP VIEW __coltypes AS ' + view_sql)
                    decls = [r[2] for r in self.meta.execute('PRAGMA temp.table_info(__coltypes)')]
                except sqlite3.Error:
                    decls = []
                finally:
                    try:
                        self.meta.execute('DROP VIEW IF EXISTS temp.__coltypes')
                    except sqlite3.Error:
                        pass
                if len(self.meta_cache) > 1000:
                    self.meta_cache.clear()
                self.meta_cache[key] = decls
        types = []
        for idx, name in enumerate(cols):
            tt = ttype_from_decl(decls[idx]) if idx < len(decls) else None
            if tt is None:
                tt = ttype_from_values([r[idx] for r in rows])
            types.append((name, tt))
        return types


class Session(object):
    """One client connection (or one web service request): its own SQLite connection and transaction."""

    def __init__(self, engine):
        self.engine = engine
        self.db = engine.connect()
        self.in_tran = False
        self.pending = False     # transaction begun by the client, not yet in SQLite
        self.tran_id = 0

    def close(self):
        if self.in_tran:
            self.rollback()
        self.db.close()

    # transactions: SQLite's begins with the first statement, holding the write lock at once when that writes
    def begin(self):
        if not self.in_tran:
            self.in_tran = self.pending = True
            self.tran_id += 1

    def ensure_tran(self, write):
        if self.pending:
            self.pending = False
            try:
                self.db.execute('BEGIN IMMEDIATE' if write else 'BEGIN')
            except sqlite3.Error as e:
                self.in_tran = False
                raise SqlError('Transaction could not begin: %s' % e, 1205, 13)

    def commit(self):
        if self.in_tran:
            self.in_tran = False
            if not self.pending:
                self.db.execute('COMMIT')
            self.pending = False

    def rollback(self):
        if self.in_tran:
            self.in_tran = False
            if not self.pending:
                try:
                    self.db.execute('ROLLBACK')
                except sqlite3.Error:
                    pass
            self.pending = False

    # requests
    def run_batch(self, text, variables, types=None):
        res = Result()
        try:
            toks = tokenize(text)
            stmts = parse_statements(toks)
            self.ensure_tran(any(is_word(t, *WRITE_WORDS) for t in toks))
            self.execute(stmts, variables, types or CIDict(), res)
        except SqlError as e:
            res.events.append(('error', e))
        return res

    def call(self, name, args):
        """args: [(name with @, value, is_output)] -> Result"""
        res = Result()
        proc = self.engine.procs.get(name.split('.')[-1].strip('[]').lower())
        try:
            if proc is None:
                raise SqlError("Could not find stored procedure '%s'." % name, 2812)
            self.ensure_tran(proc.writes)
            variables, types, given = CIDict(), CIDict(), CIDict()
            declared = [p[0].lower() for p in proc.params]
            for pname, value, _ in args:
                if '@' + pname.lower().lstrip('@') not in declared:
                    raise SqlError('%s is not a parameter for procedure %s.' % (pname, proc.name), 8145)
                given[pname] = value
            for pname, decl, tt, default, out in proc.params:
                types[pname] = tt
                if pname in given:
                    variables[pname] = to_sqlite(given[pname], tt)
                elif default is not None:
                    variables[pname] = to_sqlite(self.eval_expr(default, variables), tt)
                elif out:
                    variables[pname] = None
                else:
                    raise SqlError("Procedure or function '%s' expects parameter '%s', which was not supplied."
                                   % (proc.name, pname), 201)
            self.execute(proc.body, variables, types, res)
            for ordinal, (pname, value, is_out) in enumerate(args):
                if is_out:
                    tt = types.get(pname) or ttype_from_values([variables.get(pname)])
                    res.outputs.append((ordinal, pname, tt, variables.get(pname)))
        except SqlError as e:
            res.events.append(('error', e))
            res.return_status = -6
        return res

    def execute(self, stmts, variables, types, res):
        for st in stmts:
            if st is None:
                continue
            kind = st[0]
            if kind == 'block':
                self.execute(st[1], variables, types, res)
            elif kind == 'if':
                if self.eval_cond(st[1], variables):
                    self.execute([st[2]], variables, types, res)
                elif st[3] is not None:
                    self.execute([st[3]], variables, types, res)
            elif kind == 'setvar':
                variables[st[1]] = to_sqlite(self.eval_expr(st[2], variables), types.get(st[1]))
            elif kind == 'ddl':
                self.query(st[1], variables)
                res.events.append(('count', 0, 0))
            elif kind == 'sql':
                sql = translate(st[1])
                cur = self.query(sql, variables)
                first = st[1][0].up
                if cur.description is not None:
                    rows = cur.fetchall()
                    cols = [d[0] for d in cur.description]
                    res.events.append(('rows', self.engine.column_types(sql, cols, rows), rows))
                    res.events.append(('count', len(rows), 0xC1))
                else:
                    res.events.append(('count', max(cur.rowcount, 0), CURCMD.get(first, 0)))

    def query(self, sql, variables):
        self.ensure_tran(sql.split(None, 1)[0].upper() in WRITE_WORDS)
        try:
            return self.db.execute(sql, variables)
        except sqlite3.ProgrammingError as e:
            m = re.search(r'binding parameter :?(\w+)', str(e))
            if m:
                raise SqlError('Must declare the scalar variable "@%s".' % m.group(1), 137, 15)
            raise SqlError(str(e), 50000)
        except sqlite3.IntegrityError as e:
            raise SqlError(str(e), 2627, 14)
        except sqlite3.Error as e:
            raise SqlError('%s (%s)' % (e, sql[:200]), 102, 15)

    def eval_expr(self, toks, variables):
        row = self.query('SELECT ' + translate(toks), variables).fetchone()
        return row[0] if row else None

    def eval_cond(self, toks, variables):
        return bool(self.eval_expr([Tok('word', 'CASE'), Tok('word', 'WHEN')] + list(toks) +
                                   [Tok('word', 'THEN'), Tok('num', '1'), Tok('word', 'ELSE'), Tok('num', '0'),
                                    Tok('word', 'END')], variables))


# ----------------------------------------------------------------------------------------------------------------
# TDS
# ----------------------------------------------------------------------------------------------------------------

PKT_SQLBATCH, PKT_RPC, PKT_ATTENTION, PKT_TM, PKT_LOGIN7, PKT_PRELOGIN, PKT_REPLY = 0x01, 0x03, 0x06, 0x0E, 0x10, 0x12, 0x04
RPC_PROC_NAMES = {10: 'sp_executesql'}


class Reader(object):
    def __init__(self, data, pos=0):
        self.data = data
        self.pos = pos

    def take(self, n):
        if self.pos + n > len(self.data):
            raise SqlError('Malformed TDS request.', 4002, 16)
        b = self.data[self.pos:self.pos + n]
        self.pos += n
        return b

    def u8(self):
        return self.take(1)[0]

    def u16(self):
        return struct.unpack('<H', self.take(2))[0]

    def u32(self):
        return struct.unpack('<I', self.take(4))[0]

    def u64(self):
        return struct.unpack('<Q', self.take(8))[0]

    def ucs2(self, nchars):
        return self.take(nchars * 2).decode('utf-16-le')

    def skip_all_headers(self):
        total = struct.unpack('<I', self.data[self.pos:self.pos + 4])[0]
        self.pos += total

    def plp(self):
        total = self.u64()
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        parts = []
        while True:
            n = self.u32()
            if n == 0:
                break
            parts.append(self.take(n))
        return b''.join(parts)

    def typed_value(self):
        """TYPE_INFO and value of an RPC parameter -> (TType, python value)"""
        t = self.u8()
        if t in (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24):
            self.u8()
            n = self.u8()
            kind = {0x26: 'int', 0x68: 'bit', 0x6D: 'float', 0x6E: 'money', 0x6F: 'datetime', 0x24: 'guid'}[t]
            return self.decode(kind, n, self.take(n) if n else None, 0, 0)
        if t in (0x6A, 0x6C, 0x37, 0x3F):
            self.u8()
            prec, scale = self.u8(), self.u8()
            n = self.u8()
            return self.decode('decimal', n, self.take(n) if n else None, prec, scale)
        if t in (0xE7, 0xEF, 0xA7, 0xAF):
            maxlen = self.u16()
            self.take(5)
            wide = t in (0xE7, 0xEF)
            if maxlen == 0xFFFF:
                raw = self.plp()
            else:
                n = self.u16()
                raw = None if n == 0xFFFF else self.take(n)
            val = None if raw is None else raw.decode('utf-16-le' if wide else 'cp1252')
            return TType('nvarchar', -1 if maxlen == 0xFFFF else (maxlen // 2 if wide else maxlen)), val
        if t in (0xA5, 0xAD):
            maxlen = self.u16()
            if maxlen == 0xFFFF:
                raw = self.plp()
            else:
                n = self.u16()
                raw = None if n == 0xFFFF else self.take(n)
            return TType('varbinary', -1 if maxlen == 0xFFFF else maxlen), raw
        raise SqlError('Parameter data type 0x%02X is not supported by this server.' % t, 8016)

    @staticmethod
    def decode(kind, size, raw, prec, scale):
        if raw is None:
            tt = {'int': TType('int', size or 4), 'bit': TType('bit', 1), 'float': TType('float', 8),
                  'datetime': TType('datetime', 8), 'guid': TType('guid', 16),
                  'decimal': TType('decimal', 0, prec or 18, scale)}.get(kind, TType('nvarchar', 4000))
            return tt, None
        if kind == 'int':
            return TType('int', size), int.from_bytes(raw, 'little', signed=size > 1)
        if kind == 'bit':
            return TType('bit', 1), 1 if raw[0] else 0
        if kind == 'float':
            return TType('float', 8), struct.unpack('<d' if size == 8 else '<f', raw)[0]
        if kind == 'money':
            if size == 8:
                hi, lo = struct.unpack('<iI', raw)
                v = (hi << 32) | lo
            else:
                v = struct.unpack('<i', raw)[0]
            return TType('decimal', 0, 19, 4), float(decimal.Decimal(v) / 10000)
        if kind == 'datetime':
            days, ticks = struct.unpack('<iI', raw)
            dt = EPOCH_1900 + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))
            return TType('datetime', 8), format_datetime(dt)
        if kind == 'guid':
            return TType('guid', 16), str(uuid.UUID(bytes_le=bytes(raw)))
        if kind == 'decimal':
            m = int.from_bytes(raw[1:], 'little')
            v = decimal.Decimal(m).scaleb(-scale) * (1 if raw[0] else -1)
            return TType('decimal', 0, prec, scale), float(v)
        raise SqlError('Unsupported parameter type.')


def token_done(token, status, curcmd, count):
    return struct.pack('<BHHQ', token, status, curcmd, count)


def token_error(e, proc=''):
    msg = str(e)
    body = struct.pack('<IBB', e.number, 1, e.klass) + us_varchar(msg) + b_varchar('SQLSTUB') + b_varchar(proc) + \
        struct.pack('<I', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def token_envchange(kind, new, old):
    body = struct.pack('<B', kind) + new + old
    return struct.pack('<BH', 0xE3, len(body)) + body


def result_tokens(res, in_proc):
    """Tokens of a Result. in_proc: statements end with DONEINPROC and the whole ends with DONEPROC."""
    out = []
    dones = []
    error = False
    for ev in res.events:
        if ev[0] == 'rows':
            cols, rows = ev[1], ev[2]
            meta = [struct.pack('<BH', 0x81, len(cols))]
            for name, tt in cols:
                meta.append(struct.pack('<IH', 0, 0x0009) + type_info(tt) + b_varchar(name or ''))
            out.append(b''.join(meta))
            for r in rows:
                out.append(b'\xD1' + b''.join(encode_value(v, tt) for v, (_, tt) in zip(r, cols)))
        elif ev[0] == 'count':
            dones.append(len(out))
            out.append((0xFF if in_proc else 0xFD, 0x10, ev[2], ev[1]))
        elif ev[0] == 'error':
            error = True
            out.append(token_error(ev[1]))
            dones.append(len(out))
            out.append((0xFF if in_proc else 0xFD, 0x02, 0, 0))
    if in_proc:
        out.append(struct.pack('<Bi', 0x79, res.return_status))
        for ordinal, name, tt, value in res.outputs:
            body = struct.pack('<H', ordinal) + b_varchar(name) + b'\x01' + struct.pack('<IH', 0, 0) + \
                type_info(tt) + encode_value(value, tt)
            out.append(b'\xAC' + body)
        dones.append(len(out))
        out.append((0xFE, 0x02 if error else 0, 0, 0))
    elif not dones:
        dones.append(len(out))
        out.append((0xFD, 0, 0, 0))
    last = dones[-1]
    for idx in dones:
        tok, status, cmd, count = out[idx]
        out[idx] = token_done(tok, status | (0 if idx == last else 0x01), cmd, count)
    return b''.join(out)


class TdsHandler(socketserver.BaseRequestHandler):
    engine = None

    def setup(self):
        self.packet_size = 4096
        self.session = None
        self.packet_id = 0

    def recv_exact(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                raise EOFError()
            buf += chunk
        return buf

    def read_message(self):
        data = []
        first_status = None
        while True:
            hdr = self.recv_exact(8)
            typ, status, length = hdr[0], hdr[1], struct.unpack('>H', hdr[2:4])[0]
            if first_status is None:
                first_status = status
            data.append(self.recv_exact(length - 8))
            if status & 0x01:
                return typ, first_status, b''.join(data)

    def send(self, payload, typ=PKT_REPLY):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        out = []
        for k, c in enumerate(chunks):
            self.packet_id = (self.packet_id + 1) % 256
            status = 0x01 if k == len(chunks) - 1 else 0x00
            out.append(struct.pack('>BBHHBB', typ, status, len(c) + 8, 0, self.packet_id, 0) + c)
        self.request.sendall(b''.join(out))

    def handle(self):
        try:
            while True:
                typ, status, data = self.read_message()
                if status & 0x08 and self.session is not None:     # RESETCONNECTION
                    self.session.rollback()
                if typ == PKT_PRELOGIN:
                    self.prelogin()
                elif typ == PKT_LOGIN7:
                    self.login(data)
                elif typ == PKT_SQLBATCH:
                    r = Reader(data)
                    r.skip_all_headers()
                    text = data[r.pos:].decode('utf-16-le')
                    self.send(result_tokens(self.session.run_batch(text, CIDict()), False))
                elif typ == PKT_RPC:
                    self.rpc(data)
                elif typ == PKT_TM:
                    self.tm(data)
                elif typ == PKT_ATTENTION:
                    self.send(token_done(0xFD, 0x20, 0, 0))
                else:
                    self.send(token_error(SqlError('Unsupported TDS packet type %d.' % typ, 4002)) +
                              token_done(0xFD, 0x02, 0, 0))
        except (EOFError, ConnectionError):
            pass
        finally:
            if self.session is not None:
                self.session.close()

    def prelogin(self):
        opts = [(0x00, bytes([11, 0, 0x0B, 0xB8, 0, 0])),   # version 11.0.3000
                (0x01, b'\x02'),                            # encryption not supported
                (0x02, b'\x00'),                            # instance ok
                (0x03, b''),                                # thread id
                (0x04, b'\x00')]                            # no MARS
        offset = len(opts) * 5 + 1
        head, body = b'', b''
        for tok, val in opts:
            head += struct.pack('>BHH', tok, offset + len(body), len(val))
            body += val
        self.send(head + b'\xFF' + body)

    def login(self, data):
        self.packet_size = max(512, min(32767, struct.unpack('<I', data[8:12])[0] or 4096))
        ib_db, cch_db = struct.unpack('<HH', data[68:72])
        database = data[ib_db:ib_db + cch_db * 2].decode('utf-16-le') or 'master'
        self.session = Session(self.engine)
        out = token_envchange(1, b_varchar(database), b_varchar('master'))
        out += token_envchange(7, struct.pack('<B', 5) + COLLATION, b'\x00')
        out += token_envchange(4, b_varchar(str(self.packet_size)), b_varchar('4096'))
        ack = struct.pack('<B', 1) + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar('Microsoft SQL Server') + \
            bytes([11, 0, 0x0B, 0xB8])
        out += struct.pack('<BH', 0xAD, len(ack)) + ack
        out += token_done(0xFD, 0, 0, 0)
        self.send(out)

    def rpc(self, data):
        r = Reader(data)
        r.skip_all_headers()
        out = []
        while r.pos < len(data):
            n = r.u16()
            name = RPC_PROC_NAMES.get(r.u16(), '') if n == 0xFFFF else r.ucs2(n)
            r.u16()   # option flags
            params = []
            try:
                while r.pos < len(data) and data[r.pos] not in (0x80, 0xFF):
                    pname = r.ucs2(r.u8())
                    status = r.u8()
                    tt, value = r.typed_value()
                    params.append((pname, tt, value, bool(status & 0x01)))
            except SqlError as e:
                res = Result()
                res.events.append(('error', e))
                out.append(result_tokens(res, True))
                break
            if r.pos < len(data):
                r.pos += 1
            out.append(result_tokens(self.run_rpc(name, params), True))
        self.send(b''.join(out))

    def run_rpc(self, name, params):
        if name.lower() == 'sp_executesql':
            if not params:
                res = Result()
                res.events.append(('error', SqlError("Procedure expects parameter '@statement'.", 201)))
                return res
            text = params[0][2] or ''
            variables, types = CIDict(), CIDict()
            if len(params) > 1 and params[1][2]:
                for part in split_top(tokenize(params[1][2])):
                    decl, _ = parse_type(part, 1)
                    types[part[0].text] = ttype_from_decl(decl)
            for pname, tt, value, _ in params[2:]:
                types[pname] = types.get(pname) or tt
                variables[pname] = to_sqlite(value, types[pname])
            res = self.session.run_batch(text, variables, types)
            for ordinal, (pname, tt, value, is_out) in enumerate(params):
                if is_out and ordinal >= 2:
                    res.outputs.append((ordinal, pname, types.get(pname) or tt, variables.get(pname)))
            return res
        return self.session.call(name, [(p[0], to_sqlite(p[2], p[1]), p[3]) for p in params])

    def tm(self, data):
        r = Reader(data)
        r.skip_all_headers()
        req = r.u16()
        desc = struct.pack('<Q', self.session.tran_id)
        try:
            if req == 5:          # begin
                self.session.begin()
                out = token_envchange(8, b'\x08' + struct.pack('<Q', self.session.tran_id), b'\x00')
            elif req in (7, 8):   # commit, rollback
                name = r.ucs2(r.u8()) if r.pos < len(data) else ''
                flags = r.u8() if r.pos < len(data) else 0
                if req == 7:
                    self.session.commit()
                else:
                    self.session.rollback()
                out = token_envchange(9 if req == 7 else 10, b'\x00', b'\x08' + desc)
                if flags & 0x01:
                    self.session.begin()
                    out += token_envchange(8, b'\x08' + struct.pack('<Q', self.session.tran_id), b'\x00')
            else:
                raise SqlError('Transaction request %d is not supported by this server.' % req, 8501)
            self.send(out + token_done(0xFD, 0, 0, 0))
        except (SqlError, sqlite3.Error) as e:
            err = e if isinstance(e, SqlError) else SqlError(str(e))
            self.send(token_error(err) + token_done(0xFD, 0x02, 0, 0))


class TdsServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


# ----------------------------------------------------------------------------------------------------------------
# Cloud Scan web service (ISyncSoap)
# ----------------------------------------------------------------------------------------------------------------

SOAP_NS = 'http://schemas.xmlsoap.org/soap/envelope/'
SERVICE_NS = 'http://tempuri.org/'
NEW_USER_GROUP = 'Default'     # the scanner group a newly registered user starts with


class CloudScanService(object):
    def __init__(self, engine):
        self.engine = engine

    def _call(self, session, proc, args):
        res = session.call(proc, [('@' + k, v, k == 'ID') for k, v in args])
        for ev in res.events:
            if ev[0] == 'error':
                raise ev[1]
        return res

    def _dealer_exists(self, session, number):
        res = self._call(session, 'Doc_Select_JalmebexNumber', [('JalmebexNum', number)])
        return any(ev[0] == 'rows' and ev[2] for ev in res.events)

    def _user_exists(self, session, username):
        res = self._call(session, 'Doc_Select_User', [('Username', username)])
        return any(ev[0] == 'rows' and ev[2] for ev in res.events)

    def _add_user(self, session, number, user, password, email, lic):
        self._call(session, 'Doc_Add_User', [('Username', number + '-' + user), ('Sys2kNum', number),
                                             ('Password', password), ('EmailAddress', email),
                                             ('DefaultScannerGroup', NEW_USER_GROUP), ('LicVersion', lic),
                                             ('ID', None)])

    def AddUserInformation(self, session, a):
        number = a['Sys2kNum']
        if self._dealer_exists(session, number):
            return 'Account %s already exists.' % number
        session.begin()
        try:
            self._call(session, 'Doc_Add_CloudAcct', [
                ('Sys2kNum', number), ('DealerName', a['DealerName']), ('Password', a['Password']),
                ('SpaceAllowed', int(a.get('SizeInMBs') or 0)), ('Street', a['Street']), ('City', a['City']),
                ('State', a['State']), ('Zip', a['Zip']), ('PhoneNumber', a['Phone']),
                ('ContactPerson', a['ContactPerson']), ('EmailAddress', a['MainEmail']), ('onHold', 0),
                ('Sys2kBillingNumber', ''), ('ID', None)])
            self._add_user(session, number, a['UserName'], a['Password'], a['EmailAddress'], a['LicVersion'])
            session.commit()
        except SqlError:
            session.rollback()
            raise
        return 'Success'

    def AddUserToExistingDealer(self, session, a):
        number = a['Sys2kNum']
        if not self._dealer_exists(session, number):
            return 'Account %s does not Exist.' % number
        if self._user_exists(session, number + '-' + a['UserName']):
            return 'User %s is already registered on account %s.' % (a['UserName'], number)
        self._add_user(session, number, a['UserName'], a['Password'], a['EmailAddress'], a['LicVersion'])
        return 'Success'

    def CheckSys2kNumberExists(self, session, a):
        return self._dealer_exists(session, a['Number'])

    OPERATIONS = ('AddUserInformation', 'AddUserToExistingDealer', 'CheckSys2kNumberExists')


def soap_envelope(inner):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP_NS, inner)).encode('utf-8')


SITE = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'site')


class SoapHandler(http.server.BaseHTTPRequestHandler):
    service = None
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        pass

    def reply(self, code, body):
        self.send_response(code)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def fault(self, code, text):
        self.reply(500, soap_envelope('<soap:Fault><faultcode>soap:%s</faultcode><faultstring>%s</faultstring>'
                                      '</soap:Fault>' % (code, xml_escape(text))))

    def do_GET(self):
        # the program's pages (terms files) at hosts it names; reached through http_proxy pointing at this server
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        file = os.path.normpath(os.path.join(SITE, path.lstrip('/')))
        if not file.startswith(SITE + os.sep) or not os.path.isfile(file):
            body = b'Not Found'
            self.send_response(404)
        else:
            with open(file, 'rb') as f:
                body = f.read()
            self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            root = ET.fromstring(body)
            soap_body = root.find('{%s}Body' % SOAP_NS)
            op = list(soap_body)[0]
        except (ET.ParseError, IndexError, TypeError):
            return self.fault('Client', 'The request is not a SOAP 1.1 message.')
        name = op.tag.split('}')[-1]
        if name not in CloudScanService.OPERATIONS:
            return self.fault('Client', 'Server did not recognize the value of HTTP Header SOAPAction: %s.'
                              % self.headers.get('SOAPAction', name))
        args = {}
        for child in op:
            args[child.tag.split('}')[-1]] = child.text or ''
        session = Session(self.service.engine)
        try:
            result = getattr(self.service, name)(session, _Args(args))
        except (SqlError, ValueError) as e:
            return self.fault('Server', str(e))
        finally:
            session.close()
        text = ('true' if result else 'false') if isinstance(result, bool) else xml_escape(str(result))
        self.reply(200, soap_envelope('<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
                                      % (name, SERVICE_NS, name, text, name, name)))


class _Args(dict):
    def __getitem__(self, k):
        return dict.get(self, k, '')


class SoapServer(socketserver.ThreadingMixIn, http.server.HTTPServer):
    allow_reuse_address = True
    daemon_threads = True


# ----------------------------------------------------------------------------------------------------------------

def main(argv=None):
    ap = argparse.ArgumentParser(description='Stand-in SQL Server (TDS over SQLite) and Cloud Scan web service.')
    ap.add_argument('--host', default='127.0.0.1')
    ap.add_argument('--port', type=int, default=int(os.environ.get('ISCANNER_SQL_PORT', 1433)))
    ap.add_argument('--soap-port', type=int, default=int(os.environ.get('ISCANNER_SOAP_PORT', 8089)),
                    help='port of the Cloud Scan web service (0: none)')
    ap.add_argument('--db', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data', 'iscanner.db'))
    ap.add_argument('--schema', action='append', default=[],
                    help='schema.sql to run (repeatable); default: the schema.sql of 010, 011 and 002')
    args = ap.parse_args(argv)
    if not args.schema:
        root = os.path.dirname(os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
        args.schema = [os.path.join(root, part, 'Database', 'schema.sql')
                       for part in ('010_IScanner', '011_NordaRix', '002_CustomZipList')]

    if os.path.dirname(args.db):
        os.makedirs(os.path.dirname(args.db), exist_ok=True)
    fresh = not os.path.exists(args.db) or os.path.getsize(args.db) == 0
    engine = Engine(args.db)
    for path in args.schema:
        engine.load_schema(path, fresh)

    TdsHandler.engine = engine
    tds = TdsServer((args.host, args.port), TdsHandler)
    threads = [threading.Thread(target=tds.serve_forever, daemon=True)]
    if args.soap_port:
        SoapHandler.service = CloudScanService(engine)
        soap = SoapServer((args.host, args.soap_port), SoapHandler)
        threads.append(threading.Thread(target=soap.serve_forever, daemon=True))
    for t in threads:
        t.start()
    print('SQL Server stand-in on %s,%d (db %s); Cloud Scan service on http://%s:%d/Sync.asmx'
          % (args.host, args.port, args.db, args.host, args.soap_port), flush=True)
    try:
        for t in threads:
            t.join()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
