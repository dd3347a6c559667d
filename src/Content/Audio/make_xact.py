#!/usr/bin/env python3
"""Writes the game's placeholder XACT files in the layout MonoGame reads (no XACT tool runs on
Linux): Xact_build1.xgs (one category, the four global variables CAudioManager sets and two RPC
curves: gv_Pitch -> pitch, gv_MusicTrackVolume -> volume), Wave Bank.xwb (one short tone per
chord letter) and Sound Bank.xsb (the 168 cues GameplayScreen composes as chord_technique_sound,
each playing its chord's tone through both curves). Run it in this folder."""
import math
import struct

CHORDS = {"A": 220.00, "B": 246.94, "C": 261.63, "D": 293.66, "E": 329.63, "F": 349.23, "G": 392.00}
TECHNIQUES = ["POWERCHORD", "SINGLE", "LEFT", "POWERCHORD_ALT", "SINGLE_ALT", "LEFT_ALT"]
SOUNDS = ["CLEAN", "XTONE", "PHASE", "LUNACY"]
VARIABLES = [("gv_Pitch", 50.0), ("gv_MusicTrackVolume", 100.0), ("gv_ReverbGain", 0.0), ("gv_ReverbSend", 50.0)]
RATE = 22050
UNITY = 180  # XACT volume code for 0 dB
BANK = b"Wave Bank"
# (variable index, parameter, points): pitch in thousandths of an octave, volume in dB x 100
CURVES = [(0, 1, [(0.0, -1000.0), (100.0, 1000.0)]), (1, 0, [(0.0, -9600.0), (100.0, 0.0)])]


def names(items):
    return b"".join(n.encode() + b"\0" for n in items)


def settings():
    header = 77
    categories = struct.pack("<BHHBHBB", 255, 0, 0, 0, 0xFFFF, UNITY, 0x02)
    variables = b"".join(struct.pack("<Bfff", 0x01, init, 0.0, 100.0) for _, init in VARIABLES)
    category_names = names(["Default"])
    variable_names = names(n for n, _ in VARIABLES)
    cats = header
    vars_ = cats + len(categories)
    cat_names = vars_ + len(variables)
    var_names = cat_names + len(category_names)
    rpc = var_names + len(variable_names)
    curves, curve_offsets = b"", []
    for variable, parameter, points in CURVES:
        curve_offsets.append(rpc + len(curves))
        curves += struct.pack("<HBH", variable, len(points), parameter)
        curves += b"".join(struct.pack("<ffB", position, value, 0) for position, value in points)
    data = b"XGSF" + struct.pack("<HHHIIB", 46, 42, 0, 0, 0, 1)
    data += struct.pack("<HHHHHHH", 1, len(VARIABLES), 0, 0, len(CURVES), 0, 0)
    data += struct.pack("<11I", cats, vars_, 0, 0, 0, 0, cat_names, var_names, rpc, 0, 0)
    assert len(data) == header
    return data + categories + variables + category_names + variable_names + curves, curve_offsets


def tone(freq):
    count = RATE // 2
    return b"".join(struct.pack("<h", int(12000 * math.sin(2 * math.pi * freq * i / RATE) * (1 - i / count)))
                    for i in range(count))


def wave_bank():
    waves = [tone(f) for f in CHORDS.values()]
    bank_data = struct.pack("<ii", 0, len(waves)) + BANK.ljust(64, b"\0") + struct.pack("<iiii", 24, 64, 4, 0) + bytes(8)
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    entries, play, offset = b"", b"", 0
    for w in waves:
        entries += struct.pack("<IIIIII", 0, fmt, offset, len(w), 0, 0)
        play += w
        offset += len(w)
    header = 4 + 4 + 4 + 5 * 8
    data_at = header
    meta_at = data_at + len(bank_data)
    play_at = meta_at + len(entries)
    segments = [(data_at, len(bank_data)), (meta_at, len(entries)), (0, 0), (0, 0), (play_at, len(play))]
    data = b"WBND" + struct.pack("<ii", 46, 44) + b"".join(struct.pack("<ii", o, n) for o, n in segments)
    return data + bank_data + entries + play


def sound_bank(curve_offsets):
    curves = struct.pack("<HB", 3 + 4 * len(curve_offsets), len(curve_offsets))
    curves += b"".join(struct.pack("<I", offset) for offset in curve_offsets)
    sound_size = 12 + len(curves)
    cues = [(c + "_" + t + "_" + s, i) for i, c in enumerate(CHORDS) for s in SOUNDS for t in TECHNIQUES]
    cue_names = names(n for n, _ in cues)
    header = 74 + 64
    bank_names = header
    simple = bank_names + 64
    sounds = simple + 5 * len(cues)
    names_at = sounds + sound_size * len(CHORDS)
    data = b"SDBK" + struct.pack("<HHHIIB", 46, 43, 0, 0, 0, 1)
    data += struct.pack("<HHHHBHHH", len(cues), 0, 0, len(cues), 1, len(CHORDS), len(cue_names), 0)
    data += struct.pack("<10I", simple, 0, names_at, 0, 0, 0, bank_names, 0, 0, sounds)
    data += b"Sound Bank".ljust(64, b"\0")
    assert len(data) == header
    data += BANK.ljust(64, b"\0")
    data += b"".join(struct.pack("<BI", 0, sounds + sound_size * wave) for _, wave in cues)
    data += b"".join(struct.pack("<BHBhBHHB", 0x02, 0, UNITY, 0, 0, 0, wave, 0) + curves for wave in range(len(CHORDS)))
    return data + cue_names


xgs, offsets = settings()
for file_name, content in (("Xact_build1.xgs", xgs), ("Wave Bank.xwb", wave_bank()),
                           ("Sound Bank.xsb", sound_bank(offsets))):
    with open(file_name, "wb") as f:
        f.write(content)
