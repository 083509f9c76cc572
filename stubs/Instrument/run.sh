#!/bin/bash
# The instrument's stand-in on a serial port: publishes COM<n> in $XF074_PORTS
# (default /tmp/xf074-ports) for stubs/Win32DeviceMgmt and runs until SIGTERM or SIGINT.
#
#   stubs/Instrument/run.sh COM7
#
# $XF074_PORTS/COM7              link to the pseudo-terminal (socat, raw, echo=0)
# $XF074_PORTS/COM7.hardwareid   USB\VID_108F&PID_0001 (the program only scans VID_108F)
# $XF074_PORTS/COM7.description  USB Serial Device
# $XF074_PORTS/COM7.scene        the scene (keys: top of Program.cs); a default is written if
#                                missing and then removed again at the end
# Instrument.exe: $XF074_INSTRUMENT_EXE, else the newest stubs/Instrument/bin/**/Instrument.exe.
# Logs (unknown queries, socat errors) go to stderr. Stop it with SIGTERM or SIGINT (Ctrl-C);
# it removes the link and its side files and stops what it started. (A script that starts it
# with & has SIGINT ignored in it by the shell's rules: send SIGTERM.)
#
# Mono 6.8 cannot open a pseudo-terminal as a serial port on its own (SerialPort.Open throws
# "Inappropriate ioctl for device"); run the program with the shim this script builds:
#   LD_PRELOAD=<repo>/stubs/Instrument/bin/ptyshim.so mono xf074Appli.exe   (see ptyshim.c)
set -u

name=${1:-}
if [[ ! $name =~ ^COM[1-9][0-9]{0,2}$ ]]; then
    echo "usage: $0 COM<n>" >&2
    exit 2
fi
here=$(cd "$(dirname "$0")" && pwd)
exe=${XF074_INSTRUMENT_EXE:-$(find "$here/bin" -name Instrument.exe -printf '%T@ %p\n' 2>/dev/null | sort -nr | head -1 | cut -d' ' -f2-)}
if [[ -z $exe || ! -f $exe ]]; then
    echo "$0: Instrument.exe not found; build it: dotnet build $here" >&2
    exit 1
fi
exe=$(cd "$(dirname "$exe")" && pwd)/$(basename "$exe")
shim=$here/bin/ptyshim.so
if [[ ! -f $shim || $here/ptyshim.c -nt $shim ]]; then
    mkdir -p "$here/bin" && gcc -shared -fPIC -O2 -o "$shim" "$here/ptyshim.c" -ldl \
        || echo "$0: could not build $shim (gcc); the program under mono will not open the port" >&2
fi
mkdir -p "${XF074_PORTS:-/tmp/xf074-ports}" || exit 1
ports=$(cd "${XF074_PORTS:-/tmp/xf074-ports}" && pwd)
link=$ports/$name
if [[ -L $link && ! -e $link ]]; then
    rm -f "$link" "$link.hardwareid" "$link.description"     # left by a stand-in that was killed
fi
if [[ -e $link || -L $link ]]; then
    echo "$0: $link exists; is another stand-in running?" >&2
    exit 1
fi

scene_made=0
if [[ ! -f $link.scene ]]; then
    cat > "$link.scene" <<'EOF'
# scene of the instrument's stand-in (keys: stubs/Instrument/Program.cs)
scene=sample
rho=1
t=50
ri=0.05
rhoc=2.7E-6
tc=20
temp=23.5
EOF
    scene_made=1
fi

tmp=$(mktemp -d)
socat_pid=

cleanup() {
    trap - TERM INT EXIT
    rm -f "$link" "$link.hardwareid" "$link.description"
    [[ $scene_made = 1 ]] && rm -f "$link.scene"
    if [[ -n $socat_pid ]]; then
        kill "$socat_pid" 2>/dev/null
        wait "$socat_pid" 2>/dev/null
    fi
    rm -rf "$tmp"
}
trap 'cleanup; exit 0' TERM INT
trap cleanup EXIT

# socat makes the pty and, with nofork, becomes the stand-in with the pty's master as its
# stdin/stdout: no relay process in between, so replies stay fast on a busy machine, and no
# relay that quits on the EIO the master reads whenever the program has closed the port (the
# stand-in waits for the next open, see Program.cs). It runs from the exe's folder so that no
# path with blanks goes into its address; the scene's path goes in by the environment.
(cd "$(dirname "$exe")" && export XF074_SCENE=$link.scene XF074_READY=$tmp/ready \
    && exec socat PTY,link="$tmp/pty",raw,echo=0 EXEC:"mono $(basename "$exe")",nofork) &
socat_pid=$!

# publish the port only when the stand-in answers
for _ in $(seq 200); do
    [[ -e $tmp/ready ]] && break
    kill -0 "$socat_pid" 2>/dev/null || { echo "$0: the stand-in ended" >&2; exit 1; }
    sleep 0.05
done
slave=$(readlink "$tmp/pty")
if [[ ! -e $tmp/ready || -z $slave ]]; then
    echo "$0: the stand-in did not start" >&2
    exit 1
fi

printf 'USB\\VID_108F&PID_0001\\STANDIN%s\n' "${name#COM}" > "$link.hardwareid"
printf 'USB Serial Device\n' > "$link.description"
ln -s "$slave" "$link"
echo "$0: $name -> $slave (scene $link.scene); run the program with LD_PRELOAD=$shim" >&2

while kill -0 "$socat_pid" 2>/dev/null; do
    wait "$socat_pid"
done
echo "$0: the stand-in ended" >&2
exit 1
