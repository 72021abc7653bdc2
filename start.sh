#!/usr/bin/env bash
# Builds the plug-in and the console stand-in if needed, then opens one of the plug-in's dialogs
# as the console would:  ./start.sh DIALOG [Property=Value ...]
# The stand-ins work on .run/data.json, a copy of stubs/data.json made on the first start
# (delete it to start over).
set -e
root=$(cd "$(dirname "$0")" && pwd)
run="$root/.run"
dotnet build "$root/src/DashUI.csproj" -v q --nologo >/dev/null
mkdir -p "$run/amps/bin/ui" "$run/amps/certs" "$run/kvmviewer"
install -m 755 "$root/stubs/kvm-viewer.sh" "$run/amps/bin/ui/AMDKVMConnect.exe"
install -m 755 "$root/stubs/kvm-viewer.sh" "$run/kvmviewer/AMDKVMViewer.exe"
mkdir -p "$run/ama/bin" && ln -sf "$(command -v putty)" "$run/ama/bin/putty.exe"
# The registry values that DashUI/Globals.cs reads, written where they differ in the files where Mono
# keeps HKLM (/etc/mono/registry), so that no Mono process's exit can end the start.
for key in "manageability api=$run/ama" "dash sccm plugin=$run/amps"; do
    values="/etc/mono/registry/LocalMachine/software/wow6432node/lanletra/${key%%=*}/values.xml"
    xml=$(printf '<values>\n<value name="InstallationPath"\ntype="string">%s</value>\n</values>' "${key#*=}")
    [ "$(cat "$values" 2>/dev/null)" = "$xml" ] || { mkdir -p "$(dirname "$values")"; echo "$xml" > "$values"; }
done
touch "$run/amps/certs/KVMSSHKey" "$run/amps/certs/consolecert.pem" "$run/amps/certs/acmscert.pem"
[ -f "$run/data.json" ] || cp "$root/stubs/data.json" "$run/data.json"
export DASH_STUB_DATA="$run/data.json"
export AMPS_INSTALL_DIR="$run/amps/"
export AMDKVMViewer_64="$run/kvmviewer"
export USERDNSDOMAIN="${USERDNSDOMAIN:-lab.local}"
exec mono "$root/src/bin/Debug/net48/ConsoleHost.exe" "$@"
