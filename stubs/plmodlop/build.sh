#!/bin/bash
# Builds the plmodlop stand-in into the home folder (bin/) as libplmodlop.so, the name Mono probes
# for DllImport("plmodlop.dll"). Needs gcc.
set -e
cd "$(dirname "$0")"
mkdir -p ../../bin
gcc -shared -fPIC -O2 -Wall -o ../../bin/libplmodlop.so plmodlop.c
