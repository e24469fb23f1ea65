#!/usr/bin/env python3
"""Lays the sample update files that an update check (Modure/FTP_Class.cs of 010 NewVRF and of
004 Inst_Const) reads into the folder the local FTP server serves:

  <host>_<mente>                     the maintenance file's "_" form: the server is not in maintenance
  <host>PRG/<mdb>/<district>.mmm     zip of the catalogue database (built from data/VRF.sql)
  <host>PRG/Image/<district>.zzz     zip of the district's image folder
  <host>PRG/HELP/, <host>PRG/DLL_1/  (empty)
  <host>PRG/MDFV/MDB_1.xxx, IMAGE.xxx, HELP.xxx, DLL_1.xxx
                                     the administrator's hash lists of those four folders, made as
                                     FTP_Class.Create_KakuninFile makes them from the listing

Every file gets the time 2020-01-01 00:00:00 UTC, so the listing gives the same time as the lists.
NewVRF keeps the database in PRG/MDB_1, Inst_Const in PRG/MDB, so each needs its own host path.
Usage: make-update-files.py ROOT [--host /VRF/] [--mdb-folder MDB_1] [--mdb-name VRF_EU.mdb]
       [--district EU] [--hikaku Hikaku] [--mente Maintenance.txt]
"""
import argparse
import hashlib
import os
import sqlite3
import struct
import sys
import zipfile
import zlib

parser = argparse.ArgumentParser()
parser.add_argument("root")
parser.add_argument("--host", default="/VRF/")
parser.add_argument("--mdb-folder", default="MDB_1")
parser.add_argument("--mdb-name", default="VRF_EU.mdb")
parser.add_argument("--district", default="EU")
parser.add_argument("--hikaku", default="Hikaku")
parser.add_argument("--mente", default="Maintenance.txt")
args = parser.parse_args()
root, host, hikaku, district, mdb_name, mente = args.root, args.host, args.hikaku, args.district, args.mdb_name, args.mente
here = os.path.dirname(os.path.abspath(__file__))
schema = os.path.join(here, "..", "..", "data", "VRF.sql")
stamp = "20200101000000"
mtime = 1577836800  # 2020-01-01 00:00:00 UTC

base = os.path.join(root, host.strip("/"))
prg = os.path.join(base, "PRG")
folders = {args.mdb_folder: "MDB_1.xxx", "Image": "IMAGE.xxx", "HELP": "HELP.xxx", "DLL_1": "DLL_1.xxx"}
for name in list(folders) + ["MDFV"]:
    os.makedirs(os.path.join(prg, name), exist_ok=True)

with open(os.path.join(base, "_" + mente), "w") as f:
    f.write("The server is not in maintenance.\n")

# The catalogue: the SQLite file the Jet stand-in opens, under the database's name, zipped.
db = os.path.join(root, mdb_name)
if os.path.exists(db):
    os.remove(db)
con = sqlite3.connect(db)
if os.path.exists(schema):
    with open(schema, encoding="utf-8") as f:
        con.executescript(f.read())
else:
    con.execute("CREATE TABLE M_Config (Config_No INTEGER, Conf_Val1 TEXT, Conf_Val2 TEXT, Conf_Val3 TEXT)")
# The served catalogue names this server (M_Config 3), so it still does after the update replaced the local one.
columns = [row[1] for row in con.execute("PRAGMA table_info(M_Config)")]
if "Conf_Val1" in columns and con.execute("SELECT COUNT(*) FROM M_Config WHERE Config_No = ?", (3,)).fetchone()[0] == 0:
    con.execute("INSERT INTO M_Config (Config_No, Conf_Val1, Conf_Val2, Conf_Val3) VALUES (?, ?, ?, ?)", (3, "127.0.0.1", "", ""))
con.commit()
con.close()
with zipfile.ZipFile(os.path.join(prg, args.mdb_folder, district + ".mmm"), "w", zipfile.ZIP_DEFLATED) as z:
    z.write(db, mdb_name)
os.remove(db)

# The images: a folder named by the district with one blank (white) 1x1 PNG.
def chunk(kind, data):
    return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xffffffff)


png = (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 1, 1, 8, 2, 0, 0, 0))
       + chunk(b"IDAT", zlib.compress(b"\x00\xff\xff\xff")) + chunk(b"IEND", b""))
with zipfile.ZipFile(os.path.join(prg, "Image", district + ".zzz"), "w", zipfile.ZIP_DEFLATED) as z:
    z.writestr(district + "/", b"")
    z.writestr(district + "/blank.png", png)


def source_id(path, day, size):
    # FTP_Class.Make_MD5SourceID
    return (day[12:14] + path + "F" + day[2:6] + "M" + day[10:12] + "G" + str(size) + "A" + day[6:8]
            + "G<" + path.rsplit("/", 1)[-1] + ">" + day[8:10] + "C")


for folder, listname in folders.items():
    rows = []
    local = os.path.join(prg, folder)
    for name in sorted(os.listdir(local)):
        full = os.path.join(local, name)
        if os.path.isfile(full):
            path = host + "PRG/" + folder + "/" + name
            md5 = hashlib.md5(source_id(path, stamp, os.path.getsize(full)).encode("utf-8")).hexdigest()
            rows.append("  <%s>\n    <Path_ID>%s</Path_ID>\n    <Hikaku_ID>%s</Hikaku_ID>\n  </%s>\n" % (hikaku, path, md5, hikaku))
    with open(os.path.join(prg, "MDFV", listname), "w", encoding="utf-8") as f:
        f.write('<?xml version="1.0" standalone="yes"?>\n<DocumentElement>\n' + "".join(rows) + "</DocumentElement>\n")

for dirpath, dirnames, filenames in os.walk(base):
    for name in filenames:
        os.utime(os.path.join(dirpath, name), (mtime, mtime))
