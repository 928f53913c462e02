#!/usr/bin/env python3
"""Stand-in for a RAC radio receiver, Bluetooth or USB (ReceiverRac, receiver types Rac and Rac USB).
It holds the telegrams the meter sends and answers each read request `01 FE 06 10 45 09` with the oldest as a
255-byte frame `01 FE FF 10 <8+N> <age in 5.3 us, 5 bytes> FF <RSSI %> <telegram, N bytes> <00 filler> <CRC>`
(CRC-16 0x3D65 over the frame), or with `11 00` when it holds none; `12 00` (clear buffer) empties it.
Usage: rac.py ./COM3 <wM-Bus telegram hex, no CRCs> [...] [--every SECONDS]"""
import time
import device

RSSI = 60  # %


def crc(data):
    value = 0
    for byte in data:
        value ^= byte << 8
        for _ in range(8):
            value = ((value << 1) ^ 0x3D65 if value & 0x8000 else value << 1) & 0xFFFF
    return value


class Rac(device.Holding):
    def feed(self, data):
        self.buffer += data
        answer = b''
        while len(self.buffer) >= 2:
            if self.buffer[:2] == b'\x12\x00':
                del self.buffer[:2]
                self.telegrams.clear()
                answer += b'\x11\x00'
            elif self.buffer[:2] != b'\x01\xFE':
                del self.buffer[0]
            elif len(self.buffer) < 3 or len(self.buffer) < self.buffer[2]:
                break
            else:
                request = bytes(self.buffer[:self.buffer[2]])
                del self.buffer[:len(request)]
                if crc(request) == 0 and request[3] == 0x10:
                    answer += self.read()
        return answer

    def read(self):
        if not self.telegrams:
            return b'\x11\x00'
        received, telegram = self.telegrams.pop(0)
        age = int((time.monotonic() - received) / 0.0000053).to_bytes(5, 'little')
        body = (bytes([0x01, 0xFE, 0xFF, 0x10, 8 + len(telegram)]) + age + bytes([0xFF, RSSI]) + telegram).ljust(253, b'\x00')
        return body + crc(body).to_bytes(2, 'big')


if __name__ == '__main__':
    device.main(__doc__, Rac())
