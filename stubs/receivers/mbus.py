#!/usr/bin/env python3
"""Stand-in for wired M-Bus meters behind a serial M-Bus master (ReceiverMBus, receiver type M-Bus serial) or, with
the link tcp:PORT, behind an M-Bus/TCP gateway on 127.0.0.1:PORT (receiver type M-Bus network, port 127.0.0.1:PORT).
Each REQ_UD2 `10 5B|7B A CS 16` is answered with the RSP_UD long frame `68 L L 68 08 A ... CS 16` given for primary
address A (its A-field); the broadcast addresses FE/FF are answered by each meter in turn.
Usage: mbus.py ./COM3|tcp:PORT <RSP_UD long frame hex> [...]"""
import device


class MBus:
    def __init__(self):
        self.buffer = bytearray()
        self.meters = {}
        self.turn = 0

    def feed(self, data):
        self.buffer += data
        answer = b''
        while len(self.buffer) >= 5:
            request = bytes(self.buffer[:5])
            if request[0] != 0x10 or request[4] != 0x16 or (request[1] + request[2]) & 0xFF != request[3]:
                del self.buffer[0]
                continue
            del self.buffer[:5]
            if request[1] | 0x20 != 0x7B or not self.meters:
                continue
            if request[2] in (0xFE, 0xFF):
                self.turn += 1
                answer += list(self.meters.values())[self.turn % len(self.meters)]
            elif request[2] in self.meters:
                answer += self.meters[request[2]]
        return answer

    def air(self, frame):
        self.meters[frame[5]] = frame
        return b''


if __name__ == '__main__':
    device.main(__doc__, MBus())
