#!/usr/bin/env python3
# Stand-in for the data unit on a serial port: opens a pseudo-terminal, links its slave
# side to --link and answers the commands Hyperion.IO.Serial.RDU.Connection sends, with the
# byte counts and checksums Connection.CheckBuffer expects. Stored sessions come from native
# .log files (positional arguments), live readings from --live (or the same files).
#
#   python3 stubs/rdu_device.py [--link /dev/ttyUSB0] [--version 212] [--live FILE]
#                               [--fail-firmware] [session.log ...]
#
# Prints "ready LINK" once the link exists (a link under /dev needs root). --fail-firmware
# answers the first firmware package with 01 (failed).
import argparse
import os
import select
import signal
import sys
import termios
import tty

ACK = 0x01


def checksum(data):
	return sum(data) & 0xFF


def u16(value):
	value = max(0, min(0xFFFF, int(round(value))))
	return [value >> 8, value & 0xFF]


def read_rows(path):
	"""Rows of a native .log file as lists of 24 bytes (DataSample's layout, bytes 0-23)."""
	rows = []
	with open(path, encoding='ascii', errors='replace') as f:
		for line in f:
			line = line.strip()
			if not line:
				continue
			if line.startswith('#'):
				rows.append([0] * 24)
				continue
			e = line.split(',')
			if len(e) != 15:
				continue
			try:
				h, m, s = e[6].split(':')
				seconds = int(h) * 3600 + int(m) * 60 + int(s)
				rows.append(u16(float(e[0]) * 100) + u16(float(e[1]) * 100) + u16(int(e[3])) +
							u16(int(e[4])) + u16(int(e[2])) + u16(seconds) + u16(int(e[5])) +
							u16(float(e[8]) * 10) + u16(float(e[9]) * 10) + u16(float(e[10]) * 10) +
							u16(int(e[11])) + u16(float(e[7]) * 10))
			except ValueError:
				continue
	return rows


def logged_record(row):
	data = row + [0]
	return bytes(data + [checksum(data)])


class Device:
	def __init__(self, fd, slave, version, sessions, live_rows, fail_firmware):
		self.fd = fd
		self.slave = slave
		self.version = version
		self.sessions = sessions
		self.live_rows = live_rows or [[0] * 24]
		self.fail_firmware = fail_firmware
		config = [0, 5, 0, 5, 0x0F, 0xA0, 8, 7, 10] + ([1] if version >= 211 else [])
		self.config = bytes(config + [checksum(config)])
		self.lcd = bytes([1, 2, 3, 13, 5, 6, 7, 8, 0])
		self.live_index = 0
		self.clear_statistics()
		self.reset()

	def reset(self):
		self.state = 'command'
		self.want = 0
		self.got = bytearray()
		self.records = []

	def clear_statistics(self):
		self.minmax = None

	def send(self, data):
		os.write(self.fd, bytes(data))

	def expect(self, state, count):
		self.state = state
		self.want = count
		self.got = bytearray()

	def live_frame(self):
		row = self.live_rows[self.live_index % len(self.live_rows)]
		self.live_index += 1
		values = [row[i] * 256 + row[i + 1] for i in range(0, 24, 2)]
		# volts, amps, temp1-3, rpm, altitude: word indices into the 24-byte row
		current = [values[0], values[0], values[1], values[7], values[8], values[9], values[4], values[6]]
		if self.minmax is None:
			self.minmax = current
		else:
			self.minmax = [min(self.minmax[0], current[0])] + [max(a, b) for a, b in zip(self.minmax[1:], current[1:])]
		payload = row + [0, 0]
		for v in self.minmax:
			payload += [v >> 8, v & 0xFF]
		payload += [0, 0]
		return bytes([0x24] + payload + [checksum(payload), 0x0D])

	def command(self, cmd):
		if cmd == b'DZ':
			self.send([0xFC if self.sessions else 0xFD])
		elif cmd == b'DV':
			self.send([self.version & 0xFF])
		elif cmd == b'DA':
			self.send(self.live_frame())
		elif cmd == b'DK':
			if self.sessions:
				self.records = [logged_record(r) for r in self.sessions.pop(0)]
				self.send(self.records.pop(0))
				self.expect('ack', 1)
				return
		elif cmd == b'DB':
			self.sessions = []
		elif cmd == b'DG':
			self.send(self.config)
		elif cmd == b'DH':
			self.send([0x01])
			self.expect('config', len(self.config))
			return
		elif cmd == b'DN':
			self.send(self.lcd)
		elif cmd == b'DM':
			self.expect('lcd', 9)
			return
		elif cmd == b'DE':
			self.clear_statistics()
		elif cmd == b'DF':
			self.expect('firmware start', 3)
			return
		# DI, DJ and anything unknown need no answer
		self.reset()

	def feed(self, byte):
		if self.state == 'ack' and byte == ACK:
			if self.records:
				self.send(self.records.pop(0))
			else:
				self.reset()
			return
		if self.state == 'ack':
			self.reset()
		self.got.append(byte)
		if self.state == 'command':
			if self.got[0] != ord('D'):
				self.reset()
			elif len(self.got) == 1:
				# A new command: drop replies the program never read (a real port loses them
				# on close), so they cannot be taken for the answer to this one.
				termios.tcflush(self.slave, termios.TCIFLUSH)
			elif len(self.got) == 2:
				self.command(bytes(self.got))
			return
		if len(self.got) < self.want:
			return
		if self.state == 'config':
			self.config = bytes(self.got)
		elif self.state == 'lcd':
			self.lcd = bytes(self.got)
		elif self.state == 'firmware start':
			if self.got == b'\xAA\xBB\xCC':
				self.send([0xDD, 0xEE, 0xFF])
				self.packages = 0
				self.expect('firmware', 40)
				return
		elif self.state == 'firmware':
			self.packages += 1
			if self.fail_firmware:
				self.send([0x01])
			else:
				self.send([0x00])
				if self.packages < 1024:
					self.expect('firmware', 40)
					return
		self.reset()


def main():
	parser = argparse.ArgumentParser(description='Serial data unit stand-in on a pseudo-terminal.')
	parser.add_argument('--link', default='/dev/ttyUSB0', help='path to link to the pty (default /dev/ttyUSB0)')
	parser.add_argument('--version', type=int, default=212, help='firmware version x100 (default 212)')
	parser.add_argument('--live', help='.log file whose rows are sent as live readings')
	parser.add_argument('--fail-firmware', action='store_true', help='answer a firmware package with 01 (failed)')
	parser.add_argument('logs', nargs='*', help='.log files, one stored session each')
	args = parser.parse_args()

	sessions = [read_rows(p) for p in args.logs]
	sessions = [s for s in sessions if s]
	live_rows = read_rows(args.live) if args.live else [r for s in sessions for r in s]

	master, slave = os.openpty()
	tty.setraw(slave)
	# The slave stays open here too, so the program closing the port does not hang up the pair.
	if os.path.islink(args.link):
		os.unlink(args.link)
	os.symlink(os.ttyname(slave), args.link)
	signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))

	device = Device(master, slave, args.version, sessions, live_rows, args.fail_firmware)
	print('ready ' + args.link, flush=True)
	try:
		while True:
			# A reply cut short (nothing for 2 s in the middle of one) starts over.
			ready, _, _ = select.select([master], [], [], 2.0)
			if not ready:
				device.reset()
				continue
			for byte in os.read(master, 1024):
				device.feed(byte)
	except KeyboardInterrupt:
		pass
	finally:
		if os.path.islink(args.link) and os.readlink(args.link) == os.ttyname(slave):
			os.unlink(args.link)


if __name__ == '__main__':
	main()
