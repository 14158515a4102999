#!/bin/bash
# Builds the dbstatop stand-in into the home folder (bin/) as libdbstatop.so, the name Mono probes
# for DllImport("dbstatop.dll"). Needs gcc and libsqlite3-0.
set -e
cd "$(dirname "$0")"
mkdir -p ../../bin
gcc -shared -fPIC -O2 -Wall -o ../../bin/libdbstatop.so dbstatop.c -l:libsqlite3.so.0 -ldl
