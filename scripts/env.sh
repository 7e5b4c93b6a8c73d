# Sourced by test.sh and start.sh: installs what is missing, starts Xvfb where no display is set,
# and sets the environment Norletro runs in under Mono.
missing=""
for p in mono-complete xvfb libgdiplus fonts-liberation gcc; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null || exit 1
fi

# The report's font: Windows' Arial, here Liberation Sans in the fonts folder Mono names.
mkdir -p ~/.fonts
[ -e ~/.fonts/arial.ttf ] || cp /usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf ~/.fonts/arial.ttf

# The hotkey stand-in for Windows' user32.dll (stubs/user32), copied beside the program by the build.
mkdir -p bin/native
[ bin/native/libuser32stub.so -nt stubs/user32/user32stub.c ] ||
    gcc -shared -fPIC -nostdlib -o bin/native/libuser32stub.so stubs/user32/user32stub.c || exit 1

export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1600x900x24 >/dev/null 2>&1 &
    xvfb_pid=$!
    trap 'kill $xvfb_pid 2>/dev/null' EXIT
    export DISPLAY=:99
    sleep 1
fi
