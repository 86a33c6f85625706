#!/usr/bin/env bash
# Starts the example as the clinic program would run: builds, starts the SQL Server stand-in with
# the catalogs the example's CustomSetting.xml names (the Demographic one created with the settings
# table), runs the example, and stops the stand-in when the example closes.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ClinicCoreSetting.slnx -nologo -v q
out=examples/ClinicCoreSetting.Example/bin/Debug/net48
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 "$out/clinic-data" sa clinic-pw \
    "Clinic=$out/ClinicCoreSqlSettingProvider.sql" Medical Medinet_Content DaySurgery &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; do
    sleep 0.2
done
cd "$out"
mono ClinicCoreSetting.Example.exe
