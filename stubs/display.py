#!/usr/bin/env python3
"""Stand-in for the display: plays a serial-controlled display on a pseudo-terminal.

Usage: display.py [path]   (default /tmp/prgmdisplay; the slave end of the pty is linked there)
It answers the frames that the program's ProgrammableDisplayObj encodes, keeps each key's
settings, and prints every frame it gets and sends. Type "down L2" or "up L2" to press or
release a key.
"""
import os
import select
import sys
import tty

FIRMWARE = ("26", "12", "14")  # the stand-in's own firmware date: yy, mm, dd


def checksum(body):
    """XOR of the characters between '$' and '*', as two uppercase hex digits."""
    x = 0
    for c in body:
        x ^= ord(c)
    return "%02X" % (x & 0xFF)


class Display:
    def __init__(self, fd):
        self.fd = fd
        self.keys = {}
        self.bit1 = 0
        self.bit2 = 0
        self.backlight = 100

    def send(self, body):
        frame = "$%s*%s\r\n" % (body, checksum(body))
        os.write(self.fd, frame.encode("latin-1"))
        print("-> " + frame.strip(), flush=True)

    def key(self, name):
        return self.keys.setdefault(name, {"F": "NONE", "T": "", "D": "", "U": "", "C": {}})

    def handle(self, frame):
        print("<- " + frame, flush=True)
        star = frame.rfind("*")
        if not frame.startswith("$") or star != len(frame) - 3 or checksum(frame[1:star]) != frame[star + 1:]:
            return self.send("DSNAK")
        fields = frame[1:star].split(",")
        cmd, args = fields[0], fields[1:]
        if cmd in ("DSPKF", "DSPKT") and len(args) == 2:
            self.key(args[0])[cmd[4]] = args[1]
        elif cmd in ("DSPKD", "DSPKU") and len(args) in (2, 3):
            k = self.key(args[0])
            k[cmd[4]] = args[-1]
            k["C"][cmd[4]] = args[1] if len(args) == 3 else None
        elif cmd in ("DSKFQ", "DSKTQ") and len(args) == 1:
            return self.send("DSK%sR,%s,%s" % (cmd[3], args[0], self.key(args[0])[cmd[3]]))
        elif cmd in ("DSKDQ", "DSKUQ") and len(args) == 1:
            k = self.key(args[0])
            can = k["C"].get(cmd[3])
            return self.send(",".join(["DSK%sR" % cmd[3], args[0]] + ([can] if can else []) + [k[cmd[3]]]))
        elif cmd == "DSIBT":
            self.bit1 |= 0xC0  # bit 7: IBIT complete, bit 6: IBIT passed
        elif cmd == "DSBTQ":
            return self.send("DSBTR,%02X,%04X" % (self.bit1, self.bit2))
        elif cmd == "DSFWQ":
            return self.send("DSFWR," + ",".join(FIRMWARE))
        elif cmd == "DSBLS" and len(args) == 1 and args[0].isdigit():
            self.backlight = int(args[0])
        elif cmd == "DSBLQ":
            return self.send("DSBLR,%d" % self.backlight)
        elif cmd == "DSCDV" and args:
            print("video source: " + args[0], flush=True)
        elif cmd == "DSPKM" and args:
            print("key programming mode: " + args[0], flush=True)
        else:
            return self.send("DSNAK")
        self.send("DSACK")


def main():
    path = sys.argv[1] if len(sys.argv) > 1 else "/tmp/prgmdisplay"
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    print("display on %s (%s); type 'down L2' or 'up L2'" % (path, os.ttyname(slave)), flush=True)
    display = Display(master)
    text = ""
    try:
        while True:
            ready, _, _ = select.select([master, sys.stdin], [], [])
            if sys.stdin in ready:
                line = sys.stdin.readline()
                if not line:
                    break
                words = line.split()
                if len(words) == 2 and words[0] in ("down", "up"):
                    display.send(("DSKDN," if words[0] == "down" else "DSKUP,") + words[1].upper())
            if master in ready:
                text += os.read(master, 1024).decode("latin-1")
                # A frame runs to the two checksum digits after '*'; a CR LF after it is optional.
                while "*" in text and len(text) >= text.index("*") + 3:
                    end = text.index("*") + 3
                    frame, text = text[:end].lstrip("\r\n"), text[end:]
                    display.handle(frame)
    finally:
        os.remove(path)


if __name__ == "__main__":
    main()
