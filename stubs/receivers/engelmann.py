#!/usr/bin/env python3
"""Stand-in for an Engelmann wireless M-Bus receiver (ReceiverEngelmann, receiver type Engelmann).
`00` enters command mode and `M` the memory configuration (address/value pairs ended by FF), each answered `>`;
`X` leaves command mode. Outside command mode, once start/stop bytes are on (memory 36, bit 04), each telegram the
meter sends comes out as `68 L' <frame from the C-field> [RSSI, when memory 05 is on] 16` (L' counts the RSSI too).
Usage: engelmann.py ./COM3 <wM-Bus telegram hex, no CRCs> [...] [--every SECONDS]"""
import device

RSSI = 120  # -60 dBm: the driver reads -byte / 2


class Engelmann:
    def __init__(self):
        self.mode = 'normal'
        self.pairs = bytearray()
        self.memory = {}

    def feed(self, data):
        answer = b''
        for byte in data:
            if self.mode == 'memory':
                if byte == 0xFF and len(self.pairs) % 2 == 0:
                    self.memory.update(zip(self.pairs[::2], self.pairs[1::2]))
                    self.pairs.clear()
                    self.mode = 'command'
                    answer += b'>'
                else:
                    self.pairs.append(byte)
            elif self.mode == 'command':
                if byte == ord('M'):
                    self.mode = 'memory'
                    answer += b'>'
                elif byte == ord('X'):
                    self.mode = 'normal'
            elif byte == 0x00:
                self.mode = 'command'
                answer += b'>'
        return answer

    def air(self, telegram):
        if self.mode != 'normal' or not self.memory.get(0x36, 0) & 0x04:
            return b''
        body = telegram[1:] + (bytes([RSSI]) if self.memory.get(0x05) == 1 else b'')
        return bytes([0x68, len(body)]) + body + b'\x16'


if __name__ == '__main__':
    device.main(__doc__, Engelmann())
