#!/usr/bin/env python3
"""Stand-in for an AMBER wireless M-Bus USB receiver in command mode (ReceiverAmber, receiver type Amber).
Each command `FF cmd len data xor` is confirmed with `FF cmd|80 01 00 xor`; a set request (09: memory position,
count, values) also stores the parameters. Once command output (parameter 05) is on, each telegram the meter
sends comes out as `FF 03 LEN <frame from the C-field> [RSSI, when parameter 45 is on] xor`.
Usage: amber.py ./COM3 <wM-Bus telegram hex, no CRCs> [...] [--every SECONDS]"""
import device

RSSI = 0x08  # -70 dBm: the driver reads (signed byte) / 2 - 74


def frame(command, data):
    body = bytes([0xFF, command, len(data)]) + data
    return body + bytes([device.xor(body)])


class Amber:
    def __init__(self):
        self.buffer = bytearray()
        self.parameters = {}

    def feed(self, data):
        self.buffer += data
        answer = b''
        while len(self.buffer) >= 4:
            if self.buffer[0] != 0xFF:
                del self.buffer[0]
                continue
            length = 4 + self.buffer[2]
            if len(self.buffer) < length:
                break
            command = bytes(self.buffer[:length])
            del self.buffer[:length]
            if device.xor(command) != 0:
                continue
            if command[1] == 0x09:
                for offset, value in enumerate(command[5:-1]):
                    self.parameters[command[3] + offset] = value
            answer += frame(command[1] | 0x80, b'\x00')
        return answer

    def air(self, telegram):
        if self.parameters.get(0x05) != 1:
            return b''
        return frame(0x03, telegram[1:] + (bytes([RSSI]) if self.parameters.get(0x45) == 1 else b''))


if __name__ == '__main__':
    device.main(__doc__, Amber())
