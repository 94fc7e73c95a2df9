#!/usr/bin/env python3
"""Stand-in for the infrared learning module, for machines with none attached.

It serves the module on a pseudo-terminal linked as IR_PORT (default /dev/ttyUSB9), prints one
line for each frame it understands, and answers IDREAD with its id. A second pseudo-terminal,
linked as IR_SILENT_PORT (default /dev/ttyUSB8), is a port with nothing behind it: it takes what
is written and never answers.
"""
import os, select, signal, sys, tty

AUTOLEARN = bytes.fromhex('4155544F4C4541524E')
IDREAD = bytes.fromhex('494452454144')
IDWRITE = bytes.fromhex('49445752495445') + b'-'


def open_port(name):
    master, slave = os.openpty()
    tty.setraw(slave)  # holding the terminal end keeps reads working while the program has it closed
    if os.path.lexists(name):
        os.remove(name)
    os.symlink(os.ttyname(slave), name)
    return master, slave


def understand(frame, module_id):
    """Returns (what it understood, reply bytes, new id) for one frame E0 ... EF."""
    target, body = frame[1], frame[2:-1]
    if target not in (module_id, 0xAA):
        return 'not for me (id %02X)' % target, b'', module_id
    if body.startswith(IDWRITE) and len(body) == len(IDWRITE) + 1:
        return 'id is now %02X' % body[-1], b'', body[-1]
    if body == IDREAD:
        reply = bytes([0xE0, module_id]) + IDREAD + bytes([0x2D, module_id, 0xEF])
        return 'read id: answer %s' % reply.hex(' ').upper(), reply, module_id
    if body.startswith(AUTOLEARN) and len(body) == len(AUTOLEARN) + 2:
        p, q = body[-2:]
        if p == 0 and q == 0:
            return 'auto learning off', b'', module_id
        return 'auto learning on, mode %02X %02X' % (p, q), b'', module_id
    if len(body) == 7 and body[:2] == b'\x43\x00':
        number = body[4:].decode('ascii', 'replace')
        if body[2:] == b'\xA0\xAA000':
            return 'closing frame', b'', module_id
        if body[2:4] == b'\x01\x00':
            return 'learn number %s' % number, b'', module_id
        return 'execute command %02X %02X on number %s' % (body[2], body[3], number), b'', module_id
    return 'unknown frame %s' % frame.hex(' ').upper(), b'', module_id


def main():
    names = [os.environ.get('IR_PORT', '/dev/ttyUSB9'), os.environ.get('IR_SILENT_PORT', '/dev/ttyUSB8')]
    module, silent = [open_port(name) for name in names]
    module_id = int(os.environ.get('IR_ID', '00'), 16)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print('module on %s (id %02X), silent port on %s' % (names[0], module_id, names[1]), flush=True)
    pending = b''
    try:
        while True:
            for fd in select.select([module[0], silent[0]], [], [])[0]:
                got = os.read(fd, 4096)
                if fd == silent[0]:
                    continue
                pending += got
                while b'\xE0' in pending and b'\xEF' in pending[pending.index(b'\xE0'):]:
                    start = pending.index(b'\xE0')
                    end = pending.index(b'\xEF', start)
                    frame, pending = pending[start:end + 1], pending[end + 1:]
                    text, reply, module_id = understand(frame, module_id)
                    print(text, flush=True)
                    os.write(module[0], reply)
    finally:
        for name in names:
            if os.path.islink(name):
                os.remove(name)


main()
