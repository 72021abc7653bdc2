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
# The registry values that DashUI/Globals.cs reads (Mono keeps HKLM under /etc/mono/registry).
csharp -e 'var hklm = Microsoft.Win32.Registry.LocalMachine;
hklm.CreateSubKey(@"SOFTWARE\Wow6432Node\LANLETRA\Manageability API").SetValue("InstallationPath", "'"$run/ama"'");
hklm.CreateSubKey(@"SOFTWARE\Wow6432Node\LANLETRA\DASH SCCM PLUGIN").SetValue("InstallationPath", "'"$run/amps"'");'
touch "$run/amps/certs/KVMSSHKey" "$run/amps/certs/consolecert.pem" "$run/amps/certs/acmscert.pem"
[ -f "$run/data.json" ] || cp "$root/stubs/data.json" "$run/data.json"
export DASH_STUB_DATA="$run/data.json"
export AMPS_INSTALL_DIR="$run/amps/"
export AMDKVMViewer_64="$run/kvmviewer"
export USERDNSDOMAIN="${USERDNSDOMAIN:-lab.local}"
exec mono "$root/src/bin/Debug/net48/ConsoleHost.exe" "$@"
