"""Shared part of the receiver stand-ins in this folder (they stand in for the radio receivers and M-Bus meters
that 005_DradatiaGRIPS drives): a pseudo-terminal linked under the path given (e.g. ./COM3) or, for a path
tcp:PORT, a TCP server on 127.0.0.1:PORT; the loop that feeds the device the bytes the driver writes and
hands it the meter's telegrams (given in hex) as the meter sends them, once every --every seconds."""
import argparse
import os
import pty
import select
import signal
import socket
import sys
import time
import tty


def main(description, device):
    parser = argparse.ArgumentParser(description=description)
    parser.add_argument('link', help='path to link the pseudo-terminal under (e.g. ./COM3), or tcp:PORT')
    parser.add_argument('telegrams', nargs='+', type=bytes.fromhex, help="the meter's telegram(s) in hex")
    parser.add_argument('--every', type=float, default=2.0, help="seconds between the meter's transmissions")
    args = parser.parse_args()
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    if args.link.startswith('tcp:'):
        server = socket.create_server(('127.0.0.1', int(args.link[4:])))
        print('listening on 127.0.0.1:' + args.link[4:], flush=True)
        while True:
            connection = server.accept()[0]
            with connection:
                serve(connection.fileno(), connection.recv, connection.sendall, device, args)
    master, slave = pty.openpty()
    tty.setraw(slave)  # no echo, no line editing; this end stays open so the pty outlives the driver's reopenings
    if os.path.lexists(args.link):
        os.unlink(args.link)
    os.symlink(os.ttyname(slave), args.link)
    print(args.link + ' -> ' + os.ttyname(slave), flush=True)
    try:
        serve(master, lambda n: os.read(master, n), lambda data: os.write(master, data), device, args)
    finally:
        os.unlink(args.link)


def serve(fd, read, write, device, args):
    next_transmission = time.monotonic()
    while True:
        if time.monotonic() >= next_transmission:
            for telegram in args.telegrams:
                write(device.air(telegram))
            next_transmission += args.every
        if select.select([fd], [], [], max(0, next_transmission - time.monotonic()))[0]:
            data = read(4096)
            if not data:
                return
            write(device.feed(data))


class Holding:
    """A receiver that holds the meter's telegrams (with the time they came) until the driver reads them."""
    def __init__(self):
        self.buffer = bytearray()
        self.telegrams = []

    def air(self, telegram):
        self.telegrams.append((time.monotonic(), telegram))
        return b''


def xor(data):
    result = 0
    for byte in data:
        result ^= byte
    return result
