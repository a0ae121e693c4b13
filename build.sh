#!/usr/bin/env bash
# Builds every part into bin/, with the stand-ins of stubs/ beside them.
set -e
cd "$(dirname "$0")"
dotnet build Rentalor.sln
gcc -shared -fPIC -o bin/libRentalorDriver.so stubs/RentalorDriver.c
gcc -shared -fPIC -o bin/libuser32.so stubs/user32.c
mcs -out:bin/Rentalor.exe stubs/Rentalor.cs
mcs -out:bin/RentalorSetup.exe stubs/RentalorSetup.cs
