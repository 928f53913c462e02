#!/usr/bin/env python3
"""Stand-in for a Hydrometer BTR radio receiver (ReceiverHydrometer, receiver type Hydrometer).
It holds the telegrams the meter sends and answers each read request `78 00` with the oldest as
`11 N <telegram, N bytes> <sum of the telegram> <RSSI %> <age in 1/512 s, 4 bytes> <sum of telegram, RSSI and age>`
(sums 16-bit, all little-endian), or with `11 00` when it holds none; `12 00` (clear buffer) empties it,
`14 00` (turn off) is taken silently.
Usage: btr.py ./COM3 <wM-Bus telegram hex, no CRCs> [...] [--every SECONDS]"""
import time
import device

RSSI = 70  # %


class Btr(device.Holding):
    def feed(self, data):
        self.buffer += data
        answer = b''
        while len(self.buffer) >= 2:
            command = bytes(self.buffer[:2])
            del self.buffer[:2]
            if command == b'\x78\x00':
                answer += self.read()
            elif command == b'\x12\x00':
                self.telegrams.clear()
                answer += b'\x11\x00'
        return answer

    def read(self):
        if not self.telegrams:
            return b'\x11\x00'
        received, telegram = self.telegrams.pop(0)
        extended = RSSI.to_bytes(2, 'little') + int((time.monotonic() - received) * 512).to_bytes(4, 'little')
        total = sum(telegram) & 0xFFFF
        return (bytes([0x11, len(telegram)]) + telegram + total.to_bytes(2, 'little') + extended
                + ((total + sum(extended)) & 0xFFFF).to_bytes(2, 'little'))


if __name__ == '__main__':
    device.main(__doc__, Btr())
