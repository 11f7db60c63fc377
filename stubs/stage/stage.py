#!/usr/bin/env python3
"""Stand-in for a serial motion stage controller, for Weldetec.Support.TestSMCSupport.

Opens a pseudo-terminal pair, links its slave end to the path given as the argument and answers
the lines "<address><command>\r\n" that TestSMCSupport writes, from a position and state it keeps:
TS -> "<address>TS" + four error hex digits + two state hex digits; TP -> "<address>TP<position>";
OR homes (position 0, state 0x32), PA x / PR x move to x / by x (state 0x33), RS resets to not
homed (state 0x0A). Mono opens a pty only with ptyioctl.c preloaded (see README).
"""
import os
import re
import sys
import tty

NOT_HOMED, HOMED, READY = 0x0A, 0x32, 0x33


def main(link):
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    position, state = 0.0, NOT_HOMED
    buffer = b""
    while True:
        buffer += os.read(master, 256)
        while b"\n" in buffer:
            line, buffer = buffer.split(b"\n", 1)
            match = re.match(r"(\d+)([A-Z]{2})(.*)", line.decode().strip())
            if not match:
                continue
            address, command, argument = match.groups()
            reply = None
            if command == "TS":
                reply = "%sTS0000%02X" % (address, state)
            elif command == "TP":
                reply = "%sTP%.5f" % (address, position)
            elif command == "OR":
                position, state = 0.0, HOMED
            elif command == "PA":
                position, state = float(argument), READY
            elif command == "PR":
                position, state = position + float(argument), READY
            elif command == "RS":
                state = NOT_HOMED
            if reply is not None:
                os.write(master, (reply + "\r\n").encode())


if __name__ == "__main__":
    main(sys.argv[1])
